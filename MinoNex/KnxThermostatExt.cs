/*
 * Implements a WinForms user control for a thermostat setpoint. It shows a caption label, an
 * enable check box, a button, two image switches and a digit counter that displays the setpoint in
 * tenths. Most public properties forward to one of these children and then raise a matching change
 * event, each kept in its own private delegate field. OnPaint lays the children out in three rows
 * under the label on every paint and sizes the control to fit them. Clicks on several children are
 * routed into OnClick so that outside code sees a single Click. The nested ObjectSelector lets the
 * property grid pick a group address name from the groupAddresses table.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Design;

using MinoNex.CounterLib;


namespace MinoNex
{
	public partial class KnxThermostatExt : System.Windows.Forms.UserControl  
	{
		/// <summary>
		/// Setpoint written by the constructor through SetTemperature, which turns it into counter
		/// value 200.
		/// </summary>
		private const float DefaultSetTemperature = 20.0f;
		
		/// <summary>
		/// Backing value for SetTemperature; the counter holds only the scaled integer copy.
		/// </summary>
		private float m_SetTemperature;

		/// <summary>
		/// The four object and address strings below are only stored and reported through their
		/// change events; nothing in this control reads them back.
		/// </summary>
		private string m_CommObject;

		/// <summary>
		/// Plain flag with no change event and no effect on the child controls in this class.
		/// </summary>
		private bool m_IsControlloFasceOn;

		private string m_SetPointGroupAddress;

		private string m_TxCommObject;
		private string m_EnableCommObject;

		/// <summary>
		/// Table the property-grid drop-down reads from; ObjectSelector filters it by its
		/// DatapointType column and shows the Name column.
		/// </summary>
		[Browsable(false)]
		public DataTable groupAddresses;

		#region Delegate definitions

		/// <summary>
		/// Private handler lists behind the custom add/remove accessors of the public events below;
		/// raisers pass this as sender and null as the event args.
		/// </summary>
		event System.EventHandler setPointGroupAddressChangedEventHandlerDelegate;
		event System.EventHandler setTemperatureChangedEventHandlerDelegate;
		event System.EventHandler clickEventHandlerDelegate;
		event System.Windows.Forms.MouseEventHandler mouseDownEventHandlerDelegate;
		event System.EventHandler commObjectChangedEventHandlerDelegate;
		event System.EventHandler imageOnChangedEventHandlerDelegate;
		event System.EventHandler imageOffChangedEventHandlerDelegate;
		event System.EventHandler textChangedEventHandlerDelegate;
		event System.EventHandler borderStyleChangedEventHandlerDelegate;
		event System.EventHandler chkEnabledForeColorChangedEventHandlerDelegate;
		event System.EventHandler chkEnabledTextChangedEventHandlerDelegate;
		event System.EventHandler btnSetForeColorChangedEventHandlerDelegate;
		event System.EventHandler btnSetBackColorChangedEventHandlerDelegate;
		event System.EventHandler btnSetTextChangedEventHandlerDelegate;
		event System.EventHandler numbersThemeChangedEventHandlerDelegate;
		event System.EventHandler foreColorChangedEventHandlerDelegate;
		event System.EventHandler txCommObjectChangedEventHandlerDelegate;
		event System.EventHandler enableCommObjectChangedEventHandlerDelegate;

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public KnxThermostatExt()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// InitializeComponent must run first, because it creates every child control touched
			// below.
			ImbDown.Text=ImbUp.Text="";		
		
			this.Name = "KnxThermostatExt";

			// Runs through the property setter, so the counter shows 200, which matches the
			// designer value.
			SetTemperature = DefaultSetTemperature;

			cntTemperatureSet.DecimalPosition = 1;

			// Size is set by OnPaint from the child layout rather than by base auto-sizing.
			base.AutoSize=false;

			//agganci eventi locali
			ImbUp.ImageOnChanged += new System.EventHandler(this.ImbUp_ImageOnChanged);
			// Each image event is forwarded from the one switch whose image its property exposes:
			// ImageOn comes from ImbUp and ImageOff from ImbDown.
			ImbDown.ImageOffChanged += new System.EventHandler(this.ImbDown_ImageOffChanged);
			cntTemperatureSet.NumbersThemeChanged += new EventHandler(cntTemperatureSet_NumbersThemeChanged);

			// Replaces the back color set in InitializeComponent.
			this.BackColor = System.Drawing.Color.Transparent;

			// Double buffering reduces flicker, since every paint also moves the children.
			this.DoubleBuffered=true;

		}

		#endregion
	
		#region Special Properties

		/// <summary>
		/// Numbers to show.
		/// </summary>
		[Browsable(true)]
		public KnxCounter.CounterNumbersTheme NumbersTheme
		{
			// The change event comes from the counter's NumbersThemeChanged, which the constructor
			// forwards, so this setter does not raise it.
			set
			{
				cntTemperatureSet.NumbersTheme = value;
				Invalidate();
			}

			get
			{
				return  cntTemperatureSet.NumbersTheme;
			}

		}

		/// <summary>
		/// Abilita/Disabilita il controllo limiti fasce.
		/// </summary>
		[Browsable(false)]
		public bool IsControlloFasceOn
		{
			get { return m_IsControlloFasceOn; }
			set { m_IsControlloFasceOn = value; }
		}

		/// <summary>
		/// Set temperature.
		/// </summary>
		[Browsable(true)]
		public float SetTemperature
		{

			get
			{
				return m_SetTemperature;
			}

			set
			{

				// The event below fires on every assignment, even when the value is unchanged.
				m_SetTemperature		=	value;

				// The counter holds an integer shown with one decimal place, so the setpoint is
				// scaled by 10: 21.5 becomes 215 and shows as 21.5. Convert.ToInt32 rounds halves
				// to even, so 21.25 gives 212.5 and then 212.
				cntTemperatureSet.Value	=	Convert.ToInt32(m_SetTemperature * 10);

				// raise event
				if (setTemperatureChangedEventHandlerDelegate!=null)
					setTemperatureChangedEventHandlerDelegate(this, null);

			}

		}

		/// <summary>
		/// Text.
		/// </summary>
		[Browsable(true)
		]
		public string Text
		{

			get
			{
				return label1.Text;
			}

			set
			{
				// Hides the base Text, so the caption lives in label1, and TextChanged here is
				// raised only from this setter.
				label1.Text = value;

				// raise event
				if (textChangedEventHandlerDelegate!=null)
					textChangedEventHandlerDelegate(this, null);
			}

		}

		/// <summary>
		/// Image on.
		/// </summary>
		[Category("KnxData")]
		[Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
		[Browsable(true)]
		public object ImageOn
		{
			get
			{
				return ImbUp.ImageOn;
			}

			set
			{
				// Both of ImbUp's images get the same value, so that switch looks the same in
				// either state; the getter reads ImageOn back.
				ImbUp.ImageOn = ImbUp.ImageOff = value;
			}
		}

		/// <summary>
		/// Image off.
		/// </summary>
		[Category("KnxData")]
		[Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
		[Browsable(true)]
		public object ImageOff
		{
			get
			{
				return ImbDown.ImageOff;
			}

			set
			{
				// Same for ImbDown; the getter reads ImageOff back.
				ImbDown.ImageOn = ImbDown.ImageOff = value;
			}
		}

		
		/// <summary>
		/// Comm Object
		/// </summary>
		[Category("KnxData")]		
		[Editor(typeof(KnxThermostatExt.ObjectSelector), typeof(UITypeEditor))]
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

				if (commObjectChangedEventHandlerDelegate!=null)
					commObjectChangedEventHandlerDelegate(this, null);
			}
		}

		/// <summary>
		/// Tx Comm Object
		/// </summary>
		[Category("KnxData")]		
		[Editor(typeof(KnxThermostatExt.ObjectSelector), typeof(UITypeEditor))]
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

				if (txCommObjectChangedEventHandlerDelegate!=null)
					txCommObjectChangedEventHandlerDelegate(this, null);
			}
		}


		/// <summary>
		/// Enable Comm Object
		/// </summary>
		[Category("KnxData")]		
		[Editor(typeof(KnxThermostatExt.ObjectSelector), typeof(UITypeEditor))]
		[Browsable(true)]
		[Description("The CommObject linked.")]
		public string EnableCommObject
		{
			get
			{
				return m_EnableCommObject;
			}
			set
			{
				m_EnableCommObject = value;

				if (enableCommObjectChangedEventHandlerDelegate!=null)
					enableCommObjectChangedEventHandlerDelegate(this, null);
			}
		}


		/// <summary>
		/// SetPoint group address
		/// </summary>
		[Category("KnxData")]		
		[Editor(typeof(KnxThermostatExt.ObjectSelector), typeof(UITypeEditor))]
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

				if (setPointGroupAddressChangedEventHandlerDelegate!=null)
					setPointGroupAddressChangedEventHandlerDelegate(this, null);
			}
		}


		#endregion

		#region Special Events

		/// <summary>
		/// Occurs when SetPoint Group is changed
		/// </summary>
		[Browsable(true)]
		public event EventHandler SetPointGroupAddressChanged
		{
			add
			{
				setPointGroupAddressChangedEventHandlerDelegate		+=  value;
			}
			remove
			{
				setPointGroupAddressChangedEventHandlerDelegate		-=	value;
			}
		}

		/// <summary>
		/// Occurs when Temperature is changed
		/// </summary>
		[Browsable(true)]
		public event EventHandler SetTemperatureChanged
		{
			add
			{
				setTemperatureChangedEventHandlerDelegate		+=  value;
			}
			remove
			{
				setTemperatureChangedEventHandlerDelegate		-=	value;
			}
		}


		/// <summary>
		/// Occurs when BorderStyle is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler BorderStyleChanged
		{
			add
			{
				borderStyleChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				borderStyleChangedEventHandlerDelegate		-=	value;
			}

		}

		/// <summary>
		/// ForeColor inside  label is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler ForeColorChanged
		{
			add
			{
				foreColorChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				foreColorChangedEventHandlerDelegate		-=	value;
			}

		}

		/// <summary>
		/// ForeColor inside  chkEnabled is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler ChkEnabledForeColorChanged
		{
			add
			{
				chkEnabledForeColorChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				chkEnabledForeColorChangedEventHandlerDelegate		-=	value;
			}

		}

		/// <summary>
		/// Text inside  chkEnabled is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler ChkEnabledTextChanged
		{
			add
			{
				chkEnabledTextChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				chkEnabledTextChangedEventHandlerDelegate		-=	value;
			}

		}

		/// <summary>
		/// ForeColor inside  btnSet is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler BtnSetForeColorChanged
		{
			add
			{
				btnSetForeColorChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				btnSetForeColorChangedEventHandlerDelegate		-=	value;
			}

		}

		/// <summary>
		/// BackColor inside  btnSet is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler BtnSetBackColorChanged
		{
			add
			{
				btnSetBackColorChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				btnSetBackColorChangedEventHandlerDelegate		-=	value;
			}

		}

		/// <summary>
		/// Text inside  btnSet is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler BtnSetTextChanged
		{
			add
			{
				btnSetTextChangedEventHandlerDelegate		+=  value;
			}

			remove
			{
				btnSetTextChangedEventHandlerDelegate		-=	value;
			}

		}


		/// <summary>
		/// ForeColor inside label.
		/// </summary>
		[Browsable(true)
		,Category("Appearance")
		]
		public Color ForeColor
		{

			get
			{
				return label1.ForeColor;
			}

			set
			{
				label1.ForeColor = value;

				// raise event
				if (foreColorChangedEventHandlerDelegate!=null)
					foreColorChangedEventHandlerDelegate(this, null);
			}

		}

		/// <summary>
		/// ForeColor inside chkEnabled.
		/// </summary>
		[Browsable(true)
		,Category("Appearance")
		]
		public Color ChkEnabledForeColor
		{

			get
			{
				return chbRangeEnable.ForeColor;
			}

			set
			{
				chbRangeEnable.ForeColor = value;

				// raise event
				if (chkEnabledForeColorChangedEventHandlerDelegate!=null)
					chkEnabledForeColorChangedEventHandlerDelegate(this, null);
			}

		}

		/// <summary>
		/// Text inside chkEnabled.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public string ChkEnabledText
		{

			get
			{
				return chbRangeEnable.Text;
			}

			set
			{
				chbRangeEnable.Text = value;

				// raise event
				if (chkEnabledTextChangedEventHandlerDelegate!=null)
					chkEnabledTextChangedEventHandlerDelegate(this, null);
			}

		}

		/// <summary>
		/// ForeColor inside btnSet.
		/// </summary>
		[Browsable(true)
		,Category("Appearance")
		]
		public Color BtnSetForeColor
		{

			get
			{
				return btnSet.ForeColor;
			}

			set
			{
				btnSet.ForeColor = value;

				// raise event
				if (btnSetForeColorChangedEventHandlerDelegate!=null)
					btnSetForeColorChangedEventHandlerDelegate(this, null);
			}

		}

		/// <summary>
		/// BackColor inside btnSet.
		/// </summary>
		[Browsable(true)
		,Category("Appearance")
		]
		public Color BtnSetBackColor
		{

			get
			{
				return btnSet.BackColor;
			}

			set
			{
				btnSet.BackColor = value;

				// raise event
				if (btnSetBackColorChangedEventHandlerDelegate!=null)
					btnSetBackColorChangedEventHandlerDelegate(this, null);
			}

		}

		/// <summary>
		/// Text inside btnSet.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public string BtnSetText
		{

			get
			{
				return btnSet.Text;
			}

			set
			{
				btnSet.Text = value;

				// raise event
				if (btnSetTextChangedEventHandlerDelegate!=null)
					btnSetTextChangedEventHandlerDelegate(this, null);
			}

		}


		/// <summary>
		/// Base CausesValidation.
		/// </summary>
		[Browsable(false)]
		public new bool CausesValidation 
		{ get { return base.CausesValidation; }
			// This pass-through and the similar ones below only change what the property grid
			// shows; reads and writes go straight to the base member.
			set { base.CausesValidation = value; }
		}

		/// <summary>
		/// Base Anchor.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.AnchorStyles Anchor 
		{ get { return base.Anchor; }
			set { base.Anchor = value; }
		}

		/// <summary>
		/// Base AutoScroll.
		/// </summary>
		[Browsable(false)]
		public new bool AutoScroll 
		{ get { return base.AutoScroll; }
			set { base.AutoScroll = value; }
		}

		/// <summary>
		/// Base AutoScrollMargin.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Size AutoScrollMargin 
		{ get { return base.AutoScrollMargin; }
			set { base.AutoScrollMargin = value; }
		}

		/// <summary>
		/// Base AutoScrollMinSize.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Size AutoScrollMinSize 
		{ get { return base.AutoScrollMinSize; }
			set { base.AutoScrollMinSize = value; }
		}

		/// <summary>
		/// Base AutoSize.
		/// </summary>
		[Browsable(false)]
		public new bool AutoSize 
		{ get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		/// <summary>
		/// Base AutoSizeMode.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.AutoSizeMode AutoSizeMode
		{ get { return base.AutoSizeMode; }
			set { base.AutoSizeMode = value; }
		}

		/// <summary>
		/// Base Dock.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.DockStyle Dock 
		{ get { return base.Dock; }
			set { base.Dock = value; }
		}

		/// <summary>
		/// Font of the label, keeping location and size.
		/// </summary>
		[Browsable(true)]
		public new Font Font 
		{ 
			get { return label1.Font; }
			set {

				// Location and size are saved before the font change and written back after it, so
				// the control keeps its bounds while base and label fonts change together.
				SuspendLayout();
				Point pos = Location;
				Size size = Size;
				base.Font = value;
				label1.Font = value;
				Location = pos;
				Size = size;
				ResumeLayout(true);
			}
		}

		/// <summary>
		/// Base Padding.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.Padding Padding 
		{ get { return base.Padding; }
			set { base.Padding = value; }
		}

		/// <summary>
		/// Base Size.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Size Size 
		{ get { return base.Size; }
			set { base.Size = value; }
		}

		/// <summary>
		/// Base BorderStyle, raises BorderStyleChanged.
		/// </summary>
		[Browsable(true)
		,Category("Appearance")
		]
		public new System.Windows.Forms.BorderStyle BorderStyle 
		{ get { return base.BorderStyle; }
			set { 
				
				// The event is raised before the repaint; Refresh repaints at once, and that also
				// reruns the layout in OnPaint.
				base.BorderStyle = value;

				// raise event
				if (borderStyleChangedEventHandlerDelegate!=null)
					borderStyleChangedEventHandlerDelegate(this, null);

				Refresh();

			}
		}

		/// <summary>
		/// Base AccessibleDescription.
		/// </summary>
		[Browsable(false)]
		public new string AccessibleDescription 
		{ get { return base.AccessibleDescription; }
			set { base.AccessibleDescription = value; }
		}

		/// <summary>
		/// Base AccessibleName.
		/// </summary>
		[Browsable(false)]
		public new string AccessibleName 
		{ get { return base.AccessibleName; }
			set { base.AccessibleName = value; }
		}

		/// <summary>
		/// Base AccessibleRole.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.AccessibleRole AccessibleRole 
		{ get { return base.AccessibleRole; }
			set { base.AccessibleRole = value; }
		}

		/// <summary>
		/// Base AllowDrop.
		/// </summary>
		[Browsable(false)]
		public new bool AllowDrop 
		{ get { return base.AllowDrop; }
			set { base.AllowDrop = value; }
		}

		/// <summary>
		/// Base BackColor.
		/// </summary>
		[Browsable(true)]
		public new System.Drawing.Color BackColor 
		{ get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Base BackgroundImage.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Image BackgroundImage 
		{ get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		/// <summary>
		/// Base BackgroundImageLayout.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.ImageLayout BackgroundImageLayout 
		{ get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		/// <summary>
		/// Base AutoValidate.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.AutoValidate AutoValidate 
		{ get { return base.AutoValidate; }
			set { base.AutoValidate = value; }
		}

		/// <summary>
		/// Base ContextMenuStrip.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.ContextMenuStrip ContextMenuStrip 
		{ get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		/// <summary>
		/// Base Cursor.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.Cursor Cursor 
		{ get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		/// <summary>
		/// Base DataBindings.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.ControlBindingsCollection DataBindings 
		{ get { return base.DataBindings; }
		}

		/// <summary>
		/// Base Enabled.
		/// </summary>
		[Browsable(false)]
		public new bool Enabled 
		{ get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		/// <summary>
		/// Base ImeMode.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.ImeMode ImeMode 
		{ get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		/// <summary>
		/// Base Location.
		/// </summary>
		[Browsable(true)]
		public new System.Drawing.Point Location 
		{ get { return base.Location; }
			set { base.Location = value; }
		}

		/// <summary>
		/// Base Margin.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.Padding Margin 
		{ get { return base.Margin; }
			set { base.Margin = value; }
		}

		/// <summary>
		/// Base MaximumSize.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Size MaximumSize 
		{ get { return base.MaximumSize; }
			set { base.MaximumSize = value; }
		}

		/// <summary>
		/// Base MinimumSize.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Size MinimumSize 
		{ get { return base.MinimumSize; }
			set { base.MinimumSize = value; }
		}

		/// <summary>
		/// Base RightToLeft.
		/// </summary>
		[Browsable(false)]
		public new System.Windows.Forms.RightToLeft RightToLeft 
		{ get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		/// <summary>
		/// Base TabIndex.
		/// </summary>
		[Browsable(false)]
		public new int TabIndex 
		{ get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		/// <summary>
		/// Base TabStop.
		/// </summary>
		[Browsable(false)]
		public new bool TabStop 
		{ get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		/// <summary>
		/// Base Tag.
		/// </summary>
		[Browsable(false)]
		public new object Tag 
		{ get { return base.Tag; }
			set { base.Tag = value; }
		}

		/// <summary>
		/// Base UseWaitCursor.
		/// </summary>
		[Browsable(false)]
		public new bool UseWaitCursor 
		{ get { return base.UseWaitCursor; }
			set { base.UseWaitCursor = value; }
		}

		/// <summary>
		/// Base Visible.
		/// </summary>
		[Browsable(false)]
		public new bool Visible 
		{ get { return base.Visible; }
			set { base.Visible = value; }
		}

		/// <summary>
		/// Occurs when CommObject is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler CommObjectChanged
		{
			add
			{
				commObjectChangedEventHandlerDelegate		+=  value;
			}
			
			remove
			{
				commObjectChangedEventHandlerDelegate		-=	value;
			}
		}


		/// <summary>
		/// Occurs when TxCommObject is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler TxCommObjectChanged
		{
			add
			{
				txCommObjectChangedEventHandlerDelegate		+=  value;
			}
			
			remove
			{
				txCommObjectChangedEventHandlerDelegate		-=	value;
			}
		}

		/// <summary>
		/// Occurs when EnableCommObject is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler EnableCommObjectChanged
		{
			add
			{
				enableCommObjectChangedEventHandlerDelegate		+=  value;
			}
			
			remove
			{
				enableCommObjectChangedEventHandlerDelegate		-=	value;
			}
		}

		

		/// <summary>
		/// Occurs when image on is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler   ImageOnChanged
		{
			add
			{
				imageOnChangedEventHandlerDelegate		+=  value;
			}
			remove
			{
				imageOnChangedEventHandlerDelegate		-=	value;
			}
		}

		
		/// <summary>
		/// Occurs when image off is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler   ImageOffChanged
		{
			add
			{
				imageOffChangedEventHandlerDelegate		+=  value;
			}
			remove
			{
				imageOffChangedEventHandlerDelegate		-=	value;
			}
		}

		
		/// <summary>
		/// Occurs when text is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler   TextChanged
		{
			// Declared without override, so it hides the base TextChanged; base changes to
			// Control.Text do not reach these subscribers.
			add
			{
				textChangedEventHandlerDelegate		+=  value;
			}
			remove
			{
				textChangedEventHandlerDelegate		-=	value;
			}
		}


		/// <summary>
		/// Occurs when a click event happens.
		/// </summary>
		[Browsable(true)]
		public event EventHandler   Click
		{
			// Hides Control.Click, so the designer's this.Click += line also lands in
			// clickEventHandlerDelegate; OnClick raises that list, and KnxThermostatExt2_Click
			// gets this as its sender there.
			add
			{
				clickEventHandlerDelegate		+=  value;
			}
			remove
			{
				clickEventHandlerDelegate		-=	value;
			}
		}

		/// <summary>
		/// Occurs when a mouse down event happens.
		/// </summary>
		[Browsable(true)]
		public event MouseEventHandler MouseDown
		{
			add
			{
				mouseDownEventHandlerDelegate		+=  value;
			}
			remove
			{
				mouseDownEventHandlerDelegate		-=	value;
			}
		}


		//Fa la raise degli eventi

		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Fires only for presses on the control's own surface; child controls receive their
			// own mouse events, and none of them are forwarded here.
			base.OnMouseDown (e);

			// raise event
			if (mouseDownEventHandlerDelegate != null)
				mouseDownEventHandlerDelegate (this, e);

		}


		/// <summary>
		/// Relays the child's event with this as sender, so subscribers never see the inner switch.
		/// </summary>
		private void ImbUp_ImageOnChanged(object sender, System.EventArgs e)
		{
			if (imageOnChangedEventHandlerDelegate != null)
				imageOnChangedEventHandlerDelegate (this, null);
		}


		private void ImbDown_ImageOffChanged(object sender, System.EventArgs e)
		{
			if (imageOffChangedEventHandlerDelegate != null)
				imageOffChangedEventHandlerDelegate (this, null);
		}


		private void ImbUp_Click(object sender, System.EventArgs e)
		{
		}

		private void ImbDown_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Raised for any theme change on the counter, including one made through the NumbersTheme
		/// setter.
		/// </summary>
		private void cntTemperatureSet_NumbersThemeChanged(object sender, EventArgs e)
		{
			// raise event
			if (numbersThemeChangedEventHandlerDelegate!=null)
				numbersThemeChangedEventHandlerDelegate(this, null);
		}


		/// <summary>
		/// Occurs when NumbersTheme is changed.
		/// </summary>
		[Browsable(true)]
		public event EventHandler NumbersThemeChanged
		{
			add
			{
				numbersThemeChangedEventHandlerDelegate		+=  value;
			}
			remove
			{
				numbersThemeChangedEventHandlerDelegate		-=	value;
			}
		}


		/// <summary>
		/// Common Paint method
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
		
			//riga 1
			int y = label1.Bottom + 2;
			// Row 1 sits 2 pixels below the label. With the designer sizes (label at 3,3 and
			// 144x19), y is 24, and the check box goes to x 3.
			chbRangeEnable.Location = new Point(label1.Left, y);
			// The x uses ImbUp's width, so the button lines up with ImbUp in the row below: 3 + 72
			// + (72 - 66) / 2 = 78.
			btnSet.Location = new Point(label1.Left + label1.Width / 2 + ((label1.Width / 2) - ImbUp.Width) / 2, y);

			//riga 2
			y = btnSet.Bottom + 2;
			// Each switch is centered in its half of the label width: ImbDown at x 6 and ImbUp at
			// x 78, with y = 24 + 23 + 2 = 49.
			ImbDown.Location = new Point(label1.Left + ((label1.Width / 2) - ImbDown.Width) / 2, y);
			ImbUp.Location = new Point(label1.Left + label1.Width / 2 + ((label1.Width / 2) - ImbUp.Width) / 2, y);

			//riga 3
			y = Math.Max(ImbUp.Bottom, ImbDown.Bottom) + 2;
			// The counter is centered under the label: 3 + (144 - 69) / 2 = 40, with y = 49 + 64 +
			// 2 = 115.
			cntTemperatureSet.Location = new Point(label1.Left + ((label1.Width - cntTemperatureSet.Width) / 2), y);			

			//dimensioni totali
			Size = new Size(label1.Width, cntTemperatureSet.Bottom + label1.Top * 2 + 4);

			// The height adds twice the label's top margin plus 4: 115 + 31 + 6 + 4 = 156, giving
			// a size of 144x156 with the designer values.
			base.OnPaint(e);

		}

		#endregion

		private void label1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		private void chbRangeEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler is detached while Checked is reset, so the reset does not re-enter this
			// method; whenever the box changes, it ends up unchecked again.
			chbRangeEnable.CheckedChanged -= new EventHandler(chbRangeEnable_CheckedChanged);

			chbRangeEnable.Checked = false;

			chbRangeEnable.CheckedChanged += new EventHandler(chbRangeEnable_CheckedChanged);
		}

		private void KnxThermostatExt2_Click(object sender, System.EventArgs e)
		{
			// Clicks on chbRangeEnable, btnSet and the counter pass through this control's OnClick.
			// The panel's own Click also lists this handler and has been through OnClick already.
			if (sender != this)
				this.OnClick(e);
		}

		protected override void OnClick( System.EventArgs e )
		{
			// Base subscribers run first, then the private list; the sender check in
			// KnxThermostatExt2_Click stops that handler from calling back into this method.
			base.OnClick (e);

			if (clickEventHandlerDelegate != null)
				clickEventHandlerDelegate (this, e);
		}

		private void KnxThermostatExt_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);
		}

		private void ImbDown_Load(object sender, System.EventArgs e)
		{
	
		}

		#region special classes

		/// <summary>
		/// Group address selector.
		/// </summary>
		protected class ObjectSelector : System.Drawing.Design.UITypeEditor
		{

			/// <summary>
			/// S, Assigned and EditorService pass state from the list-box handlers back to
			/// EditValue during one drop-down.
			/// </summary>
			private string S;

			private bool Assigned;

			private System.Windows.Forms.Design.IWindowsFormsEditorService EditorService;

			/// <summary>
			/// DropDown makes the property grid show an arrow that opens the list from EditValue.
			/// </summary>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				return  UITypeEditorEditStyle.DropDown;
			}

			/// <summary>
			/// Returns the chosen Name, or the incoming value when no editor service exists or the
			/// list is closed without Enter or double-click.
			/// </summary>
			public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
			{
			
				// Returns the interface to the editor service

				EditorService =(System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
				// context.Instance is cast to KnxThermostatExt, so this editor works only on
				// properties of this control.
				if (EditorService != null)
				{

					// Creates instance of the list box editor class

					System.Windows.Forms.ListBox listBox = new ListBox();

					//caricamento tabella indirizzi di gruppo
					DataView dv = new DataView(((KnxThermostatExt)context.Instance).groupAddresses,"DatapointType=9","",DataViewRowState.CurrentRows);
					// Rows come from the owner's groupAddresses whose DatapointType equals 9;
					// DisplayMember makes ListBox.Text the row's Name.
					listBox.DataSource=dv;
					listBox.DisplayMember="Name";

					// Cleared on each call so that a choice from an earlier drop-down is not
					// returned again.
					Assigned = false;
			
					// Configures list box
			
					listBox.ClearSelected();
					listBox.SelectionMode = System.Windows.Forms.SelectionMode.One;
					// Both ways of confirming set S and Assigned and then close the drop-down.
					listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
			
					// Drops down the list box object

					EditorService.DropDownControl(listBox);

					// DropDownControl blocks until the list closes, so the handlers can be removed
					// right after it returns.
					listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
					listBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);

					// Closing the list any other way, for example by clicking outside it, leaves
					// Assigned false and keeps the old value.
					if (Assigned == true) return S; else return value;

				}
				else return value;
			}
			
		
			/// <summary>
			/// Only the Return key confirms; other keys are left to the list box's own handling.
			/// </summary>
			private void listBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
			{
				if (e.KeyCode ==  System.Windows.Forms.Keys.Return)
				{
					S = ((ListBox)sender).Text;
					Assigned = true;
					EditorService.CloseDropDown();
					
				}
			}
			
			/// <summary>
			/// A double-click confirms the currently selected row, the same way Return does.
			/// </summary>
			private void listBox_DoubleClick(object sender, System.EventArgs e)
			{
				S = ((ListBox)sender).Text;
				Assigned = true;
				EditorService.CloseDropDown();
					
			}
			
		}

		#endregion
	}

	

	
}
