/*
 * Label that displays a numeric value with one decimal place, optionally multiplied by 1000,
 * prefixed with a spaced sign and followed by a unit label. Value, KScale, ValueLabel and
 * SignEnabled each store their field, rebuild the caption through CreateTextString and raise their
 * own change event. The Text setter ignores what it is given and recomputes as well, so the
 * caption always follows these fields. CommObject and AutoChangePage only store their value and
 * notify. The nested editor picks CommObject from rows of the public dataTable whose DatapointType
 * is 9.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Data;
using FormsUtils;
using MinoNex.Properties;

namespace MinoNex
{
    ///------------------- STANDARD KnxValueGeneric_9 INTERFACE --------------------


    [TypeConverterAttribute(typeof(PropertiesDeluxeTypeConverter))]
    public class KnxValueGeneric_9 : KnxLabel
    {
        /// <summary>
        /// Row source for the CommObject editor, which reads it through the edited instance.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Data.DataTable dataTable;

        #region events

        //note that click is implemented plain

        private EventHandler commObjectChangedEventHandlerDelegate;
        /// <summary>
        /// Backing delegates for the change events. Each is null until something subscribes, hence
        /// the checks before invoking.
        /// </summary>
        private EventHandler autoChangePageChangedEventHandlerDelegate;
        private EventHandler kScaleChangedEventHandlerDelegate;
        private EventHandler valueLabelChangedEventHandlerDelegate;
        private EventHandler signEnabledChangedEventHandlerDelegate;
        private EventHandler valueChangedEventHandlerDelegate;

        #endregion

        #region code_scene selector

        private string m_CommObject;   // /1/2/3/4
        /// <summary>
        /// Starts at 0, so the first caption is "0.0".
        /// </summary>
        private double m_Value;
        private bool m_AutoChangePage;
        /// <summary>
        /// This is a public field, so writing it directly changes the scaling but skips the caption
        /// refresh and the KScaleChanged event that the property performs.
        /// </summary>
        public bool m_KScale = true;
        private string m_ValueLabel;
        /// <summary>
        /// Defaults to false, so no sign prefix is shown until it is enabled.
        /// </summary>
        private bool m_SignEnabled;

        public KnxValueGeneric_9()
            : base()
        {



            this.Name = "KnxValueGeneric_9";
            // Sets a 14-point bold font for the value display.
            this.Font = new Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            m_Value = 0;
            // The redeclared Text setter ignores this string. CreateTextString yields "0.0" here,
            // because 0 * 1000 is 0 and the label is null.
            this.Text = m_Value.ToString("0.0");
            this.ForeColor = System.Drawing.Color.BlueViolet;
            this.BorderColor = System.Drawing.Color.DarkGray;


        }

        /// <summary>
        /// Hidden from the grid and computed: assigning any string only rebuilds the caption from
        /// the fields.
        /// </summary>
        [Browsable(false)]
        public new string Text
        {
            get
            {
                return base.Text;

            }
            set
            {
                base.Text = CreateTextString();
            }
        }

        [Category("KnxData"),
        Browsable(false),
        Description("The Page linked.")
        ]
        public bool KScale
        {
            get
            {
                return m_KScale;
            }
            // The caption is rebuilt before KScaleChanged fires, so handlers see the new text.
            set
            {
                m_KScale = value;
                this.Text = CreateTextString();     // aggiorna la presentazione, 
                if (kScaleChangedEventHandlerDelegate != null)
                    kScaleChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Builds the sign, the number, an optional space and the label. For example, Value -0.0123
        /// with KScale true, SignEnabled true and ValueLabel "mV" gives the sign "- " and magnitude
        /// 0.0123. That scales to 12.3 and the result is "- 12.3 mV". The number format follows the
        /// current culture's decimal separator.
        /// </summary>
        private string CreateTextString()
        {

            string BlankSpace = "";
            // A space is added only when there is a label, so an empty or null label gives "12.3"
            // with no trailing space.
            if (this.m_ValueLabel != null && this.m_ValueLabel.Length > 0)
            {
                BlankSpace = " ";
            }
            string signPrefix = "";
            if (m_SignEnabled) // se abilitato, aggiungilo
            {
                // Zero counts as positive and shows as "+ 0.0".
                signPrefix = (m_Value >= 0) ? "+ " : "- ";
            }

            // Scaling affects only the displayed text; Value keeps the unscaled number.
            // With the sign shown in front, the number is written without its own minus.
            double shown = m_SignEnabled ? Math.Abs(m_Value) : m_Value;
            // For example, Value 1.5 without a sign gives "1500.0" when KScale is true and "1.5"
            // when it is false. A null label appends nothing.
            if (m_KScale)
                return signPrefix + (shown * 1000).ToString("0.0") + BlankSpace + this.m_ValueLabel;
            else
                return signPrefix + (shown).ToString("0.0") + BlankSpace + this.m_ValueLabel;


        }

        [PropertyOrder(1),
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "ValueLabel.Description",
            DisplayNameId = "ValueLabel.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public string ValueLabel
        {
            get
            {
                return m_ValueLabel;
            }
            set
            {
                // Null or empty is accepted and simply drops the label and its leading space from
                // the caption.
                m_ValueLabel = value;
                this.Text = CreateTextString();
                if (valueLabelChangedEventHandlerDelegate != null)
                    valueLabelChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Hidden from the grid despite its order and resource ids, so it can only be changed in
        /// code.
        /// </summary>
        [Browsable(false),
        PropertyOrder(2),
        GlobalizedProperty(
            DescriptionId = "SignEnabled.Description",
            DisplayNameId = "SignEnabled.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public bool SignEnabled
        {
            get
            {
                return m_SignEnabled;
            }
            set
            {
                m_SignEnabled = value;
                this.Text = CreateTextString();
                if (signEnabledChangedEventHandlerDelegate != null)
                    signEnabledChangedEventHandlerDelegate(this, null);
            }
        }


        /// <summary>
        /// Only stored and announced; it does not affect the caption.
        /// </summary>
        [PropertyOrder(3),
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "AutoChangePage.Description",
            DisplayNameId = "AutoChangePage.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public bool AutoChangePage
        {
            get
            {
                return m_AutoChangePage;
            }
            set
            {
                m_AutoChangePage = value;
                if (autoChangePageChangedEventHandlerDelegate != null)
                    autoChangePageChangedEventHandlerDelegate(this, null);
            }
        }



        /// <summary>
        /// Stored unscaled; the caption is rebuilt before ValueChanged fires.
        /// </summary>
        [Category("KnxData"),
        Browsable(false),
        Description("The Page linked.")
        ]
        public double Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                this.Text = CreateTextString();     // aggiorna uso della variable
                if (valueChangedEventHandlerDelegate != null)
                    valueChangedEventHandlerDelegate(this, null);
            }
        }




        /// <summary>
        /// The events use explicit accessors so that the setters can test and call the backing
        /// delegates directly.
        /// </summary>
        [Browsable(true)]

        public event System.EventHandler KScaleChanged
        {
            add
            {
                kScaleChangedEventHandlerDelegate =
                    (EventHandler)Delegate.Combine(kScaleChangedEventHandlerDelegate, value);
            }
            remove
            {
                kScaleChangedEventHandlerDelegate =
                (EventHandler)Delegate.Remove(kScaleChangedEventHandlerDelegate, value);
            }

        }


        [Browsable(true)]

        public event System.EventHandler ValueChanged
        {
            add
            {
                valueChangedEventHandlerDelegate =
                    (EventHandler)Delegate.Combine(valueChangedEventHandlerDelegate, value);
            }
            remove
            {
                valueChangedEventHandlerDelegate =
                (EventHandler)Delegate.Remove(valueChangedEventHandlerDelegate, value);
            }

        }

        /// <summary>
        /// Edited through CommObjectSelector and placed first in the grid.
        /// </summary>
        [Editor(typeof(CommObjectSelector), typeof(UITypeEditor)),
        PropertyOrder(0),
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "CommObject.Description",
            DisplayNameId = "CommObject.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public string CommObject
        {
            get
            {
                return m_CommObject;
            }
            set
            {
                // Not validated and not shown in the caption; only CommObjectChanged is raised,
                // with null EventArgs.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }


        [Browsable(true)]

        public event System.EventHandler ValueLabelChanged
        {
            add
            {
                valueLabelChangedEventHandlerDelegate =
                    (EventHandler)Delegate.Combine(valueLabelChangedEventHandlerDelegate, value);
            }
            remove
            {
                valueLabelChangedEventHandlerDelegate =
                (EventHandler)Delegate.Remove(valueLabelChangedEventHandlerDelegate, value);
            }

        }

        [Browsable(true)]

        public event System.EventHandler SignEnabledChanged
        {
            add
            {
                signEnabledChangedEventHandlerDelegate =
                    (EventHandler)Delegate.Combine(signEnabledChangedEventHandlerDelegate, value);
            }
            remove
            {
                signEnabledChangedEventHandlerDelegate =
                (EventHandler)Delegate.Remove(signEnabledChangedEventHandlerDelegate, value);
            }

        }

        /// <summary>
        /// Unlike the other events, this one carries no Browsable attribute.
        /// </summary>
        public event System.EventHandler CommObjectChanged
        {
            add
            {
                commObjectChangedEventHandlerDelegate =
                    (EventHandler)Delegate.Combine(commObjectChangedEventHandlerDelegate, value);
            }
            remove
            {
                commObjectChangedEventHandlerDelegate =
                (EventHandler)Delegate.Remove(commObjectChangedEventHandlerDelegate, value);
            }

        }


        [Browsable(true)]

        public event System.EventHandler AutoChangePageChanged
        {
            add
            {
                autoChangePageChangedEventHandlerDelegate =
                    (EventHandler)Delegate.Combine(autoChangePageChangedEventHandlerDelegate, value);
            }
            remove
            {
                autoChangePageChangedEventHandlerDelegate =
                (EventHandler)Delegate.Remove(autoChangePageChangedEventHandlerDelegate, value);
            }

        }

        #endregion


        #region editor eventi
        /// <summary>
        /// Drop-down editor that fills CommObject with a row Name.
        /// </summary>
        public class CommObjectSelector : UITypeEditor
        {


            /// <summary>
            /// These fields pass the pick from the ListBox handlers back to EditValue.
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
                // Without the editor service, the value is returned unchanged.
                this.EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox listBox1 = new ListBox();
                    // The cast requires the edited component to be a KnxValueGeneric_9. Only
                    // current rows with DatapointType 9 are listed.
                    DataView dv1 = new DataView(((KnxValueGeneric_9)context.Instance).dataTable, "DatapointType=9", "", DataViewRowState.CurrentRows);
                    listBox1.DataSource = dv1;
                    listBox1.DisplayMember = "Name";

                    // Reset so that closing the list without a pick keeps the old value.
                    Assigned = false;
                    listBox1.ClearSelected();

                    listBox1.SelectionMode = SelectionMode.One;
                    listBox1.DoubleClick += new EventHandler(listBox_DoubleClick);
                    listBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // Waits until a handler calls CloseDropDown or the drop-down is dismissed.
                    EditorService.DropDownControl(listBox1);
                    listBox1.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    listBox1.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // For example, Return on a row named "Power1" returns "Power1"; otherwise
                    // value is returned.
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
            /// Only Return commits; other keys are left to the ListBox.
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
            /// A double-click commits the selection; lb.Text is the selected row's Name.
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
    }
}
