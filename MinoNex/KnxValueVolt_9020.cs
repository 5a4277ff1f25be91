/*
 * Shows a voltage reading as a bordered label whose text is the value with one decimal and a unit,
 * switchable between volts and millivolts through KScale. The KScale and Value setters both
 * rebuild the text from m_Value, m_KScale and m_MeasureUnitString, and every property setter
 * raises its own change event through a delegate field that the custom event accessors maintain.
 * CommObject is edited in the designer with CommObjectSelector, a drop-down list of the rows of
 * the control's dataTable whose DatapointType is 9. The chosen row's Name becomes the property
 * value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;




namespace MinoNex
{
    public class KnxValueVolt_9020 : KnxLabel
    {
        /// <summary>
        /// These four fields back the explicit add/remove accessors below. The setters invoke a
        /// field only when it is non-null and always pass null as the EventArgs.
        /// </summary>
        private EventHandler valueChangedEventHandlerDelegate;
        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler autoChangePageChangedEventHandlerDelegate;
        public EventHandler kScaleChangedEventHandlerDelegate;

        private string m_CommObject;
        private Double m_Value;
        private bool m_AutoChangePage;
        /// <summary>
        /// Unit suffix appended to every text the control builds. The KScale setter switches it
        /// between " V" and " mV", and the Value setter only reads it, so it has to stay consistent
        /// with m_KScale.
        /// </summary>
        public string m_MeasureUnitString;
        public bool m_KScale;

        /// <summary>
        /// Source table for the CommObject drop-down. It is hidden from the property grid, so it
        /// has to be assigned in code before the editor opens.
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;


        public KnxValueVolt_9020()
            : base()
        {
            this.Name = "KnxValueVolt_9020";
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Value = 0.0;
            this.m_MeasureUnitString = " V";
            // Gives the same initial text that the KScale setter would build for 0.0 with KScale
            // off, namely "+ 0.0 V".
            base.Text = "+ " + this.m_Value.ToString("0.0") + m_MeasureUnitString;
            this.ForeColor = System.Drawing.Color.Red;
            this.BorderColor = System.Drawing.Color.Black;
        }

        [Browsable(false)]
        public new string Text
        {
            get
            {
                return  base.Text;
            }
            set
            {
                // The subclasses build their scaled text, with its unit, and show it through here.
                base.Text = value;
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        [Description("The Page linked.")]
        public bool KScale
        {
            get
            {
                return this.m_KScale;
            }
            set
            {
                this.m_KScale = value;
                // For example, m_Value 0.0123 gives "+ 12.3 mV" when on and "+ 0.0 V" when off,
                // and -0.5 gives "- 500.0 mV" when on. The sign is written separately and the
                // magnitude comes from Math.Abs.
                if (this.m_KScale)
                {
                    this.m_MeasureUnitString = " mV";
                    base.Text = (m_Value >= 0.0 ? "+ " : "- ") + Math.Abs(this.m_Value * 1000.0).ToString("0.0") + m_MeasureUnitString;
                }
                else
                {
                    this.m_MeasureUnitString = " V";
                    base.Text = (m_Value >= 0.0 ? "+ " : "- ") + Math.Abs(this.m_Value).ToString("0.0") + m_MeasureUnitString;
                }
                // Raised after the text is rebuilt, on every assignment, even when the flag does
                // not change.
                if (kScaleChangedEventHandlerDelegate != null)
                    kScaleChangedEventHandlerDelegate(this, null);
            }
        }


        [Category("KnxData")]
        [Browsable(true)]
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

        [Description("The Page linked.")]
        [Category("KnxData")]
        [Browsable(false)]
        public Double Value
        {
            get
            {
                return this.m_Value;
            }
            set
            {
                this.m_Value = value;
                // Unlike the KScale setter, this writes no "+ "/"- " prefix and keeps
                // the minus sign from ToString, so -0.25 V shows as "-0.3 V" here but "- 0.3 V"
                // after KScale is set again.
                base.Text = (this.m_KScale ? this.m_Value * 1000.0 : this.m_Value).ToString("0.0") + m_MeasureUnitString;
                // Fires on every assignment, including one that repeats the current value, so
                // subscribers must tolerate duplicate notifications.
                if (valueChangedEventHandlerDelegate != null)
                    valueChangedEventHandlerDelegate(this, null);
            }
        }
    
        [Browsable(true)]
        public event EventHandler KScaleChanged
        {
            add
            {
                this.kScaleChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.kScaleChangedEventHandlerDelegate -= value;
            }
        }
        

        // This event adds the delegate to the event handler delegate object.
        [Browsable(true)]
        public event EventHandler ValueChanged
        {
            add
            {
                this.valueChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.valueChangedEventHandlerDelegate -= value;
            }
        }


        [Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("KnxData")]
        [Description("The Page linked.")]
        public string CommObject
        {
            get
            {
                return this.m_CommObject;
            }
            set
            {
                this.m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        // This event adds the delegate to the event handler delegate object.
        [Browsable(true)]
        public event EventHandler CommObjectChanged
        {
            add
            {
                this.commObjectChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.commObjectChangedEventHandlerDelegate -= value;
            }
        }


        // This event adds the delegate to the event handler delegate object.
        [Browsable(true)]
        public event EventHandler AutoChangePageChanged
        {
            add
            {
                this.autoChangePageChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.autoChangePageChangedEventHandlerDelegate -= value;
            }
        }


        public class CommObjectSelector : UITypeEditor
        {
            private string S;
            private bool Assigned = false;
            IWindowsFormsEditorService EditorService = null;
            /// <summary>
            /// Returning DropDown makes the property grid show an arrow button that calls
            /// EditValue.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) // that is my picker
            {
                // Without the editor service no list can be shown, so the incoming value is
                // returned unchanged.
                EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (EditorService != null)
                {
                    ListBox lb1 = new ListBox();
                    KnxValueVolt_9020 knxValueVolt = (KnxValueVolt_9020)context.Instance;
                    // Only current rows whose DatapointType equals 9 are offered, sorted in table
                    // order because the sort string is empty. The list box displays each row's
                    // Name column.
                    DataView dv = new DataView(knxValueVolt.dataTable, "DatapointType=9", "", DataViewRowState.CurrentRows);
                    lb1.DataSource = dv;
                    lb1.DisplayMember = "Name";
                    // Cleared on each open so that a selection from an earlier open is not
                    // returned when this drop-down closes without a choice.
                    Assigned = false;
                    lb1.ClearSelected();
                    lb1.SelectionMode = SelectionMode.One;
                    lb1.DoubleClick += new EventHandler(this.listBox_DoubleClick);
                    lb1.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // DropDownControl blocks until a handler calls CloseDropDown or the user
                    // dismisses the list. Only after that are the handlers detached and Assigned
                    // checked.
                    EditorService.DropDownControl((Control)lb1);
                    lb1.DoubleClick -= new EventHandler(this.listBox_DoubleClick);
                    lb1.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    // Returning the original value when nothing was chosen leaves CommObject
                    // unchanged. Returning S makes the grid call the CommObject setter, which
                    // raises CommObjectChanged.
                    if (Assigned)
                        return S;
                    else
                        return value;
                }
                return value;
            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Enter commits the highlighted item. ListBox.Text yields its display text, which
                // here is the row's Name.
                if (e.KeyCode == Keys.Return)
                {
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }
            private void listBox_DoubleClick(object sender, EventArgs e) // dbl click event
            {
                // A double-click commits the item the same way Enter does: it stores the item's
                // text, marks it assigned and closes the drop-down so that EditValue can return
                // it.
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }
        }
    }
}
