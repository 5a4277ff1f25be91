/*
 * A composite thermostat control that stacks a caption label, two KnxDataSwitch buttons and a
 * KnxCounter showing a set temperature, then sizes itself around them. SetTemperature keeps the
 * value in degrees and hands the counter a whole number in tenths, so 20 becomes 200. Most
 * properties either forward to a child control or to the base class, and the custom events live in
 * private delegate fields that the matching setters or child handlers raise with this control as
 * sender. OnPaint redoes the layout on every paint. The nested ObjectSelector gives the property
 * grid a drop-down list of names taken from groupAddresses.
 */
namespace MinoNex
{
    using System;
    using System.Drawing;
    using System.Timers;
    using System.Data;
    using System.Data.SqlTypes;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using MinoNex.CounterLib;

    public partial class KnxThermostat : UserControl
    {
        /// <summary>
        /// Degrees set by the constructor; it becomes counter value 200, the same value the
        /// designer puts in the counter.
        /// </summary>
        private const float           DefaultSetTemperature = 20f;

        /// <summary>
        /// Backing delegates for the custom events declared further down; each is raised only by
        /// its own setter or child-event handler, and most pass null EventArgs.
        /// </summary>
        private EventHandler          setPointGroupAddressChangedEventHandlerDelegate;
        private EventHandler          setTemperatureChangedEventHandlerDelegate;

        /// <summary>
        /// Click and MouseDown are declared new, so handlers added through this control land here
        /// rather than in the base events, and OnClick and OnMouseDown raise them by hand.
        /// </summary>
        private EventHandler          clickEventHandlerDelegate;
        private MouseEventHandler     mouseDownEventHandlerDelegate;

        private EventHandler          commObjectChangedEventHandlerDelegate;
        private EventHandler          imageOnChangedEventHandlerDelegate;
        private EventHandler          imageOffChangedEventHandlerDelegate;
        private EventHandler          textChangedEventHandlerDelegate;
        private EventHandler          borderStyleChangedEventHandlerDelegate;
        private EventHandler          numbersThemeChangedEventHandlerDelegate;
        private EventHandler          foreColorChangedEventHandlerDelegate;
        private EventHandler          txCommObjectChangedEventHandlerDelegate;

        /// <summary>
        /// The set temperature in degrees; the counter holds the same value scaled by ten.
        /// </summary>
        private float                 m_SetTemperature;

        private string                m_CommObject;
        private string                m_TxCommObject;

        /// <summary>
        /// Stored and returned by IsControlloFasceOn and read nowhere else in this class.
        /// </summary>
        private bool                  m_IsControlloFasceOn;

        private string                m_SetPointGroupAddress;

        /// <summary>
        /// Table read by ObjectSelector, which filters it on a DatapointType column and lists its
        /// Name column, so any table assigned here needs both columns.
        /// </summary>
        [Browsable(false)]
        public  DataTable groupAddresses;

        /// <summary>
        /// Initializes a new instance of the <see cref="KnxThermostat"/> class.
        /// </summary>
        public KnxThermostat()
        {
            // Must run first: it creates label1, the two buttons and the counter, and the
            // SetTemperature setter below writes into the counter.
            this.InitializeComponent();

            this.Name            = "KnxThermostat";

            // Goes through the property, so the counter gets 20 * 10 = 200 and
            // SetTemperatureChanged fires, though no handler can be attached yet.
            this.SetTemperature = DefaultSetTemperature;

            // One decimal position pairs with the times-ten scaling in SetTemperature, so the
            // counter value 200 stands for 20.0.
            this.cntTemperatureSet.DecimalPosition = 1;

            this.AutoSize = false;

            // The up button's on-image change and the down button's off-image change are passed on
            // as this control's ImageOnChanged and ImageOffChanged, matching the buttons the
            // ImageOn and ImageOff getters read.
            this.ImbUp.ImageOnChanged           += new System.EventHandler(this.ImbUp_ImageOnChanged);
            this.ImbDown.ImageOffChanged        += new System.EventHandler(this.ImbDown_ImageOffChanged);

            this.cntTemperatureSet.NumbersThemeChanged        += new System.EventHandler(this.cntTemperatureSet_NumbersThemeChanged);

            // Empties both button captions.
            this.ImbDown.Text = this.ImbUp.Text = "";

            // Replaces the MediumAquamarine back color set in InitializeComponent.
            this.BackColor    = Color.Transparent;

            DoubleBuffered = true;
        }

        /// <summary>
        /// Forwards to the counter and repaints; the counter's own theme-change event is relayed as
        /// NumbersThemeChanged.
        /// </summary>
        [Browsable(true)]
        public KnxCounter.CounterNumbersTheme NumbersTheme
        {
            get
            {
                return this.cntTemperatureSet.NumbersTheme;
            }
            set
            {
                this.cntTemperatureSet.NumbersTheme             = value;

                Invalidate();
            }
        }

        [Browsable(false)]
        public bool IsControlloFasceOn
        {
            get
            {
                return this.m_IsControlloFasceOn;
            }
            set
            {
                this.m_IsControlloFasceOn = value;
            }
        }

        [Browsable(true)]
        public float SetTemperature
        {
            get
            {
                return this.m_SetTemperature;
            }
            set
            {
                // Every set stores the value, updates the counter and raises the event, even when
                // the value is unchanged.
                this.m_SetTemperature = value;

                // Scales degrees to tenths and rounds to the nearest whole number: 21.5 gives 215,
                // and any detail finer than a tenth is lost in the counter only, while
                // m_SetTemperature keeps the full float.
                this.cntTemperatureSet.Value    = Convert.ToInt32(this.m_SetTemperature * 10f);

                if (this.setTemperatureChangedEventHandlerDelegate != null)
                    this.setTemperatureChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Reads and writes the caption of label1, not the base control's Text, and raises this
        /// class's own TextChanged delegate.
        /// </summary>
        [Browsable(true)]
        public string Text
        {
            get
            {
                return this.label1.Text;
            }
            set
            {
                this.label1.Text = value;

                if (this.textChangedEventHandlerDelegate != null)
                    this.textChangedEventHandlerDelegate(this, null);
            }
        }

        [Category("KnxData")]
        [EditorAttribute(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        public object ImageOn
        {
            get
            {
                return this.ImbUp.ImageOn;
            }
            set
            {
                // Gives the up button the same image for both states, so it looks the same whether
                // on or off; the getter reports the on-image.
                this.ImbUp.ImageOn = this.ImbUp.ImageOff = value;
            }
        }

        [Category("KnxData")]
        [EditorAttribute(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        public object ImageOff
        {
            get
            {
                return this.ImbDown.ImageOff;
            }
            set
            {
                // Same for the down button: one image for both states, with the getter reporting
                // its off-image.
                this.ImbDown.ImageOn = this.ImbDown.ImageOff = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid; storing a value raises CommObjectChanged and nothing else
        /// in this class reads it.
        /// </summary>
        [Category("KnxData")]
        [EditorAttribute(typeof(ObjectSelector), typeof(UITypeEditor))]
        [Browsable(false)]
        [Description("The Page linked.")]
        public string CommObject
        {
            get
            {
                return m_CommObject;
            }
            set
            {
                m_CommObject = value;

                if (this.commObjectChangedEventHandlerDelegate != null)
                    this.commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Stored and announced through TxCommObjectChanged; chosen in the grid through
        /// ObjectSelector.
        /// </summary>
        [Category("KnxData")]
        [EditorAttribute(typeof(ObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Description("The CommObject linked.")]
        public string TxCommObject
        {
            get
            {
                return m_TxCommObject;
            }
            set
            {
                m_TxCommObject = value;

                if (this.txCommObjectChangedEventHandlerDelegate != null)
                    this.txCommObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Edited through the same drop-down as TxCommObject; a set raises
        /// SetPointGroupAddressChanged with null EventArgs.
        /// </summary>
        [Category("KnxData")]
        [EditorAttribute(typeof(ObjectSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Description("The Page linked.")]
        public string SetPointGroupAddress
        {
            get
            {
                return m_SetPointGroupAddress;
            }
            set
            {
                m_SetPointGroupAddress = value;

                if (this.setPointGroupAddressChangedEventHandlerDelegate != null)
                    this.setPointGroupAddressChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Like the other custom events, the accessors only add to or remove from the private
        /// delegate field.
        /// </summary>
        [Browsable(true)]
        public event EventHandler SetPointGroupAddressChanged
        {
            add
            {
                this.setPointGroupAddressChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.setPointGroupAddressChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler SetTemperatureChanged
        {
            add
            {
                this.setTemperatureChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.setTemperatureChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler BorderStyleChanged
        {
            add
            {
                this.borderStyleChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.borderStyleChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler ForeColorChanged
        {
            add
            {
                this.foreColorChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.foreColorChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Changes the caption color only; the counter keeps the SteelBlue color set in
        /// InitializeComponent.
        /// </summary>
        [Browsable(true)]
        public new Color ForeColor
        {
            get
            {
                return this.label1.ForeColor;
            }
            set
            {
                this.label1.ForeColor = value;

                if (this.foreColorChangedEventHandlerDelegate != null)
                    this.foreColorChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// This and the pass-through properties that follow change no behavior; they redeclare
        /// inherited members only to set whether the property grid shows them.
        /// </summary>
        [Browsable(false)]
        public new bool CausesValidation
        {
            get
            {
                return base.CausesValidation;
            }
            set
            {
                base.CausesValidation = value;
            }
        }

        [Browsable(false)]
        public new AnchorStyles Anchor
        {
            get
            {
                return base.Anchor;
            }
            set
            {
                base.Anchor = value;
            }
        }

        [Browsable(false)]
        public new bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                base.AutoScroll = value;
            }
        }

        [Browsable(false)]
        public new Size AutoScrollMargin
        {
            get
            {
                return base.AutoScrollMargin;
            }
            set
            {
                base.AutoScrollMargin = value;
            }
        }

        [Browsable(false)]
        public new Size AutoScrollMinSize
        {
            get
            {
                return base.AutoScrollMinSize;
            }
            set
            {
                base.AutoScrollMinSize = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; the constructor sets it to false through this wrapper.
        /// </summary>
        [Browsable(false)]
        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        [Browsable(false)]
        public new AutoSizeMode AutoSizeMode
        {
            get
            {
                return base.AutoSizeMode;
            }
            set
            {
                base.AutoSizeMode = value;
            }
        }

        [Browsable(false)]
        public new DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }

        [Browsable(true)]
        public new Font Font
        {
            get
            {
                return this.label1.Font;
            }
            set
            {
                // Layout is held while the font changes and the saved position and size are put
                // back, so the font change leaves the control where it was and at its old size.
                SuspendLayout();

                Point loc = Location;
                Size size = Size;

                // label1 has its own font set in InitializeComponent, so it does not follow the
                // base font and must be set separately; the getter reports the label's font.
                base.Font      = value;

                this.label1.Font = value;

                Location = loc;
                Size     = size;

                ResumeLayout(true);
            }
        }

        [Browsable(false)]
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                base.Padding = value;
            }
        }

        /// <summary>
        /// Any size set here is replaced on the next paint, where OnPaint computes the size from
        /// the children.
        /// </summary>
        [Browsable(false)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                // After the event, Refresh repaints at once, which also reruns the layout in
                // OnPaint.
                base.BorderStyle = value;

                if (this.borderStyleChangedEventHandlerDelegate != null)
                    this.borderStyleChangedEventHandlerDelegate(this, null);

                this.Refresh();
            }
        }
        
        [Browsable(false)]
        public new string AccessibleDescription
        {
            get
            {
                return base.AccessibleDescription;
            }
            set
            {
                base.AccessibleDescription = value;
            }
        }

        [Browsable(false)]
        public new string AccessibleName
        {
            get
            {
                return base.AccessibleName;
            }
            set
            {
                base.AccessibleName = value;
            }
        }

        [Browsable(false)]
        public new System.Windows.Forms.AccessibleRole AccessibleRole
        {
            get
            {
                return base.AccessibleRole;
            }
            set
            {
                base.AccessibleRole = value;
            }
        }

        [Browsable(false)]
        public new bool AllowDrop
        {
            get
            {
                return base.AllowDrop;
            }
            set
            {
                base.AllowDrop = value;
            }
        }

        /// <summary>
        /// Shown in the grid, unlike most inherited members here; the constructor sets it to
        /// Transparent.
        /// </summary>
        [Browsable(true)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Browsable(false)]
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        [Browsable(false)]
        public new ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        [Browsable(false)]
        public new AutoValidate AutoValidate
        {
            get
            {
                return base.AutoValidate;
            }
            set
            {
                base.AutoValidate = value;
            }
        }

        [Browsable(false)]
        public new ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

        [Browsable(false)]
        public new Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        /// <summary>
        /// Read-only, as in the base class; redeclared only to hide it from the grid.
        /// </summary>
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings
        {
            get
            {
                return base.DataBindings;
            }
        }

        [Browsable(false)]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        [Browsable(false)]
        public new ImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }

        /// <summary>
        /// Left visible in the grid; the Font setter relies on it to restore the position.
        /// </summary>
        [Browsable(true)]
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
            }
        }

        [Browsable(false)]
        public new Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        [Browsable(false)]
        public new Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        [Browsable(false)]
        public new Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                base.MinimumSize = value;
            }
        }

        [Browsable(false)]
        public new RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
            }
        }

        [Browsable(false)]
        public new int TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }

        [Browsable(false)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [Browsable(false)]
        public new object Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        [Browsable(false)]
        public new bool UseWaitCursor
        {
            get
            {
                return base.UseWaitCursor;
            }
            set
            {
                base.UseWaitCursor = value;
            }
        }

        [Browsable(false)]
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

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

        [Browsable(true)]
        public event EventHandler TxCommObjectChanged
        {
            add
            {
                this.txCommObjectChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.txCommObjectChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler ImageOnChanged
        {
            add
            {
                this.imageOnChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.imageOnChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler ImageOffChanged
        {
            add
            {
                this.imageOffChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.imageOffChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler TextChanged
        {
            add
            {
                this.textChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.textChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Handlers attached here are called from OnClick, which covers clicks on the control
        /// itself and, through KnxThermostat2_Click, clicks on label1 and the counter.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler Click
        {
            add
            {
                this.clickEventHandlerDelegate += value;
            }
            remove
            {
                this.clickEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Fed from OnMouseDown with the original mouse arguments.
        /// </summary>
        [Browsable(true)]
        public new event MouseEventHandler MouseDown
        {
            add
            {
                this.mouseDownEventHandlerDelegate += value;
            }
            remove
            {
                this.mouseDownEventHandlerDelegate -= value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base call raises the hidden base MouseDown event before handlers attached
            // through this class run.
            base.OnMouseDown(e);

            if (this.mouseDownEventHandlerDelegate != null)
                this.mouseDownEventHandlerDelegate(this, e);
        }

        /// <summary>
        /// Relays the up button's event with this control as sender.
        /// </summary>
        private void ImbUp_ImageOnChanged(object sender, EventArgs e)
        {
            if (this.imageOnChangedEventHandlerDelegate != null)
               this.imageOnChangedEventHandlerDelegate(this, null);
        }

        private void ImbDown_ImageOffChanged(object sender, EventArgs e)
        {
            if (this.imageOffChangedEventHandlerDelegate != null)
               this.imageOffChangedEventHandlerDelegate(this, null);
        }

        private void ImbUp_Click(object sender, EventArgs e)
        {
        }

        private void ImbDown_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Relays the counter's theme change to NumbersThemeChanged subscribers.
        /// </summary>
        private void cntTemperatureSet_NumbersThemeChanged(object sender, EventArgs e)
        {
            if (this.numbersThemeChangedEventHandlerDelegate != null)
                this.numbersThemeChangedEventHandlerDelegate(this, null);
        }

        [Browsable(true)]
        public event EventHandler NumbersThemeChanged
        {
            add
            {
                this.numbersThemeChangedEventHandlerDelegate += value;
            }
            remove
            {
                this.numbersThemeChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Lays out the children relative to label1 and resizes the control around them on every
        /// paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int y;

            // With the designer values, label1 sits at (4, 8) with size 148 x 19, so y = 27 + 2 =
            // 29.
            y               = this.label1.Bottom + 2;

            // Each button is centered in one half of the label's width, down on the left and up on
            // the right; with 66-pixel buttons, down gets x = 4 + (74 - 66) / 2 = 8 and up gets 8
            // + 74 = 82.
            this.ImbDown.Location = new Point(this.label1.Left + ((this.label1.Width / 2) - this.ImbDown.Width ) / 2, y);
            this.ImbUp.Location   = new Point(this.label1.Left + ((this.label1.Width / 2) - this.ImbUp.Width )   / 2 + this.label1.Width / 2 , y);
            
            // The next row starts 2 pixels below the taller button: 29 + 64 + 2 = 95.
            y               = Math.Max(this.ImbUp.Bottom, this.ImbDown.Bottom) + 2;

            // Centers the counter under the label with integer division: 4 + (148 - 69) / 2 = 43.
            this.cntTemperatureSet.Location   = new Point(this.label1.Left + ((this.label1.Width - this.cntTemperatureSet.Width)   / 2), y);

            // The label's left offset becomes the right margin and twice its top offset the bottom
            // margin: width 152 + 4 = 156, height 126 + 16 = 142.
            this.Size             = new Size(this.label1.Right + this.label1.Left, this.cntTemperatureSet.Bottom + this.label1.Top * 2);

            base.OnPaint(e);
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Clicks on label1 and the counter are routed here and raised through OnClick as clicks
        /// on the control. The control's own Click also lists this handler, so it passes on only
        /// the children's clicks.
        /// </summary>
        private void KnxThermostat2_Click(object sender, EventArgs e)
        {
            // The control's own Click event also calls this handler; calling OnClick for it would
            // raise Click again and recurse without end, so only clicks from children are passed
            // on.
            if (sender != this)
                this.OnClick(e);
        }

        /// <summary>
        /// base.OnClick raises the inherited Click event, which reaches KnxThermostat2_Click with
        /// this as sender and is ignored there; then handlers attached through the new Click event
        /// run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (this.clickEventHandlerDelegate != null)
                this.clickEventHandlerDelegate(this, e);
        }

        /// <summary>
        /// Disposes the components container, if one was created, before the base class disposes
        /// the child controls.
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
        /// Creates and configures the four children and wires label1, the counter and the control
        /// itself to KnxThermostat2_Click; the constructor changes several of these values
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxThermostat));
            this.label1 = new System.Windows.Forms.Label();
            this.ImbUp = new MinoNex.KnxDataSwitch();
            this.ImbDown = new MinoNex.KnxDataSwitch();
            this.cntTemperatureSet = new MinoNex.CounterLib.KnxCounter();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Thermostat";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.Click += new System.EventHandler(this.KnxThermostat2_Click);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // ImbUp
            // 
            this.ImbUp.AutoChangePage = false;
            this.ImbUp.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ImbUp.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ImbUp.BackColor = System.Drawing.Color.Transparent;
            this.ImbUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ImbUp.BorderColor = System.Drawing.Color.Transparent;
            this.ImbUp.BorderWidth = 1F;
            this.ImbUp.CommObject = null;
            this.ImbUp.ExecDelayInMsec = 0;
            this.ImbUp.FixedValue = false;
            this.ImbUp.HasBorders = true;
            this.ImbUp.ImageAlignment = System.Windows.Forms.VisualStyles.HorizontalAlign.Center;
            this.ImbUp.ImageLocationX = 0;
            this.ImbUp.ImageLocationY = 0;
            this.ImbUp.ImageOff = resources.GetObject("ImbUp.ImageOff");
            this.ImbUp.ImageOn = resources.GetObject("ImbUp.ImageOn");
            this.ImbUp.Location = new System.Drawing.Point(86, 35);
            this.ImbUp.Margin = new System.Windows.Forms.Padding(0);
            this.ImbUp.Name = "ImbUp";
            this.ImbUp.Password = "";
            this.ImbUp.PushType = false;
            this.ImbUp.ReadOnly = false;
            this.ImbUp.Size = new System.Drawing.Size(66, 64);
            this.ImbUp.TabIndex = 4;
            this.ImbUp.TextAffiancato = false;
            this.ImbUp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.ImbUp.TextContextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ImbUp.TextIsLeft = false;
            this.ImbUp.TextVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.ImbUp.TxCommObject = null;
            this.ImbUp.Value = MinoNex.KnxDataSwitch.OnOff.Off;
            this.ImbUp.Wave = null;
            this.ImbUp.Click += new System.EventHandler(this.ImbUp_Click);
            // 
            // ImbDown
            // 
            this.ImbDown.AutoChangePage = false;
            this.ImbDown.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ImbDown.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ImbDown.BackColor = System.Drawing.Color.Transparent;
            this.ImbDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ImbDown.BorderColor = System.Drawing.Color.Transparent;
            this.ImbDown.BorderWidth = 1F;
            this.ImbDown.CommObject = null;
            this.ImbDown.ExecDelayInMsec = 0;
            this.ImbDown.FixedValue = false;
            this.ImbDown.HasBorders = true;
            this.ImbDown.ImageAlignment = System.Windows.Forms.VisualStyles.HorizontalAlign.Center;
            this.ImbDown.ImageLocationX = 0;
            this.ImbDown.ImageLocationY = 0;
            this.ImbDown.ImageOff = resources.GetObject("ImbDown.ImageOff");
            this.ImbDown.ImageOn = resources.GetObject("ImbDown.ImageOn");
            this.ImbDown.Location = new System.Drawing.Point(4, 35);
            this.ImbDown.Margin = new System.Windows.Forms.Padding(0);
            this.ImbDown.Name = "ImbDown";
            this.ImbDown.Password = "";
            this.ImbDown.PushType = false;
            this.ImbDown.ReadOnly = false;
            this.ImbDown.Size = new System.Drawing.Size(66, 64);
            this.ImbDown.TabIndex = 3;
            this.ImbDown.TextAffiancato = false;
            this.ImbDown.TextAlignment = System.Drawing.StringAlignment.Center;
            this.ImbDown.TextContextAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.ImbDown.TextIsLeft = false;
            this.ImbDown.TextVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.ImbDown.TxCommObject = null;
            this.ImbDown.Value = MinoNex.KnxDataSwitch.OnOff.Off;
            this.ImbDown.Wave = null;
            this.ImbDown.Click += new System.EventHandler(this.ImbDown_Click);
            // 
            // cntTemperatureSet
            // 
            this.cntTemperatureSet.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.cntTemperatureSet.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.cntTemperatureSet.CommObject = null;
            this.cntTemperatureSet.DecimalPosition = 1;
            this.cntTemperatureSet.DigitCount = 3;
            this.cntTemperatureSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cntTemperatureSet.ForeColor = System.Drawing.Color.SteelBlue;
            this.cntTemperatureSet.Location = new System.Drawing.Point(44, 107);
            this.cntTemperatureSet.Name = "cntTemperatureSet";
            this.cntTemperatureSet.NumbersTheme = MinoNex.CounterLib.KnxCounter.CounterNumbersTheme.n01;
            this.cntTemperatureSet.Size = new System.Drawing.Size(69, 31);
            this.cntTemperatureSet.TabIndex = 2;
            this.cntTemperatureSet.ToValue = ((long)(200));
            this.cntTemperatureSet.Value = ((long)(200));
            this.cntTemperatureSet.Click += new System.EventHandler(this.KnxThermostat2_Click);
            // 
            // KnxThermostat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.MediumAquamarine;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ImbUp);
            this.Controls.Add(this.ImbDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cntTemperatureSet);
            this.Name = "KnxThermostat";
            this.Size = new System.Drawing.Size(154, 146);
            this.Click += new System.EventHandler(this.KnxThermostat2_Click);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the set temperature in tenths of a degree with one decimal position.
        /// </summary>
        private MinoNex.CounterLib.KnxCounter cntTemperatureSet;
        private System.Windows.Forms.Label label1;
        private MinoNex.KnxDataSwitch ImbDown;
        private MinoNex.KnxDataSwitch ImbUp;

        /// <summary>
        /// Property-grid editor that opens a drop-down list of names from the edited thermostat's
        /// groupAddresses.
        /// </summary>
        protected class ObjectSelector : UITypeEditor
        {
            /// <summary>
            /// The picked name and whether a pick was made; Assigned is reset on each edit, so
            /// closing the list without a pick returns the old value.
            /// </summary>
            private string                S;
            private bool                  Assigned;

            /// <summary>
            /// Kept in a field so the list's event handlers can close the drop-down.
            /// </summary>
            private IWindowsFormsEditorService      EditorService;

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            /// <summary>
            /// Edit value.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                EditorService   = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (EditorService != null)
                {
                    ListBox lb  = new ListBox();

                    // Casts the edited object to KnxThermostat, so the editor serves only this
                    // class, and keeps current rows whose DatapointType is 9.
                    DataView dv = new DataView(((KnxThermostat)context.Instance).groupAddresses, "DatapointType=9", "", DataViewRowState.CurrentRows);
                    
                    lb.DataSource       = dv;
                    // The list shows the Name column, and ListBox.Text returns that shown text, so
                    // the chosen name is what is stored.
                    lb.DisplayMember    = "Name";

                    this.Assigned       = false;

                    lb.ClearSelected();
                    lb.SelectionMode    = SelectionMode.One;
                    lb.DoubleClick      += new EventHandler(this.listBox_DoubleClick);
                    lb.PreviewKeyDown   += new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);

                    // Blocks until the drop-down closes, either from a handler below or from the
                    // user dismissing it.
                    EditorService.DropDownControl(lb);

                    // Detaches the handlers after the drop-down has closed.
                    lb.DoubleClick      -= new EventHandler(this.listBox_DoubleClick);
                    lb.PreviewKeyDown   -= new PreviewKeyDownEventHandler(this.listBox_PreviewKeyDown);

                    // Returns the picked name only if Enter or a double-click set one; otherwise
                    // the property keeps its value.
                    return Assigned ? S : value;
                }

                // Without an editor service there is no drop-down, and the value is returned
                // unchanged.
                return value;
            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Only Enter accepts; other keys pass on to the list for normal navigation.
                if (e.KeyCode == Keys.Enter)
                {
                    S           = ((ListBox)sender).Text;
                    Assigned    = true;
                    EditorService.CloseDropDown();
                }
            }

            /// <summary>
            /// A double-click accepts the selected item the same way Enter does.
            /// </summary>
            private void listBox_DoubleClick(object sender, EventArgs e)
            {
                S           = ((ListBox)sender).Text;
                Assigned    = true;
                EditorService.CloseDropDown();
            }

        }
    }
}
