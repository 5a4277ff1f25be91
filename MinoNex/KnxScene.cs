/*
 * Defines a control that ties one numbered control to rows of a scenes table (the inherited
 * dataTable) and to a group address table, with two property-grid editors for it. Both editors
 * read the control's number from the digits after the eight-character "KnxScene" prefix of its
 * Name. Each editor sets that number as the default of the scenes table's Control column, so rows
 * created while editing belong to this control. ObjectSelector, attached to Value, shows this
 * control's scene rows in a grid and writes edits straight into the table. MainCommObjectSelector,
 * attached to CommObject, offers the names of group addresses whose DatapointType is 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using MinoNex.Properties;
using FormsUtils;

namespace MinoNex
{
    [TypeConverter(typeof(FormsUtils.PropertiesDeluxeTypeConverter))]
    public class KnxScene : KnxLink
    {
        /// <summary>
        /// Backing delegates for the custom CommObjectChanged and BlockCommObjectChanged events;
        /// they stay null until a handler is added, which is why the setters test them before
        /// invoking.
        /// </summary>
        private string m_CommObject;
        private EventHandler commObjectChangedEventHandlerDelegate;
        private string m_BlockCommObject;
        private EventHandler blockCommObjectChangedEventHandlerDelegate;
        /// <summary>
        /// Hidden from the property grid; both editors read it, binding its Name column for display
        /// and its GroupAddress column as the stored value.
        /// </summary>
        [Browsable(false)]
        public DataTable groupAddresses;    // linked by the CommObject editor
        private System.ComponentModel.IContainer components;

        public KnxScene()
            : base()
        {
            InitializeComponent();

            // Name is reset to the bare prefix here, so both editors need a caller or the designer
            // to give the control a numbered name such as "KnxScene2".
            this.Name = "KnxScene";
            this.Text = "Scenes";
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Re-exposes the inherited Value with ObjectSelector as its editor, listed after
        /// CommObject in the KnxData category; get and set forward unchanged to the base.
        /// </summary>
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory",
            DisplayNameId = "Value.DisplayName", DescriptionId = "Value.Description")]
        [PropertyOrderAttribute(1)]
        [Editor(typeof(ObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        public new string Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory",
            DisplayNameId = "CommObject.DisplayName", DescriptionId = "CommObject.Description")]
        [PropertyOrderAttribute(0)]
        [Editor(typeof(MainCommObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        public string CommObject
        {
            get { return m_CommObject; }
            set
            {
                // The change event fires on every assignment, even when the new string equals the
                // old one, and it passes null event args.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Kept out of the property grid, but it raises its own change event on each assignment in
        /// the same way as CommObject.
        /// </summary>
        [Editor(typeof(MainCommObjectSelector), typeof(UITypeEditor))]
        [Category("KnxData"), Description("The Block CommObject linked.")]
        [Browsable(false)]
        public string BlockCommObject
        {
            get { return m_BlockCommObject; }
            set
            {
                m_BlockCommObject = value;
                if (blockCommObjectChangedEventHandlerDelegate != null)
                    blockCommObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Subscriptions are stored in the private delegate fields, so a handler added here is
        /// exactly what the CommObject setter calls.
        /// </summary>
        [Browsable(true)]
        public event EventHandler CommObjectChanged
        {
            add { commObjectChangedEventHandlerDelegate += value; }
            remove { commObjectChangedEventHandlerDelegate -= value; }
        }

        [Browsable(true)]
        public event EventHandler BlockCommObjectChanged
        {
            add { blockCommObjectChangedEventHandlerDelegate += value; }
            remove { blockCommObjectChangedEventHandlerDelegate -= value; }
        }

        /// <summary>
        /// Disposes the component container only on an explicit Dispose, not from a finalizer, and
        /// then lets the base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup; the icon is loaded from the class's resource file, and the
        /// constructor sets Name again afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxScene));
            this.SuspendLayout();
            // 
            // KnxScene
            // 
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KnxScene";
            this.Size = new System.Drawing.Size(59, 52);
            this.ResumeLayout(false);
	    }

        /// <summary>
        /// Drop-down editor that lets the user pick a group address name for CommObject. The list's
        /// event handlers record the pick in S and Assigned, which EditValue reads once the
        /// drop-down has closed.
        /// </summary>
        public class MainCommObjectSelector : UITypeEditor
        {
            private System.Windows.Forms.Design.IWindowsFormsEditorService EditorService;
            private string S;
            private bool Assigned;

            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Without the Windows Forms editor service there is nothing to host the drop-down,
                // so the value comes back unchanged.
                this.EditorService = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                if (this.EditorService == null)
                    return value;
                KnxScene currControl = context.Instance as KnxScene;
                // The control number is the text after the first eight characters of Name:
                // "KnxScene12" gives 12. A name with no number there makes int.Parse throw.
                int Control = int.Parse(currControl.Name.Substring(8));

                DataTable scenesTable = ((KnxScene)context.Instance).dataTable;
                DataTable groupAddresses = ((KnxScene)context.Instance).groupAddresses;

                // Scene rows created afterwards take this control's number as their default
                // Control value.
                scenesTable.Columns["Control"].DefaultValue = Control;

                // Only group addresses whose DatapointType equals 1 are listed, in table order,
                // since the sort string is empty.
                DataView dataView = new DataView(groupAddresses,
                    "DatapointType=1", "",
                    DataViewRowState.CurrentRows);

                System.Windows.Forms.ListBox listBox = new System.Windows.Forms.ListBox();
                //
                // listBox
                // 
                listBox.DataSource = dataView;
                // The list's Text, which EditValue returns, is therefore the Name of the
                // highlighted row.
                listBox.DisplayMember = "Name";
                // Cleared on each opening so an earlier pick is not returned when the user
                // dismisses the drop-down without choosing.
                this.Assigned = false;
                listBox.ClearSelected();
                listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
                listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
                listBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                // Blocks until the drop-down closes, either through a handler's CloseDropDown or
                // when the user clicks elsewhere.
                this.EditorService.DropDownControl(listBox);
                listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
                listBox.PreviewKeyDown -= new System.Windows.Forms.PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                // The picked name replaces the value only after Return or a double-click;
                // otherwise the old value stays.
                if (this.Assigned)
                    return this.S;
                return value;
            }

            /// <summary>
            /// Only Return commits the highlighted item; other keys are left to the list for
            /// navigation.
            /// </summary>
            private void listBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    this.S = ((System.Windows.Forms.ListBox)sender).Text;
                    this.Assigned = true;
                    this.EditorService.CloseDropDown();
                }
            }

            /// <summary>
            /// A double-click commits the same way as Return.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                this.S = ((System.Windows.Forms.ListBox)sender).Text;
                this.Assigned = true;
                this.EditorService.CloseDropDown();
            }
        }

        /// <summary>
        /// Editor for Value that shows this control's rows of the scenes table in a grid. Edits
        /// reach the table through the bound view, and the property value itself is returned
        /// unchanged.
        /// </summary>
        private class ObjectSelector : UITypeEditor
        {
            private int CurrControl = -1;

            // Indicate the type of editor to use
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle
                (System.ComponentModel.ITypeDescriptorContext context)
            {
                // The Modal style gives the property an ellipsis button that opens the editor.
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                System.Windows.Forms.Design.IWindowsFormsEditorService EditorService =
                    (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(
                    typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    KnxScene currControl = context.Instance as KnxScene;
                    // Parsed the same way as in MainCommObjectSelector: "KnxScene4" gives control
                    // 4.
                    int Control = int.Parse(currControl.Name.Substring(8));
                    CurrControl = Control;

                    DataTable scenesTable = ((KnxScene)context.Instance).dataTable;
                    DataTable groupAddresses = ((KnxScene)context.Instance).groupAddresses;

                    // Rows the user adds in the grid take this number, which keeps them inside the
                    // view's Control filter even though the Control column is hidden.
                    scenesTable.Columns["Control"].DefaultValue = Control;

                    // Shows only rows whose Control equals this number, sorted by Scene; for
                    // control 4 the filter string is "Control=4".
                    DataView dataView = new DataView(scenesTable, "Control=" + Control,
                            "Scene", DataViewRowState.CurrentRows);

                    System.Windows.Forms.DataGridViewTextBoxColumn sceneDataGridViewTextBoxColumn =
                        new System.Windows.Forms.DataGridViewTextBoxColumn();
                    System.Windows.Forms.DataGridViewTextBoxColumn controlDataGridViewTextBoxColumn =
                        new System.Windows.Forms.DataGridViewTextBoxColumn();
                    System.Windows.Forms.DataGridViewComboBoxColumn groupAddressDataGridViewTextBoxColumn;
                    System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn =
                        new System.Windows.Forms.DataGridViewTextBoxColumn();
                    System.Windows.Forms.DataGridViewTextBoxColumn delayInSecDataGridViewTextBoxColumn =
                        new System.Windows.Forms.DataGridViewTextBoxColumn();

                    //
                    // sceneDataGridViewTextBoxColumn
                    // 
                    sceneDataGridViewTextBoxColumn.DataPropertyName = "Scene";
                    sceneDataGridViewTextBoxColumn.HeaderText = "Scene";
                    // Bound but hidden, so scene numbers cannot be edited in this grid.
                    sceneDataGridViewTextBoxColumn.Visible = false;
                    sceneDataGridViewTextBoxColumn.Name = "sceneDataGridViewTextBoxColumn";
                    //
                    // controlDataGridViewTextBoxColumn
                    // 
                    controlDataGridViewTextBoxColumn.DataPropertyName = "Control";
                    controlDataGridViewTextBoxColumn.HeaderText = "Control";
                    // Hidden as well; a new row gets its Control value from the column default set
                    // above.
                    controlDataGridViewTextBoxColumn.Visible = false;
                    controlDataGridViewTextBoxColumn.Name = "controlDataGridViewTextBoxColumn";
                    //
                    // groupAddressDataGridViewTextBoxColumn
                    // 
                    groupAddressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
                    // Stores the chosen group address row's GroupAddress value in the scene row
                    // while showing its Name. All group addresses are offered here, not only
                    // DatapointType 1.
                    groupAddressDataGridViewTextBoxColumn.DataPropertyName = "GroupAddress";
                    groupAddressDataGridViewTextBoxColumn.DataSource = groupAddresses;
                    groupAddressDataGridViewTextBoxColumn.DisplayMember = "Name";
                    groupAddressDataGridViewTextBoxColumn.HeaderText = "GroupAddress";
                    groupAddressDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
                    groupAddressDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    groupAddressDataGridViewTextBoxColumn.Name = "groupAddressDataGridViewTextBoxColumn";
                    groupAddressDataGridViewTextBoxColumn.ValueMember = "GroupAddress";
                    groupAddressDataGridViewTextBoxColumn.Width = 180;
                    //
                    // valueDataGridViewTextBoxColumn
                    // 
                    valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
                    valueDataGridViewTextBoxColumn.HeaderText = "Value";
                    valueDataGridViewTextBoxColumn.Width = 50;
                    valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
                    // With Fill, Value and Delay(s) share the width left over after the fixed
                    // 180-pixel group address column.
                    valueDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    valueDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    //
                    // delayInSecDataGridViewTextBoxColumn
                    // 
                    delayInSecDataGridViewTextBoxColumn.DataPropertyName = "DelayInSec";
                    delayInSecDataGridViewTextBoxColumn.HeaderText = "Delay(s)";
                    delayInSecDataGridViewTextBoxColumn.Width = 50;
                    delayInSecDataGridViewTextBoxColumn.Name = "delayInSecDataGridViewTextBoxColumn";
                    delayInSecDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    delayInSecDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

                    System.Windows.Forms.DataGridView dataGridView = new DataGridView();
                    // Only the five columns below are shown; automatic generation would add a
                    // column for every field of the view.
                    dataGridView.AutoGenerateColumns = false;
                    dataGridView.ColumnHeadersHeightSizeMode =
                        System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				        sceneDataGridViewTextBoxColumn,
                        controlDataGridViewTextBoxColumn,
                        groupAddressDataGridViewTextBoxColumn,
                        valueDataGridViewTextBoxColumn,
                        delayInSecDataGridViewTextBoxColumn});
                    dataGridView.DataSource = dataView;
                    dataGridView.Location = new System.Drawing.Point(0, 0);
                    dataGridView.Name = "dataGridView";
                    dataGridView.Size = new Size(330, 266);
                    dataGridView.TabIndex = 0;
                    dataGridView.DataError += new DataGridViewDataErrorEventHandler(dataGridView_DataError);
                    // Ends an open cell edit when the pointer leaves the grid, so a typed value is
                    // committed to the table.
                    dataGridView.MouseLeave += new EventHandler(dataGridView_MouseLeave);

                    // DropDownControl blocks until the drop-down closes. Any exception from it is
                    // swallowed after closing the drop-down, and the unchanged value is returned
                    // in both cases.
                    try
                    {
                        EditorService.DropDownControl(dataGridView);
                        EditorService.CloseDropDown();
                    }
                    catch (Exception)
                    {
                        EditorService.CloseDropDown();
                    }
                }
                return value;
            }

            private void dataGridView_MouseLeave(object sender, System.EventArgs e)
            {
                if (((DataGridView)sender).IsCurrentCellInEditMode)
                {
                    ((DataGridView)sender).EndEdit();
                }
            }

            /// <summary>
            /// Failures while committing a cell, such as text the column's type rejects, are shown
            /// in a message box; errors from other contexts are not reported.
            /// </summary>
            private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
            {
                if (e.Context == DataGridViewDataErrorContexts.Commit)
                    MessageBox.Show(e.Exception.Message);
                try { e.Cancel = true; }
                catch (Exception) { }
            }
        }
    }
}
