/*
 * A WinForms user control that draws one of two pictures, ImageOn when Value is On and ImageOff
 * otherwise, with an optional caption. It also carries a set of switch settings for a property
 * grid: communication object names, password, delays, blink, buzzer and page flags. Most setters
 * store a private field, call SetSize to refit the control around the pictures and the measured
 * caption, repaint, and then raise a matching change event with null event args. OnPaint fills the
 * background, optionally with the slice of a parent image lying under the control, draws the
 * current picture through DrawPositionedIcon or DrawPositionedImage, and places the caption with
 * AddText. Nested UITypeEditor classes supply the grid editors: a drop-down of rows from the
 * control's dataTable, a sound picker, and file pickers for icons and images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using FormsUtils;
using System.Windows.Forms.Design;
using System.CodeDom;
using System.IO;
using System.Security.Permissions;
using MinoNex.Properties;
using VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment;
using HorizontalAlign = System.Windows.Forms.VisualStyles.HorizontalAlign;

namespace MinoNex
{
    /// <summary>
    /// Keeps picture, caption layout, border and switch-setting state in private fields, so each
    /// property setter can refit and repaint the control before raising its own change event.
    /// </summary>
    [TypeConverter( typeof( PropertiesDeluxeTypeConverter ) )]
    public class KnxDataSwitch : System.Windows.Forms.UserControl
    {
        #region Constructor
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Name picked from the drop-down of CommObjectSelector, which stores the selected row's
        /// Name text; the setter only stores it and raises CommObjectChanged.
        /// </summary>
        private string m_CommObject;
        /// <summary>
        /// Together with m_ImageLocationY, this is the position of TransparentBackgroundImage in
        /// the parent's coordinates; OnPaint subtracts it from Location to find which part of that
        /// image lies under the control.
        /// </summary>
        private int m_ImageLocationX;
        private int m_ImageLocationY;
        /// <summary>
        /// When non-null, OnPaint copies from this image the ClientSize-sized block under the
        /// control before drawing the picture, so the control appears to sit on its parent's
        /// picture.
        /// </summary>
        public Image TransparentBackgroundImage;
        /// <summary>
        /// Starts at Off on purpose: OnOff.On has the value 0, so the type's default would
        /// otherwise be On.
        /// </summary>
        private OnOff m_Value = OnOff.Off;
        /// <summary>
        /// Declared as object so it can hold either an Icon or an Image; every reader tests for
        /// exactly Icon and casts any other non-null value to Image.
        /// </summary>
        private object m_ImageOn = Resources.green;
        private object m_ImageOff = Resources.silver;
        /// <summary>
        /// When true the caption is laid out beside the picture rather than above, below or over
        /// it; m_TextIsLeft then picks which side gets the caption.
        /// </summary>
        private bool m_TextAffiancato;
        private bool m_TextIsLeft;
        /// <summary>
        /// Derived state: the BorderStyle and BorderWidth setters set it to true only when the
        /// width is above 0 and the style is not None, and the HasBorders setter can override it
        /// until one of those runs again.
        /// </summary>
        private bool m_HasBorders;
        private Color m_BorderColor = Color.Transparent;
        /// <summary>
        /// Pen width used by OnPaint for the outline; 0 keeps m_HasBorders false through the two
        /// setters that recompute it.
        /// </summary>
        private float m_BorderWidth;
        private VerticalAlignment m_TextVerticalAlignment = VerticalAlignment.Bottom;
        private StringAlignment m_TextAlignment = StringAlignment.Center;
        private HorizontalAlign m_ImageAlignment = HorizontalAlign.Center;
        /// <summary>
        /// Extra vertical gap, 0 unless set from outside; SetSize adds it to Height for top or
        /// bottom captions, image drawing uses it as the picture's top for bottom captions, and
        /// caption placement keeps it free below the text.
        /// </summary>
        public int Y_Offset;
        /// <summary>
        /// Whatever WaveSelector last returned; that editor treats a current value as a file path
        /// and reads its bytes before opening its dialog.
        /// </summary>
        private object m_Wave;
        private bool m_FixedValue;
        private bool m_ReadOnly;
        private bool m_PushType;
        private bool m_AutoChangePage;
        private string m_Password = "";
        private int m_ExecDelayInMsec;
        /// <summary>
        /// Source of the rows that CommObjectSelector lists; it is filtered with "DatapointType=1"
        /// and shown by its Name column, so it must contain both columns when that editor is
        /// opened.
        /// </summary>
        [Browsable( false )]
        public DataTable dataTable;
        private string m_TxCommObject;
        private string m_BlockMasterCommObject;
        private string m_BlockSlaveCommObject;
        private bool m_OneShot;
        private bool m_ResetOnClick;
        /// <summary>
        /// Seconds value stored and reported through BlinkTimeInSecChanged; it is separate from
        /// m_BlinkTimeInMilliSec, which has its own lower limit.
        /// </summary>
        private int m_BlinkTimeInSec;
        private int m_BlinkTimeInMilliSec;
        private int m_Buzzer;
        private bool m_Condition;
        /// <summary>
        /// One nine-way setting that the TextContextAlignment setter expands into the five layout
        /// fields below it; changing those fields directly does not update this one.
        /// </summary>
        ContentAlignment m_TextContextAlignment = ContentAlignment.BottomCenter;
        private bool m_AlarmPage;
        /// <summary>
        /// When true SetSize stops resizing the control, and pictures and caption are centered by
        /// the FreeSize_ helpers and OnPaintTextFreeSize instead.
        /// </summary>
        private bool m_FreeSize;
        /// <summary>
        /// When true OnPaint draws a one-pixel outline in m_SizeBorderColor on top of everything
        /// else, showing the control's bounds.
        /// </summary>
        private bool m_ShowSize;
        private Color m_SizeBorderColor = Color.Red;
        /// <summary>
        /// Two-pixel horizontal inset: SetSize adds it to Width, and pictures and captions on the
        /// left edge start at it.
        /// </summary>
        public const int X_Offset = 2;

        /// <summary>
        /// Backing delegates for the custom event accessors below; each stays null until a handler
        /// is added, and setters test for null before invoking with this control and null args.
        /// </summary>
        private EventHandler clickEventHandlerDelegate;
        private MouseEventHandler mouseDownEventHandlerDelegate;
        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler imageOnChangedEventHandlerDelegate;
        private EventHandler imageOffChangedEventHandlerDelegate;
        private EventHandler textChangedEventHandlerDelegate;
        private EventHandler textAffiancatoChangedEventHandlerDelegate;
        private EventHandler textIsLeftChangedEventHandlerDelegate;
        private EventHandler borderColorChangedEventHandlerDelegate;
        private EventHandler borderWidthChangedEventHandlerDelegate;
        private EventHandler borderStyleChangedEventHandlerDelegate;
        private EventHandler imageAlignmentChangedEventHandlerDelegate;
        private EventHandler textAlignmentChangedEventHandlerDelegate;
        private EventHandler TextVerticalAlignmentChangedEventHandlerDelegate;
        private EventHandler waveChangedEventHandlerDelegate;
        private EventHandler fixedvalueChangedEventHandlerDelegate;
        private EventHandler readonlyChangedEventHandlerDelegate;
        private EventHandler pushtypeChangedEventHandlerDelegate;
        private EventHandler valueChangedEventHandlerDelegate;
        private EventHandler textContextAlignmentChangedEventHandlerDelegate;
        private EventHandler autoChangePageChangedEventHandlerDelegate;
        private EventHandler passwordChangedEventHandlerDelegate;
        private EventHandler execDelayInMsecChangedEventHandlerDelegate;
        private EventHandler txCommObjectChangedEventHandlerDelegate;
        private EventHandler blockMasterCommObjectChangedEventHandlerDelegate;
        private EventHandler blockSlaveCommObjectChangedEventHandlerDelegate;
        private EventHandler oneShotChangedEventHandlerDelegate;
        private EventHandler resetOnClickChangedEventHandlerDelegate;
        private EventHandler blinkTimeInSecChangedEventHandlerDelegate;
        private EventHandler blinkTimeInMilliSecChangedEventHandlerDelegate;
        private EventHandler buzzerChangedEventHandlerDelegate;
        private EventHandler conditionChangedEventHandlerDelegate;
        private EventHandler alarmPageChangedEventHandlerDelegate;
        private EventHandler freeSizeChangedEventHandlerDelegate;

        /// <summary>
        /// Releases the components container when it was created and disposing is true, then lets
        /// the base control free its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Because the class hides Size with its own property, the Size assignment here goes
        /// through that setter and SetSize, so the 40x40 only stands if SetSize returns false;
        /// otherwise the size comes from the default pictures.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "KnxDataSwitch";
            this.Size = new System.Drawing.Size( 40, 40 );
            this.Leave += new System.EventHandler( this.KnxDataSwitchCtrl_Leave );
            this.Enter += new System.EventHandler( this.KnxDataSwitchCtrl_Enter );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// Assigning Text runs the overridden setter, which measures "SWITCH" and refits the
        /// control so a new switch starts sized for its picture plus caption.
        /// </summary>
        public KnxDataSwitch()
        {
            InitializeComponent();
            Text = "SWITCH";

            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Same as the default constructor, then keeps the parent's picture so OnPaint can draw the
        /// part of it beneath this control.
        /// </summary>
        public KnxDataSwitch( Image ParentImage )
            : this()
        {
            TransparentBackgroundImage = ParentImage;
        }


        /// <summary>
        /// Draws Text in Rect with ForeColor, aligned horizontally by m_TextAlignment and centered
        /// vertically within Rect; a null or empty caption draws nothing.
        /// </summary>
        public void AddText( Graphics g, Rectangle Rect )
        {
            if( Text == null || Text.Length == 0 )
                return;

            SolidBrush FontBrush = new SolidBrush( ForeColor );

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = m_TextAlignment;
            stringFormat.LineAlignment = StringAlignment.Center;

            g.DrawString( Text, Font, FontBrush, Rect, new StringFormat( stringFormat ) );
        }
        #endregion

        /// <summary>Only for Debug</summary>
        void KnxDataSwitchCtrl_Enter( object sender, EventArgs e ) { }
        /// <summary>Only for Debug</summary>
        void KnxDataSwitchCtrl_Leave( object sender, EventArgs e ) { }

        /// <summary>
        /// When called from a thread other than the one owning the handle, re-enters itself through
        /// Invoke, which blocks the caller until the UI thread has stored the value and repainted.
        /// </summary>
        private void UpdateImage( OnOff Value )
        {
            if( this.InvokeRequired )
            {
                UpdateImageCallback callback = new UpdateImageCallback( UpdateImage );
                this.Invoke( callback, new object[] { Value } );
                return;
            }

            // Refresh repaints at once rather than waiting for the next paint message, so the new
            // picture shows before the call returns.
            m_Value = Value;
            Refresh();
        }

        /// <summary>
        /// The block of hidden members re-exposes base properties unchanged but marked
        /// Browsable(false), keeping them out of the property grid; only BorderStyle, Font and Size
        /// add behavior.
        /// </summary>
        [Browsable( false )]
        new public string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }
        [Browsable( false )]
        new public string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }
        [Browsable( false )]
        new public AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }
        [Browsable( false )]
        new public System.Drawing.Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        [Browsable( false )]
        new public ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }
        [Browsable( false )]
        new public BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                base.BorderStyle = value;

                // Example: width 2 with FixedSingle gives true; width 0 gives false whatever the
                // style, and None gives false whatever the width.
                m_HasBorders = ( m_BorderWidth > 0 && this.BorderStyle != BorderStyle.None )
                                    ? true : false;

                Refresh();

                if( borderStyleChangedEventHandlerDelegate != null )
                    borderStyleChangedEventHandlerDelegate( this, null );
            }
        }
        [Browsable( false )]
        new public Cursor Cursor
        {
            get { return base.Cursor; }
            set { base.Cursor = value; }
        }
        [Browsable( true )]
        new public Font Font
        {
            get { return base.Font; }
            set
            {
                // Caption size depends on the font, so the control is refitted right after the
                // font changes; no repaint is requested here beyond what resizing causes.
                base.Font = value;
                SetSize();
            }
        }
        [Browsable( true )]
        new public Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        [Browsable( false )]
        new public RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }
        [Browsable( false )]
        new public bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }
        [Browsable( false )]
        new public bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }
        [Browsable( false )]
        new public System.Windows.Forms.AutoValidate AutoValidate
        {
            get { return base.AutoValidate; }
            set { base.AutoValidate = value; }
        }
        [Browsable( false )]
        new public ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }
        [Browsable( false )]
        new public bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        [Browsable( false )]
        new public ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }
        [Browsable( false )]
        new public int TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }
        [Browsable( false )]
        new public bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        [Browsable( false )]
        new public bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        [Browsable( false )]
        new public ControlBindingsCollection DataBindings
        {
            get { return base.DataBindings; }
        }
        [Browsable( false )]
        new public object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        [Browsable( false )]
        new public bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }
        [Browsable( false )]
        new public AnchorStyles Anchor
        {
            get { return base.Anchor; }
            set { base.Anchor = value; }
        }
        [Browsable( false )]
        new public bool AutoScroll
        {
            get { return base.AutoScroll; }
            set { base.AutoScroll = value; }
        }
        [Browsable( false )]
        new public Size AutoScrollMargin
        {
            get { return base.AutoScrollMargin; }
            set { base.AutoScrollMargin = value; }
        }
        [Browsable( false )]
        new public Size AutoScrollMinSize
        {
            get { return base.AutoScrollMinSize; }
            set { base.AutoScrollMinSize = value; }
        }
        [Browsable( false )]
        new public bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
        [Browsable( false )]
        new public AutoSizeMode AutoSizeMode
        {
            get { return base.AutoSizeMode; }
            set { base.AutoSizeMode = value; }
        }
        [Browsable( false )]
        new public DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }
        [Browsable( false )]
        new public Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }
        [Browsable( true )]
        new public Size Size
        {
            get { return base.Size; }
            set
            {
                // An unchanged size returns early, avoiding a pointless refit.
                if( base.Size == value )
                    return;

                // Outside free-size mode SetSize refits the control and returns true, so the
                // requested size is dropped; only in free-size mode does the value below take
                // effect.
                if( SetSize() )
                    return; //KnxSwitch is an autosize control

                base.Size = new Size( value.Width, value.Height );
                Invalidate();
            }
        }
        [Browsable( false )]
        new public Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }
        [Browsable( false )]
        new public Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }
        [Browsable( false )]
        new public Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        /// <summary>
        /// Receive-side object name, listed first in the grid by PropertyOrder 0; setting it only
        /// stores the string and raises CommObjectChanged, with no repaint.
        /// </summary>
        [Browsable( true )]
        [Editor( typeof( CommObjectSelector ), typeof( UITypeEditor ) )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "CommObject.DisplayName", DescriptionId = "CommObject.Description" )]
        [PropertyOrder( 0 )]
        public string CommObject
        {
            get
            {
                return m_CommObject;
            }
            set
            {
                m_CommObject = value;
                if( commObjectChangedEventHandlerDelegate != null )
                    commObjectChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Flag with its own grid converter; the setter only stores it and raises
        /// FixedValueChanged.
        /// </summary>
        [Browsable( true )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "FixedValue.DisplayName", DescriptionId = "FixedValue.Description" )]
        [PropertyOrder( 2 )]
        [TypeConverter( typeof( ToggleValueConverter ) )]
        public bool FixedValue
        {
            get { return m_FixedValue; }
            set
            {
                m_FixedValue = value;

                if( fixedvalueChangedEventHandlerDelegate != null )
                    fixedvalueChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// The current state that decides which picture OnPaint draws.
        /// </summary>
        [Browsable( true )]
        [PropertyOrder( 3 )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "Value.DisplayName", DescriptionId = "Value.Description" )]
        public OnOff Value
        {
            get { return ( m_Value ); }
            set
            {
                // UpdateImage does the thread switch and repaint; the field is then assigned again
                // on the calling thread and ValueChanged is raised there, so handlers may run off
                // the UI thread.
                UpdateImage( value );

                m_Value = value;

                if( valueChangedEventHandlerDelegate != null )
                {
                    valueChangedEventHandlerDelegate( this, null );
                }
            }
        }

        [Browsable( true )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "ReadOnly.DisplayName", DescriptionId = "ReadOnly.Description" )]
        [PropertyOrder( 5 )]
        public bool ReadOnly
        {
            get
            {
                return m_ReadOnly;
            }
            set
            {
                m_ReadOnly = value;
                if( readonlyChangedEventHandlerDelegate != null )
                    readonlyChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Flag shown through SwitchButtonConverter in the grid; the setter only stores it and
        /// raises PushTypeChanged.
        /// </summary>
        [Browsable( true )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "PushType.DisplayName", DescriptionId = "PushType.Description" )]
        [PropertyOrder( 4 )]
        [TypeConverter( typeof( SwitchButtonConverter ) )]
        public bool PushType
        {
            get { return m_PushType; }
            set
            {
                m_PushType = value;

                if( pushtypeChangedEventHandlerDelegate != null )
                    pushtypeChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Stored and reported through AutoChangePageChanged; it does not affect drawing or size.
        /// </summary>
        [Browsable( true )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "AutoChangePage.DisplayName", DescriptionId = "AutoChangePage.Description" )]
        [PropertyOrder( 8 )]
        public bool AutoChangePage
        {
            get { return m_AutoChangePage; }
            set
            {
                m_AutoChangePage = value;

                if( autoChangePageChangedEventHandlerDelegate != null )
                    autoChangePageChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Changing a picture can change the larger of the two dimensions, so SetSize runs before
        /// the repaint. With ImageOn null, OnPaint falls through to ImageOff even while Value is
        /// On.
        /// </summary>
        [Browsable( true )]
        [Category( "Appearance" )]
        [Editor( typeof( AllImageSelector ), typeof( UITypeEditor ) )]
        public object ImageOn
        {
            get { return m_ImageOn; }
            set
            {
                m_ImageOn = value;
                SetSize();

                Refresh();

                if( imageOnChangedEventHandlerDelegate != null )
                    imageOnChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Kept as plain text, empty by default, and reported through PasswordChanged.
        /// </summary>
        [Browsable( true )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "Password.DisplayName", DescriptionId = "Password.Description" )]
        [PropertyOrder( 7 )]
        public string Password
        {
            get { return m_Password; }
            set
            {
                m_Password = value;

                if( passwordChangedEventHandlerDelegate != null )
                    passwordChangedEventHandlerDelegate( this, null );
            }
        }
        /// <summary>
        /// Hidden from the grid; stored and reported through ExecDelayInMsecChanged only.
        /// </summary>
        [Browsable( false )]
        [Category( "KnxData" )]
        public int ExecDelayInMsec
        {
            get { return m_ExecDelayInMsec; }
            set
            {
                m_ExecDelayInMsec = value;

                if( execDelayInMsecChangedEventHandlerDelegate != null )
                    execDelayInMsecChangedEventHandlerDelegate( this, null );
            }

        }

        [Browsable( false )]
        [Category( "KnxData" )]
        public int BlinkTimeInSec
        {
            get { return m_BlinkTimeInSec; }
            set
            {
                m_BlinkTimeInSec = value;

                if( blinkTimeInSecChangedEventHandlerDelegate != null )
                    blinkTimeInSecChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Hidden from the grid; positive values under 250 are raised to 250 before storing.
        /// </summary>
        [Browsable( false )]
        [Category( "KnxData" )]
        public int BlinkTimeInMilliSec
        {
            get { return m_BlinkTimeInMilliSec; }
            set
            {
                // Examples: 100 becomes 250, 300 stays 300, and 0 or any negative value passes
                // through unchanged, so zero can still mean no blinking.
                if( value > 0 && value < 250 )
                    value = 250;
                m_BlinkTimeInMilliSec = value;

                if( blinkTimeInMilliSecChangedEventHandlerDelegate != null )
                    blinkTimeInMilliSecChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Stored as an int and reported through BuzzerChanged; no range is enforced.
        /// </summary>
        [Browsable( false )]
        [Category( "KnxData" )]
        public int Buzzer
        {
            get { return m_Buzzer; }
            set
            {
                m_Buzzer = value;

                if( buzzerChangedEventHandlerDelegate != null )
                    buzzerChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Carries grid ordering and localized text attributes but is kept out of the grid by
        /// Browsable(false); changes are reported through ConditionChanged.
        /// </summary>
        [Browsable( false )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "Condition.DisplayName", DescriptionId = "Condition.Description" )]
        [PropertyOrder( 9 )]
        public bool Condition
        {
            get { return m_Condition; }
            set
            {
                m_Condition = value;

                if( conditionChangedEventHandlerDelegate != null )
                    conditionChangedEventHandlerDelegate( this, null );
            }
        }
        /// <summary>
        /// Hidden flag, stored and reported through AlarmPageChanged.
        /// </summary>
        [Browsable( false )]
        [Category( "KnxData" )]
        public bool AlarmPage
        {
            get { return m_AlarmPage; }
            set
            {
                m_AlarmPage = value;

                if( alarmPageChangedEventHandlerDelegate != null )
                    alarmPageChangedEventHandlerDelegate( this, null );
            }
        }
        /// <summary>
        /// This and ResetOnClick share their own grid category; both only store the flag and raise
        /// their change events.
        /// </summary>
        [Browsable( false )]
        [Category( "KnxData_OneShot" )]
        public bool OneShot
        {
            get { return m_OneShot; }
            set
            {
                m_OneShot = value;

                if( oneShotChangedEventHandlerDelegate != null )
                    oneShotChangedEventHandlerDelegate( this, null );
            }
        }
        [Browsable( false )]
        [Category( "KnxData_OneShot" )]
        public bool ResetOnClick
        {
            get { return m_ResetOnClick; }
            set
            {
                m_ResetOnClick = value;

                if( resetOnClickChangedEventHandlerDelegate != null )
                    resetOnClickChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Transmit-side object name, second in the grid by PropertyOrder 1, picked with the same
        /// drop-down as CommObject.
        /// </summary>
        [Browsable( true )]
        [Editor( typeof( CommObjectSelector ), typeof( UITypeEditor ) )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "TxCommObject.DisplayName", DescriptionId = "TxCommObject.Description" )]
        [PropertyOrder( 1 )]
        public string TxCommObject
        {
            get
            {
                return m_TxCommObject;
            }
            set
            {
                m_TxCommObject = value;
                if( txCommObjectChangedEventHandlerDelegate != null )
                    txCommObjectChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Hidden from the grid but still wired to the drop-down editor; only stores the name and
        /// raises BlockMasterCommObjectChanged.
        /// </summary>
        [Browsable( false )]
        [Editor( typeof( CommObjectSelector ), typeof( UITypeEditor ) )]
        [Category( "KnxData" )]
        [Description( "The BlockMasterCommObject linked." )]
        public string BlockMasterCommObject
        {
            get
            {
                return m_BlockMasterCommObject;
            }
            set
            {
                m_BlockMasterCommObject = value;
                if( blockMasterCommObjectChangedEventHandlerDelegate != null )
                    blockMasterCommObjectChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Same pattern as BlockMasterCommObject for the other linked object name.
        /// </summary>
        [Browsable( false )]
        [Editor( typeof( CommObjectSelector ), typeof( UITypeEditor ) )]
        [Category( "KnxData" )]
        [Description( "The BlockSlaveCommObject linked." )]
        public string BlockSlaveCommObject
        {
            get
            {
                return m_BlockSlaveCommObject;
            }
            set
            {
                m_BlockSlaveCommObject = value;
                if( blockSlaveCommObjectChangedEventHandlerDelegate != null )
                    blockSlaveCommObjectChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Picture shown whenever Value is not On or ImageOn is null; it takes part in SetSize's
        /// maximum, so swapping it can resize the control.
        /// </summary>
        [Browsable( true )]
        [Editor( typeof( AllImageSelector ), typeof( UITypeEditor ) )]
        [Category( "Appearance" )]
        public object ImageOff
        {
            get { return m_ImageOff; }
            set
            {
                m_ImageOff = value;
                SetSize();

                Refresh();

                if( imageOffChangedEventHandlerDelegate != null )
                    imageOffChangedEventHandlerDelegate( this, null );
            }
        }
        /// <summary>
        /// Changes only the outline overlay, so it uses Invalidate for a deferred repaint and
        /// raises no event.
        /// </summary>
        [Browsable( false )]
        [Category( "Project" )]
        public bool ShowSize
        {
            get { return m_ShowSize; }
            set
            {
                m_ShowSize = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Outline color for ShowSize, red by default; it also only invalidates.
        /// </summary>
        [Category( "Project" )]
        [Browsable( false )]
        public Color SizeBorderColor
        {
            get { return m_SizeBorderColor; }
            set
            {
                m_SizeBorderColor = value;
                Invalidate();

            }
        }
        /// <summary>
        /// Switching free size on or off also changes the control's height, as traced below.
        /// </summary>
        [GlobalizedProperty( CategoryId = "LayoutCategory", DisplayNameId = "FreeSize.DisplayName", DescriptionId = "Freesize.Description" )]
        [Browsable( false )]
        public bool FreeSize
        {
            get { return m_FreeSize; }
            set
            {
                // The previous state decides the height bump; the new value is stored first so the
                // resize below already sees it.
                bool bOldState = m_FreeSize;
                m_FreeSize = value;
                // Height is not hidden here, so this resizes through the base control and runs
                // OnResize, whose SetSize keeps the extra 20 pixels only when the new value is
                // true; with false it refits the control again.
                if( bOldState == false )
                    Height += 20; //for visual editor

                SetSize();
                Invalidate();

                if( freeSizeChangedEventHandlerDelegate != null )
                    freeSizeChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Overrides the base caption so every change refits and repaints before raising this
        /// class's TextChanged event.
        /// </summary>
        [Browsable( true )]
        [Category( "Appearance" )]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                SetSize();
                Refresh();
                if( textChangedEventHandlerDelegate != null )
                    textChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Plain storage with no repaint; a new value is used on the next paint only.
        /// </summary>
        [Category( "KnxData" )]
        [Browsable( false )]
        public int ImageLocationX
        {
            get { return m_ImageLocationX; }
            set { m_ImageLocationX = value; }
        }
        [Category( "KnxData" )]
        [Browsable( false )]
        public int ImageLocationY
        {
            get { return m_ImageLocationY; }
            set { m_ImageLocationY = value; }
        }

        /// <summary>
        /// Setting it rewrites five layout properties, and each of their setters also refits,
        /// repaints and raises its own event, so one change causes several layouts before the final
        /// ones below.
        /// </summary>
        [Category( "Appearance" )]
        [Browsable( true )]
        public ContentAlignment TextContextAlignment
        {
            get { return this.m_TextContextAlignment; }
            set
            {
                m_TextContextAlignment = value;
                // All nine ContentAlignment values are handled; any other number cast to the enum
                // leaves the five settings as they were but still refits and repaints.
                switch( m_TextContextAlignment )
                {
                    case ContentAlignment.BottomCenter:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Center;
                        this.TextVerticalAlignment = VerticalAlignment.Bottom;
                        this.TextIsLeft = false;
                        this.ImageAlignment = HorizontalAlign.Center;
                        break;
                    // Left-hand presets left-align the caption, set TextIsLeft and push the
                    // picture to the right edge so the two do not overlap.
                    case ContentAlignment.BottomLeft:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Near;
                        this.TextVerticalAlignment = VerticalAlignment.Bottom;
                        this.TextIsLeft = true;
                        this.ImageAlignment = HorizontalAlign.Right;
                        break;
                    case ContentAlignment.BottomRight:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Far;
                        this.TextVerticalAlignment = VerticalAlignment.Bottom;
                        this.TextIsLeft = false;
                        this.ImageAlignment = HorizontalAlign.Left;
                        break;
                    case ContentAlignment.MiddleCenter:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Center;
                        this.TextVerticalAlignment = VerticalAlignment.Center;
                        this.TextIsLeft = false;
                        this.ImageAlignment = HorizontalAlign.Center;
                        break;
                    // Only the two middle side presets set TextAffiancato, placing caption and
                    // picture side by side; the middle-center preset draws the caption over the
                    // picture.
                    case ContentAlignment.MiddleLeft:
                        this.TextAffiancato = true;
                        this.TextAlignment = StringAlignment.Near;
                        this.TextVerticalAlignment = VerticalAlignment.Center;
                        this.TextIsLeft = true;
                        this.ImageAlignment = HorizontalAlign.Right;
                        break;
                    case ContentAlignment.MiddleRight:
                        this.TextAffiancato = true;
                        this.TextAlignment = StringAlignment.Far;
                        this.TextVerticalAlignment = VerticalAlignment.Center;
                        this.TextIsLeft = false;
                        this.ImageAlignment = HorizontalAlign.Left;
                        break;
                    case ContentAlignment.TopCenter:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Center;
                        this.TextVerticalAlignment = VerticalAlignment.Top;
                        this.TextIsLeft = false;
                        this.ImageAlignment = HorizontalAlign.Center;
                        break;
                    case ContentAlignment.TopLeft:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Near;
                        this.TextVerticalAlignment = VerticalAlignment.Top;
                        this.TextIsLeft = true;
                        this.ImageAlignment = HorizontalAlign.Right;
                        break;
                    case ContentAlignment.TopRight:
                        this.TextAffiancato = false;
                        this.TextAlignment = StringAlignment.Far;
                        this.TextVerticalAlignment = VerticalAlignment.Top;
                        this.TextIsLeft = false;
                        this.ImageAlignment = HorizontalAlign.Left;
                        break;
                }

                // The final refit and repaint use all five updated values together.
                SetSize();
                Refresh();

                if( textContextAlignmentChangedEventHandlerDelegate != null )
                    textContextAlignmentChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Hidden; normally set through TextContextAlignment. Top puts the caption above the
        /// picture, Bottom below it, Center over it or level with it when beside.
        /// </summary>
        [Browsable( false )]
        [Category( "Appearance" )]
        public VerticalAlignment TextVerticalAlignment
        {
            get { return m_TextVerticalAlignment; }
            set
            {
                m_TextVerticalAlignment = value;
                SetSize();
                Refresh();
                if( TextVerticalAlignmentChangedEventHandlerDelegate != null )
                    TextVerticalAlignmentChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Horizontal placement of the caption, used both for its rectangle in OnPaint and for the
        /// StringFormat in AddText.
        /// </summary>
        [Category( "Appearance" )]
        [Browsable( false )]
        public StringAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set
            {
                m_TextAlignment = value;

                SetSize();
                Refresh();

                if( textAlignmentChangedEventHandlerDelegate != null )
                    textAlignmentChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Center keeps the picture horizontally centered; Left or Right pin it to that edge, which
        /// only takes effect when the caption is non-empty.
        /// </summary>
        [Category( "Appearance" )]
        [Browsable( false )]
        public HorizontalAlign ImageAlignment
        {
            get { return m_ImageAlignment; }
            set
            {
                m_ImageAlignment = value;

                SetSize();
                Refresh();

                if( imageAlignmentChangedEventHandlerDelegate != null )
                    imageAlignmentChangedEventHandlerDelegate( this, null );
            }
        }

        [Category( "Appearance" )]
        [Browsable( false )]
        public bool TextAffiancato
        {
            get { return m_TextAffiancato; }
            set
            {
                m_TextAffiancato = value;

                SetSize();
                Refresh();

                if( textAffiancatoChangedEventHandlerDelegate != null )
                    textAffiancatoChangedEventHandlerDelegate( this, null );
            }
        }

        [Browsable( false )]
        [Category( "Appearance" )]
        public bool TextIsLeft
        {
            get { return m_TextIsLeft; }
            set
            {
                m_TextIsLeft = value;

                SetSize();
                Refresh();

                if( textIsLeftChangedEventHandlerDelegate != null )
                    textIsLeftChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Direct override of the derived flag; a later BorderStyle or BorderWidth change
        /// recomputes it and discards this value.
        /// </summary>
        [Category( "Appearance" )]
        [Browsable( false )]
        public bool HasBorders
        {
            get { return m_HasBorders; }
            set
            {
                m_HasBorders = value;
                Refresh();
            }
        }

        [Category( "Appearance" )]
        [Browsable( true )]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                m_BorderColor = value;
                Refresh();
                if( borderColorChangedEventHandlerDelegate != null )
                    borderColorChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Refreshes immediately, since both the pen width and whether any border is drawn may
        /// change.
        /// </summary>
        [Category( "Appearance" )]
        [Browsable( false )]
        public float BorderWidth
        {
            get { return m_BorderWidth; }
            set
            {
                m_BorderWidth = value;

                m_HasBorders = ( m_BorderWidth > 0 && this.BorderStyle != BorderStyle.None )
                                ? true : false;

                Refresh();

                if( borderWidthChangedEventHandlerDelegate != null )
                    borderWidthChangedEventHandlerDelegate( this, null );
            }
        }

        /// <summary>
        /// Picked with WaveSelector; the setter stores the returned object and raises WaveChanged
        /// without repainting.
        /// </summary>
        [Browsable( true )]
        [Editor( typeof( WaveSelector ), typeof( UITypeEditor ) )]
        [GlobalizedProperty( CategoryId = "KnxDataCategory", DisplayNameId = "Wave.DisplayName", DescriptionId = "Wave.Description" )]
        [PropertyOrder( 6 )]
        public object Wave
        {
            get { return m_Wave; }
            set
            {
                m_Wave = value;
                if( waveChangedEventHandlerDelegate != null )
                    waveChangedEventHandlerDelegate( this, null );
            }
        }



        /// <summary>
        /// Every event below stores its handlers in the matching private delegate field through
        /// custom add and remove accessors, and is raised only by this class's own code.
        /// </summary>
        [Browsable( true )]
        public event EventHandler CommObjectChanged { add { commObjectChangedEventHandlerDelegate += value; } remove { commObjectChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ImageOnChanged { add { imageOnChangedEventHandlerDelegate += value; } remove { imageOnChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ImageOffChanged { add { imageOffChangedEventHandlerDelegate += value; } remove { imageOffChangedEventHandlerDelegate -= value; } }
        /// <summary>
        /// Handlers added through a KnxDataSwitch reference land in the private delegate, raised
        /// only by this class's Text setter; a reference typed as Control reaches the base event
        /// instead.
        /// </summary>
        [Browsable( true )]
        public event EventHandler TextChanged { add { textChangedEventHandlerDelegate += value; } remove { textChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler TextAffiancatoChanged { add { textAffiancatoChangedEventHandlerDelegate += value; } remove { textAffiancatoChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler TextIsLeftChanged { add { textIsLeftChangedEventHandlerDelegate += value; } remove { textIsLeftChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BorderColorChanged { add { borderColorChangedEventHandlerDelegate += value; } remove { borderColorChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BorderWidthChanged { add { borderWidthChangedEventHandlerDelegate += value; } remove { borderWidthChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BorderStyleChanged { add { borderStyleChangedEventHandlerDelegate += value; } remove { borderStyleChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ImageAlignmentChanged { add { imageAlignmentChangedEventHandlerDelegate += value; } remove { imageAlignmentChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler TextAlignmentChanged { add { textAlignmentChangedEventHandlerDelegate += value; } remove { textAlignmentChangedEventHandlerDelegate -= value; } }
        /// <summary>
        /// Hides the base Click event; handlers added here are called from OnClick after the base
        /// handling, while a Control-typed reference attaches to the base event.
        /// </summary>
        [Browsable( true )]
        new public event EventHandler Click { add { clickEventHandlerDelegate += value; } remove { clickEventHandlerDelegate -= value; } }
        [Browsable( true )]
        new public event MouseEventHandler MouseDown { add { mouseDownEventHandlerDelegate += value; } remove { mouseDownEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler TextContextAlignmentChanged { add { textContextAlignmentChangedEventHandlerDelegate += value; } remove { textContextAlignmentChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler TextVerticalAlignmentChanged { add { TextVerticalAlignmentChangedEventHandlerDelegate += value; } remove { TextVerticalAlignmentChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler WaveChanged { add { waveChangedEventHandlerDelegate += value; } remove { waveChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler FixedValueChanged { add { fixedvalueChangedEventHandlerDelegate += value; } remove { fixedvalueChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ReadOnlyChanged { add { readonlyChangedEventHandlerDelegate += value; } remove { readonlyChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler PushTypeChanged { add { pushtypeChangedEventHandlerDelegate += value; } remove { pushtypeChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler AutoChangePageChanged { add { autoChangePageChangedEventHandlerDelegate += value; } remove { autoChangePageChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ValueChanged { add { valueChangedEventHandlerDelegate += value; } remove { valueChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler PasswordChanged { add { passwordChangedEventHandlerDelegate += value; } remove { passwordChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler OneShotChanged { add { oneShotChangedEventHandlerDelegate += value; } remove { oneShotChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ResetOnClickChanged { add { resetOnClickChangedEventHandlerDelegate += value; } remove { resetOnClickChangedEventHandlerDelegate -= value; } }
        /// <summary>
        /// The only change event marked hidden for the grid; it is still raised by the
        /// BlinkTimeInSec setter.
        /// </summary>
        [Browsable( false )]
        public event EventHandler BlinkTimeInSecChanged { add { blinkTimeInSecChangedEventHandlerDelegate += value; } remove { blinkTimeInSecChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BlinkTimeInMilliSecChanged { add { blinkTimeInMilliSecChangedEventHandlerDelegate += value; } remove { blinkTimeInMilliSecChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BuzzerChanged { add { buzzerChangedEventHandlerDelegate += value; } remove { buzzerChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ConditionChanged { add { conditionChangedEventHandlerDelegate += value; } remove { conditionChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler AlarmPageChanged { add { alarmPageChangedEventHandlerDelegate += value; } remove { alarmPageChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler ExecDelayInMsecChanged { add { execDelayInMsecChangedEventHandlerDelegate += value; } remove { execDelayInMsecChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler TxCommObjectChanged { add { txCommObjectChangedEventHandlerDelegate += value; } remove { txCommObjectChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BlockMasterCommObjectChanged { add { blockMasterCommObjectChangedEventHandlerDelegate += value; } remove { blockMasterCommObjectChangedEventHandlerDelegate -= value; } }
        [Browsable( true )]
        public event EventHandler BlockSlaveCommObjectChanged { add { blockSlaveCommObjectChangedEventHandlerDelegate += value; } remove { blockSlaveCommObjectChangedEventHandlerDelegate -= value; } }

        [Browsable( true )]
        public event EventHandler FreeSizeChanged { add { freeSizeChangedEventHandlerDelegate += value; } remove { freeSizeChangedEventHandlerDelegate -= value; } }


        #region Implement methods
        /// <summary>
        /// Centers the icon in the whole control, ignoring caption and offsets; example: a 32x32
        /// icon in a 60x80 control is drawn at (14, 24).
        /// </summary>
        public void FreeSize_DrawPositionedIcon( Graphics g, Icon m_Icon )
        {
            g.DrawIcon( m_Icon, ( this.Width - m_Icon.Width ) / 2, ( this.Height - m_Icon.Height ) / 2 );
        }
        /// <summary>
        /// Image version of the centered draw, drawing at the image's own pixel size so resolution
        /// metadata does not rescale it.
        /// </summary>
        public void FreeSize_DrawPositionedImage( Graphics g, Image m_Image )
        {
            g.DrawImage( m_Image, ( this.Width - m_Image.Width ) / 2, ( this.Height - m_Image.Height ) / 2, m_Image.Width, m_Image.Height );
        }

        /// <summary>
        /// Picks the icon's top-left from the caption layout; Incr shifts both coordinates and is 0
        /// for every call in this class.
        /// </summary>
        public void DrawPositionedIcon( Graphics g, Icon m_Icon, int TextWidth, int TextHeigth, int Incr )
        {
            if( m_FreeSize ) { FreeSize_DrawPositionedIcon( g, m_Icon ); return; }

            // With no caption, or a centered picture, only TextAffiancato and the vertical setting
            // matter; otherwise the picture is pinned to the left or right edge.
            if( this.Text == null || this.Text.Length == 0 ||
               ( this.m_ImageAlignment == HorizontalAlign.Center ) )
            {
                if( !m_TextAffiancato )
                {
                    if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                    {
                        // Centered both ways with the two-pixel inset added to x; example: width
                        // 42, icon 32 gives x = 2 + 5 = 7.
                        g.DrawIcon( m_Icon, X_Offset + ( this.Width - m_Icon.Width ) / 2 + Incr,
                                                      ( this.Height - m_Icon.Height ) / 2 + Incr );
                    }
                    else if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                    {
                        // Top caption: the icon starts just below the caption's measured height.
                        g.DrawIcon( m_Icon, X_Offset + ( this.Width - m_Icon.Width ) / 2 + Incr,
                                                        TextHeigth + Incr );
                    }
                    else if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                    {
                        // Bottom caption: the icon sits at the top, at Y_Offset, leaving the
                        // caption's band free below it.
                        g.DrawIcon( m_Icon, X_Offset + ( this.Width - m_Icon.Width ) / 2 + Incr,
                                                        Y_Offset + Incr );

                    }

                }
                else
                {

                    // Caption on the right, so the icon hugs the left inset; otherwise it hugs the
                    // right edge. Both are centered vertically.
                    if( !this.m_TextIsLeft )
                    {
                        g.DrawIcon( m_Icon, X_Offset + Incr,
                                            ( this.Height - m_Icon.Height ) / 2 + Incr );
                    }
                    else
                    {
                        g.DrawIcon( m_Icon, this.Width - m_Icon.Width + Incr,
                                            ( this.Height - m_Icon.Height ) / 2 + Incr );
                    }
                }
            }
            else
            {
                // Picture pinned to one edge while the caption stays above, below or over it.
                if( !this.m_TextAffiancato )
                {
                    if( this.m_ImageAlignment == HorizontalAlign.Left )
                    {
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                        {
                            g.DrawIcon( m_Icon, X_Offset + Incr,
                                                TextHeigth + Incr );
                        }
                        else if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                        {
                            g.DrawIcon( m_Icon, X_Offset + Incr,
                                                Y_Offset + Incr );
                        }
                        else
                        {
                            g.DrawIcon( m_Icon, X_Offset + Incr,
                                                ( this.Height - m_Icon.Height ) / 2 + Incr );
                        }
                    }
                    else
                    {
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                        {
                            g.DrawIcon( m_Icon, this.Width - m_Icon.Width + Incr,
                                                TextHeigth + Incr );
                        }
                        else if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                        {
                            g.DrawIcon( m_Icon, this.Width - m_Icon.Width + Incr,
                                                Y_Offset + Incr );
                        }
                        else
                        {
                            g.DrawIcon( m_Icon, this.Width - m_Icon.Width + Incr,
                                                ( this.Height - m_Icon.Height ) / 2 + Incr );
                        }
                    }
                }
                else
                {

                    // With the caption beside a pinned picture, the icon is drawn at the top edge
                    // rather than centered vertically; this branch is the one the middle side
                    // presets reach when a caption is set.
                    if( !this.m_TextIsLeft )
                    {
                        g.DrawIcon( m_Icon, X_Offset + Incr,
                                             Incr );
                    }
                    else
                    {
                        g.DrawIcon( m_Icon, this.Width - m_Icon.Width + Incr,
                                            Incr );
                    }
                }
            }
        }

        /// <summary>
        /// Same decision tree as DrawPositionedIcon, for Image pictures drawn at their pixel width
        /// and height.
        /// </summary>
        public void DrawPositionedImage( Graphics g, Image m_Image, int TextWidth, int TextHeigth, int Incr )
        {
            if( m_FreeSize ) { FreeSize_DrawPositionedImage( g, m_Image ); return; }

            if( this.Text == null || this.Text.Length == 0 ||
                ( this.m_ImageAlignment == HorizontalAlign.Center ) )
            {
                if( !m_TextAffiancato )
                {
                    if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                    {
                        // Centered variant, matching the icon case, including the two-pixel inset
                        // on x.
                        g.DrawImage( m_Image, X_Offset + ( this.Width - m_Image.Width ) / 2 + Incr,
                                                      ( this.Height - m_Image.Height ) / 2 + Incr,
                                              m_Image.Width, m_Image.Height );
                    }
                    else if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                    {
                        g.DrawImage( m_Image, X_Offset + ( this.Width - m_Image.Width ) / 2 + Incr,
                                                        TextHeigth + Incr,
                                              m_Image.Width, m_Image.Height );
                    }
                    else if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                    {
                        g.DrawImage( m_Image, X_Offset + ( this.Width - m_Image.Width ) / 2 + Incr,
                                                        Y_Offset + Incr,
                                              m_Image.Width, m_Image.Height );

                    }

                }
                else
                {

                    if( !this.m_TextIsLeft )
                    {
                        g.DrawImage( m_Image, X_Offset + Incr,
                                            ( this.Height - m_Image.Height ) / 2 + Incr,
                                              m_Image.Width, m_Image.Height );
                    }
                    else
                    {
                        // Caption on the left, so the image is pushed against the right edge.
                        g.DrawImage( m_Image, this.Width - m_Image.Width + Incr,
                                            ( this.Height - m_Image.Height ) / 2 + Incr,
                                              m_Image.Width, m_Image.Height );
                    }
                }
            }
            else
            {
                if( !this.m_TextAffiancato )
                {
                    if( this.m_ImageAlignment == HorizontalAlign.Left )
                    {
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                        {
                            g.DrawImage( m_Image, X_Offset + Incr,
                                                TextHeigth + Incr,
                                              m_Image.Width, m_Image.Height );
                        }
                        else if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                        {
                            g.DrawImage( m_Image, X_Offset + Incr,
                                                Y_Offset + Incr,
                                              m_Image.Width, m_Image.Height );
                        }
                        else
                        {
                            g.DrawImage( m_Image, X_Offset + Incr,
                                                ( this.Height - m_Image.Height ) / 2 + Incr,
                                              m_Image.Width, m_Image.Height );
                        }
                    }
                    else
                    {
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                        {
                            g.DrawImage( m_Image, this.Width - m_Image.Width + Incr,
                                                TextHeigth + Incr,
                                              m_Image.Width, m_Image.Height );
                        }
                        else if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                        {
                            g.DrawImage( m_Image, this.Width - m_Image.Width + Incr,
                                                Y_Offset + Incr,
                                              m_Image.Width, m_Image.Height );
                        }
                        else
                        {
                            g.DrawImage( m_Image, this.Width - m_Image.Width + Incr,
                                                ( this.Height - m_Image.Height ) / 2 + Incr,
                                              m_Image.Width, m_Image.Height );
                        }
                    }
                }
                else
                {

                    if( !this.m_TextIsLeft )
                    {
                        // Caption beside a pinned image: the image starts at the top edge, like
                        // the icon case.
                        g.DrawImage( m_Image, X_Offset + Incr,
                                             Incr,
                                             m_Image.Width, m_Image.Height );
                    }
                    else
                    {
                        g.DrawImage( m_Image, this.Width - m_Image.Width + Incr,
                                            Incr,
                                            m_Image.Width, m_Image.Height );
                    }
                }

            }
        }

        /// <summary>
        /// Refits the control around the larger picture and the measured caption; returns false
        /// only in free-size mode, where nothing is resized, and true otherwise, even when no size
        /// could be derived.
        /// </summary>
        public bool SetSize()
        {
            // Layout stays suspended while Width and Height change, and both return paths resume
            // it.
            this.SuspendLayout();

            int ImageWidth = 0, ImageHeigth = 0;
            int TextWidth = 0, TextHeigth = 0;

            //Icon
            //Image
            if( m_ImageOn != null || m_ImageOff != null )
            {
                // Per-picture sizes stay 0 for a missing picture, so the maximums below fall back
                // to the other picture.
                int ImageOnHeight = 0, ImageOnWidth = 0;
                int ImageOffHeight = 0, ImageOffWidth = 0;
                if( this.m_ImageOn != null )
                {
                    // An exact Icon type check; any other non-null object is cast to Image, so an
                    // object of another type throws InvalidCastException here.
                    if( this.m_ImageOn.GetType() == typeof( Icon ) )
                    {
                        ImageOnWidth = this.m_ImageOn == null ? 0 : ( (Icon)this.m_ImageOn ).Width;
                        ImageOnHeight = this.m_ImageOn == null ? 0 : ( (Icon)this.m_ImageOn ).Height;
                    }
                    else
                    {
                        ImageOnWidth = this.m_ImageOn == null ? 0 : ( (Image)this.m_ImageOn ).Width;
                        ImageOnHeight = this.m_ImageOn == null ? 0 : ( (Image)this.m_ImageOn ).Height;
                    }
                }

                if( this.m_ImageOff != null )
                {
                    if( this.m_ImageOff.GetType() == typeof( Icon ) )
                    {
                        ImageOffWidth = this.m_ImageOff == null ? 0 : ( (Icon)this.m_ImageOff ).Width;
                        ImageOffHeight = this.m_ImageOff == null ? 0 : ( (Icon)this.m_ImageOff ).Height;
                    }
                    else
                    {
                        ImageOffWidth = this.m_ImageOff == null ? 0 : ( (Image)this.m_ImageOff ).Width;
                        ImageOffHeight = this.m_ImageOff == null ? 0 : ( (Image)this.m_ImageOff ).Height;
                    }
                }

                // Taking the larger of the two keeps the control the same size when Value flips
                // between On and Off.
                ImageWidth = Math.Max( ImageOnWidth, ImageOffWidth );
                ImageHeigth = Math.Max( ImageOnHeight, ImageOffHeight );
            }
            //Text
            if( Text != null && Text.Length > 0 )
            {
                // A temporary Graphics measures the caption outside a paint pass; each dimension
                // is rounded and then 1 is added, e.g. 37.4 by 13.6 becomes 38 by 15.
                using( Graphics gr = this.CreateGraphics() )
                {
                    SizeF SS = gr.MeasureString( Text, this.Font );
                    TextWidth = Convert.ToInt32( SS.Width ) + 1;
                    TextHeigth = Convert.ToInt32( SS.Height ) + 1;
                }
            }

            // Free size measures but never resizes.
            if( m_FreeSize == true )
            {
                this.ResumeLayout( true );
                return false;
            }


            // With no pictures and no caption both sums are 0, so the size is left alone.
            if( ImageWidth + TextWidth > 0 && ImageHeigth + TextHeigth > 0 )
            {
                // Assigning Width or Height raises OnResize, which calls SetSize again; that pass
                // computes the same numbers, so no further resize follows.
                if( !m_TextAffiancato )
                {
                    if( this.m_TextVerticalAlignment != VerticalAlignment.Center )
                    {
                        // Stacked layout; example: 32x32 picture, caption 38x15, Y_Offset 0 gives
                        // 40x47.
                        this.Width = Math.Max( ImageWidth, TextWidth ) + X_Offset;
                        this.Height = ImageHeigth + TextHeigth + Y_Offset;
                    }
                    else
                    {
                        // Center caption overlays the picture, so height is only the larger of the
                        // two; the same example gives 40x32.
                        this.Width = Math.Max( ImageWidth, TextWidth ) + X_Offset;
                        this.Height = Math.Max( ImageHeigth, TextHeigth );
                    }

                }
                else
                {
                    // Side by side: widths add up; the example gives 72x32.
                    this.Width = ImageWidth + TextWidth + X_Offset;
                    this.Height = Math.Max( ImageHeigth, TextHeigth );

                }
            }
            this.ResumeLayout( true );
            return true;
        }

        /// <summary>
        /// Paint order matters: background first, then picture, caption, border and size outline,
        /// each drawn over the previous.
        /// </summary>
        protected override void OnPaint( PaintEventArgs pea )
        {
            base.OnPaint( pea );

            Graphics g = pea.Graphics;

            int TextWidth = 0, TextHeigth = 0;
            SizeF SS = new SizeF();

            if( Text != null && Text.Length > 0 )
            {
                // Measured with the same rounding as SetSize, so caption placement agrees with the
                // size computed there.
                SS = g.MeasureString( Text, Font );
                TextWidth = Convert.ToInt32( SS.Width ) + 1;
                TextHeigth = Convert.ToInt32( SS.Height ) + 1;
            }

            // Example: control at (120, 80) and parent image offset (20, 10) copies the block
            // starting at (100, 70) of the parent image to the control's corner.
            if( TransparentBackgroundImage != null )
            {
                // The clip area is cleared with BackColor first so parts not covered by the copied
                // block still get painted.
                SolidBrush sb = new SolidBrush( this.BackColor );
                g.FillRectangle( sb, pea.ClipRectangle );

                g.DrawImage( TransparentBackgroundImage, 0, 0,
                                                             new Rectangle( this.Location.X - m_ImageLocationX,
                                                                            this.Location.Y - m_ImageLocationY,
                                                                            this.ClientSize.Width,
                                                                            this.ClientSize.Height ),
                                                                            GraphicsUnit.Pixel );

            }
            else
            {
                SolidBrush sb = new SolidBrush( this.BackColor );
                g.FillRectangle( sb, pea.ClipRectangle );
            }

            // On with a picture draws ImageOn; every other case draws ImageOff if it exists, and
            // nothing when both are null.
            if( this.m_Value == OnOff.On &&
                   m_ImageOn != null )
            {
                if( m_ImageOn.GetType() == typeof( Icon ) )
                {
                    DrawPositionedIcon( g, (Icon)this.m_ImageOn, TextWidth, TextHeigth, 0 );
                }
                else //image
                {
                    DrawPositionedImage( g, (Image)m_ImageOn, TextWidth, TextHeigth, 0 );
                }
            }
            else
                if( m_ImageOff != null )
                {
                    if( m_ImageOff.GetType() == typeof( Icon ) )
                    {
                        DrawPositionedIcon( g, (Icon)this.m_ImageOff, TextWidth, TextHeigth, 0 );
                    }
                    else //image
                    {
                        DrawPositionedImage( g, (Image)m_ImageOff, TextWidth, TextHeigth, 0 );
                    }
                }

            // Text
            if( Text != null && Text.Length > 0 )
            {
                Rectangle R = new Rectangle();
                // With no pictures at all, the caption gets the whole client rectangle and
                // AddText's alignment places it.
                if( m_ImageOn == null && m_ImageOff == null )
                {
                    // With no pictures the caption gets the whole client area, so AddText's
                    // alignment alone places it.
                    R = this.ClientRectangle;
                }
                else
                {
                    // Free size delegates to OnPaintTextFreeSize, passing the client rectangle as
                    // the clip so placement is relative to the whole control.
                    if( m_FreeSize == true )
                    { OnPaintTextFreeSize( new PaintEventArgs( g, this.ClientRectangle ), ref R, TextWidth, TextHeigth ); }
                    else
                    {
                        // The caption rectangle is exactly the measured text size; only its
                        // location depends on the layout settings.
                        R.Size = new Size( TextWidth, TextHeigth );
                        int Left = 0;
                        {
                            if( !m_TextAffiancato ) //testo sopra/sotto alla immagine
                            {
                                // Example: client width 40, caption 38, center alignment gives
                                // Left = 1; a caption as wide as the control or wider starts at
                                // the inset instead.
                                if( this.ClientRectangle.Width <= TextWidth )
                                    Left = this.ClientRectangle.X + X_Offset;
                                else if( this.m_TextAlignment == StringAlignment.Near )
                                    Left = this.ClientRectangle.X + X_Offset;
                                else
                                    if( this.m_TextAlignment == StringAlignment.Far )
                                        Left = this.ClientRectangle.Right - TextWidth;
                                    else
                                        Left = ( this.ClientRectangle.Width - TextWidth ) / 2;

                                // Top caption sits on the top edge, matching the picture drawn
                                // just below it.
                                if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                                {
                                    R.Location = new Point( Left,
                                                            this.ClientRectangle.Top );
                                }
                                else
                                    if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                                    {
                                        // Bottom caption ends Y_Offset above the bottom edge;
                                        // example: height 47, caption 15, Y_Offset 0 gives top 32.
                                        R.Location = new Point( Left,
                                                                this.ClientRectangle.Bottom - R.Size.Height - Y_Offset );
                                    }
                                    else
                                        if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                                        {
                                            // Example: height 32, caption 15 gives (32 - 15 - 2) /
                                            // 2 = 7.
                                            R.Location = new Point( Left,
                                                                   ( this.ClientRectangle.Height - R.Size.Height - 2 ) / 2 );
                                        }
                            }
                            else
                            {
                                // Beside the picture: caption at the right edge when TextIsLeft is
                                // false, otherwise at the left inset.
                                if( !m_TextIsLeft )
                                {
                                    if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                                    {
                                        R.Location = new Point( this.ClientRectangle.Right - TextWidth
                                                           , this.ClientRectangle.Top );
                                    }
                                    else
                                        if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                                        {
                                            R.Location = new Point( this.ClientRectangle.Right - TextWidth
                                                               , this.ClientRectangle.Bottom - R.Size.Height - Y_Offset );
                                        }
                                        else
                                            if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                                            {
                                                // This centered case subtracts X_Offset, which is
                                                // also 2, so it matches the other centered cases.
                                                R.Location = new Point( this.ClientRectangle.Right - TextWidth,
                                                                       ( this.ClientRectangle.Height - R.Size.Height - X_Offset ) / 2 );
                                            }
                                }
                                else
                                    if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                                    {
                                        R.Location = new Point( this.ClientRectangle.X + X_Offset, this.ClientRectangle.Top );
                                    }
                                    else
                                        if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                                        {
                                            R.Location = new Point( this.ClientRectangle.X + X_Offset, this.ClientRectangle.Bottom - R.Size.Height - Y_Offset );
                                        }
                                        else if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                                        {
                                            R.Location = new Point( this.ClientRectangle.X + X_Offset, ( this.ClientRectangle.Height - R.Size.Height - 2 ) / 2 );
                                        }
                            }
                        }
                    }
                }
                // AddText applies TextAlignment and vertical centering inside R.
                AddText( g, R );
            }

            // One is taken from width and height so the right and bottom edges of the outline fall
            // inside the client area.
            if( m_HasBorders )
            {
                Pen p = new Pen( this.m_BorderColor, this.m_BorderWidth );
                g.DrawRectangle( p, this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1 );
            }

            // Drawn last so the outline stays visible over the picture, caption and border.
            if( m_ShowSize )
            {

                Pen pSize = new Pen( this.m_SizeBorderColor, 1 );
                g.DrawRectangle( pSize, this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1 );

            }
        }

        /// <summary>
        /// Free-size caption placement around a picture centered in the control; the caller passes
        /// the client rectangle as ClipRectangle, so every coordinate here is relative to the whole
        /// control.
        /// </summary>
        private void OnPaintTextFreeSize( PaintEventArgs pea, ref Rectangle R, int TextWidth, int TextHeigth )
        {
            R.Size = new Size( TextWidth, TextHeigth );
            int Left = 0;
            {
                if( !m_TextAffiancato ) //testo sopra/sotto alla immagine
                {
                    // Same horizontal rule as normal mode: too narrow or Near uses the inset, Far
                    // hugs the right edge, otherwise centered.
                    if( pea.ClipRectangle.Width <= TextWidth )
                        Left = pea.ClipRectangle.X + X_Offset;
                    else if( this.m_TextAlignment == StringAlignment.Near )
                        Left = pea.ClipRectangle.X + X_Offset;
                    else
                        if( this.m_TextAlignment == StringAlignment.Far )
                            Left = pea.ClipRectangle.Right - TextWidth;
                        else
                            Left = ( pea.ClipRectangle.Width - TextWidth ) / 2;

                    // The taller picture decides where a top or bottom caption goes, so the
                    // caption does not jump when Value changes.
                    int MaxDimImage;
                    int H = 0;
                    int L = 0;
                    if( this.m_ImageOn != null )
                        if( this.m_ImageOn.GetType() == typeof( Icon ) )
                        {
                            H = ( (Icon)this.m_ImageOn ).Height;
                        }
                        else
                        {
                            H = ( (Image)m_ImageOn ).Height;
                        }
                    if( this.m_ImageOff != null )
                        if( this.m_ImageOff.GetType() == typeof( Icon ) )
                        {
                            L = ( (Icon)this.m_ImageOff ).Height;
                        }
                        else
                        {
                            L = ( (Image)m_ImageOff ).Height;
                        }
                    MaxDimImage = Math.Max( L, H );

                    // Example: height 100, pictures 32 tall, caption 14 gives top (100 - 32) / 2 -
                    // 14 = 20, ending right above the picture.
                    if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                    {
                        R.Location = new Point( Left,
                                                ( pea.ClipRectangle.Height - MaxDimImage ) / 2 - TextHeigth );
                    }
                    else
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                        {
                            // Same example: (100 + 32) / 2 = 66, the row just below the centered
                            // picture.
                            R.Location = new Point( Left,
                                                    ( pea.ClipRectangle.Height + MaxDimImage ) / 2 );
                        }
                        else
                            if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                            {
                                R.Location = new Point( Left,
                                                       ( pea.ClipRectangle.Height - TextHeigth ) / 2 );
                            }
                }
                else
                {
                    // Beside the picture in free size the caption uses the edges directly, with no
                    // Y_Offset gap.
                    if( !m_TextIsLeft )
                    {
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                        {
                            R.Location = new Point( pea.ClipRectangle.Right - TextWidth,
                                                    pea.ClipRectangle.Top );
                        }
                        else
                            if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                            {
                                R.Location = new Point( pea.ClipRectangle.Right - TextWidth,
                                                        pea.ClipRectangle.Bottom - R.Size.Height );
                            }
                            else
                                if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                                {
                                    R.Location = new Point( pea.ClipRectangle.Right - TextWidth,
                                                            ( pea.ClipRectangle.Height - R.Size.Height ) / 2 );
                                }
                    }
                    else
                        if( this.m_TextVerticalAlignment == VerticalAlignment.Top )
                        {
                            R.Location = new Point( pea.ClipRectangle.X + X_Offset, pea.ClipRectangle.Top );
                        }
                        else
                            if( this.m_TextVerticalAlignment == VerticalAlignment.Bottom )
                            {
                                R.Location = new Point( pea.ClipRectangle.X + X_Offset, pea.ClipRectangle.Bottom - R.Size.Height );
                            }
                            else if( this.m_TextVerticalAlignment == VerticalAlignment.Center )
                            {
                                R.Location = new Point( pea.ClipRectangle.X + X_Offset, ( pea.ClipRectangle.Height - R.Size.Height ) / 2 );
                            }
                }
            }
        }

        /// <summary>
        /// Any resize, including one from a designer drag, is refitted before the base raises
        /// Resize, so subscribers see the corrected size.
        /// </summary>
        protected override void OnResize( EventArgs e )
        {
            SetSize();
            base.OnResize( e );
        }
        #endregion

        #region Event handler
        /// <summary>
        /// The base handling runs first, then handlers added through this class's hidden Click
        /// event.
        /// </summary>
        protected override void OnClick( EventArgs e )
        {
            base.OnClick( e );

            if( clickEventHandlerDelegate != null )
            {
                clickEventHandlerDelegate( this, e );
            }
        }

        /// <summary>
        /// Same pattern as OnClick, for handlers added through the hidden MouseDown event.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );

            if( mouseDownEventHandlerDelegate != null )
            {
                mouseDownEventHandlerDelegate( this, e );
            }
        }

        /// <summary>
        /// Only forwards to the base, which raises the base TextChanged event, not this class's
        /// TextChanged delegate.
        /// </summary>
        protected override void OnTextChanged( EventArgs e )
        {
            base.OnTextChanged( e );
        }
        #endregion

        #region IconSelector

        /// <summary>
        /// Modal editor that loads an Icon from a chosen file; returns null when no file was chosen
        /// or it could not be loaded, which clears the property.
        /// </summary>
        private class IconSelector : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
            {
                return UITypeEditorEditStyle.Modal;
            }
            public override object EditValue( System.ComponentModel.ITypeDescriptorContext context,
                                              IServiceProvider provider, object value )
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );
                if( editorService != null )
                {
                    OpenFileDialog fileDlg = new OpenFileDialog();
                    fileDlg.Filter = Resources.IconsSelector;
                    fileDlg.FilterIndex = 1;
                    fileDlg.RestoreDirectory = false;
                    fileDlg.ShowDialog();
                    // A cancelled dialog leaves FileName empty, so cancelling also yields null
                    // rather than the current value.
                    if( fileDlg.FileName == "" ) return null;
                    try
                    {
                        return new Icon( fileDlg.FileName );
                    }
                    catch { return null; }
                }
                else return value; //Keep current
            }
        }

        #endregion
        #region CommObjectSelector

        /// <summary>
        /// Drop-down editor listing rows of the edited control's dataTable; the picked row's Name
        /// text becomes the property value.
        /// </summary>
        public class CommObjectSelector : UITypeEditor
        {
            /// <summary>
            /// Shared between EditValue and the list handlers: the handlers set the choice and
            /// close the drop-down, and EditValue reads it back after DropDownControl returns.
            /// </summary>
            string S;
            bool Assigned;
            IWindowsFormsEditorService EditorService;

            public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
            {
                return UITypeEditorEditStyle.DropDown;
            }
            public override object EditValue( System.ComponentModel.ITypeDescriptorContext context,
                                              IServiceProvider provider, object value )
            {
                EditorService = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );

                if( EditorService != null )
                {
                    //Make a ListBox. Make DataSource and Displayname. 
                    ListBox ObjBox = new ListBox();

                    // context.Instance must be a KnxDataSwitch; the view keeps only current rows
                    // whose DatapointType is 1, in table order.
                    DataView dv = new DataView( ( (KnxDataSwitch)context.Instance ).dataTable, "DatapointType=1", "", DataViewRowState.CurrentRows );
                    ObjBox.DataSource = dv;
                    ObjBox.DisplayMember = "Name";

                    // Cleared before each opening so a choice from an earlier edit is not returned
                    // again.
                    Assigned = false;
                    ObjBox.ClearSelected();
                    ObjBox.SelectionMode = SelectionMode.One;
                    ObjBox.DoubleClick += new EventHandler( listBox_DoubleClick );
                    ObjBox.PreviewKeyDown += new PreviewKeyDownEventHandler( listBox_PreviewKeyDown );
                    // DropDownControl blocks until the drop-down closes, whether by a handler
                    // below or by clicking away.
                    EditorService.DropDownControl( ObjBox );

                    //ObjBox is closed

                    ObjBox.DoubleClick -= new EventHandler( listBox_DoubleClick );
                    ObjBox.PreviewKeyDown -= new PreviewKeyDownEventHandler( listBox_PreviewKeyDown );

                    // Closed without Enter or a double-click, the original value is kept.
                    return Assigned ? S : value;
                }
                else return value; //Keep current
            }

            /// <summary>
            /// Enter accepts the highlighted row; other keys fall through to normal list
            /// navigation.
            /// </summary>
            private void listBox_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
            {
                if( e.KeyCode == Keys.Return )
                {
                    S = ( (ListBox)sender ).Text;
                    Assigned = true;
                    EditorService.CloseDropDown();
                }
            }

            private void listBox_DoubleClick( object sender, EventArgs e )
            {
                S = ( (ListBox)sender ).Text;
                Assigned = true;
                EditorService.CloseDropDown();
            }
        }
        #endregion
        #region WaveSelector
        /// <summary>
        /// Modal sound editor: preloads the bytes of the file named by the current value, shows
        /// SoundForm, and returns its WaveFilename when confirmed.
        /// </summary>
        public class WaveSelector : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(
              System.ComponentModel.ITypeDescriptorContext context )
            {
                return UITypeEditorEditStyle.Modal;
            }
            public override object EditValue(
              System.ComponentModel.ITypeDescriptorContext context,
                                    IServiceProvider provider, object value )
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)
                  provider.GetService( typeof( IWindowsFormsEditorService ) );

                if( editorService != null )
                {
                    object o = null;
                    // The value is treated as a path; a non-string value makes the cast throw, the
                    // catch swallows it, and the form opens with null.
                    if( value != null )
                    {
                        try
                        {
                            if( File.Exists( (string)value ) )
                            {
                                using( FileStream fs = File.OpenRead( (string)value ) )
                                {
                                    o = new byte[fs.Length];
                                    // The whole file is read in one call with its length cast to
                                    // int.
                                    fs.Read( o as byte[], 0, (int)fs.Length );
                                }
                            }
                        }
                        catch { };
                    }
                    SoundForm sf = new SoundForm( o );
                    // Any result other than OK keeps the current value.
                    return sf.ShowDialog() == DialogResult.OK ? sf.WaveFilename : value;
                }
                else return value; //Keep current
            }
        }

        #endregion

        #region AllImageSelector

        /// <summary>
        /// Modal picture editor returning an Image for .bmp and .png files, an Image or an Icon for
        /// .ico files, null when cleared or on failure, and the current value otherwise.
        /// </summary>
        public class AllImageSelector : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
            {
                return UITypeEditorEditStyle.Modal;
            }
            public override object EditValue( System.ComponentModel.ITypeDescriptorContext context,
                                              IServiceProvider provider, object value )
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );

                if( editorService != null )
                {
                    OpenFileDialog fileDlg = new OpenFileDialog();
                    fileDlg.Filter = Resources.AllImageSelector;
                    fileDlg.FilterIndex = 1;
                    fileDlg.RestoreDirectory = true;

                    // The image folder is created first, so the test below
                    // normally finds it and the dialog opens there.
                    if( !Directory.Exists( PhotoContainer.SENTIERO_IMAGES_FILES ) )
                    {
                        // Creates the folder if missing so the dialog can always start there.
                        Directory.CreateDirectory( PhotoContainer.SENTIERO_IMAGES_FILES );
                    }
                    // After that step the folder normally exists, so restoring the previous
                    // directory is turned off and the dialog opens in that folder.
                    fileDlg.RestoreDirectory = !Directory.Exists( PhotoContainer.SENTIERO_IMAGES_FILES );
                    if( fileDlg.RestoreDirectory == false )
                    {
                        fileDlg.RestoreDirectory = false;
                        fileDlg.InitialDirectory = PhotoContainer.SENTIERO_IMAGES_FILES;
                    }

                    DialogResult res;
                    res = fileDlg.ShowDialog();

                    // Cancelling asks for confirmation: Yes returns null and clears the property,
                    // No keeps the current value.
                    if( res == DialogResult.Cancel ) //Non ha scelto niente
                    {
                        DialogResult res1;
                        res1 = MessageBox.Show( "Confirm Cancellation ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                        return res1 == DialogResult.Yes ? null : value;
                    }

                    try
                    {
                        // The lowercased name only needs to contain the extension after its first
                        // character, not necessarily at the end.
                        if( fileDlg.FileName.ToLower().LastIndexOf( ".bmp" ) > 0 ||
                            fileDlg.FileName.ToLower().LastIndexOf( ".png" ) > 0 )
                        {

                            return Image.FromFile( fileDlg.FileName );
                        }
                        else if( fileDlg.FileName.ToLower().LastIndexOf( ".ico" ) > 0 )
                        {
                            #region detect if icon is multiresolution
                            //confronta con il tag png
                            FileStream fs = null;

                            // The .ico file is first searched for the eight-byte marker in mf
                            // within its first 64 bytes, to decide between the two loading paths
                            // below.
                            fs = new FileStream( fileDlg.FileName, FileMode.Open, FileAccess.Read );

                            byte[] bf = new byte[64];
                            byte[] mf = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

                            int lenbuf = fs.Read( bf, 0, 64 );
                            bool found = false;
                            // Each start offset x compares the marker byte by byte; found is reset
                            // per offset and set only when the last marker byte also matches.
                            for( int x = 0; x < lenbuf; x++ )
                            {
                                found = false;
                                for( int y = 0; y < mf.Length; y++ )
                                {
                                    if( bf[x + y] != mf[y] )
                                        break;
                                    if( y == mf.Length - 1 )
                                        found = true;
                                }

                                if( found )
                                {

                                    // Rewinding and reading x bytes moves the stream to the
                                    // marker's offset, so the next read starts at the marker.
                                    fs.Position = 0;
                                    fs.Read( bf, 0, x );

                                    // The bytes from the marker to the end of the file are kept;
                                    // example: marker at offset 22 in a 1000-byte file keeps 978
                                    // bytes.
                                    bf = new byte[fs.Length - x];
                                    fs.Read( bf, 0, (int)( fs.Length - x ) );

                                    try
                                    {
                                        // Written beside the original with ".png" appended; a
                                        // failed write is ignored, and loading below then fails
                                        // unless an earlier copy exists, sending control to the
                                        // outer catch.
                                        File.WriteAllBytes( fileDlg.FileName + ".png", bf );
                                    }
                                    catch( Exception )
                                    {
                                    };
                                    return Image.FromFile( fileDlg.FileName + ".png" );
                                }

                            }

                            // No marker was found, so the file is reopened from the start and
                            // loaded as an Icon.
                            fs.Close();

                            fs = new FileStream( fileDlg.FileName, FileMode.Open, FileAccess.Read );

                            return new Icon( fs );

                            #endregion

                        }
                    }
                    catch( Exception )
                    {
                        return null;
                    }
                }
                // Reached when there is no editor service or the chosen file matches none of the
                // three extensions; the property keeps its value.
                return value; //Keep current
            }
        }

        #endregion

        /// <summary>
        /// On is 0 and Off is 1, so an unset OnOff value reads as On.
        /// </summary>
        public enum OnOff
        {
            On = 0,
            Off = 1
        }

        /// <summary>
        /// Signature for UpdateImage, so it can be passed to Invoke when called off the UI thread.
        /// </summary>
        private delegate void UpdateImageCallback( OnOff Value );
    }
}
