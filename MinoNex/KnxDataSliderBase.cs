/*
 * Draws a slider as a rounded strip, horizontal or vertical, split at a thumb point into a
 * low-colored part and a high-colored part. It maps a float Value within Minimum..Maximum to that
 * point in pixels. Choosing a CommObject looks its row up by name in the CommObjects table, takes
 * Minimum and Maximum from the row's DatapointType, and clamps Value into them. Property setters
 * change private fields, reposition or repaint, and raise a matching ...Changed event through
 * hand-written event accessors. Through ICustomTypeDescriptor the designer's property list drops a
 * fixed set of inherited names, and a nested drop-down editor lets the user pick a CommObject from
 * the table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MinoNex
{
	[TypeConverterAttribute(typeof(FormsUtils.PropertiesDeluxeTypeConverter))]
	[Browsable(true)]
	public class KnxDataSliderBase : UserControl, ICustomTypeDescriptor
	{
		#region Private data
		/// <summary>
		/// StartStripWidth and StartThumbWidth are base sizes. StripThickness grows ThumbWidth by
		/// as much as StripWidth exceeds StartStripWidth, so the two stay 14 pixels apart.
		/// </summary>
		const int StartStripWidth = 9;
		int StripWidth = 9;
		int ThumbWidth = 23;
		const int StartThumbWidth = 23;
		/// <summary>
		/// Half widths, (width-1)/2, are the inset at both ends of the strip where the value range
		/// starts and stops. With the defaults 9 and 23 they are 4 and 11.
		/// </summary>
		int StripWidth2;
		int ThumbWidth2;
		/// <summary>
		/// Smallest size OnResize allows in either direction: ThumbWidth+StripWidth, which is 32
		/// with the defaults.
		/// </summary>
		int WidthMin;
		int HeightMin;
		
		/// <summary>
		/// Created by InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Used by DoPaint to outline the control while m_ShowSize is set. m_FreeSize is only
		/// stored and reported through FreeSize.
		/// </summary>
		Color m_SizeBorderColor = Color.Red;
		bool m_ShowSize = false;
		bool m_FreeSize = true;
		
		/// <summary>
		/// Subscribers of ValueChanged, invoked by OnValueChanged.
		/// </summary>
		private EventHandler valueChangedEventHandlerDelegate;
		float m_Value = 50;
		float maximum = 100;
		float minimum;
		Color lowColor = Color.Blue;
		Color highColor = Color.White;
		
		Orientation orientation;
		/// <summary>
		/// Searched by the CommObject setter and listed by CommObjectSelector. It needs a Name
		/// column and an integer DatapointType column; the editor also binds a CommObject column.
		/// </summary>
		[Browsable(false)]
		public DataTable CommObjects;
		string commObject;
		/// <summary>
		/// Only stored and announced. Unlike commObject, it is not looked up in the table and does
		/// not change the range.
		/// </summary>
		string txCommObject;
		
		/// <summary>
		/// Centre of the default 238 by 23 size: (238-1)/2 = 118 and (23-1)/2 = 11. Value2ThumbPos
		/// also places 50 of 0..100 here: 0.5*(238-23)+11 = 118.5, which rounds to even as 118.
		/// </summary>
		Point thumbLocation = new Point(118, 11);
		
		/// <summary>
		/// Flips which end of the strip Minimum maps to; see Value2ThumbPos.
		/// </summary>
		bool m_ReverseDirection;
		#endregion
		#region Constructor
		public KnxDataSliderBase()
		{
			InitializeComponent();
			
			// These derived sizes must be recomputed whenever StripWidth or ThumbWidth changes, as
			// StripThickness also does.
			StripWidth2 = (StripWidth-1)/2;
			ThumbWidth2 = (ThumbWidth-1)/2;
			WidthMin = ThumbWidth+StripWidth;
			HeightMin = ThumbWidth+StripWidth;
		}
		#endregion
		
		#region Private members
		/// <summary>
		/// Each write clamps X and Y separately into [ThumbWidth2, dimension-ThumbWidth2], so the
		/// strip ends stay inside the control, then repaints. For example, width 238 allows X from
		/// 11 to 227.
		/// </summary>
		Point ThumbLocation{
			get { return thumbLocation; }
			set {
				if(value.X<ThumbWidth2)
					value.X = ThumbWidth2;
				else if(Width-ThumbWidth2 < value.X)
					value.X = Width-ThumbWidth2;
				if(value.Y<ThumbWidth2)
					value.Y = ThumbWidth2;
				else if(Height-ThumbWidth2 < value.Y)
					value.Y = Height-ThumbWidth2;
				thumbLocation = value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Names removed from the designer's property list by FilterProperties. Removal goes by
		/// name only, so an entry hides a property whatever its Browsable attribute says.
		/// </summary>
		static string[] PropertiesToRemove = new string[] { "Anchor",
															"ApplicationSettings",
															"DataBindings",
															"Dock",
															"AccessibleDescription",
															"AccessibleName",
															"AccessibleRole",
															"AllowDrop",
															"AutoScroll",
															"AutoSize",
															"AutoSizeMode",
															"AutoValidate",
															"BackgroundImage",
															"BackgroundImageLayout",
															"CausesValidation",
															"ContextMenuStrip",
															"Cursor",
															"Font",
															"ForeColor",
															"GenerateMember",
															"ImeMode",
															"Margin",
															"MaximumSize",
															"MinimumSize",
															"Modifiers",
															"Padding",
															"RightToLeft",
															"RightToLeftLayout",
															"TabStop",
															"Tag",
															"Text",
															"UseWaitCursor",
															"Value",
															"Visible" };
		/// <summary>
		/// Copies each descriptor whose name is not in PropertiesToRemove into a new collection,
		/// keeping input order. The input collection itself is left as it is.
		/// </summary>
		static PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection propertyDescriptorCollection)
		{
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
			ArrayList namesToRemove = new ArrayList(PropertiesToRemove);
			foreach (PropertyDescriptor p in propertyDescriptorCollection)
				if (!namesToRemove.Contains(p.Name))
					pdc.Add(p);
			return pdc;
		}
		/// <summary>
		/// Enforces the minimum size, then recomputes the thumb from Value for the current
		/// orientation. The thumb therefore keeps its value, not its pixel position, across
		/// resizes.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if(Width<WidthMin || Height<HeightMin){
				// Setting Size here raises another resize. The nested call finds the size valid
				// and positions the thumb itself.
				Size = new Size(Math.Max(WidthMin,Width), Math.Max(HeightMin,Height));
			}
			base.OnResize(e);
			if(orientation == Orientation.Horizontal){
				// The thumb sits on the centre line across the strip; only the coordinate along
				// the strip carries the value.
				ThumbLocation = new Point(Value2ThumbPos(), (Height-1)/2);
			} else {
				ThumbLocation = new Point((Width-1)/2, Value2ThumbPos());
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DoPaint(e);
		}
		/// <summary>
		/// Paints only the strip: a half disc of diameter StripWidth-1 at each end, plus two
		/// rectangles that meet at the thumb's coordinate.
		/// </summary>
		void DoPaint(PaintEventArgs e)
		{
			Pen lowPen = new Pen(lowColor);
			Pen highPen = new Pen(highColor);
			Brush lowBrush = new SolidBrush(lowColor);
			Brush highBrush = new SolidBrush(highColor);
			
			// The outline is one pixel smaller than the control so its right and bottom edges fall
			// inside the client area.
			if(m_ShowSize)
				e.Graphics.DrawRectangle(new Pen(m_SizeBorderColor), 0, 0, Width-1, Height-1);
			
			if(orientation == Orientation.Horizontal){
				// Horizontal: low color runs from the left cap (90 degrees sweeping 180, the left
				// half) up to thumb X. High color runs from there to the right cap (from 270
				// degrees, the right half).
				e.Graphics.FillPie(lowBrush, ThumbWidth2-StripWidth2, thumbLocation.Y-StripWidth2, StripWidth-1, StripWidth-1, 90, 180);
				e.Graphics.FillRectangle(lowBrush, ThumbWidth2, thumbLocation.Y-StripWidth2, thumbLocation.X-ThumbWidth2, StripWidth);
				e.Graphics.FillRectangle(highBrush, thumbLocation.X, thumbLocation.Y-StripWidth2, Width-ThumbWidth2-thumbLocation.X, StripWidth);
				e.Graphics.FillPie(highBrush, Width-ThumbWidth2-StripWidth2, thumbLocation.Y-StripWidth2, StripWidth-1, StripWidth-1, 270, 180);
			} else {
				// Vertical: high color fills the top cap (from 180 degrees) down to thumb Y; low
				// color fills below it and the bottom cap (from 0 degrees). Low is at the bottom,
				// where Value2ThumbPos puts Minimum when not reversed.
				e.Graphics.FillPie(highBrush, thumbLocation.X-StripWidth2, ThumbWidth2-StripWidth2, StripWidth-1, StripWidth-1, 180, 180);
				e.Graphics.FillRectangle(highBrush, thumbLocation.X-StripWidth2, ThumbWidth2, StripWidth, thumbLocation.Y-ThumbWidth2);
				e.Graphics.FillRectangle(lowBrush, thumbLocation.X-StripWidth2, thumbLocation.Y, StripWidth, Height-ThumbWidth2-thumbLocation.Y);
				e.Graphics.FillPie(lowBrush, thumbLocation.X-StripWidth2, Height-ThumbWidth2-StripWidth2, StripWidth-1, StripWidth-1, 0, 180);
			}
		}
		/// <summary>
		/// Only the Value setter calls this. Clamping done by Minimum, Maximum, CommObject or
		/// Orientation changes m_Value without raising ValueChanged.
		/// </summary>
		void OnValueChanged()
		{
			if ( valueChangedEventHandlerDelegate!=null )
				valueChangedEventHandlerDelegate(this, EventArgs.Empty);
		}
		/// <summary>
		/// Scales (value-minimum)/(maximum-minimum) over the usable length, dimension-ThumbWidth,
		/// then offsets by ThumbWidth2. Horizontal puts Minimum at the left; vertical puts it at
		/// the bottom because screen Y grows downward. ReverseDirection swaps each. Example,
		/// vertical, height 100, range 0..100, value 25: (100-25)/100*77+11 = 68.75, which rounds
		/// to 69.
		/// </summary>
		int Value2ThumbPos()
		{	//return distance in pixels
			// Throws rather than clamps, so callers must clamp m_Value first. The divisor is never
			// zero because the Minimum and Maximum setters reject equal bounds.
			if(m_Value<minimum || maximum < m_Value)
				throw new ArgumentException("value must be between minimum and maximum!");
			if(orientation == Orientation.Horizontal){
				if(m_ReverseDirection){
					return (int)Math.Round((maximum-m_Value)/(maximum-minimum) * (Width-ThumbWidth) + ThumbWidth2);
				} else {
					return (int)Math.Round((m_Value-minimum)/(maximum-minimum) * (Width-ThumbWidth) + ThumbWidth2);
				}
			} else {
				if(m_ReverseDirection){
					return (int)Math.Round((m_Value-minimum)/(maximum-minimum) * (Height-ThumbWidth) + ThumbWidth2);
				} else {
					return (int)Math.Round((maximum-m_Value)/(maximum-minimum) * (Height-ThumbWidth) + ThumbWidth2);
				}
			}
		}
		/// <summary>
		/// Inverse mapping: clamps the thumb coordinate to the usable span and scales it back into
		/// the range. For example, X 118 at width 238 over 0..100 gives (118-11)/215*100, about
		/// 49.77.
		/// </summary>
		float ThumbPos2Value()
		{	//return value
			int locationWithinRange;
			if(orientation == Orientation.Horizontal){
				locationWithinRange = thumbLocation.X;
				if(locationWithinRange<ThumbWidth2)
					locationWithinRange = ThumbWidth2;
				if(Width-ThumbWidth2 < locationWithinRange)
					locationWithinRange = Width-ThumbWidth2;
				return (float)(locationWithinRange-ThumbWidth2)/(float)(Width-ThumbWidth) * (maximum-minimum) + minimum;
			} else {
				locationWithinRange = thumbLocation.Y;
				if(locationWithinRange<ThumbWidth2)
					locationWithinRange = ThumbWidth2;
				if(Height-ThumbWidth2 < locationWithinRange)
					locationWithinRange = Height-ThumbWidth2;
				// Vertical values grow upward, so the result counts down from maximum.
				return maximum - (float)(locationWithinRange-ThumbWidth2)/(float)(Height-ThumbWidth) * (maximum-minimum);
			}
		}
		#endregion
		
		#region Properties
		[Browsable(false)]
		public new BorderStyle BorderStyle {
			get { return base.BorderStyle; }
			set {
				// An unchanged value causes no repaint and no BorderStyleChanged.
				if(base.BorderStyle.Equals(value))
					return;
				base.BorderStyle = value;
				Invalidate();
				if ( borderStyleChangedEventHandlerDelegate != null )
					borderStyleChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
			}
		}
		[Browsable(true)]
		public new Size Size {
			get { return base.Size; }
			// Repaints only on a real change; assigning base.Size still runs OnResize.
			set { if(base.Size == value) return; base.Size = value; Invalidate();}
		}
		/// <summary>
		/// TabIndex and the AutoScroll sizes pass straight through to the base and are marked
		/// non-browsable.
		/// </summary>
		[Browsable(false)]
		public new int TabIndex {
			set { base.TabIndex = value; }
			get { return base.TabIndex; }
		}
		[Browsable(false)]
		public new Size AutoScrollMargin {
			get { return base.AutoScrollMargin; }
			set { base.AutoScrollMargin = value; }
		}
		[Browsable(false)]
		public new Size AutoScrollMinSize {
			get { return base.AutoScrollMinSize; }
			set { base.AutoScrollMinSize = value; }
		}
		
		[Browsable(true),
		FormsUtils.PropertyOrder(1),
		FormsUtils.GlobalizedProperty(CategoryId="KnxDataCategory", DisplayNameId="TxCommObject.DisplayName", DescriptionId="TxCommObject.Description"),
		Editor(typeof(KnxDataSliderBase.CommObjectSelector), typeof(UITypeEditor))]
		public string TxCommObject {
			get { return txCommObject; }
			set {
				txCommObject = value;
				if(txCommObjectChangedEventHandlerDelegate != null)
					txCommObjectChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
			}
		}
		[FormsUtils.PropertyOrder(0),
		Browsable(true),
		FormsUtils.GlobalizedProperty(CategoryId="KnxDataCategory", DisplayNameId="CommObject.DisplayName", DescriptionId="CommObject.Description"),
		Editor(typeof(KnxDataSliderBase.CommObjectSelector), typeof(UITypeEditor))]
		public string CommObject {
			get { return commObject; }
			set {
				if ( commObject != value ) {
					// Before Select, single quotes in the name are doubled so it stays one string
					// literal in the filter; for example, a'b becomes 'a''b'.
					if(value != null){
						// find row in CommObjects
						DataRow[] rows = CommObjects.Select("Name='"+value.Replace("'", "''")+"'");
						// Zero rows or several rows with that name throw, and commObject keeps
						// its old name.
						if(rows.Length != 1)
							throw new Exception("KnxDataNumeric: invalid CommObject.");
						// The cast needs DatapointType to hold a boxed int. The ranges are written
						// straight to the fields, bypassing the Minimum and Maximum setters and
						// their events.
						DataRow row = rows[0];
						// set minimum/maximum
						switch((int)row["DatapointType"])
						{
							case 3:		minimum = 0; 																maximum = 7; break;		//3-bit
							case 5:		minimum = 0; 																maximum = 255; break;	//unsigned 8-bit
							case 6:		minimum = -128; 															maximum = 127; break;	//signed 8-bit
							case 7:		minimum = 0; 																maximum = 65535; break;	//unsigned 16-bit
							case 8:		minimum = -32768; 															maximum = 32767; break;	//signed 16-bit
							case 9:		minimum = -671088.64f; 														maximum = 670760.96f; break;	//float 16-bit
							// 0xffffffff does not fit a float's 24-bit mantissa and becomes
							// 4294967296.
							case 12:	minimum = 0; 																maximum = (float)0xffffffff; break;		//unsigned 32-bit
							case 13:	minimum = int.MinValue; 													maximum = int.MaxValue; break;		//signed 32-bit
							case 14:	minimum = float.MinValue; 													maximum = float.MaxValue; break;		//single precision float 32-bit
							// Any other type throws before any field changes, so the name and
							// range stay as they were.
							default:	throw new Exception("KnxDataNumeric: invalid DatapointType.");
						}
						// Value is clamped into the new range here without moving the thumb or
						// raising ValueChanged.
						if(m_Value < minimum)
							m_Value = minimum;
						else if(maximum < m_Value)
							m_Value = maximum;
					}
					commObject = value;
					if ( commObjectChangedEventHandlerDelegate!=null )
						commObjectChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
				}
			}
		}
		[Category("Appearance"), Browsable(true)]
		public Orientation Orientation {
			get { return orientation; }
			set {
				if ( orientation != value ) {
					orientation = value;
					m_Value = (minimum+maximum)/2;
					Size = new Size(Size.Height,Size.Width);
					Invalidate();
					if ( orientationChangedEventHandlerDelegate != null )
						orientationChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
				}
			}
		}
		[Browsable(false)]
		[Category("Appearance")]
		public int StripThickness {
			get { return StripWidth; }
			set {
				StripWidth = value;
				if(StripWidth<7)
					StripWidth = 7;
				if(StripWidth%2==0)
					++StripWidth;	// must be odd
				StripWidth2=(StripWidth-1)/2;
				ThumbWidth = StartThumbWidth + (StripWidth-StartStripWidth);
				ThumbWidth2=(ThumbWidth-1)/2;
				WidthMin = ThumbWidth+StripWidth;
				HeightMin = ThumbWidth+StripWidth;
				Invalidate();
				if ( stripThicknessChangedEventHandlerDelegate != null )
					stripThicknessChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
			}
		}
		[Category("Appearance"), Browsable(true)]
		public bool ReverseDirection {
			get { return m_ReverseDirection; }
			set {
				m_ReverseDirection = value;
				Invalidate();
				if ( reverseDirectionChangedEventHandlerDelegate != null )
					reverseDirectionChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
			}
		}
	
		[Browsable(true),
		FormsUtils.PropertyOrder(2),
		FormsUtils.GlobalizedProperty(CategoryId="KnxDataCategory", DisplayNameId="Value.DisplayName", DescriptionId="Value.Description")]
		public new float Value {
			get { return m_Value; }
			set {
				if(m_Value != value){
					if(value < minimum)
						value = minimum;
					else if(maximum < value)
						value = maximum;
					m_Value = value;
					if(orientation == Orientation.Horizontal){
						ThumbLocation = new Point(Value2ThumbPos(), (Height-1)/2);
					} else {
						ThumbLocation = new Point((Width-1)/2, Value2ThumbPos());
					}
					OnValueChanged();
				}
			}
		}
		[FormsUtils.PropertyOrder(3),
		Browsable(true),
		FormsUtils.GlobalizedProperty(CategoryId="KnxDataCategory", DisplayNameId="Maximum.DisplayName", DescriptionId="Maximum.Description")]
		public float Maximum {
			get { return maximum; }
			set {
				if(maximum != value){
					if(value<=minimum)
						throw new ArgumentException("maximum cannot be lesser or equal than minimum!");
					maximum = value;
					if(maximum < m_Value)
						m_Value = maximum;
					if(maximumChangedEventHandlerDelegate != null)
						maximumChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
				}
			}
		}
		[Browsable(true),
		FormsUtils.PropertyOrder(4),
		FormsUtils.GlobalizedProperty(CategoryId="KnxDataCategory", DisplayNameId="Minimum.DisplayName", DescriptionId="Minimum.Description")]
		public float Minimum {
			get { return minimum; }
			set {
				if(minimum != value){
					if(maximum<=value)
						throw new ArgumentException("minimum cannot be greater or equal than maximum!");
					minimum = value;
					if(m_Value<minimum)
						m_Value = minimum;
					if(minimumChangedEventHandlerDelegate != null)
						minimumChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
				}
			}
		}
		[Browsable(false)]
		[Category("Appearance")]
		public Color LowColor {
			get { return lowColor; }
			set {
				if(lowColor != value){
					lowColor = value;
					Invalidate();
					if(lowColorChangedEventHandlerDelegate != null)
						lowColorChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
				}
			}
		}
		[Browsable(true)]
		[Category("Appearance")]
		public Color HighColor {
			get { return highColor; }
			set {
				if(highColor != value){
					highColor = value;
					Invalidate();
					if(highColorChangedEventHandlerDelegate != null)
						highColorChangedEventHandlerDelegate.Invoke(this, EventArgs.Empty);
				}
			}
		}
		[Browsable(false)]
		[Category("Project")]
		public bool ShowSize {
			get { return m_ShowSize; }
			set { m_ShowSize = value; Invalidate(); }
		}
		[Browsable(false)]
		[Category("Project")]
		public Color SizeBorderColor {
			get { return m_SizeBorderColor; }
			set { m_SizeBorderColor = value; Invalidate(); }
		}
		[Category("KnxData"),
		Browsable(false)]
		public bool FreeSize{
			get { return m_FreeSize; }
			set {
				m_FreeSize = value;
				Invalidate();
				if(freeSizeChangedEventHandlerDelegate != null)
					freeSizeChangedEventHandlerDelegate.Invoke(this, null);
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Each event keeps its handlers in its own private delegate field through explicit add and
		/// remove. The setters invoke that field after a null check, so nothing runs when nobody
		/// has subscribed.
		/// </summary>
		private System.EventHandler stripThicknessChangedEventHandlerDelegate;
		[Browsable(true)]
		public event System.EventHandler StripThicknessChanged
		{
			add { stripThicknessChangedEventHandlerDelegate+=value; }
			remove { stripThicknessChangedEventHandlerDelegate-=value; }
		}
		private System.EventHandler freeSizeChangedEventHandlerDelegate;
		[Browsable(true)]
		public event System.EventHandler FreeSizeChanged
		{
			add { freeSizeChangedEventHandlerDelegate+=value; }
			remove { freeSizeChangedEventHandlerDelegate-=value; }
		}
		[Category("Appearance"),
		Browsable(true)]
		public event System.EventHandler HighColorChanged
		{
			add { highColorChangedEventHandlerDelegate+=value; }
			remove { highColorChangedEventHandlerDelegate-=value; }
		}
		private System.EventHandler highColorChangedEventHandlerDelegate;
		[Category("Appearance"),
		Browsable(true)]
		public event System.EventHandler LowColorChanged
		{
			add { lowColorChangedEventHandlerDelegate+=value; }
			remove { lowColorChangedEventHandlerDelegate-=value; }
		}
		private System.EventHandler lowColorChangedEventHandlerDelegate;
		public event System.EventHandler MinimumChanged
		{
			add { minimumChangedEventHandlerDelegate+=value; }
			remove { minimumChangedEventHandlerDelegate-=value; }
		}
		private System.EventHandler minimumChangedEventHandlerDelegate;
		public event System.EventHandler MaximumChanged
		{
			add { maximumChangedEventHandlerDelegate+=value; }
			remove { maximumChangedEventHandlerDelegate-=value; }
		}
		private System.EventHandler maximumChangedEventHandlerDelegate;
		[Category("KnxData"),
		Browsable(true)]
		public event System.EventHandler ValueChanged
		{
			add { valueChangedEventHandlerDelegate+=value; }
			remove { valueChangedEventHandlerDelegate-=value; }
		}
		private System.EventHandler orientationChangedEventHandlerDelegate;
		public event System.EventHandler OrientationChanged {
			add { orientationChangedEventHandlerDelegate += value; }
			remove { orientationChangedEventHandlerDelegate -= value; }
		}
		private System.EventHandler txCommObjectChangedEventHandlerDelegate;
		public event System.EventHandler TxCommObjectChanged {
			add { txCommObjectChangedEventHandlerDelegate += value; }
			remove { txCommObjectChangedEventHandlerDelegate -= value; }
		}
		private System.EventHandler commObjectChangedEventHandlerDelegate = null;
		public event System.EventHandler CommObjectChanged {
			add { commObjectChangedEventHandlerDelegate += value; }
			remove { commObjectChangedEventHandlerDelegate -= value; }
		}
		private System.EventHandler borderStyleChangedEventHandlerDelegate;
		public event System.EventHandler BorderStyleChanged {
			add { borderStyleChangedEventHandlerDelegate += value; }
			remove { borderStyleChangedEventHandlerDelegate -= value; }
		}
		private System.EventHandler reverseDirectionChangedEventHandlerDelegate;
		public event EventHandler ReverseDirectionChanged {
			add { reverseDirectionChangedEventHandlerDelegate += value; }
			remove { reverseDirectionChangedEventHandlerDelegate -= value; }
		}
		#endregion
		
		#region Overrides
		/// <summary>
		/// Disposes the designer container only when called through Dispose rather than a
		/// finalizer, then lets the base release the window.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			//
			// KnxDataSlider3
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "KnxDataSlider3";
			this.Size = new System.Drawing.Size(238, 23);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		
		#region ICustomTypeDescriptor implementation
		/// <summary>
		/// Each member forwards to TypeDescriptor with noCustomTypeDesc set to true. TypeDescriptor
		/// then skips this ICustomTypeDescriptor instead of calling back into it endlessly.
		/// </summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this,true);
		}
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this,attributes,true);
		}
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this,true);
		}
		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this,true);
		}
		/// <summary>
		/// Property values are read from this control itself.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this,true);
		}
		/// <summary>
		/// Both GetProperties overloads go through FilterProperties, so the hidden names disappear
		/// whether or not the caller passes attribute filters.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return FilterProperties(TypeDescriptor.GetProperties(this,attributes,true));
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return FilterProperties(TypeDescriptor.GetProperties(this,true));
		}
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this,editorBaseType,true);
		}
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this,true);
		}
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this,true);
		}
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this,true);
		}
		#endregion

		/// <summary>
		/// Drop-down editor for CommObject and TxCommObject that lists the table rows whose
		/// DatapointType the CommObject setter accepts. The fields assigned, editorService and
		/// workString carry state from EditValue into the list box handlers, so an instance serves
		/// one edit at a time.
		/// </summary>
		private class CommObjectSelector : System.Drawing.Design.UITypeEditor
		{
			private bool assigned	= false;
			private IWindowsFormsEditorService editorService = null;

			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{	return UITypeEditorEditStyle.DropDown; }

			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				try {
					editorService = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
					if (editorService == null)
						return value;
					// Matches the cases of the CommObject switch exactly: 3, 5 to 9 and 12 to 14.
					const string rowFilter = "DatapointType=3 OR (5<=DatapointType AND DatapointType<=9) OR (12<=DatapointType AND DatapointType<=14)";
					// context.Instance must be this control type; a failed cast lands in the catch
					// below.
					DataView lbView = new DataView(((KnxDataSliderBase)context.Instance).CommObjects, rowFilter, "", DataViewRowState.CurrentRows);
					ListBox lb = new ListBox();
					lb.DataSource = lbView;
					lb.DisplayMember = "Name";
					lb.ValueMember = "CommObject";
					// Reset for each edit so a pick from an earlier drop-down is not returned.
					assigned = false;
					lb.ClearSelected();
					lb.SelectionMode = System.Windows.Forms.SelectionMode.One;
					lb.DoubleClick += new EventHandler(listBox_DoubleClick);
					lb.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// DropDownControl blocks until CloseDropDown or a click elsewhere, so the
					// handlers have run by the time it returns.
					editorService.DropDownControl(lb);			// the code stops here unless we click somewhere
					lb.DoubleClick -= new EventHandler(listBox_DoubleClick);
					lb.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
					// Closing without a double-click or Enter returns the old value, leaving the
					// property unchanged.
					if (assigned)
						return workString;
					else
						return value;
				} catch (Exception exc) {
					// Any error is shown in a message box and null is returned as the edited
					// value.
					MessageBox.Show(exc.Message);
					return null;
				}
			}

			/// <summary>
			/// Enter accepts the highlighted row like a double-click. Text is the displayed Name,
			/// the column the CommObject setter looks up.
			/// </summary>
			void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
			{
				if(e.KeyCode == Keys.Return){
					workString = ((ListBox)sender).Text;
					assigned = true;
					editorService.CloseDropDown();
				}
			}
			void listBox_DoubleClick (object sender, EventArgs e)
			{
				workString = ((ListBox)sender).Text;
				assigned = true;
				editorService.CloseDropDown();
			}
			/// <summary>
			/// Holds the picked name between a handler and the return in EditValue.
			/// </summary>
			private string workString = string.Empty;
		}
	}
}
