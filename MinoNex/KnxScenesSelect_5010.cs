/*
 * Scene selector button built on KnxDataSwitch, showing "SELECT" as a switch that is neither fixed
 * nor push-type. It adds three byte properties, Mask, SelectOn and SelectOff. Each setter stores
 * the value, invalidates the control for repaint and raises its own change event through a
 * hand-managed delegate. Several inherited properties are redeclared only to change how the
 * property grid shows them. CommObject and TxCommObject share a drop-down editor that lists the
 * instance's dataTable rows with DatapointType 5 and returns the Name picked by double-click or
 * Return.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Data;
using FormsUtils;
using MinoNex.Properties;


namespace MinoNex
{
    [TypeConverterAttribute(typeof(FormsUtils.PropertiesDeluxeTypeConverter))]
    public class KnxScenesSelect_5010 : KnxDataSwitch
    {
        #region members ovride

        /// <summary>
        /// InitializeComponent in this class never assigns this field, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent runs first and sets Name and Size; the switch settings are applied
        /// after it.
        /// </summary>
        public KnxScenesSelect_5010()
            : base()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // Batches the property changes below into one layout pass at ResumeLayout.
            this.SuspendLayout();
            // 
            // KnxScenesSelect_5010
            // 
            this.Text = "SELECT";
            // This goes through the redeclared FixedValue property, which forwards to the base.
            this.FixedValue = false;
            this.PushType = false;

            this.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region code_scene selector

        /// <summary>
        /// Backing delegates for the custom events. Each is null while nobody is subscribed, which
        /// is why every setter tests it before calling.
        /// </summary>
        private EventHandler selectOnChangedEventHandlerDelegate;
        private EventHandler selectOffChangedEventHandlerDelegate;
        private EventHandler maskChangedEventHandlerDelegate;

        /// <summary>
        /// Starts with all eight bits set.
        /// </summary>
        private byte m_Mask = 0xFF;

        [Category("KnxData"),
        Browsable(false)]
        public byte Mask
        {
            get
            {
                return m_Mask;
            }
            set
            {
                // Any byte is accepted, and the event fires even when the new value equals the old
                // one.
                m_Mask = value;
                this.Invalidate();
                // Handlers receive null as EventArgs, not EventArgs.Empty, so they must not read
                // e.
                if (maskChangedEventHandlerDelegate != null)
                    maskChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Defaults to 0, like SelectOff.
        /// </summary>
        private byte m_SelectOn;

        [PropertyOrder(2),
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "SelectOn.Description",
            DisplayNameId = "SelectOn.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public byte SelectOn
        {
            get
            {
                return m_SelectOn;
            }
            set
            {
                // Stored without a range check. Invalidate queues the repaint before subscribers
                // are notified.
                m_SelectOn = value;
                this.Invalidate();
                if (selectOnChangedEventHandlerDelegate != null)
                    selectOnChangedEventHandlerDelegate(this, null);
            }
        }

        private byte m_SelectOff;

        [PropertyOrder(3),
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "SelectOff.Description",
            DisplayNameId = "SelectOff.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public byte SelectOff
        {
            get
            {
                return m_SelectOff;
            }
            set
            {
                // Follows the same store, repaint and notify order as SelectOn.
                m_SelectOff = value;
                this.Invalidate();
                if (selectOffChangedEventHandlerDelegate != null)
                    selectOffChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Explicit accessors keep subscriptions in the field that the Mask setter invokes.
        /// Removing a handler that was never added leaves the list unchanged.
        /// </summary>
        [Browsable(true)]
        public event System.EventHandler MaskChanged
        {
            add
            {
                maskChangedEventHandlerDelegate =
                   (EventHandler)Delegate.Combine(maskChangedEventHandlerDelegate, value);
            }
            remove
            {
                maskChangedEventHandlerDelegate =
                   (EventHandler)Delegate.Remove(maskChangedEventHandlerDelegate, value);
            }
        }

        [Browsable(true)]
        public event System.EventHandler SelectOffChanged
        {
            add
            {
                selectOffChangedEventHandlerDelegate =
                   (EventHandler)Delegate.Combine(selectOffChangedEventHandlerDelegate, value);
            }
            remove
            {
                selectOffChangedEventHandlerDelegate =
                   (EventHandler)Delegate.Remove(selectOffChangedEventHandlerDelegate, value);
            }
        }

        [Browsable(true)]
        public event System.EventHandler SelectOnChanged
        {
            add
            {
                selectOnChangedEventHandlerDelegate =
                   (EventHandler)Delegate.Combine(selectOnChangedEventHandlerDelegate, value);
            }
            remove
            {
                selectOnChangedEventHandlerDelegate =
                   (EventHandler)Delegate.Remove(selectOnChangedEventHandlerDelegate, value);
            }
        }

        #endregion

        #region override property menu

        /// <summary>
        /// The setter is empty, so assignments are ignored and the base value stays in effect.
        /// </summary>
        [Browsable(false),
        Category("KnxData")]
        public new int BlinkTimeInMilliSec
        {
            get
            {
                return base.BlinkTimeInMilliSec;
            }
            set
            {
            }
        }


        /// <summary>
        /// Hidden from the grid; reads and writes go straight to the base.
        /// </summary>
        [Category("KnxData"),
        Browsable(false)]
        public new OnOff Value
        {
            get
            {

                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; the constructor sets it to false through this property.
        /// </summary>
        [Category("KnxData"),
        Browsable(false)]
        public new bool FixedValue
        {
            get
            {

                return base.FixedValue;
            }
            set
            {
                base.FixedValue = value;
            }
        }

        /// <summary>
        /// Redeclared only to list it under KnxData in the grid.
        /// </summary>
        [Browsable(true),
        Category("KnxData")]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// PropertyOrder 0 places it first, above TxCommObject, and it is edited with the
        /// DatapointType 5 drop-down.
        /// </summary>
        [
        Editor(typeof(CommObjectSelector_5010), typeof(UITypeEditor)),
        Browsable(true),
        PropertyOrder(0),
        GlobalizedProperty(
            DescriptionId = "CommObject.Description",
            DisplayNameId = "CommObject.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public new string CommObject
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

        /// <summary>
        /// Uses the same editor and the same filtered list as CommObject.
        /// </summary>
        [
        Editor(typeof(CommObjectSelector_5010), typeof(UITypeEditor)),
        Browsable(true),
        PropertyOrder(1),
        GlobalizedProperty(
            DescriptionId = "TxCommObject.Description",
            DisplayNameId = "TxCommObject.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public new string TxCommObject
        {
            get
            {
                return base.TxCommObject;
            }
            set
            {
                base.TxCommObject = value;
            }
        }

        #endregion

        #region editor_code


        public class CommObjectSelector_5010 : UITypeEditor
        {
            /// <summary>
            /// These fields share the pick between the ListBox handlers and EditValue during one
            /// drop-down session.
            /// </summary>
            private string S;
            private bool Assigned;
            private IWindowsFormsEditorService EditorService;

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Without an editor service, the value is returned untouched.
                this.EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (EditorService != null)
                {
                    ListBox listBox1 = new ListBox();
                    // The cast requires the edited component to be a KnxDataSwitch. Only current
                    // rows with DatapointType 5 are listed.
                    DataView dv1 = new DataView(((KnxDataSwitch)context.Instance).dataTable, "DatapointType=5", "", DataViewRowState.CurrentRows);
                    listBox1.DataSource = dv1;
                    listBox1.DisplayMember = "Name";
                    // Reset so that a list closed without a pick keeps the old value.
                    this.Assigned = false;
                    listBox1.ClearSelected();

                    listBox1.SelectionMode = SelectionMode.One;
                    listBox1.DoubleClick += new EventHandler(this.listBox_DoubleClick);
                    listBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    // Waits until a handler calls CloseDropDown or the drop-down is dismissed.
                    EditorService.DropDownControl(listBox1);
                    listBox1.DoubleClick -= new EventHandler(this.listBox_DoubleClick);
                    listBox1.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    // For example, Return on a row named "Scene1" returns "Scene1"; closing the
                    // list any other way returns value.
                    if (Assigned)
                    {
                        return S;
                    }
                    else
                    {
                        return value;
                    }
                }
                else
                    return value;
            }

            /// <summary>
            /// Only Return commits. lb.Text is the selected row's Name, because DisplayMember is
            /// set to Name.
            /// </summary>
            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    ListBox lb = (ListBox)sender;
                    S = lb.Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }

            /// <summary>
            /// A double-click commits the selected row.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                ListBox lb = (ListBox)sender;
                S = lb.Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }

        }

        #endregion

        /// <summary>
        /// Sets the default size to 53 x 63. ResumeLayout(false) skips an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KnxScenesSelect_5010
            // 
            this.Name = "KnxScenesSelect_5010";
            this.Size = new System.Drawing.Size(53, 63);
            this.ResumeLayout(false);

        }

    }
}
