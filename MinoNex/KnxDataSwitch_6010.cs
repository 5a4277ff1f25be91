/*
 * A push-type KnxDataSwitch whose CommObject is chosen from a drop-down of entries with
 * DatapointType 6 instead of the base selector. EditValue opens a ListBox over the control's
 * dataTable. A double-click or Enter records the list text and closes the drop-down, and EditValue
 * then returns that text, or the old value if the drop-down was closed any other way.
 * BlinkTimeInMilliSec is hidden and ignores writes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms.Design;
namespace MinoNex
{
    public class KnxDataSwitch_6010 : KnxDataSwitch
    {

        #region Costruttore
        public KnxDataSwitch_6010()
        {
            InitializeComponent();
            SuspendLayout();

            Text = "";
            FixedValue = false;
            PushType = true;
            Value = OnOff.Off;

            ResumeLayout();
        }


        #endregion

        #region Editor

        public class CommObjectSelector_3007 : UITypeEditor
        {
            string S;
            /// <summary>
            /// Assigned and S carry the choice from the key and click handlers back to EditValue;
            /// Assigned is reset on each call so a choice from an earlier edit is not returned
            /// again.
            /// </summary>
            bool Assigned = false;
            IWindowsFormsEditorService EditorService = null;

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox listBoxIndirizziGruppo = new ListBox();
                    // Only rows of the edited instance's table where DatapointType equals 6 are
                    // listed, showing their Name column; context.Instance must be a KnxDataSwitch
                    // or the cast throws InvalidCastException.
                    listBoxIndirizziGruppo.DataSource = new DataView(((KnxDataSwitch)context.Instance).dataTable, "DatapointType=6", "", DataViewRowState.CurrentRows);
                    listBoxIndirizziGruppo.DisplayMember = "Name";
                    Assigned = false;
                    listBoxIndirizziGruppo.ClearSelected();
                    listBoxIndirizziGruppo.SelectionMode = SelectionMode.One;

                    listBoxIndirizziGruppo.DoubleClick += new EventHandler(listBox_DoubleClick);
                    listBoxIndirizziGruppo.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    // DropDownControl blocks until the drop-down closes, so the handlers are
                    // detached and Assigned is read only after the user has finished.
                    EditorService.DropDownControl(listBoxIndirizziGruppo);

                    listBoxIndirizziGruppo.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    listBoxIndirizziGruppo.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    if (Assigned)
                        return S;
                    else
                        return value;
                }
                else
                    return value;
            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // With DisplayMember set to Name, Text is the Name of the selected row, so
                    // that string becomes the CommObject value.
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }

            private void listBox_DoubleClick(object sender, System.EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }
        }

        #endregion

        #region Proprietà

        [Browsable(false)]
        [Category("KnxData")]
        public int BlinkTimeInMilliSec
        {
            get
            {
                return base.BlinkTimeInMilliSec;
            }
            // The setter discards the value, so BlinkTimeInMilliSec keeps whatever the base class
            // holds.
            set
            {
            }
        }
        /// <summary>
        /// Redeclared to attach the DatapointType 6 selector and keep the property visible; reads
        /// and writes go straight to the base CommObject.
        /// </summary>
        [Editor(typeof(KnxDataSwitch_6010.CommObjectSelector_3007), typeof(UITypeEditor))]
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        [Browsable(true)]
        public string CommObject
        {
            get
            {
                return base.CommObject;
            }
            set
            {
                base.CommObject = value;
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
