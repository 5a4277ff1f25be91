/*
 * Extends HVProgressBar with two KNX-related designer properties: a CommObject name picked from a
 * drop-down list and an AutoChangePage flag. It also re-declares several appearance and range
 * properties of the base bar. Each of these setters writes the value, then raises its own Changed
 * event through a private delegate field, passing null event args. The nested CommObjectSelector
 * editor reads this control's public dataTable and DataPointConnected fields to decide which rows
 * the list offers. Nothing in this class assigns dataTable, so a caller has to provide it before
 * the editor is opened.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using FormsUtils;
#endregion

namespace MinoNex
{
    [TypeConverter(typeof(FormsUtils.PropertiesDeluxeTypeConverter))]
    public class KnxHVProgressBar : HVProgressBar
    {

        /// <summary>
        /// A value above zero limits the CommObject list to rows whose DatapointType equals it. The
        /// default -1, and also 0, fall back to the fixed filter on types 5, 9 and 14.
        /// </summary>
        public int DataPointConnected = -1;

        #region CommObject Selector

        /// <summary>
        /// Drop-down editor til valg af CommObject
        /// </summary>
        public class CommObjectSelector : UITypeEditor
        {
            /// <summary>
            /// Holds the text of the row the user confirmed; it is read only when Assigned is true.
            /// </summary>
            string S;
            /// <summary>
            /// Set by either handler when the user confirms a row. EditValue clears it before
            /// opening the list, so a pick from an earlier edit cannot leak into this one.
            /// </summary>
            bool Assigned;
            /// <summary>
            /// Kept as a field rather than a local because the key and double-click handlers need
            /// it to close the drop-down.
            /// </summary>
            IWindowsFormsEditorService EditorService;

            public override UITypeEditorEditStyle GetEditStyle(
                ITypeDescriptorContext context)
            {
                // DropDown tells the property grid to show an arrow button and host the editor
                // control directly under the cell.
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context,
                IServiceProvider provider, object value)
            {
                // Outside a designer host the service can be absent; in that case the method skips
                // the list and returns the incoming value unchanged.
                EditorService = (IWindowsFormsEditorService)provider.GetService(
                    typeof (IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox lb = new ListBox();

                    DataView DV = null;

                    // context.Instance is cast directly to KnxHVProgressBar, so this editor only
                    // works when the grid is editing this control.
                    if (((KnxHVProgressBar)context.Instance).DataPointConnected > 0)
                    {
                        // The filter text is built from the number; for example,
                        // DataPointConnected = 9 gives "DatapointType=9". The view shows current
                        // rows only and applies no sort.
                        DV = new DataView(((KnxHVProgressBar) context.Instance).dataTable,
                            "DatapointType=" + ((KnxHVProgressBar) context.Instance).DataPointConnected.ToString(),
                            "", DataViewRowState.CurrentRows);
                    }
                    else
                    {
                        // With no positive data point set, rows of any of these three types are
                        // offered together.
                        DV = new DataView(((KnxHVProgressBar) context.Instance).dataTable,
                        "DatapointType=5 OR DatapointType=9 OR DatapointType=14", "", DataViewRowState.CurrentRows);
                    }

                    lb.DataSource = DV;
                    // The list shows the Name column, so ListBox.Text, read by the handlers, is
                    // the Name of the selected row.
                    lb.DisplayMember = "Name";


                    Assigned = false;
                    lb.ClearSelected();
                    lb.SelectionMode = SelectionMode.One;
                    lb.DoubleClick += new EventHandler(listBox_DoubleClick);
                    lb.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // DropDownControl blocks until CloseDropDown is called or the drop-down is
                    // dismissed. Both handlers run during this call and set S and Assigned before
                    // it returns.
                    EditorService.DropDownControl(lb);
                    // The handlers are detached once the drop-down has closed, so the list raises
                    // no further events into this editor.
                    lb.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    lb.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // If the list was dismissed without Return or a double-click, Assigned stays
                    // false and the original value is returned, leaving the property unchanged.
                    if (Assigned)
                        return S;
                    else return value;
                }
                return value;
            }

            private void listBox_PreviewKeyDown(object sender,
                PreviewKeyDownEventArgs e)
            {
                // Only Return commits the selection; other keys, such as the arrows, just move
                // within the list.
                if (e.KeyCode == Keys.Return)
                {
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }
            /// <summary>
            /// A double-click commits in the same way as Return, with the row currently under
            /// selection.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }
        }
        #endregion

        /// <summary>
        /// Each field backs one explicit event below and stays null while nobody is subscribed,
        /// which is why every setter checks it before invoking.
        /// </summary>
        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler autoChangePageChangedEventHandlerDelegate;
        private EventHandler verticalDirectionChangedEventHandlerDelegate;
        private EventHandler showPercentValueTextChangedEventHandlerDelegate;
        private EventHandler showValueTextChangedEventHandlerDelegate;
        private EventHandler barGradientColorChangedEventHandlerDelegate;
        private EventHandler barColorChangedEventHandlerDelegate;
        private EventHandler drawStyleChangedEventHandlerDelegate;
        private EventHandler gradientStyleChangedEventHandlerDelegate;
        private EventHandler borderStyleChangedEventHandlerDelegate;
        private EventHandler borderColorChangedEventHandlerDelegate;
        private EventHandler minimumChangedEventHandlerDelegate;
        private EventHandler maximumChangedEventHandlerDelegate;
        private EventHandler reverseDirectionChangedEventHandlerDelegate;

        /// <summary>
        /// Udløses når properyen CommObject ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            CommObjectChanged
        {
            // The explicit accessors keep subscribers in the private field so the setter can
            // invoke them directly; every event in the class follows this pattern.
            add
            {
                commObjectChangedEventHandlerDelegate += value;
            }
            remove
            {
                commObjectChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser CommObjectChanged når properyen CommObject ændres
        /// </summary>
        [PropertyOrder(0)]
        [Browsable(true)]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "CommObject.DisplayName", DescriptionId = "CommObject.Description")]
        [Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
        public string CommObject
        {
            get
            {
                return m_CommObject;
            }
            set
            {
                // Assigning the same string again still raises CommObjectChanged. Handlers receive
                // null instead of EventArgs.Empty, so they must not dereference the second
                // argument.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen AutoChangePage ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            AutoChangePageChanged
        {
            add
            {
                autoChangePageChangedEventHandlerDelegate += value;
            }
            remove
            {
                autoChangePageChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser AutoChangePageChanged når properyen AutoChangePage ændres
        /// </summary>
        [PropertyOrder(1)]
        [Browsable(true)]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "AutoChangePage.DisplayName", DescriptionId = "AutoChangePage.Description")]
        public bool AutoChangePage
        {
            get
            {
                return m_AutoChangePage;
            }
            set
            {
                // The flag is only stored and announced here; this class does not read it anywhere
                // else.
                m_AutoChangePage = value;
                if (autoChangePageChangedEventHandlerDelegate != null)
                    autoChangePageChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen VerticalDirection ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            VerticalDirectionChanged
        {
            add
            {
                verticalDirectionChangedEventHandlerDelegate += value;
            }
            remove
            {
                verticalDirectionChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser VerticalDirectionChanged når properyen VerticalDirection ændres
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public new bool VerticalDirection
        {
            get
            {
                return base.VerticalDirection;
            }
            set
            {
                // Because the property is declared with new rather than override, the event fires
                // only when the value is set through a KnxHVProgressBar reference. Setting it
                // through an HVProgressBar reference calls the base property directly and raises
                // nothing.
                base.VerticalDirection = value;
                if (verticalDirectionChangedEventHandlerDelegate != null)
                    verticalDirectionChangedEventHandlerDelegate(this, null);
            }
        }


        /// <summary>
        /// Udløses når properyen ReverseDirection ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            ReverseDirectionChanged
        {
            add
            {
                reverseDirectionChangedEventHandlerDelegate += value;
            }
            remove
            {
                reverseDirectionChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser ReverseDirectionChanged når properyen ReverseDirection ændres
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public new bool ReverseDirection
        {
            get
            {
                return base.ReverseDirection;
            }
            set
            {
                // The base value is updated before subscribers are notified, so handlers reading
                // ReverseDirection see the new value.
                base.ReverseDirection = value;
                if (reverseDirectionChangedEventHandlerDelegate != null)
                    reverseDirectionChangedEventHandlerDelegate(this, null);
            }
        }


        /// <summary>
        /// Udløses når properyen ShowValueText ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            ShowValueTextChanged
        {
            add
            {
                showValueTextChangedEventHandlerDelegate += value;
            }
            remove
            {
                showValueTextChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser ShowPercentValueTextChanged når properyen ShowPercentValueText ændres
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new bool ShowPercentValueText
        {
            get
            {
                return base.ShowPercentValueText;
            }
            set
            {
                // Browsable(false) only hides this property from the grid; code can still set it,
                // and the event still fires.
                base.ShowPercentValueText = value;
                if (showPercentValueTextChangedEventHandlerDelegate != null)
                    showPercentValueTextChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen ShowPercentValueText ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            ShowPercentValueTextChanged
        {
            add
            {
                showPercentValueTextChangedEventHandlerDelegate += value;
            }
            remove
            {
                showPercentValueTextChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser ShowValueTextChanged når properyen ShowValueText ændres
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new bool ShowValueText
        {
            get
            {
                return base.ShowValueText;
            }
            set
            {
                // Hidden from the grid like ShowPercentValueText, but it raises its own
                // ShowValueTextChanged event.
                base.ShowValueText = value;
                if (showValueTextChangedEventHandlerDelegate != null)
                    showValueTextChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen BarGradientColor ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            BarGradientColorChanged
        {
            add
            {
                barGradientColorChangedEventHandlerDelegate += value;
            }
            remove
            {
                barGradientColorChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// BarGradientColorChanged
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new Color BarGradientColor
        {
            get
            {
                return base.BarGradientColor;
            }
            set
            {
                // The event fires on every assignment, including one that keeps the same colour.
                base.BarGradientColor = value;
                if (barGradientColorChangedEventHandlerDelegate != null)
                    barGradientColorChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen BarColor ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            BarColorChanged
        {
            add
            {
                barColorChangedEventHandlerDelegate += value;
            }
            remove
            {
                barColorChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// BarColorChanged
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public new Color BarColor
        {
            get
            {
                return base.BarColor;
            }
            set
            {
                // Unlike BarGradientColor, this colour stays visible in the grid under Appearance.
                base.BarColor = value;
                if (barColorChangedEventHandlerDelegate != null)
                    barColorChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen DrawStyle ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            DrawStyleChanged
        {
            add
            {
                drawStyleChangedEventHandlerDelegate += value;
            }
            remove
            {
                drawStyleChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// DrawStyleChanged
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new enumDrawStyle DrawStyle
        {
            get
            {
                return base.DrawStyle;
            }
            set
            {
                // The new value reaches the base class before subscribers are notified; the event
                // carries no information about the previous style.
                base.DrawStyle = value;
                if (drawStyleChangedEventHandlerDelegate != null)
                    drawStyleChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen GradientStyle ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            GradientStyleChanged
        {
            add
            {
                gradientStyleChangedEventHandlerDelegate += value;
            }
            remove
            {
                gradientStyleChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// GradientStyleChanged
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new enumGradientStyle GradientStyle
        {
            get
            {
                return base.GradientStyle;
            }
            set
            {
                // Handlers have to read GradientStyle back from the sender, because the event args
                // are null.
                base.GradientStyle = value;
                if (gradientStyleChangedEventHandlerDelegate != null)
                    gradientStyleChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// This event is raised by the BorderStyle setter further down.
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            BorderStyleChanged
        {
            add
            {
                borderStyleChangedEventHandlerDelegate += value;
            }
            remove
            {
                borderStyleChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløses når properyen BorderStyle ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            BorderColorChanged
        {
            // Nothing in this class invokes borderColorChangedEventHandlerDelegate, so subscribers
            // to this event are not called from here.
            add
            {
                borderColorChangedEventHandlerDelegate += value;
            }
            remove
            {
                borderColorChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// BorderColorChanged
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                // Setting BorderStyle raises BorderStyleChanged after the base value is updated.
                base.BorderStyle = value;
                if (borderStyleChangedEventHandlerDelegate != null)
                    borderStyleChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen Minimum ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            MinimumChanged
        {
            add
            {
                minimumChangedEventHandlerDelegate += value;
            }
            remove
            {
                minimumChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser MinimumChanged når properyen Minimum ændres
        /// </summary>
        [PropertyOrder(4)]
        [Browsable(true)]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Minimum.DisplayName", DescriptionId = "Minimum.Description")]
        public new int Minimum
        {
            get
            {
                return base.Minimum;
            }
            set
            {
                // No range check is done here; whatever the base class does with a Minimum above
                // Maximum applies unchanged, and the event fires afterwards.
                base.Minimum = value;
                if (minimumChangedEventHandlerDelegate != null)
                    minimumChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Udløses når properyen Maximum ændres
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler
            MaximumChanged
        {
            add
            {
                maximumChangedEventHandlerDelegate += value;
            }
            remove
            {
                maximumChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Udløser MaximumChanged når properyen Maximum ændres
        /// </summary>
        [PropertyOrder(3)]
        [Browsable(true)]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Maximum.DisplayName", DescriptionId = "Maximum.Description")]
        public new int Maximum
        {
            get
            {
                return base.Maximum;
            }
            set
            {
                // As with Minimum, the value is passed straight to the base class and subscribers
                // are told after it has been applied.
                base.Maximum = value;
                if (maximumChangedEventHandlerDelegate != null)
                    maximumChangedEventHandlerDelegate(this, null);
            }
        }

        #region Private Variables
        /// <summary>
        /// Backing field for CommObject; it stays null until the property is first set.
        /// </summary>
        private string m_CommObject;
        private bool m_AutoChangePage;

        /// <summary>
        /// Hidden from the grid but public so other code can supply it. The selector expects a
        /// DatapointType column to filter on and a Name column to display.
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;
        #endregion
        #region Constructors
        /// <summary>
        /// The base constructor runs first; designer setup and the default look follow.
        /// </summary>
        public KnxHVProgressBar()
            : base()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            this.Name = "KnxHVProgressBar";
            // Tahoma 12 pt bold, measured in points; the final argument is the GDI character set
            // byte.
            this.Font = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
            // Starts the bar at 50, so a newly placed control shows a visible fill in the
            // designer.
            this.Value = 50;

        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required by the Component Designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is always given the chance to release its own resources, whichever
            // path was taken.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }
        #endregion

    }
}
