/*
 * Label control that shows a time of day, optionally prefixed by a weekday name. The time appears
 * in short form (HH:mm) or long form (HH:mm:ss). The Time, DaySelected and ShortFormActive setters
 * each rebuild Text from the shared fields m_datetime, str_DayOfWeek and m_ShortFormActive. Each
 * of these setters raises its own change event, as do the IsMaster and TimePeriod setters.
 * CommObject is redeclared so its editor lists only table rows whose DatapointType is 10.
 */
namespace MinoNex {
    using System.Data;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.ComponentModel.Design.Serialization;
    using System;
    using System.Drawing;

    public class KnxTime : KnxDataGeneric
    {
        /// <summary>
        /// There is one backing delegate per public event. Each is null until subscribed, and every
        /// setter checks for null before invoking with null args.
        /// </summary>
        private EventHandler shortFormActiveChangedEventHandlerDelegate;
        private EventHandler daySelectedChangedEventHandlerDelegate;
        private EventHandler isMasterChangedEventHandlerDelegate;
        private EventHandler timePeriodChangedEventHandlerDelegate;
        private EventHandler timeChangedEventHandlerDelegate;
        private bool m_ShortFormActive;
        /// <summary>
        /// Only the time part is displayed. The date part comes from DateTime.Now or DateTime.Parse
        /// and no format used here shows it.
        /// </summary>
        private DateTime m_datetime;
        /// <summary>
        /// Cached weekday prefix with a trailing space, or empty when no day is selected; the
        /// DaySelected setter keeps it in step with m_DaySelected.
        /// </summary>
        private string str_DayOfWeek = "";
        private int m_DaySelected;
        private bool m_IsMaster;
        private int m_TimePeriod;

        public KnxTime()
        {
            Name = "KnxTime";
            m_datetime = DateTime.Now;
            // In the constructor m_DaySelected is still 0 and the long form is the default, so
            // Text is just the current time, for example "14:05:09".
            str_DayOfWeek = (m_DaySelected > 0) ? ((DayOfWeek)(m_DaySelected % 7)).ToString() + " " : "";
            Text = str_DayOfWeek + (m_ShortFormActive ? m_datetime.ToString("HH:mm") : m_datetime.ToString("HH:mm:ss"));
            ForeColor = Color.Blue;
            BorderStyle = BorderStyle.FixedSingle;
        }
        // Time representation: short vs. long format //////////////////////////

        #region ShortFormActive Property
        [Category("Appearance")]
        [Browsable(true)]
        [Description("Time representation: short vs. long format")]
        public bool ShortFormActive
        {
            get { return m_ShortFormActive; }
            set
            {
                m_ShortFormActive = value;
                // The setter rebuilds Text with the cached prefix, then Refresh forces an
                // immediate repaint.
                Text = str_DayOfWeek + (m_ShortFormActive ? m_datetime.ToString("HH:mm") : m_datetime.ToString("HH:mm:ss"));
                Refresh();
                if (shortFormActiveChangedEventHandlerDelegate != null)
                {
                    shortFormActiveChangedEventHandlerDelegate(this, null);
                }
            }//fine setter
        }//fine property

        [Browsable(true)]
        public event EventHandler ShortFormActiveChanged
        {
            add { shortFormActiveChangedEventHandlerDelegate += value; }
            remove { shortFormActiveChangedEventHandlerDelegate -= value; }
        }
        #endregion

        #region new properties

        [Browsable(false)]
        public new string Text
        {
            // Hidden because the setters rebuild Text. A value assigned directly is overwritten on
            // the next change to Time, DaySelected or ShortFormActive.
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Browsable(false)]
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        [Browsable(false)]
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public string Time
        {
            // The getter always returns HH:mm whatever ShortFormActive is. For example, a
            // displayed "08:30:15" reads back as "08:30".
            get { return m_datetime.ToString("HH:mm"); }
            set
            {
                // DateTime.Parse uses the current culture. A null or unparsable string throws, and
                // the empty catch swallows it. In that case m_datetime and Text stay unchanged and
                // TimeChanged is not raised.
                try
                {
                    m_datetime = DateTime.Parse(value);
                    Text = str_DayOfWeek + (m_ShortFormActive ? m_datetime.ToString("HH:mm") : m_datetime.ToString("HH:mm:ss"));
                    if (timeChangedEventHandlerDelegate != null)
                    {
                        timeChangedEventHandlerDelegate(this, null);
                    }
                }
                catch { }
            }
        }

        [Description("Day selection")]
        [Browsable(true)]
        [Category("KnxData")]
        public int DaySelected
        {
            get { return m_DaySelected; }
            set
            {
                // The two steps clamp the value to 0..7; for example, 9 becomes 7 and -2 becomes
                // 0.
                m_DaySelected = Math.Min(value, 7);
                m_DaySelected = Math.Max(m_DaySelected, 0);
                // 0 means no day. Values 1 to 6 cast to DayOfWeek Monday to Saturday, and 7 % 7 =
                // 0 gives Sunday. For example, 3 gives the prefix "Wednesday ". Enum names do not
                // follow the culture.
                str_DayOfWeek = (m_DaySelected > 0) ? ((DayOfWeek)(m_DaySelected % 7)).ToString() + " " : "";
                Text = str_DayOfWeek + (m_ShortFormActive ? m_datetime.ToString("HH:mm") : m_datetime.ToString("HH:mm:ss"));

                // The event fires even when the clamped value equals the previous one.
                if (daySelectedChangedEventHandlerDelegate != null)
                {
                    daySelectedChangedEventHandlerDelegate(this, null);
                }
            }

        }
        [Browsable(true)]
        public event EventHandler DaySelectedChanged
        {
            add { daySelectedChangedEventHandlerDelegate += value; }
            remove { daySelectedChangedEventHandlerDelegate -= value; }
        }


        [Browsable(true)]
        [Category("KnxData")]
        public bool IsMaster
        {
            get { return m_IsMaster; }
            set
            {
                // The flag is only stored and signalled; nothing in this class reads it for
                // display.
                m_IsMaster = value;
                if (isMasterChangedEventHandlerDelegate != null)
                {
                    isMasterChangedEventHandlerDelegate(this, null);
                }
            }
        }
        /// <summary>
        /// This event is raised by the IsMaster setter.
        /// </summary>
        [Browsable(true)]
        public event EventHandler IsMasterSelectedChanged
        {
            add { isMasterChangedEventHandlerDelegate += value; }
            remove { isMasterChangedEventHandlerDelegate -= value; }
        }


        [Description("Time period")]
        [Browsable(true)]
        [Category("KnxData")]
        public int TimePeriod
        {
            get { return m_TimePeriod; }
            set
            {
                // The value is clamped to 0..24, so 30 becomes 24 and -1 becomes 0. The period
                // does not change Text.
                m_TimePeriod = Math.Min(value, 24);
                m_TimePeriod = Math.Max(m_TimePeriod, 0);
                if (timePeriodChangedEventHandlerDelegate != null)
                {
                    timePeriodChangedEventHandlerDelegate(this, null);
                }
            }

        }
        [Browsable(true)]
        public event EventHandler TimePeriodChanged
        {
            add { timePeriodChangedEventHandlerDelegate += value; }
            remove { timePeriodChangedEventHandlerDelegate -= value; }
        }


        [Browsable(true)]
        public event EventHandler TimeChanged
        {
            add { timeChangedEventHandlerDelegate += value; }
            remove { timeChangedEventHandlerDelegate -= value; }
        }

        /// <summary>
        /// Redeclared as a plain pass-through that stays visible in the grid.
        /// </summary>
        [Browsable(true)]
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }


        /// <summary>
        /// Hidden from the grid; the value still goes to the base label.
        /// </summary>
        [Browsable(false)]
        public new ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        #endregion // fine proprietà nuove

        // This code handles the UI editor "live" assignment //
        public class CommObjectSelector_Time : UITypeEditor
        {
            /// <summary>
            /// Works like CommObjectSelector, with the same S and Assigned handshake, but with a
            /// filtered list.
            /// </summary>
            private string S;
            private bool Assigned;
            private IWindowsFormsEditorService EditorService;

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;

            }

            public override object EditValue(ITypeDescriptorContext context,
                                         IServiceProvider provider,
                                         object value)
            {
                EditorService = (IWindowsFormsEditorService)
                                provider.GetService(typeof(IWindowsFormsEditorService));
                if (EditorService != null)
                {

                    ListBox editor = new ListBox();
                    // The row filter keeps only rows whose DatapointType equals 10, so the table
                    // needs a DatapointType column for the expression to evaluate. The cast
                    // requires the edited instance to be a KnxTime.
                    DataView dv = new DataView(((KnxTime)context.Instance).dataTable,
                                               "DatapointType=10",
                                               "", DataViewRowState.CurrentRows);
                    editor.DataSource = dv;
                    editor.DisplayMember = "Name";
                    Assigned = false;
                    editor.ClearSelected();
                    editor.SelectionMode = SelectionMode.One;
                    editor.DoubleClick += new EventHandler(listBox_DoubleClick);
                    editor.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    // Blocks until a handler below calls CloseDropDown or the drop-down is
                    // dismissed.
                    EditorService.DropDownControl(editor);
                    editor.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    editor.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

                    if (Assigned)
                    {
                        return S;
                    }
                    return value;

                }
                return value;

            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Only Return commits the current selection; other keys still move it.
                if (e.KeyCode == Keys.Return)
                {
                    S = ((ListBox)sender).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();

                }

            }

            // listBox DoubleClick EventHandler
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S = ((ListBox)sender).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }
        }// fine private Class to handle UI assignment of CommObject indexes /////
        #region Nuovo CommObject

        /// <summary>
        /// Redeclared only to swap the editor attribute. Storage and the CommObjectChanged event
        /// come from the base property.
        /// </summary>
        [Editor(typeof(CommObjectSelector_Time), typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        public new string CommObject
        {
            get
            {
                return base.CommObject; ;
            }
            set
            {
                base.CommObject = value;
            }
        }
        #endregion
    }
}// fine namespace
