namespace MinoNex {
	using System.Windows.Forms;
	using System.ComponentModel;
	using System;
    using System.Windows.Forms.Design;
    using System.Drawing;
    using System.Data;
    using System.Drawing.Design;
    using System.Resources;
    public class KnxCronoThermostat: UserControl {
		#region IContainer Dispose Method

        /// <param name="disposing">
		/// True if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private KnxDataSwitch ImbUp;
		private KnxDataSwitch ImbDown;
        private System.Windows.Forms.CheckBox chbRangeEnable;
		private System.Windows.Forms.Button btnSet;
		private Label lblCurrentTemperature;
		private System.ComponentModel.IContainer components;
		private float m_SetTemperature;
		private string m_CommObject;
		[Browsable(false)]
		public System.Data.DataTable groupAddresses;
		private const float DefaultSetTemperature = 20f;
        private bool m_IsControlloFasceOn = false;

        #region Windows Form Designer generated code

        /// <summary><hr />
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnxCronoThermostat));
            this.chbRangeEnable = new System.Windows.Forms.CheckBox();
            this.btnSet = new System.Windows.Forms.Button();
            this.lblCurrentTemperature = new System.Windows.Forms.Label();
            this.ImbUp = new MinoNex.KnxDataSwitch();
            this.ImbDown = new MinoNex.KnxDataSwitch();
            this.SuspendLayout();
            // 
            // chbRangeEnable
            // 
            this.chbRangeEnable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chbRangeEnable.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbRangeEnable.ForeColor = System.Drawing.Color.Black;
            this.chbRangeEnable.Location = new System.Drawing.Point(287, 207);
            this.chbRangeEnable.Name = "chbRangeEnable";
            this.chbRangeEnable.Size = new System.Drawing.Size(81, 21);
            this.chbRangeEnable.TabIndex = 23;
            this.chbRangeEnable.Text = "Enable";
            this.chbRangeEnable.CheckedChanged += new System.EventHandler(this.chbRangeEnable_CheckedChanged);
            // 
            // btnSet
            // 
            this.btnSet.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSet.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSet.ForeColor = System.Drawing.Color.Black;
            this.btnSet.Location = new System.Drawing.Point(287, 152);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(81, 31);
            this.btnSet.TabIndex = 22;
            this.btnSet.Text = "Timer";
            this.btnSet.UseVisualStyleBackColor = false;
            // 
            // lblCurrentTemperature
            // 
            this.lblCurrentTemperature.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCurrentTemperature.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentTemperature.ForeColor = System.Drawing.Color.Black;
            this.lblCurrentTemperature.Location = new System.Drawing.Point(148, 67);
            this.lblCurrentTemperature.Name = "lblCurrentTemperature";
            this.lblCurrentTemperature.Size = new System.Drawing.Size(123, 38);
            this.lblCurrentTemperature.TabIndex = 5;
            this.lblCurrentTemperature.Text = "20,0 °";
            this.lblCurrentTemperature.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblCurrentTemperature.Click += new System.EventHandler(this.lblCurrentTemperature_Click);
            this.lblCurrentTemperature.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // ImbUp
            // 
            this.ImbUp.AutoChangePage = false;
            this.ImbUp.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ImbUp.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ImbUp.BackColor = System.Drawing.Color.Transparent;
            this.ImbUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ImbUp.BlinkTimeInMilliSec = 250;
            this.ImbUp.BlinkTimeInSec = 0;
            this.ImbUp.BorderColor = System.Drawing.Color.Transparent;
            this.ImbUp.BorderWidth = ((float)(1));
            this.ImbUp.CommObject = null;
            this.ImbUp.ExecDelayInMsec = 0;
            this.ImbUp.FixedValue = false;
            this.ImbUp.HasBorders = true;
            this.ImbUp.ImageAlignment = System.Windows.Forms.VisualStyles.HorizontalAlign.Center;
            this.ImbUp.ImageLocationX = 0;
            this.ImbUp.ImageLocationY = 0;
            this.ImbUp.ImageOff = ((object)(resources.GetObject("ImbUp.ImageOff")));
            this.ImbUp.ImageOn = ((object)(resources.GetObject("ImbUp.ImageOn")));
            this.ImbUp.Location = new System.Drawing.Point(284, 54);
            this.ImbUp.Margin = new System.Windows.Forms.Padding(0);
            this.ImbUp.Name = "ImbUp";
            this.ImbUp.OneShot = false;
            this.ImbUp.Password = "";
            this.ImbUp.PushType = false;
            this.ImbUp.ReadOnly = false;
            this.ImbUp.ResetOnClick = false;
            this.ImbUp.Size = new System.Drawing.Size(122, 70);
            this.ImbUp.TabIndex = 8;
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
            this.ImbDown.BlinkTimeInMilliSec = 250;
            this.ImbDown.BlinkTimeInSec = 0;
            this.ImbDown.BorderColor = System.Drawing.Color.Transparent;
            this.ImbDown.BorderWidth = ((float)(1));
            this.ImbDown.CommObject = null;
            this.ImbDown.ExecDelayInMsec = 0;
            this.ImbDown.FixedValue = false;
            this.ImbDown.HasBorders = true;
            this.ImbDown.ImageAlignment = System.Windows.Forms.VisualStyles.HorizontalAlign.Center;
            this.ImbDown.ImageLocationX = 0;
            this.ImbDown.ImageLocationY = 0;
            this.ImbDown.ImageOff = ((object)(resources.GetObject("ImbDown.ImageOff")));
            this.ImbDown.ImageOn = ((object)(resources.GetObject("ImbDown.ImageOn")));
            this.ImbDown.Location = new System.Drawing.Point(12, 54);
            this.ImbDown.Margin = new System.Windows.Forms.Padding(0);
            this.ImbDown.Name = "ImbDown";
            this.ImbDown.OneShot = false;
            this.ImbDown.Password = "";
            this.ImbDown.PushType = false;
            this.ImbDown.ReadOnly = false;
            this.ImbDown.ResetOnClick = false;
            this.ImbDown.Size = new System.Drawing.Size(122, 70);
            this.ImbDown.TabIndex = 7;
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
            // KnxCronoThermostat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.chbRangeEnable);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.ImbUp);
            this.Controls.Add(this.ImbDown);
            this.Controls.Add(this.lblCurrentTemperature);
            this.Name = "KnxCronoThermostat";
            this.Size = new System.Drawing.Size(419, 248);
            this.ResumeLayout(false);

		}
		#endregion

		private Font m_LabelFont = new Font("Tahoma", 22);
        public KnxCronoThermostat()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
            
            ImbDown.Text = ImbUp.Text = "";

            this.Name = "KnxCronoThermostat";

			SetTemperature = DefaultSetTemperature;
            AutoSize = false;

			ImbUp.ImageOnChanged += new System.EventHandler(this.ImbUp_ImageOnChanged);
			ImbDown.ImageOffChanged += new System.EventHandler(this.ImbDown_ImageOffChanged);			

			ImbUp.Text = ImbDown.Text = "";

			lblCurrentTemperature.Font = new Font(m_LabelFont.Name, m_LabelFont.Size, m_LabelFont.Style);
			BackColor = System.Drawing.Color.Transparent;
			SetSize();
		}

		[Browsable(false)]
        public bool IsControlloFasceOn { get { return m_IsControlloFasceOn; } set { m_IsControlloFasceOn = value; } }

		[Browsable(true)]
		public float SetTemperature
		{
			get {
				return m_SetTemperature;
			}
			set {
				m_SetTemperature = (float)Math.Max(value, m_Minimum);
				m_SetTemperature = (float)Math.Min(m_SetTemperature, m_Maximum);
				lblCurrentTemperature.Text = m_SetTemperature.ToString("0.0") + " °";
				
                if (setTemperatureChangedEventHandlerDelegate != null) {
                    setTemperatureChangedEventHandlerDelegate(this, null);
                }
			}
		}

		[Browsable(false)]
		public string Text
		{
			get {	
				return lblCurrentTemperature.Text;
			}
			set	{
				lblCurrentTemperature.Text = value;
                if (textChangedEventHandlerDelegate != null) {
                    textChangedEventHandlerDelegate(this, null);
                }
			}
		}

		[Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
		[Browsable(true)]
		[Category("KnxData")]
		public object ImageOn
		{
			get {
				return ImbUp.ImageOn;
			}
			set {
				ImbUp.ImageOn = ImbUp.ImageOff = value;
				SetSize();
			}
		}

		[Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
		[Category("KnxData")]
		[Browsable(true)]
		public object ImageOff
		{
			get {
				return ImbDown.ImageOff;
			}
			set {
				ImbDown.ImageOn = ImbDown.ImageOff = value;
				SetSize();
			}
		}

		[Browsable(false)]
		[Category("KnxData")]
		[Description("The Page linked.")]
		[Editor(typeof(KnxCronoThermostat.ObjectSelector), typeof(UITypeEditor))]
		public string CommObject
		{
			get {
				return m_CommObject;
			}
			set {
				m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null) {
                    commObjectChangedEventHandlerDelegate(this, null);
                }
			}
		}

		private string m_TxCommObject;
		[Browsable(true)]
		[Category("KnxData")]
		[Description("The CommObject linked.")]
		[Editor(typeof(KnxCronoThermostat.ObjectSelector), typeof(UITypeEditor))]
		public string TxCommObject
		{
			get {
				return m_TxCommObject;
			}
			set {
				m_TxCommObject = value;
                if (txCommObjectChangedEventHandlerDelegate != null) {
                    txCommObjectChangedEventHandlerDelegate(this, null);
                }
			}
		}

		private string m_SetPointGroupAddress;
		[Browsable(true)]
		[Category("KnxData")]
		[Description("The Page linked.")]
		[Editor(typeof(KnxCronoThermostat.ObjectSelector), typeof(UITypeEditor))]
		public string SetPointGroupAddress
		{
			get {
				return m_SetPointGroupAddress;
			}
			set {
				m_SetPointGroupAddress = value;
                if (setPointGroupAddressChangedEventHandlerDelegate != null) {
                    setPointGroupAddressChangedEventHandlerDelegate(this, null);
                }
			}
		}

        #region createdEvents
        [Browsable(true)]
        public event EventHandler LabelFontChanged {
            add { labelFontChangedEventHandlerDelegate += value; }
            remove { labelFontChangedEventHandlerDelegate -= value; }
        }
        EventHandler labelFontChangedEventHandlerDelegate;

	[Browsable(true)]
        public event EventHandler SetPointGroupAddressChanged {
            add { setPointGroupAddressChangedEventHandlerDelegate += value; }
            remove { setPointGroupAddressChangedEventHandlerDelegate -= value; }
        }
        EventHandler setPointGroupAddressChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler SetTemperatureChanged {
            add { setTemperatureChangedEventHandlerDelegate += value; }
            remove { setTemperatureChangedEventHandlerDelegate -= value; }
        }
        EventHandler setTemperatureChangedEventHandlerDelegate;

        [Browsable(true)]
		public event EventHandler BorderStyleChanged {
            add { borderStyleChangedEventHandlerDelegate += value; }
            remove { borderStyleChangedEventHandlerDelegate -= value; }
        }
		EventHandler borderStyleChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler ForeColorChanged {
            add { foreColorChangedEventHandlerDelegate += value; }
            remove { foreColorChangedEventHandlerDelegate -= value; }
        }
        EventHandler foreColorChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler ChkEnabledForeColorChanged {
            add { chkEnabledForeColorChangedEventHandlerDelegate += value; }
            remove { chkEnabledForeColorChangedEventHandlerDelegate -= value; }
        }
        EventHandler chkEnabledForeColorChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler ChkEnabledTextChanged {
            add { chkEnabledTextChangedEventHandlerDelegate += value; }
            remove { chkEnabledTextChangedEventHandlerDelegate -= value; }
        }
        EventHandler chkEnabledTextChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler BtnSetForeColorChanged {
            add { btnSetForeColorChangedEventHandlerDelegate += value; }
            remove { btnSetForeColorChangedEventHandlerDelegate -= value; }
        }
        EventHandler btnSetForeColorChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler BtnSetBackColorChanged {
            add { btnSetBackColorChangedEventHandlerDelegate += value; }
            remove { btnSetBackColorChangedEventHandlerDelegate -= value; }
        }
        EventHandler btnSetBackColorChangedEventHandlerDelegate;

        [Browsable(true)]
        public event EventHandler BtnSetTextChanged {
            add { btnSetTextChangedEventHandlerDelegate += value; }
            remove { btnSetTextChangedEventHandlerDelegate -= value; }
        }
        EventHandler btnSetTextChangedEventHandlerDelegate;

		#endregion
		
		private enumTemperatureSteps m_TempStep = enumTemperatureSteps.One;
		public enum enumTemperatureSteps{Half=0, One=1};

		#region CreatedEvents

		public event EventHandler TempStepChanged {
			add { tempStepChangedEventHandlerDelegate += value; }
			remove { tempStepChangedEventHandlerDelegate -= value; }
		}
		EventHandler tempStepChangedEventHandlerDelegate;

		public event EventHandler MinimumChanged {
			add { minimumChangedEventHandlerDelegate += value; }
			remove { minimumChangedEventHandlerDelegate -= value; }
		}
		EventHandler minimumChangedEventHandlerDelegate;

		public event EventHandler MaximumChanged {
			add { maximumChangedEventHandlerDelegate += value; }
			remove { maximumChangedEventHandlerDelegate -= value; }
		}
		EventHandler maximumChangedEventHandlerDelegate;

		#endregion

		[Category("KnxData")]
		[Browsable(true)]
		public enumTemperatureSteps TempStep
		{
			get{
				return m_TempStep;
			}
			set{
				m_TempStep = value;
				if(tempStepChangedEventHandlerDelegate != null){
					tempStepChangedEventHandlerDelegate(this, null);
				}
			}
		}

		private double m_AbsoluteMinimum = 15;
		private double m_Minimum = 15;

		[Category("KnxData")]
		[Browsable(true)]
		public double Minimum
		{
			get{
				return m_Minimum;
			}
			set{
				m_Minimum = Math.Max(value, m_AbsoluteMinimum);
				if(minimumChangedEventHandlerDelegate != null){
					minimumChangedEventHandlerDelegate(this, null);
				}
			}
		}

		private double m_AbsoluteMaximum = 35;
		private double m_Maximum = 35;

		[Category("KnxData")]
		[Browsable(true)]
		public double Maximum
		{
			get{
				return m_Maximum;
			}
			set{
				m_Maximum = Math.Min(value, m_AbsoluteMaximum);
				if(maximumChangedEventHandlerDelegate != null){
					maximumChangedEventHandlerDelegate(this, null);
				}
			}
		}

		[Browsable(false)]
		[Category("Appearance")]
        public Font LabelFont { 
            get {
				return m_LabelFont;
            } 
            set {
				m_LabelFont = value;
				lblCurrentTemperature.Font = new Font(m_LabelFont.Name, m_LabelFont.Size, m_LabelFont.Style);
                SetSize();
                if (labelFontChangedEventHandlerDelegate != null) {
                    labelFontChangedEventHandlerDelegate(this, null);
                }
            }
        }
		
		[Browsable(true)]
		[Category("Appearance")]
		public Color ForeColor { 
            get {
                return lblCurrentTemperature.ForeColor;
            } 
            set {
                lblCurrentTemperature.ForeColor = value;
                if (foreColorChangedEventHandlerDelegate != null) {
                    foreColorChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Color ChkEnabledForeColor {
            get {
                return chbRangeEnable.ForeColor;
            }
            set {
                chbRangeEnable.ForeColor = value;
                if (chkEnabledForeColorChangedEventHandlerDelegate != null) {
                    chkEnabledForeColorChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public string ChkEnabledText {
            get {
                return chbRangeEnable.Text;
            }
            set {
                chbRangeEnable.Text = value;
                if (chkEnabledTextChangedEventHandlerDelegate != null) {
                    chkEnabledTextChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Color BtnSetForeColor {
            get {
                return btnSet.ForeColor;
            }
            set {
                btnSet.ForeColor = value;
                if (btnSetForeColorChangedEventHandlerDelegate != null) {
                    btnSetForeColorChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Color BtnSetBackColor {
            get {
                return btnSet.BackColor;
            }
            set {
                btnSet.BackColor = value;
                if (btnSetBackColorChangedEventHandlerDelegate != null) {
                    btnSetBackColorChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public string BtnSetText {
            get {
                return btnSet.Text;
            }
            set {
                btnSet.Text = value;
                if (btnSetTextChangedEventHandlerDelegate != null) {
                    btnSetTextChangedEventHandlerDelegate(this, null);
                }
            }
        }
		#region Nascondo metodi e proprietà

		[Browsable(false)]
		public bool CausesValidation
		{
			get
			{ return base.CausesValidation; }
			set
			{ base.CausesValidation = value; }
		}
		[Browsable(false)]
		public AnchorStyles Anchor
		{
			get
			{ return base.Anchor; }
			set
			{ base.Anchor = value; }
		}
		[Browsable(false)]
		public bool AutoScroll
		{
			get
			{ return base.AutoScroll; }
			set
			{ base.AutoScroll = value; }
		}
		[Browsable(false)]
		public Size AutoScrollMargin
		{
			get
			{ return base.AutoScrollMargin; }
			set
			{ base.AutoScrollMargin = value; }
		}
		[Browsable(false)]
		public Size AutoScrollMinSize
		{
			get
			{ return base.AutoScrollMinSize; }
			set
			{ base.AutoScrollMinSize = value; }
		}

		[Browsable(false)]
        public bool AutoSize
        {
            get
            { return base.AutoSize; }
            set
            { base.AutoSize = value; }
        }
        [Browsable(false)]
        public AutoSizeMode AutoSizeMode
		{
            get
            { return base.AutoSizeMode; }
            set
            { base.AutoSizeMode = value; }
        }

		[Browsable(false)]
        public DockStyle Dock
        {
            get
            {	return base.Dock;
			}
            set
            {	                base.Dock = value;
			}
        }
        
		[Browsable(true)]
        public override Font Font
        {
			get 
			{ 
				return lblCurrentTemperature.Font; 
			}
            set
            {
				m_LabelFont = value;
				lblCurrentTemperature.Font = new Font(m_LabelFont.Name, m_LabelFont.Size, m_LabelFont.Style);
                SetSize();
                if (labelFontChangedEventHandlerDelegate != null) {
                    labelFontChangedEventHandlerDelegate(this, null);
                }
            }
        }
       
		[Browsable(false)]
        public Padding Padding
        {
            get
            {	return base.Padding;
			}
            set
            {	                base.Padding = value;
			}
        }

		[Browsable(false)]
        public Size Size
        {
            get
            {	return base.Size;
			}
            set
            {	                base.Size = value;
			}
        }

		[Browsable(true)]
		[Category("Appearance")]
		public BorderStyle BorderStyle
		{
            get
            {	return base.BorderStyle;
			}
            set
            {
                base.BorderStyle = value;
                if (borderStyleChangedEventHandlerDelegate != null) {
                    borderStyleChangedEventHandlerDelegate(this, null);
                }
				Refresh();
			}
		}
        
        [Browsable(false)]
        public String AccessibleDescription
        {
            get
            { return base.AccessibleDescription; }
            set
            { base.AccessibleDescription = value; }
        }
        [Browsable(false)]
        public String AccessibleName
        {
            get
            { return base.AccessibleName; }
            set
            { base.AccessibleName = value; }
        }
        [Browsable(false)]
        public AccessibleRole AccessibleRole
        {
            get
            { return base.AccessibleRole; }
            set
            { base.AccessibleRole = value; }
        }
        [Browsable(false)]
		public bool AllowDrop
        {
            get
            { return base.AllowDrop; }
            set
            { base.AllowDrop = value; }
        }

		[Browsable(true)]
		public Color BackColor
        {
            get
            { return base.BackColor; }
            set
            { base.BackColor = value; }
        }
        
		[Browsable(false)]
        public Image BackgroundImage
        {
            get
            { return base.BackgroundImage; }
            set
            { base.BackgroundImage = value; }
        }
        [Browsable(false)]
		public ImageLayout BackgroundImageLayout
        {
            get
            { return base.BackgroundImageLayout; }
            set
            { base.BackgroundImageLayout = value; }
        }
        [Browsable(false)]
		public AutoValidate AutoValidate
        {
            get
            { return base.AutoValidate; }
            set
            { base.AutoValidate = value; }
        }
        [Browsable(false)]
		public ContextMenuStrip ContextMenuStrip
        {
            get
            { return base.ContextMenuStrip; }
            set
            { base.ContextMenuStrip = value; }
        }
        [Browsable(false)]
		public Cursor Cursor
        {
            get
            { return base.Cursor; }
            set
            { base.Cursor = value; }
        }
		[Browsable(false)]
        public ControlBindingsCollection DataBindings
        {
            get
            { return base.DataBindings; }
        }
        [Browsable(false)]
		public bool Enabled
        {
            get
            { return base.Enabled; }
            set
            { base.Enabled = value; }
        }
        [Browsable(false)]
		public ImeMode ImeMode
        {
            get
            { return base.ImeMode; }
            set
            { base.ImeMode = value; }
        }
		
		[Browsable(true)]
		public Point Location
        {
            get
            { return base.Location; }
            set
            { base.Location = value; }
        }
        [Browsable(false)]
		public Padding Margin
        {
            get
            { return base.Margin; }
            set
            { base.Margin = value; }
        }
        [Browsable(false)]
		public Size MaximumSize
        {
            get
            { return base.MaximumSize; }
            set
            { base.MaximumSize = value; }
        }
        [Browsable(false)]
		public Size MinimumSize
        {
            get
            { return base.MinimumSize; }
            set
            { base.MinimumSize = value; }
        }
        [Browsable(false)]
		public RightToLeft RightToLeft
        {
            get
            { return base.RightToLeft; }
            set
            { base.RightToLeft = value; }
        }
        [Browsable(false)]
		public int TabIndex
        {
            get
            { return base.TabIndex; }
            set
            { base.TabIndex = value; }
        }
        [Browsable(false)]
		public bool TabStop
        {
            get
            { return base.TabStop; }
            set
            { base.TabStop = value; }
        }
        [Browsable(false)]
		public object Tag
        {
            get
            { return base.Tag; }
            set
            { base.Tag = value; }
        }
        [Browsable(false)]
		public bool UseWaitCursor
        {
            get
            { return base.UseWaitCursor; }
            set
            { base.UseWaitCursor = value; }
        }
        [Browsable(false)]
		public bool Visible
        {
            get
            { return base.Visible; }
            set
            { base.Visible = value; }
        }
        
        [Browsable(true)]
		public event EventHandler CommObjectChanged {
            add { commObjectChangedEventHandlerDelegate += value; }
            remove { commObjectChangedEventHandlerDelegate -= value; }
        }
        EventHandler commObjectChangedEventHandlerDelegate;

        [Browsable(true)]
		public event EventHandler TxCommObjectChanged {
            add { txCommObjectChangedEventHandlerDelegate += value; }
            remove { txCommObjectChangedEventHandlerDelegate -= value; }
        }
        EventHandler txCommObjectChangedEventHandlerDelegate;

        [Browsable(true)]
		public event EventHandler ImageOnChanged {
            add { imageOnChangedEventHandlerDelegate += value; }
            remove { imageOnChangedEventHandlerDelegate -= value; }
        }
        EventHandler imageOnChangedEventHandlerDelegate;

        [Browsable(true)]
		public event EventHandler ImageOffChanged {
            add { imageOffChangedEventHandlerDelegate += value; }
            remove { imageOffChangedEventHandlerDelegate -= value; }
        }
		EventHandler imageOffChangedEventHandlerDelegate;

		[Browsable(true)]
		public event EventHandler TextChanged {
			add { textChangedEventHandlerDelegate += value; }
			remove { textChangedEventHandlerDelegate -= value; }
		}
		EventHandler textChangedEventHandlerDelegate;			

		[Browsable(true)]
		public new event EventHandler Click {
			add { clickEventHandlerDelegate += value; }
			remove { clickEventHandlerDelegate -= value; }
		}
		EventHandler clickEventHandlerDelegate;

		[Browsable(true)]
		public new event MouseEventHandler MouseDown {
			add { mouseDownEventHandlerDelegate += value; }
			remove { mouseDownEventHandlerDelegate -= value; }
		}
        MouseEventHandler mouseDownEventHandlerDelegate;

        protected override void OnMouseDown(MouseEventArgs e)
        {
                base.OnMouseDown(e);
                if (mouseDownEventHandlerDelegate != null)
                {
                    mouseDownEventHandlerDelegate(this, e);
                }
        }

        protected override void OnClick(EventArgs e)
        {
                base.OnClick(e);
                if (clickEventHandlerDelegate != null)
                {
                    clickEventHandlerDelegate(this, e);
                }
        }

		#endregion

		protected class ObjectSelector : UITypeEditor
		{
			private string S;
			private bool Assigned;
			private IWindowsFormsEditorService EditorService;

			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (EditorService != null)
				{
					ListBox lbox = new ListBox();
					DataView dv = new DataView(((KnxCronoThermostat)context.Instance).groupAddresses, "DatapointType=9", "", DataViewRowState.CurrentRows);
					lbox.DataSource = dv; 
					lbox.DisplayMember = "Name";
					Assigned = false;
					lbox.ClearSelected();
					lbox.SelectionMode = SelectionMode.One;
					lbox.DoubleClick += new EventHandler(listBox_DoubleClick);
					lbox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					EditorService.DropDownControl(lbox);
					lbox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					lbox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					if (Assigned)
						return S;
					return value;
				}
				else
					return value;
			}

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
		}

		#region Eventi Bottoni

		private void chbRangeEnable_CheckedChanged(object sender, EventArgs e)
		{
			chbRangeEnable.CheckedChanged -= new EventHandler(chbRangeEnable_CheckedChanged);
			chbRangeEnable.Checked = false;
			chbRangeEnable.CheckedChanged += new EventHandler(chbRangeEnable_CheckedChanged);
		}

		#endregion

		private void ImbUp_ImageOnChanged(object sender, EventArgs e){
			if (this.imageOnChangedEventHandlerDelegate != null){
				this.imageOnChangedEventHandlerDelegate(this, null);
			}
		}

		private void ImbDown_ImageOffChanged(object sender, EventArgs e){
			if (this.imageOffChangedEventHandlerDelegate != null){
				this.imageOffChangedEventHandlerDelegate(this, null);
			}
		}

		private void ImbUp_Click(object sender, EventArgs e)	{ }

		private void ImbDown_Click(object sender, EventArgs e){ }

		/// <summary>
		/// Dimensiona i vari pulsanti e la label del termostato 
        /// modello cronotermostato e lo scatenamento del metodo
        /// Riapplica il Layout degli oggetti al componente se dimensioni
        /// del font sono diverse da quelle iniziali
        /// </summary>
		public void SetSize()
		{
	        /* DESCRIZIONE: 
            * Dati del componente, Altezza e Larghezza, 
            * posiziono i pulsanti rispetto al width e
            * pongo la label che ha dimensioni customizzabili
            * al centro del componente
            */

            this.SuspendLayout();

            int h = Math.Max(ImbDown.Height, lblCurrentTemperature.Height);
            int gap = 100; // In px = 1 cm
            int midGap = 60; // In px = 0.6 cm
            int sideGap = 10; // In px = 0.1 cm
            h += btnSet.Height + chbRangeEnable.Height + gap;
            System.Drawing.Graphics g = this.CreateGraphics();
            // Memorizzo una stringa '55555' per ogni carattere del testo corrente
            string sampleText = new string('5', lblCurrentTemperature.Text.Length);
            SizeF size = g.MeasureString(sampleText, lblCurrentTemperature.Font);
            // Assegno le diensioni alla label in rapporto al testo che contiene (anche in visual time peraginaContainer2).
            lblCurrentTemperature.Size = new Size(Convert.ToInt32(size.Width + 2), Convert.ToInt32(size.Height + 1));
            Size = new Size(ImbDown.Width + ImbUp.Width + lblCurrentTemperature.Width + midGap, h);
            ImbDown.Location = new Point(sideGap, (Height / 2) - ImbDown.Height);
            ImbUp.Location = new Point(Width - sideGap - ImbUp.Width, (Height / 2) - ImbDown.Height);
		    // Lascio il testo al centro con i bottoni
            int padding = (lblCurrentTemperature.Height - ImbUp.Height) / 2;
            lblCurrentTemperature.Location = new Point((Width - lblCurrentTemperature.Width) / 2, (Height / 2) - lblCurrentTemperature.Height + padding);

            // Posiziono il pulsante al di sopra della freccia su, se la sua larghezza + posizione della freccia + gap non
            // exceedono la larghezza del componente
            if (ImbUp.Location.X + 5 + btnSet.Width < Width)
                btnSet.Location = new Point(ImbUp.Location.X + 5, (Height / 2) + (Height /9));
            else
                // Se invece andiamo a 'fuori elemento' lo riposiziono a destra sull'ultimo punto X disponibile
                btnSet.Location = new Point(Width - btnSet.Width - 3, (Height / 2) + (Height /9));

            // Posiziono il pulsante 'Enable' al di sopra della freccia su, se la sua larghezza + posizione della freccia + gap non
            // exceedono la larghezza del componente
            if (ImbUp.Location.X + 5 + chbRangeEnable.Width < Width)
                chbRangeEnable.Location = new Point(ImbUp.Location.X + 5, (Height / 2) + (Height / 3));
            else
                // Se invece andiamo a 'fuori elemento' lo riposiziono a destra sull'ultimo punto X disponibile
                chbRangeEnable.Location = new Point(Width - chbRangeEnable.Width - 3, (Height / 2) + (Height / 3));

            this.ResumeLayout();
            this.Refresh();
        }

		private void label1_MouseDown(object sender, MouseEventArgs e){ }

		protected override void OnResize(EventArgs e)
		{
			SetSize();
			base.OnResize(e);
		}

		private void ImbDown_Load(object sender, EventArgs e)
		{

		}

        private void lblCurrentTemperature_Click(object sender, EventArgs e)
        {
            this.OnClick(e);
        }
    }
}
