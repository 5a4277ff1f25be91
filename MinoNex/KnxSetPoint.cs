/*
 * A push-type switch control that works as a set-point step button: it holds a step size and a
 * Decrease/Increase direction. It raises DecimalStepChanged or DirectionChanged with null event
 * args on every assignment, even when the value is unchanged. Its CommObject and TxCommObject are
 * chosen in the property grid from a drop-down of entries with DatapointType 9. Most inherited
 * switch properties are redeclared only to hide them from the grid, and ImageOn writes both images
 * so one picture serves both states. Subclasses such as Inc_KnxSetPoint run this constructor first
 * and then override direction and step.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using MinoNex.Properties;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Data;
using FormsUtils;

namespace MinoNex
{
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class KnxSetPoint : KnxDataSwitch
    {
        /// <summary>
        /// This constructor does not set the step, so it stays 0 unless a subclass or property
        /// assignment changes it; Inc_KnxSetPoint sets 0.5.
        /// </summary>
        private float m_DecimalStep;
        private enumDirection m_Direction;
        #region Costruttore
        public KnxSetPoint()
        {
            SuspendLayout();

            Text = "";
            FixedValue = false;
            PushType = true;
            // The set point starts On with a non-fixed push action, while Key2ndFunction and
            // KnxDataSwitch_6010 start Off.
            Value = OnOff.On;
            // Both images are set to the same picture, so the button looks the same in either
            // state.
            base.ImageOff = global::MinoNex.Properties.Resources.down_azzurro;
            base.ImageOn = global::MinoNex.Properties.Resources.down_azzurro;
            Name = "KnxSetPoint";

            // Assigned through the field and not the Direction property, so no DirectionChanged
            // event is raised during construction.
            m_Direction = enumDirection.Decrease;
            ResumeLayout();
        }
        #endregion
        public class CommObjectSelector_SetPoint : UITypeEditor
        {
            string S;
            /// <summary>
            /// S and Assigned pass the pick made in the list handlers back to EditValue; Assigned
            /// is cleared at the start of each edit.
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
                    // Lists only rows of the instance's dataTable whose DatapointType is 9,
                    // showing the Name column; the same selector serves both CommObject and
                    // TxCommObject, and the edited instance must be a KnxDataSwitch.
                    listBoxIndirizziGruppo.DataSource = new DataView(((KnxDataSwitch)context.Instance).dataTable, "DatapointType=9", "", DataViewRowState.CurrentRows);
                    listBoxIndirizziGruppo.DisplayMember = "Name";
                    Assigned = false;
                    listBoxIndirizziGruppo.ClearSelected();
                    listBoxIndirizziGruppo.SelectionMode = SelectionMode.One;

                    listBoxIndirizziGruppo.DoubleClick += new EventHandler(listBox_DoubleClick);
                    listBoxIndirizziGruppo.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    // Blocks until the drop-down is closed by a handler below or by the user
                    // clicking away; in the latter case Assigned stays false and the previous
                    // value is returned unchanged.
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
                // Only Enter commits a choice; other keys fall through to the ListBox's normal
                // navigation.
                if (e.KeyCode == Keys.Return)
                {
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
        #region Proprietà
        /// <summary>
        /// Decrease is the first member, so it is also the default value of an uninitialised
        /// enumDirection field.
        /// </summary>
        public enum enumDirection { Decrease, Increase };
        [PropertyOrder(2)]
        [BrowsableAttribute(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "DecimalStep.DisplayName", DescriptionId = "DecimalStep.Description")]
        public float DecimalStep
        {
            get
            {
                return m_DecimalStep;
            }
            set
            {
                m_DecimalStep = value;
                // Handlers receive null in place of EventArgs, so they must not read members of e.
                if (decimalStepChangedEventHandlerDelegate != null)
                    decimalStepChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        public event System.EventHandler DecimalStepChanged
        {
            add { decimalStepChangedEventHandlerDelegate += value; }
            remove { decimalStepChangedEventHandlerDelegate -= value; }
        }
        /// <summary>
        /// Backing delegate for DecimalStepChanged; the custom add and remove accessors combine
        /// handlers into it and remove them from it.
        /// </summary>
        private EventHandler decimalStepChangedEventHandlerDelegate;

        [PropertyOrder(3)]
        [BrowsableAttribute(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Direction.DisplayName", DescriptionId = "Direction.Description")]
        public enumDirection Direction
        {
            get
            {
                return m_Direction;
            }
            set
            {
                // As with DecimalStep, the event fires on every set, including when the new value
                // equals the old one.
                m_Direction = value;
                if (directionChangedEventHandlerDelegate != null)
                    directionChangedEventHandlerDelegate(this, null);
            }
        }

        public event System.EventHandler DirectionChanged
        {
            add { directionChangedEventHandlerDelegate += value; }
            remove { directionChangedEventHandlerDelegate -= value; }
        }
        private EventHandler directionChangedEventHandlerDelegate;

        /// <summary>
        /// Redeclared so both comm-object properties use the DatapointType 9 selector and appear
        /// first and second in the grid through PropertyOrder; values pass through to KnxDataSwitch
        /// unchanged.
        /// </summary>
        [PropertyOrder(0)]
        [Editor(typeof(KnxSetPoint.CommObjectSelector_SetPoint), typeof(UITypeEditor))]
        [BrowsableAttribute(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "CommObject.DisplayName", DescriptionId = "CommObject.Description")]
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
        [PropertyOrder(1)]
        [Editor(typeof(KnxSetPoint.CommObjectSelector_SetPoint), typeof(UITypeEditor))]
        [BrowsableAttribute(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "TxCommObject.DisplayName", DescriptionId = "TxCommObject.Description")]
        public string TxCommObject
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
        [Browsable(false)]
        [Category("KnxData")]
        public bool PushType
        {
            get
            {
                return base.PushType;
            }
            set
            {
                base.PushType = value;
            }
        }
        [Category("KnxData")]
        [Browsable(false)]
        public int ExecDelayInMsec
        {
            get
            {
                return base.ExecDelayInMsec;
            }
            set
            {
                base.ExecDelayInMsec = value;
            }
        }
        [Category("KnxData_OneShot")]
        [Browsable(false)]
        public bool OneShot
        {
            get
            {
                return base.OneShot;
            }
            set
            {
                base.OneShot = value;
            }
        }
        [Category("KnxData_OneShot")]
        [Browsable(false)]
        public bool ResetOnClick
        {
            get
            {
                return base.ResetOnClick;
            }
            set
            {
                base.ResetOnClick = value;
            }
        }
        [Browsable(false)]
        [Category("KnxData")]
        public bool FixedValue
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
        [Category("KnxData")]
        [Browsable(false)]
        public int BlinkTimeInMilliSec
        {
            get
            {
                return base.BlinkTimeInMilliSec;
            }
            // Writes are discarded, so the blink time stays at the base class's value.
            set
            {
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public new object ImageOn
        {
            // Setting ImageOn also sets ImageOff to the same object, keeping one image for both
            // states; a later direct assignment to ImageOff can still make them differ.
            set
            {
                base.ImageOn = value;
                base.ImageOff = value;
            }
            get
            {
                return base.ImageOn;
            }
        }
        [Browsable(false)]
        [Category("Appearance")]
        public new object ImageOff
        {
            set
            {
                base.ImageOff = value;
            }
            get
            {
                return base.ImageOff;
            }
        }
        [Browsable(false)]
        [Category("KnxData")]
        public OnOff Value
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
        #endregion
    }
}
