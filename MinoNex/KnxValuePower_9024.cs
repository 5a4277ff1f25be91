/*
 * Sets up a WinForms control, derived from KnxValueVolt_9020, that shows a power reading as "+ "
 * followed by a number and a W or kW suffix. It also exposes KNX settings in the designer's
 * property grid under the KnxData category. Each settable property stores its value in a private
 * field and then invokes a private delegate. Subscribers attach to that delegate through a
 * hand-written add/remove event. Two nested drop-down editors let the property grid pick a comm
 * object name from the inherited dataTable, filtered on its DatapointType column, and hand that
 * name to the string properties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace MinoNex
{
    public class KnxValuePower_9024 : KnxValueVolt_9020
    {
        /// <summary>
        /// Builds the initial appearance and text. Value is set to 0 before Text is composed, so
        /// Text starts as "+ 0 kW" with no decimal places. Any later KScale assignment rebuilds
        /// Text with one decimal place.
        /// </summary>
        public KnxValuePower_9024()
        {
            Name = "KnxValuePower_9024";
            Font = new Font("Microsoft Sans Serif", 14.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Value = 0;
            // m_MeasureUnitString is inherited and is the suffix appended to every Text built in
            // this class.
            m_MeasureUnitString = " kW";
            Text = "+ " + Value.ToString("0") + m_MeasureUnitString;
            ForeColor = System.Drawing.Color.DarkBlue;
            this.BorderColor = System.Drawing.Color.SkyBlue;

        }
        #region Events and Attributes
        /// <summary>
        /// Each event here adds or removes handlers on its own private delegate field. Only the
        /// matching property setter invokes it, passing this control as sender and null as the
        /// event args, so handlers must not read anything from e. This one is raised by the
        /// TimerFilterInmSec setter.
        /// </summary>
        public event EventHandler TimeFilterInmSecChanged
        {
            add { timerFilterInmSecChangedEventHandlerDelegate += value; }
            remove { timerFilterInmSecChangedEventHandlerDelegate -= value; }
        }
        /// <summary>
        /// Raised by the Unit setter.
        /// </summary>
        public event EventHandler UnitChanged
        {
            add { unitChangedEventHandlerDelegate += value; }
            remove { unitChangedEventHandlerDelegate -= value; }
        }
        /// <summary>
        /// Raised by the StatusCommObject setter.
        /// </summary>
        public event EventHandler StatusCommObjectChanged
        {
            add { statusCommObjectChangedEventHandlerDelegate += value; }
            remove { statusCommObjectChangedEventHandlerDelegate -= value; }
        }
        /// <summary>
        /// Raised by the AlarmThresholdCommObject setter.
        /// </summary>
        public event EventHandler AlarmThresholdCommObjectChanged
        {
            add { alarmThresholdCommObjectChangedEventHandlerDelegate += value; }
            remove { alarmThresholdCommObjectChangedEventHandlerDelegate -= value; }
        }
        /// <summary>
        /// Raised by the AlarmThreshold setter.
        /// </summary>
        public event EventHandler AlarmThresholdChanged
        {
            add { alarmThresholdChangedEventHandlerDelegate += value; }
            remove { alarmThresholdChangedEventHandlerDelegate -= value; }
        }
        // Binding events
        public event EventHandler LinkCommObjPri01Changed
        {
            // The six LinkCommObjPriNNChanged events follow the same pattern, and each is raised
            // only by the setter of the property with the matching number.
            add { linkCommObjPri01ChangedEventHandlerDelegate += value; }
            remove { linkCommObjPri01ChangedEventHandlerDelegate -= value; }
        }
        public event EventHandler LinkCommObjPri02Changed
        {
            add { linkCommObjPri02ChangedEventHandlerDelegate += value; }
            remove { linkCommObjPri02ChangedEventHandlerDelegate -= value; }
        }
        public event EventHandler LinkCommObjPri03Changed
        {
            add { linkCommObjPri03ChangedEventHandlerDelegate += value; }
            remove { linkCommObjPri03ChangedEventHandlerDelegate -= value; }
        }
        public event EventHandler LinkCommObjPri04Changed
        {
            add { linkCommObjPri04ChangedEventHandlerDelegate += value; }
            remove { linkCommObjPri04ChangedEventHandlerDelegate -= value; }
        }
        public event EventHandler LinkCommObjPri05Changed
        {
            add { linkCommObjPri05ChangedEventHandlerDelegate += value; }
            remove { linkCommObjPri05ChangedEventHandlerDelegate -= value; }
        }
        public event EventHandler LinkCommObjPri06Changed
        {
            add { linkCommObjPri06ChangedEventHandlerDelegate += value; }
            remove { linkCommObjPri06ChangedEventHandlerDelegate -= value; }
        }
        #endregion

        #region Attributes
        #region KScale Attributes
        /// <summary>
        /// Switches the displayed unit between watts and kilowatts without changing Value. The
        /// stored number is treated as kW and multiplied by 1000 for the W view. For example, Value
        /// 2.5 gives "+ 2500.0 W" with KScale true and "+ 2.5 kW" with KScale false.
        /// </summary>
        [Browsable(true), Category("KnxData"), Description("The Page linked.")]
        public Boolean KScale
        {
            get { return m_KScale; }
            set
            {
                m_KScale = value;
                if (m_KScale)
                {
                    m_MeasureUnitString = " W";
                    Text = "+ " + (Value * 1000).ToString("0.0") + m_MeasureUnitString;
                }
                else
                {
                    m_MeasureUnitString = " kW";
                    Text = "+ " + Value.ToString("0.0") + m_MeasureUnitString;
                    
                }
                // The inherited KScale change delegate fires after Text and the suffix are
                // updated, so handlers already see the new display. It fires on every assignment,
                // including one that repeats the current value.
                if (kScaleChangedEventHandlerDelegate != null)
                    kScaleChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region Unit Attributes
        /// <summary>
        /// Unit is kept apart from m_MeasureUnitString. Setting it does not change the shown
        /// suffix, and KScale does not update it. It starts as "kW".
        /// </summary>
        [Browsable(true), Category("KnxData")]
        public string Unit
        {
            get { return m_Unit; }
            set
            {
                m_Unit = value;
                if (unitChangedEventHandlerDelegate != null)
                    unitChangedEventHandlerDelegate(this, null);
            }
        }
        private string m_Unit = "kW";
        private EventHandler unitChangedEventHandlerDelegate;
        #endregion
        #region TimeFilter Attributes
        /// <summary>
        /// Filter interval in milliseconds, 1000 by default. The setter accepts any int, including
        /// zero or negative values, with no range check before notifying subscribers.
        /// </summary>
        [Browsable(true), Category("KnxData")]
        public int TimerFilterInmSec
        {
            get { return m_TimerFilterInmSec; }
            set
            {
                m_TimerFilterInmSec = value;
                if (timerFilterInmSecChangedEventHandlerDelegate != null)
                    timerFilterInmSecChangedEventHandlerDelegate(this, null);
            }
        }
        private int m_TimerFilterInmSec = 1000;
        private EventHandler timerFilterInmSecChangedEventHandlerDelegate;
        #endregion

        #region ActualStatus Attributes
        /// <summary>
        /// Property-grid editor that drops down a list of comm object names and returns the chosen
        /// Name as a string. The names come from rows of the edited control's dataTable whose
        /// DatapointType equals 1. StatusCommObject and all six LinkCommObjPri properties use it.
        /// </summary>
        public class CommObjectSelector_Link14 : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            /// <summary>
            /// context.Instance must be a KnxValueVolt_9020 or a subclass, otherwise the cast below
            /// throws InvalidCastException. When the host offers no IWindowsFormsEditorService, the
            /// incoming value is returned unchanged and no list is shown.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, Object value)
            {
                EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox lbox = new ListBox();

                    // CurrentRows leaves deleted rows out, and the empty sort string keeps the
                    // table's own row order in the list.
                    DataView v1 = new DataView(
                        ((KnxValueVolt_9020)context.Instance).dataTable,
                        "DatapointType=1",
                        "",
                        DataViewRowState.CurrentRows);

                    lbox.DataSource = v1;
                    // The Name column is both what the user sees and what ListBox.Text returns to
                    // the handlers below.
                    lbox.DisplayMember = "Name";

                    // S and Assigned belong to the editor object rather than to this call.
                    // Resetting Assigned before every drop-down keeps a name committed in an
                    // earlier edit from being returned when the user dismisses this list.
                    Assigned = false;
                    lbox.ClearSelected();
                    lbox.SelectionMode = SelectionMode.One;
                    lbox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
                    lbox.PreviewKeyDown += new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    // DropDownControl blocks until the drop-down closes. That happens through
                    // CloseDropDown in the handlers below, or when the user clicks elsewhere or
                    // presses Escape.
                    EditorService.DropDownControl(lbox);
                    // The handlers are detached once the list is closed, so the discarded ListBox
                    // no longer holds a reference to this editor.
                    lbox.DoubleClick -= new System.EventHandler(this.listBox_DoubleClick);
                    lbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);

                    // Only Enter or a double-click commits a choice. Closing the list any other
                    // way keeps the old value, even if an item was highlighted.
                    if (Assigned)
                        return S;
                    else
                        return value;
                }
                return value;
            }

            /// <summary>
            /// S holds the most recently committed name, and Assigned records whether the current
            /// drop-down ended with a commit.
            /// </summary>
            String S;
            Boolean Assigned;

            /// <summary>
            /// Enter commits the selected item's display text and closes the list. Other keys keep
            /// their normal list navigation.
            /// </summary>
            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }

            /// <summary>
            /// A double-click commits whichever item is selected at that moment and closes the
            /// list.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }

            private IWindowsFormsEditorService EditorService;

        }
        /// <summary>
        /// Name of the comm object chosen for StatusCommObject. It stays null until assigned.
        /// </summary>
        private string m_StatusCommObject;
        private EventHandler statusCommObjectChangedEventHandlerDelegate;
        [Browsable(true), Category("KnxData"), Description("The CommObject linked."),
        Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string StatusCommObject
        {
            get { return m_StatusCommObject; }
            set
            {
                m_StatusCommObject = value;
                if (statusCommObjectChangedEventHandlerDelegate != null)
                    statusCommObjectChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region AlarmThresholdCommObject Attributes
        /// <summary>
        /// Works the same way as CommObjectSelector_Link14 but lists only rows whose DatapointType
        /// equals 9. AlarmThresholdCommObject is the only property here that uses it.
        /// </summary>
        public class CommObjectSelector_Link9 : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, Object value)
            {
                EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox lbox = new ListBox();

                    // This filter string is the only difference from the other editor; the commit
                    // and dismiss rules are identical.
                    DataView v1 = new DataView(
                        ((KnxValueVolt_9020)context.Instance).dataTable,
                        "DatapointType=9",
                        "",
                        DataViewRowState.CurrentRows);

                    lbox.DataSource = v1;
                    lbox.DisplayMember = "Name";

                    Assigned = false;
                    lbox.ClearSelected();
                    lbox.SelectionMode = SelectionMode.One;
                    lbox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
                    lbox.PreviewKeyDown += new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);
                    EditorService.DropDownControl(lbox);
                    lbox.DoubleClick -= new System.EventHandler(this.listBox_DoubleClick);
                    lbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);

                    if (Assigned)
                        return S;
                    else
                        return value;
                }
                return value;
            }

            String S;
            Boolean Assigned;

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }

            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }

            private IWindowsFormsEditorService EditorService;

        }
        /// <summary>
        /// Name of the comm object chosen for the alarm threshold. It stays null until assigned.
        /// </summary>
        private string m_AlarmThresholdCommObject;
        private EventHandler alarmThresholdCommObjectChangedEventHandlerDelegate;
        [Category("KnxData"), Description("The CommObject linked."), Browsable(true),
        Editor(typeof(CommObjectSelector_Link9), typeof(UITypeEditor))]
        public string AlarmThresholdCommObject
        {
            get { return m_AlarmThresholdCommObject; }
            set
            {
                m_AlarmThresholdCommObject = value;
                if (alarmThresholdCommObjectChangedEventHandlerDelegate != null)
                    alarmThresholdCommObjectChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region AlarmThreshold Attributes
        /// <summary>
        /// Stored exactly as given, 0 by default, with no range check. The setter notifies
        /// subscribers on every assignment.
        /// </summary>
        private float m_AlarmThreshold;
        private EventHandler alarmThresholdChangedEventHandlerDelegate;
        [Browsable(true), Category("KnxData")]
        public float AlarmThreshold
        {
            get { return m_AlarmThreshold; }
            set
            {
                m_AlarmThreshold = value;
                if (alarmThresholdChangedEventHandlerDelegate != null)
                    alarmThresholdChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region LinkCommObj Attributes

        #region LinkCommObjPri01 Attributes

        /// <summary>
        /// The six LinkCommObjPri properties share CommObjectSelector_Link14, so each lists the
        /// same DatapointType 1 rows. They are independent, so the same comm object name can be
        /// picked for several of them, and each raises only its own event.
        /// </summary>
        private string m_LinkCommObjPri01;
        private EventHandler linkCommObjPri01ChangedEventHandlerDelegate;
        [Category("KnxData"), Browsable(true), Description("The CommObject linked."),
        Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string LinkCommObjPri01
        {
            get { return m_LinkCommObjPri01; }
            set
            {
                m_LinkCommObjPri01 = value;
                if (linkCommObjPri01ChangedEventHandlerDelegate != null)
                    linkCommObjPri01ChangedEventHandlerDelegate(this, null);
            }
        }
        #endregion

        #region LinkCommObjPri02 Attributes

        private string m_LinkCommObjPri02;
        private EventHandler linkCommObjPri02ChangedEventHandlerDelegate;
        /// <summary>
        /// Attributes written in separate brackets apply exactly as the combined lists on the
        /// sibling properties do.
        /// </summary>
        [Browsable(true), Category("KnxData")]
        [Description("The CommObject linked.")]
        [Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string LinkCommObjPri02
        {
            get { return m_LinkCommObjPri02; }
            set
            {
                m_LinkCommObjPri02 = value;
                if (linkCommObjPri02ChangedEventHandlerDelegate != null)
                    linkCommObjPri02ChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region LinkCommObjPri03 Attributes

        private string m_LinkCommObjPri03;
        private EventHandler linkCommObjPri03ChangedEventHandlerDelegate;
        [Browsable(true), Category("KnxData"), Description("The CommObject linked."),
        Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string LinkCommObjPri03
        {
            get { return m_LinkCommObjPri03; }
            set
            {
                m_LinkCommObjPri03 = value;
                if (linkCommObjPri03ChangedEventHandlerDelegate != null)
                    linkCommObjPri03ChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region LinkCommObjPri04 Attributes
 
        private string m_LinkCommObjPri04;
        private EventHandler linkCommObjPri04ChangedEventHandlerDelegate;
        [Browsable(true), Category("KnxData"), Description("The CommObject linked."),
        Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string LinkCommObjPri04
        {
            get { return m_LinkCommObjPri04; }
            set
            {
                m_LinkCommObjPri04 = value;
                if (linkCommObjPri04ChangedEventHandlerDelegate != null)
                    linkCommObjPri04ChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region LinkCommObjPri05 Attributes

        private string m_LinkCommObjPri05;
        private EventHandler linkCommObjPri05ChangedEventHandlerDelegate;
        [Browsable(true), Category("KnxData"), Description("The CommObject linked."),
        Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string LinkCommObjPri05
        {
            get { return m_LinkCommObjPri05; }
            set
            {
                m_LinkCommObjPri05 = value;
                if (linkCommObjPri05ChangedEventHandlerDelegate != null)
                    linkCommObjPri05ChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region LinkCommObjPri06 Attributes
 
        private string m_LinkCommObjPri06;
        private EventHandler linkCommObjPri06ChangedEventHandlerDelegate;
        /// <summary>
        /// Last of the six link properties; it has the same editor and notification behaviour as
        /// the other five.
        /// </summary>
        [Browsable(true), Category("KnxData"), Description("The CommObject linked."),
        Editor(typeof(CommObjectSelector_Link14), typeof(UITypeEditor))]
        public string LinkCommObjPri06
        {
            get { return m_LinkCommObjPri06; }
            set
            {
                m_LinkCommObjPri06 = value;
                if (linkCommObjPri06ChangedEventHandlerDelegate != null)
                    linkCommObjPri06ChangedEventHandlerDelegate(this, null);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
