/*
 * A WinForms user control that draws an icon or image together with a caption and, unless
 * free-size mode is on, sizes itself to fit them. All layout state lives in private fields that
 * are set through properties. Most setters call SetSize to recompute width and height from the
 * measured text and icon, then Refresh to repaint, then raise their own change event with null
 * arguments. OnPaint fills the background, optionally copying the region of a parent image that
 * lies under the control. It then places the icon through DrawPositionedIcon or
 * DrawPositionedImage, positions the caption rectangle for AddText, and draws outlines last.
 * TextContextAlignment is the one property that sets all five layout flags together, and many
 * inherited properties are redeclared only to hide them from the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using VisualStyles = System.Windows.Forms.VisualStyles;
using System.Windows.Forms.Design;

using FormsUtils;

namespace MinoNex
{
    /// <summary>
    /// The Browsable attributes throughout the class decide which members the property grid lists;
    /// setting one to false hides an inherited property without changing its behavior.
    /// </summary>
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class KnxCommand : UserControl
    {
        /// <summary>
        /// Passed as the Incr argument of both positioning methods, so it shifts every icon
        /// placement; at 0 it moves nothing.
        /// </summary>
        const int X_Offset = 0;

        /// <summary>
        /// Disposed in Dispose. Nothing in this class assigns it, so it stays null, and Dispose
        /// checks for that.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// The defaults here (Bottom, Center, Center) describe text below a centered icon, which
        /// matches the BottomCenter default of m_TextContextAlignment.
        /// </summary>
        VisualStyles.VerticalAlignment m_TextVerticalAlignment = VisualStyles.VerticalAlignment.Bottom;
        StringAlignment m_TextAlignment = StringAlignment.Center;
        VisualStyles.HorizontalAlign m_IconAlignment = VisualStyles.HorizontalAlign.Center;
        /// <summary>
        /// Backing store for Value. It is never drawn and plays no part in sizing.
        /// </summary>
        string m_Value;
        /// <summary>
        /// Holds either a System.Drawing.Icon or an Image. Every reader tests GetType() ==
        /// typeof(Icon) and otherwise casts to Image, so any other type throws InvalidCastException
        /// when the control is measured or painted.
        /// </summary>
        object m_Icon;
        /// <summary>
        /// Subtracted from Location when OnPaint picks the source region of
        /// TransparentBackgroundImage; m_IconLocationY plays the same role vertically.
        /// </summary>
        int m_IconLocationX;
        int m_IconLocationY;
        /// <summary>
        /// When non-null, OnPaint copies from this image the region lying under the control, so the
        /// control appears to share its parent's background.
        /// </summary>
        public Image TransparentBackgroundImage;
        /// <summary>
        /// True puts the text beside the icon rather than above or below it. SetSize then adds the
        /// widths instead of the heights.
        /// </summary>
        bool m_TextAffiancato;
        /// <summary>
        /// Matters only for side-by-side layouts or a Left/Right icon alignment: true puts the icon
        /// at the right edge and the text at the left.
        /// </summary>
        bool m_TextIsLeft;
        /// <summary>
        /// Read by OnPaint to decide whether to draw the border. The BorderStyle setter derives it,
        /// while the HasBorders setter assigns it directly.
        /// </summary>
        bool m_HasBorders;
        Color m_BorderColor = System.Drawing.Color.Transparent;
        float m_BorderWidth;
        /// <summary>
        /// Added to the stacked height in SetSize and subtracted when bottom text is placed. It
        /// starts at 0 and nothing in the class changes it, so it adds no space.
        /// </summary>
        int Y_Offset = 0;
        ContentAlignment m_TextContextAlignment = ContentAlignment.BottomCenter;
        /// <summary>
        /// Only stored and reported through WaveChanged; painting and sizing ignore it.
        /// </summary>
        object m_Wave;
        Color m_SizeBorderColor = Color.Red; 
        /// <summary>
        /// When true, SetSize stops resizing the control, and the icon and text are laid out around
        /// the control's center instead of against its edges.
        /// </summary>
        bool m_FreeSize;
        /// <summary>
        /// When true, OnPaint draws a one-pixel outline in m_SizeBorderColor around the client
        /// area.
        /// </summary>
        bool m_ShowSize;

        [Browsable(false)]
        public DataTable dataTable;

        /// <summary>
        /// Standard designer disposal: components is disposed only on explicit disposal, and the
        /// base control then disposes itself.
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
        /// Sets font-based autoscaling, double buffering, zero margin, the default font and a
        /// default 107×98 size. The constructor runs this first so Font is in place before SetSize
        /// measures the caption, and SetSize then replaces the default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KnxCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KnxCommand";
            this.Size = new System.Drawing.Size(107, 98);
            this.ResumeLayout(false);
        }

        #region Overridden Properties

        /// <summary>
        /// From here to the end of the region, each property forwards to the base member. Their
        /// purpose is the Browsable attribute that hides or shows them in the property grid. Only
        /// BorderStyle, Font and Size add behavior in their setters.
        /// </summary>
        [Browsable(false)]
        public new string AccessibleDescription
        {
            get { return base.AccessibleDescription; }
            set { base.AccessibleDescription = value; }
        }
        [Browsable(false)]
        public new string AccessibleName
        {
            get { return base.AccessibleName; }
            set { base.AccessibleName = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.AccessibleRole AccessibleRole
        {
            get { return base.AccessibleRole; }
            set { base.AccessibleRole = value; }
        }
        [Browsable(false)]
        public new System.Drawing.Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            // Borders are drawn only when the width is positive and the style is not None. For
            // example, width 2 with FixedSingle sets m_HasBorders true, while width 0 leaves it
            // false. The BorderWidth setter does not recompute the flag, so it follows a width
            // change only on the next BorderStyle assignment.
            set
            {
                base.BorderStyle = value;
                m_HasBorders = (m_BorderWidth > 0 && this.BorderStyle != BorderStyle.None);
                Refresh();
            
                // Raised after the repaint with null event arguments, like every change event in
                // this class.
                if (borderStyleChangedEventHandlerDelegate != null)
              {
                borderStyleChangedEventHandlerDelegate(this,null);
         }
            }
        }
        [Browsable(false)]
        public new System.Windows.Forms.Cursor Cursor
        {
            get { return base.Cursor; }
            set { base.Cursor = value; }
        }
        [Browsable(true)]
        public new System.Drawing.Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                // The caption's measured size depends on the font, so every font change resizes
                // the control.
                SetSize();
            }
        }
        [Browsable(true)]
        public new System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set { base.RightToLeft = value; }
        }
        [Browsable(false)]
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }
        [Browsable(false)]
        public new bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.AutoValidate AutoValidate
        {
            get { return base.AutoValidate; }
            set { base.AutoValidate = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }
        [Browsable(false)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.ImeMode ImeMode
        {
            get { return base.ImeMode; }
            set { base.ImeMode = value; }
        }
        [Browsable(false)]
        public new int TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }
        [Browsable(false)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        [Browsable(false)]
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        [Browsable(false)]
        public new System.Windows.Forms.ControlBindingsCollection DataBindings
        {
            get { return base.DataBindings; }
        }
        [Browsable(false)]
        public new Object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        [Browsable(false)]
        public new bool CausesValidation
        {
            get { return base.CausesValidation; }
            set { base.CausesValidation = value; }
        }
        [Browsable(false)]
        public new AnchorStyles Anchor
        {
            get { return base.Anchor; }
            set { base.Anchor = value; }
        }
        [Browsable(false)]
        public new bool AutoScroll
        {
            get { return base.AutoScroll; }
            set { base.AutoScroll = value; }
        }
        [Browsable(false)]
        public new System.Drawing.Size AutoScrollMargin
        {
            get { return base.AutoScrollMargin; }
            set { base.AutoScrollMargin = value; }
        }
        [Browsable(false)]
        public new System.Drawing.Size AutoScrollMinSize
        {
            get { return base.AutoScrollMinSize; }
            set { base.AutoScrollMinSize = value; }
        }
        [Browsable(false)]
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
        [Browsable(false)]
        public new AutoSizeMode AutoSizeMode
        {
            get { return base.AutoSizeMode; }
            set { base.AutoSizeMode = value; }
        }
        [Browsable(false)]
        public new DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }
        [Browsable(false)]
        public new Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }
        [Browsable(true)]
        public new System.Drawing.Size Size
        {
            get { return base.Size; }
            set
            {
                // Assigning the size the control already has does nothing.
                if (base.Size == value)
                    return;

                // Outside free-size mode SetSize returns true and the requested size is dropped,
                // because the size is derived from icon and text. Only in free-size mode is value
                // applied. With neither text nor icon, SetSize still returns true, so the size
                // stays as it was.
                if (SetSize())
                    return;

                base.Size = value;
            }
        }

        [Browsable(false)]
        public new   System.Drawing.Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }
        [Browsable(false)]
        public new   System.Drawing.Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }
        [Browsable(false)]
        public new   System.Windows.Forms.Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }
        #endregion

        #region New Properties
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [Browsable(true)]
        [PropertyOrder(0)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Value.DisplayName", DescriptionId = "Value.Description")]
        public string Value
        {
            get { return m_Value; }
            set
            {
                // Neither resizes nor repaints. ValueChanged is raised on every assignment, even
                // when the string is unchanged.
                m_Value = value;
                if(valueChangedEventHandlerDelegate != null)
                {
                    valueChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Category("Appearance"), Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        public object Icon
        {
            get { return m_Icon; }
            set
            {
                // SetSize must see the new icon before Refresh paints it, and IconChanged follows
                // once both are done. Assigning null leaves the size driven by the text alone;
                // with no text either, the size is kept.
                m_Icon = value;
                SetSize();
                Refresh();
               
                if(iconChangedEventHandlerDelegate != null)
                {
                    iconChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Category("Project")]
        [Browsable(false)]
        public bool ShowSize
        {
            get { return m_ShowSize; }
            set
            {
                // Only drawing is affected, so Invalidate queues a repaint instead of forcing one.
                m_ShowSize = value;
                Invalidate();
            }
        }

        [Category("Project")]
        [Browsable(false)]
        public Color SizeBorderColor
        {
            get { return m_SizeBorderColor; }
            set
            {
                // Takes effect only while ShowSize is true, because OnPaint draws the outline only
                // then.
                m_SizeBorderColor = value;
                Invalidate();
            }
        }

        [Category("KnxData")]
        [Browsable(false)]
        public bool FreeSize
        {
            get { return m_FreeSize; }
            set
            {
                // Height grows by 20 on every assignment, whether true or false. For example, with
                // Height 48, setting true gives 68, and SetSize then returns early, so 68 stays.
                // Setting false later gives 88 for a moment, after which SetSize recomputes the
                // content size and shrinks the control back to 48.
                m_FreeSize = value;
                 Height += 20;
                SetSize();
               Invalidate();

                if (freeSizeChangedEventHandlerDelegate != null)
                {
                    freeSizeChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Assigning base.Text also runs OnTextChanged, which raises the inherited event.
                // The constructor's first SetSize comes from this setter while m_Icon is still
                // null.
                base.Text = value;
                SetSize();
                Refresh();

                // Handlers added through this class's TextChanged live in
                // textChangedEventHandlerDelegate and are raised here, separately from the
                // inherited event.
                if (textChangedEventHandlerDelegate != null)
                {
                    textChangedEventHandlerDelegate(this, null);
                }
            }
        }
        [Category("KnxData")]
        [Browsable(false)]

        public int ImageLocationX
        {
            // Plain storage with no repaint; a new offset shows on the next background paint.
            get { return m_IconLocationX; }
            set { m_IconLocationX = value; }
        }
        [Category("KnxData")]
        [Browsable(false)]
        
        public int ImageLocationY
        {
            // Same as ImageLocationX, for the vertical offset into TransparentBackgroundImage.
            get { return m_IconLocationY; }
            set { m_IconLocationY = value; }
        }

        
		/// <summary>
		/// Get/Set the alignment of the text.		/// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public ContentAlignment TextContextAlignment
        {
            get { return m_TextContextAlignment; }
            set
            {
                // Maps the nine ContentAlignment values onto the five layout flags. Each
                // assignment below goes through a setter that calls SetSize and Refresh and raises
                // its own event, so one change produces five intermediate layouts and five change
                // events before the final pass. A value outside the nine cases matches no case and
                // only the stored field changes.
                m_TextContextAlignment = value;
                switch (m_TextContextAlignment)
                {
                    // The Top and Bottom rows stack text and icon. Only MiddleLeft and MiddleRight
                    // put them side by side.
                    case ContentAlignment.BottomCenter:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Center;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Bottom;
                            TextIsLeft = false;
                            IconAlignment = VisualStyles.HorizontalAlign.Center;
                        }
                        break;
                    // Left column: left-aligned text, TextIsLeft true, icon pushed to the right
                    // edge. For example, BottomLeft draws the caption left-aligned along the
                    // bottom with the icon at the top right.
                    case ContentAlignment.BottomLeft:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Near;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Bottom;
                            TextIsLeft = true;
                            IconAlignment = VisualStyles.HorizontalAlign.Right;

                        }
                        break;
                    // The right column mirrors the left: right-aligned text and the icon at the
                    // left edge.
                    case ContentAlignment.BottomRight:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Far;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Bottom;
                            TextIsLeft = false;
                            IconAlignment = VisualStyles.HorizontalAlign.Left;
                        }
                        break;
                    // A stacked layout with Center vertical alignment paints the text over the
                    // icon in the middle, so SetSize takes the larger of each dimension instead of
                    // adding the heights.
                    case ContentAlignment.MiddleCenter:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Center;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Center;
                            TextIsLeft = false;
                            IconAlignment = VisualStyles.HorizontalAlign.Center;
                        }
                        break;
                    // Side by side with the text at the left and the icon at the right; the
                    // control's width becomes the icon width plus the text width.
                    case ContentAlignment.MiddleLeft:
                        {
                            TextAffiancato = true;
                            TextAlignment = StringAlignment.Near;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Center;
                            TextIsLeft = true;
                            IconAlignment = VisualStyles.HorizontalAlign.Right;
                        }
                        break;
                    // Side by side with the icon at the left and the text pinned to the right
                    // edge.
                    case ContentAlignment.MiddleRight:
                        {
                            TextAffiancato = true;
                            TextAlignment = StringAlignment.Far;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Center;
                            TextIsLeft = false;
                            IconAlignment = VisualStyles.HorizontalAlign.Left;
                        }
                        break;
                    case ContentAlignment.TopCenter:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Center;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Top;
                            TextIsLeft = false;
                            IconAlignment = VisualStyles.HorizontalAlign.Center;
                        }
                        break;
                    case ContentAlignment.TopLeft:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Near;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Top;
                            TextIsLeft = true;
                            IconAlignment = VisualStyles.HorizontalAlign.Right;
                        }
                        break;
                    case ContentAlignment.TopRight:
                        {
                            TextAffiancato = false;
                            TextAlignment = StringAlignment.Far;
                            TextVerticalAlignment = VisualStyles.VerticalAlignment.Top;
                            TextIsLeft = false;
                            IconAlignment = VisualStyles.HorizontalAlign.Left;
                        }
                        break;
                }
                
                // Final pass once all flags hold their new values, followed by this property's own
                // event.
                SetSize();
                Refresh();
                
                if (textContextAlignmentChangedEventHandlerDelegate != null)
                {
                    textContextAlignmentChangedEventHandlerDelegate(this, null);
                }
            }
        }
        [Category("Appearance")]
        [Browsable(false)]
        public VisualStyles.VerticalAlignment TextVerticalAlignment
        {
            get { return m_TextVerticalAlignment; }
            set
            {
                // Top puts the text above the icon, Bottom below it, and Center over it. SetSize
                // switches between summed and maximum heights accordingly.
                m_TextVerticalAlignment = value;
                
                SetSize();
                Refresh();
                if (TextVerticalAlignmentChangedEventHandlerDelegate != null)
                {
                    TextVerticalAlignmentChangedEventHandlerDelegate(this, null);
                }
            }
        }
        [Browsable(false)]
        [Category("Appearance")]
        public StringAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set
            {
                // Sets the horizontal placement both of the text box in OnPaint and of the string
                // inside that box in AddText. With no icon, the box spans the whole client area,
                // so this is the only horizontal placement.
                m_TextAlignment = value;
                
                SetSize();
                Refresh();
                if (textAlignmentChangedEventHandlerDelegate != null)
                {
                    textAlignmentChangedEventHandlerDelegate(this, null);
                }
            }
        }
        [Browsable(false)]
        [Category("Appearance")]
        public VisualStyles.HorizontalAlign IconAlignment
        {
            get { return m_IconAlignment; }
            set
            {
                // Center, or any value while the text is empty, uses the centered branches of the
                // positioning methods. Left and Right pin the icon to that edge.
                m_IconAlignment = value;
                SetSize();
                Refresh();

                if (iconAlignmentChangedEventHandlerDelegate != null)
                {
                    iconAlignmentChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Category("Appearance")]
        [Browsable(false)]
        public bool TextAffiancato
        {
            get { return m_TextAffiancato; }
            set
            {
                // Changes the sizing rule in SetSize between stacked and side by side, so the
                // control is resized before it repaints.
                m_TextAffiancato = value;
                SetSize();
                Refresh();

                if (textAffiancatoChangedEventHandlerDelegate != null)
                {
                    textAffiancatoChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Category("Appearance")]
        [Browsable(false)]
        public bool TextIsLeft
        {
            get { return m_TextIsLeft; }
            set
            {
                // Swaps which edge the icon and the text take in side-by-side layouts.
                m_TextIsLeft = value;
                SetSize();
                Refresh();

                if (textIsLeftChangedEventHandlerDelegate != null)
                {
                    textIsLeftChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public bool HasBorders
        {
            get { return m_HasBorders; }
            set
            {
                // Sets the flag directly and raises no event. A later BorderStyle assignment
                // overwrites it.
                m_HasBorders = value;
                Refresh();
            }
        }
        [Category("Appearance")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                // Used only for the border pen in OnPaint; it has no effect while m_HasBorders is
                // false.
                m_BorderColor = value;
                Refresh();

                if (borderColorChangedEventHandlerDelegate != null)
                {
                    borderColorChangedEventHandlerDelegate(this, null);
                }
            }
        }
        [Browsable(false)]
        [Category("Appearance")]
        public float BorderWidth
        {
            get { return m_BorderWidth; }
            set 
            { 
                // Pen width for the border in OnPaint. This setter leaves m_HasBorders as it is.
                m_BorderWidth = value;
                Refresh();
            
                if (borderWidthChangedEventHandlerDelegate != null)
                {
                    borderWidthChangedEventHandlerDelegate(this, null);
                }
            }
        }

        [PropertyOrder(1)]
        [Browsable(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Wave.DisplayName", DescriptionId = "Wave.Description")]
        [Editor(typeof(KnxDataSwitch.WaveSelector), typeof(System.Drawing.Design.UITypeEditor))]
        public object Wave
        {
            get { return m_Wave; }
            set
            {
                // No repaint or resize; the setter only notifies.
                m_Wave = value;

                if (waveChangedEventHandlerDelegate != null)
                {
                    waveChangedEventHandlerDelegate(this, null);
                }
            } 
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Each event below stores its handlers in its own private delegate field through explicit
        /// add/remove accessors. The matching setter raises it with the control as sender and null
        /// arguments, and only when a handler is attached.
        /// </summary>
        EventHandler valueChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler ValueChanged
        {
            add
            {
                valueChangedEventHandlerDelegate += value;
            }

            remove
            {
                valueChangedEventHandlerDelegate -= value;
            }
        }

        EventHandler iconChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler IconChanged
        {
            add
            {
                iconChangedEventHandlerDelegate += value;
            }

            remove
            {
                iconChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler textChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler TextChanged
        {
            add
            {
                textChangedEventHandlerDelegate += value;
            }

            remove
            {
                textChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler textAffiancatoChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler TextAffiancatoChanged
        {
            add
            {
                textAffiancatoChangedEventHandlerDelegate += value;
            }

            remove
            {
                textAffiancatoChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler textIsLeftChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler TextIsLeftChanged
        {
            add
            {
                textIsLeftChangedEventHandlerDelegate += value;
            }

            remove
            {
                textIsLeftChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler borderColorChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler BorderColorChanged
        {
            add
            {
                borderColorChangedEventHandlerDelegate += value;
            }

            remove
            {
                borderColorChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler borderWidthChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler BorderWidthChanged
        {
            add
            {
                borderWidthChangedEventHandlerDelegate += value;
            }

            remove
            {
                borderWidthChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler borderStyleChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler BorderStyleChanged
        {
            add
            {
                borderStyleChangedEventHandlerDelegate += value;
            }

            remove
            {
                borderStyleChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler iconAlignmentChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler IconAlignmentChanged
        {
            add
            {
                iconAlignmentChangedEventHandlerDelegate += value;
            }

            remove
            {
                iconAlignmentChangedEventHandlerDelegate -= value;
            }
        }
        EventHandler textAlignmentChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler TextAlignmentChanged
        {
            add
            {
                textAlignmentChangedEventHandlerDelegate += value;
            }

            remove
            {
                textAlignmentChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Hides Control.Click. Handlers added through this type go to clickEventHandlerDelegate
        /// and are raised by OnClick after the base event, which still serves handlers added
        /// through a base-type reference.
        /// </summary>
        EventHandler clickEventHandlerDelegate;
        [Browsable(true)]
        public new event EventHandler Click
        {
            add { clickEventHandlerDelegate += value; }
            remove { clickEventHandlerDelegate -= value; }
        }

        /// <summary>
        /// Hides Control.MouseDown in the same way; OnMouseDown raises these handlers after the
        /// base event.
        /// </summary>
        MouseEventHandler mouseDownEventHandlerDelegate;
        [Browsable(true)]
        public new event MouseEventHandler MouseDown
        {
            add { mouseDownEventHandlerDelegate += value; }
            remove { mouseDownEventHandlerDelegate -= value; }
        }
        
        /// <summary>
        /// Notifies that TextVerticalAlignment property has changed
        /// </summary>
        [Browsable(true)]
        public event EventHandler TextVerticalAlignmentChanged
        {
            add { TextVerticalAlignmentChangedEventHandlerDelegate += value; }
            remove { TextVerticalAlignmentChangedEventHandlerDelegate -= value; }
        }


        /// <summary>
        /// Backing field for TextVerticalAlignmentChanged, raised by the TextVerticalAlignment
        /// setter.
        /// </summary>
        EventHandler TextVerticalAlignmentChangedEventHandlerDelegate;

        #endregion

        /// <summary>
        /// Raised by the Wave setter.
        /// </summary>
        EventHandler waveChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler WaveChanged
        {
            add
            {
                waveChangedEventHandlerDelegate += value;
            }

            remove
            {
                waveChangedEventHandlerDelegate -= value;
            }
        }
       
        /// <summary>
        /// Raised by the TextContextAlignment setter after all five flag setters have raised their
        /// own events.
        /// </summary>
        EventHandler textContextAlignmentChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler TextContextAlignmentChanged
        {
            add
            {
                textContextAlignmentChangedEventHandlerDelegate += value;
            }

            remove
            {
                textContextAlignmentChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Raised by the FreeSize setter after the height change and the SetSize call.
        /// </summary>
        EventHandler freeSizeChangedEventHandlerDelegate;
        [Browsable(true)]
        public event EventHandler FreeSizeChanged
        {
            add
            {
                freeSizeChangedEventHandlerDelegate += value;
            }

            remove
            {
                freeSizeChangedEventHandlerDelegate -= value;
            }
        }
        

        /// <summary>
        /// InitializeComponent sets Font first, then the Text assignment measures the caption with
        /// no icon yet. The default icon resource is written to the field directly, so IconChanged
        /// is not raised, and the second SetSize sizes the control for both.
        /// </summary>
        public KnxCommand()
        {
            InitializeComponent();

            this.Text = "Command";
            m_Icon = global::MinoNex.Properties.Resources.webcam;
            SetSize();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Chains to the default constructor, then keeps the parent image for OnPaint's background
        /// copy.
        /// </summary>
        public KnxCommand(Image ParentImage) : this()
        {
            this.TransparentBackgroundImage = ParentImage;
        }

        

        #region Private Support Methods

        /// <summary>
        /// Draws the caption in ForeColor inside Rect, which OnPaint has already sized and placed.
        /// </summary>
        private void AddText(Graphics g, Rectangle Rect)
        {
            // Nothing is drawn for null or empty text.
            if (this.Text == null || this.Text.Length == 0) return;
            SolidBrush b = new SolidBrush(this.ForeColor);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = this.m_TextAlignment;
            // Within Rect the text is always centered vertically. Vertical alignment is decided
            // earlier, by where OnPaint places Rect.
            stringFormat.LineAlignment = StringAlignment.Center;
            g.DrawString(this.Text, this.Font, b, Rect, new StringFormat(stringFormat));
        }

        /// <summary>
        /// Centers the icon at its own size using integer division. For example, a 32-pixel icon in
        /// a 107-pixel-wide control lands at x = (107 - 32) / 2 = 37. An icon larger than the
        /// control gets a negative offset and is clipped.
        /// </summary>
        public void FreeSize_DrawPositionedIcon(Graphics g, System.Drawing.Icon m_Icon)
        {
            g.DrawIcon(m_Icon, (this.Width - m_Icon.Width) / 2, (this.Height - m_Icon.Height) / 2);
        }

        /// <summary>
        /// Passing width and height explicitly draws the image at its pixel size rather than
        /// scaling it by its resolution; the centering is the same as for icons.
        /// </summary>
        public void FreeSize_DrawPositionedImage(Graphics g, Image m_Image)
        {
            g.DrawImage(m_Image,
                (this.Width - m_Image.Width) / 2,
                (this.Height - m_Image.Height) / 2,
                m_Image.Width,
                m_Image.Height);
        }

        /// <summary>
        /// Chooses where to draw an Image from the layout flags. TextHeigth lowers the image below
        /// top-aligned text, and Incr shifts every position. The placements assume SetSize has
        /// already made the control just large enough: stacked Top with 16-pixel text puts a
        /// 32-pixel image at y = 16 in a 48-pixel-high control.
        /// </summary>
        private void DrawPositionedImage(Graphics g, Image m_Icon, int TextWidth, int TextHeigth, int Incr)
        {           
            // Free-size mode ignores every alignment flag and centers the image.
            if (m_FreeSize == true)
            {
                FreeSize_DrawPositionedImage(g, m_Icon);
                return;
            }

            // First group: no caption, or a centered icon. With no caption the flags still steer
            // placement; for example, Top with empty text has TextHeigth 0, so the image goes to y
            // = 0.
            if (this.Text == null || this.Text.Length == 0 || this.m_IconAlignment == VisualStyles.HorizontalAlign.Center)
            {
                if (!this.m_TextAffiancato)
                {
                    //--------------------------------------
                    // Text followed by Image
                    //--------------------------------------

                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                    {
                        // Centered on both axes. In a stacked Center layout the text is later
                        // painted over the image.
                        g.DrawImage(m_Icon,
                           (this.Width - m_Icon.Width) / 2 + Incr,
                            (this.Height - m_Icon.Height) / 2 + Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }

                    //--------------------------------------
                    // Text upon Image
                    //--------------------------------------
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                    {
                        // Top-aligned text occupies rows 0 through TextHeigth - 1, so the image
                        // starts on the row just below it.
                        g.DrawImage(m_Icon,
                           (this.Width - m_Icon.Width) / 2 + Incr,
                           TextHeigth + Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }

                    //--------------------------------------
                    // Text under Image
                    //--------------------------------------
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                    {
                        // The text sits at the bottom, so the image starts at the top, lowered
                        // only by Y_Offset.
                        g.DrawImage(m_Icon,
                           (this.Width - m_Icon.Width) / 2 + Incr,
                            Y_Offset + Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }
                }
                else
                {
                    //--------------------------------------
                    // Image on the left of Text
                    //--------------------------------------
                    if (!this.TextIsLeft)
                    {
                        // Side by side with the text on the right: the image sits flush left and
                        // is centered vertically, so a 32-pixel image in a 32-pixel-high control
                        // gets y = 0. Otherwise the image goes flush right, with the same vertical
                        // centering.
                        g.DrawImage(m_Icon,
                            Incr,
                            (this.Height - m_Icon.Height) / 2 + Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }

                    //--------------------------------------
                    // Image on the right of Text
                    //--------------------------------------
                    g.DrawImage(m_Icon,
                        this.Width - m_Icon.Width + Incr,
                        (this.Height - m_Icon.Height) / 2 + Incr,
                        m_Icon.Width,
                        m_Icon.Height);
                    return;
                }
            }
            else
            {
                // Second group: a caption is present and the icon is pinned Left or Right. Stacked
                // layouts keep the vertical rules of the first group but move x to an edge; a
                // 32-pixel image aligned Right in a 61-pixel control starts at x = 61 - 32 = 29.
                if (!this.m_TextAffiancato)
                {
                    //--------------------------------------
                    // Icon on the left
                    //--------------------------------------
                    if (this.m_IconAlignment == VisualStyles.HorizontalAlign.Left)
                    {
                        // Left edge: below top text, at the top for bottom text, or centered when
                        // the text is centered over it.
                        if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                        {
                            g.DrawImage(m_Icon,
                                Incr,
                                TextHeigth + Incr,
                                m_Icon.Width,
                                m_Icon.Height);
                            return;
                        }
                        else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                        {
                            g.DrawImage(m_Icon,
                                Incr,
                                Y_Offset + Incr,
                                m_Icon.Width,
                                m_Icon.Height);
                            return;
                        }
                        else
                        {
                            g.DrawImage(m_Icon,
                                Incr,
                                (this.Height - m_Icon.Height) / 2 + Incr,
                                m_Icon.Width,
                                m_Icon.Height);
                            return;
                        }
                    }

                    //--------------------------------------
                    // Icon on the right
                    //--------------------------------------
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                    {
                        // Right edge, with the same three vertical rules as the left-edge case.
                        g.DrawImage(m_Icon,
                            this.Width - m_Icon.Width + Incr,
                            TextHeigth + Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }

                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                    {
                        g.DrawImage(m_Icon,
                            this.Width - m_Icon.Width + Incr,
                            Y_Offset + Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }

                    g.DrawImage(m_Icon,
                        this.Width - m_Icon.Width + Incr,
                        (this.Height - m_Icon.Height) / 2 + Incr,
                        m_Icon.Width,
                        m_Icon.Height);
                    return;
                }
                else
                {
                    //--------------------------------------
                    // Text followed by Image
                    //--------------------------------------
                    if (!this.TextIsLeft)
                    {
                        // In this group a side-by-side image goes to the top row rather than being
                        // centered vertically. SetSize makes the height the larger of image and
                        // text, so this matches centering whenever the image is the taller one.
                        g.DrawImage(m_Icon,
                            Incr,
                            Incr,
                            m_Icon.Width,
                            m_Icon.Height);
                        return;
                    }

                    //--------------------------------------
                    // Image followed by Text
                    //--------------------------------------
                    g.DrawImage(m_Icon,
                        this.Width - m_Icon.Width + Incr,
                        Incr,
                        m_Icon.Width,
                        m_Icon.Height);
                }
            }
        }

        /// <summary>
        /// Same decision tree as DrawPositionedImage, for a System.Drawing.Icon. DrawIcon draws at
        /// the icon's own size, so only the location is computed. A placement rule changed in one
        /// method must be changed in the other, or icons and images of equal size would sit
        /// differently.
        /// </summary>
        private void DrawPositionedIcon(Graphics g, System.Drawing.Icon m_Icon, int TextWidth, int TextHeigth, int Incr)
        {
            // Free-size mode centers the icon and ignores the flags.
            if (m_FreeSize == true)
            {
                FreeSize_DrawPositionedIcon(g, m_Icon);
                return;
            } 

            // First group: no caption, or a centered icon; horizontally centered or side-by-side
            // placements follow.
            if (this.Text == null || this.Text.Length == 0 || this.m_IconAlignment == VisualStyles.HorizontalAlign.Center)
            {
                if (!this.m_TextAffiancato)
                {
                    //--------------------------------------
                    // Text followed by Icon
                    //--------------------------------------

                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                    {
                        // Centered on both axes; in a stacked Center layout the caption is drawn
                        // over it.
                        g.DrawIcon(m_Icon,
                           (this.Width - m_Icon.Width) / 2 + Incr,
                            (this.Height - m_Icon.Height) / 2 + Incr);
                        return;
                    }

                    //--------------------------------------
                    // Text upon Icon
                    //--------------------------------------
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                    {
                        // Placed directly under top-aligned text, whose measured height already
                        // includes the extra pixel SetSize adds.
                        g.DrawIcon(m_Icon,
                           (this.Width - m_Icon.Width) / 2 + Incr,
                           TextHeigth + Incr);
                        return;
                    }

                    //--------------------------------------
                    // Text under Icon
                    //--------------------------------------
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                    {
                        // Bottom text leaves the top to the icon, lowered only by Y_Offset.
                        g.DrawIcon(m_Icon,
                           (this.Width - m_Icon.Width) / 2 + Incr,
                            Y_Offset + Incr);
                        return;
                    }
                }
                else
                {
                    //--------------------------------------
                    // Icon on the left of Text
                    //--------------------------------------
                    if (!this.TextIsLeft)
                    {
                        // Side by side with the text on the right: flush left, centered
                        // vertically. Otherwise flush right.
                        g.DrawIcon(m_Icon,
                            Incr,
                            (this.Height - m_Icon.Height) / 2 + Incr);
                        return;
                    }

                    //--------------------------------------
                    // Icon on the right of Text
                    //--------------------------------------
                    g.DrawIcon(m_Icon,
                        this.Width - m_Icon.Width + Incr,
                        (this.Height - m_Icon.Height) / 2 + Incr);
                    return;
                }
            }
            else
            {
                // Second group: a caption is present and the icon is pinned Left or Right.
                if (!this.m_TextAffiancato)
                {
                    //--------------------------------------
                    // Icon on the left
                    //--------------------------------------
                    if (this.m_IconAlignment == VisualStyles.HorizontalAlign.Left)
                    {
                        if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                        {
                            // Left edge with the text on top: the icon starts just below the text.
                            g.DrawIcon(m_Icon, Incr, TextHeigth + Incr);
                            return;
                        }
                        else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                        {
                            g.DrawIcon(m_Icon, Incr, this.Y_Offset + Incr);
                            return;
                        }
                        else
                        {
                            g.DrawIcon(m_Icon, Incr, (this.Height - m_Icon.Height) / 2 + Incr);
                            return;
                        }
                    }

                    //--------------------------------------
                    // Icon on the right
                    //--------------------------------------
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                    {
                        // Right edge: x = Width - icon width, so the icon's right side touches the
                        // control's edge.
                        g.DrawIcon(m_Icon,
                            this.Width - m_Icon.Width + Incr,
                            TextHeigth + Incr);
                        return;
                    }

                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                    {
                        g.DrawIcon(m_Icon,
                            this.Width - m_Icon.Width + Incr,
                            this.Y_Offset + Incr);
                        return;
                    }

                    g.DrawIcon(m_Icon,
                        this.Width - m_Icon.Width + Incr,
                        (this.Height - m_Icon.Height) / 2 + Incr);
                    return;
                }
                else
                {
                    //--------------------------------------
                    // Text followed by Icon
                    //--------------------------------------
                    if (!this.TextIsLeft)
                    {
                        // Side by side in this group: the icon goes to the top row, which equals
                        // centering when the icon is the taller part.
                        g.DrawIcon(m_Icon,
                            Incr,
                            Incr);
                        return;
                    }

                    //--------------------------------------
                    // Icon followed by Text
                    //--------------------------------------
                    g.DrawIcon(m_Icon,
                        this.Width - m_Icon.Width + Incr,
                        Incr);
                }
            }
        }

        /// <summary>
        /// Recomputes Width and Height from the icon and the measured caption, and returns whether
        /// the control owns its size. It returns false in free-size mode, where nothing is resized,
        /// and true otherwise, even when there is neither icon nor text and the size is left alone.
        /// The Size setter uses this result to decide whether to apply a requested size.
        /// </summary>
        private bool SetSize()
        {
            this.SuspendLayout();

            // Icon Size
            int IconWidth = 0;
            int IconHeight = 0;

            if (m_Icon != null)
            {
                // Exact type test: a System.Drawing.Icon is read through Icon, and anything else
                // is cast to Image.
                if (this.m_Icon.GetType() == typeof(Icon))
                {
                    IconWidth = ((Icon)m_Icon).Width;
                    IconHeight = ((Icon)m_Icon).Height;
                }
                else
                {
                    IconWidth = ((Image)m_Icon).Width;
                    IconHeight = ((Image)m_Icon).Height;
                }
            }

            // Text Size
            int TextWidth = 0;
            int TextHeigth = 0;
            if (this.Text != null && this.Text.Length > 0)
            {
                // Outside OnPaint there is no Graphics at hand, so one is created just for
                // measuring and then disposed. Rounding and adding 1 match OnPaint's sizes
                // exactly; for example, 60.4 by 15.2 becomes 61 by 16.
                Graphics g = this.CreateGraphics();
                SizeF sizeText = g.MeasureString(this.Text, this.Font);
                TextWidth = Convert.ToInt32(sizeText.Width) + 1;
                TextHeigth = Convert.ToInt32(sizeText.Height) + 1;
                g.Dispose();
            }

            // Checked only after measuring, so free-size mode never resizes the control.
            if (m_FreeSize == true)
            {
                return (false);
            }
            // Control Size
            if (IconWidth + TextWidth > 0 && IconHeight + TextHeigth > 0)
            {
                //--------------------------------------
                // Text followed by Icon
                //--------------------------------------
                if (!this.m_TextAffiancato)
                {
                    // Stacked: the width is the wider of the two and the height is their sum. For
                    // example, a 32×32 icon and 61×16 text give 61×48. With Center the text
                    // overlaps the icon, so only the taller counts: 61×32.
                    if ((this.m_TextVerticalAlignment != VisualStyles.VerticalAlignment.Center))
                    {
                        this.Width = Math.Max(IconWidth, TextWidth);
                        this.Height = IconHeight + TextHeigth + Y_Offset;
                    }
                    else
                    {
                        this.Width = Math.Max(IconWidth, TextWidth);
                        this.Height = Math.Max(IconHeight, TextHeigth);
                    }
                }

                //--------------------------------------
                // Text Attached
                //--------------------------------------
                else
                {
                    // Side by side: the widths add and the height is the taller of the two; for
                    // example, 32 + 61 = 93 wide and 32 high.
                    this.Width = IconWidth + TextWidth;
                    this.Height = Math.Max(IconHeight, TextHeigth);
                }
            }

            // Resumes the layout suspended at the start and applies pending layout now that Width
            // and Height hold their final values.
            this.ResumeLayout(true);

            return (true);
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Paints in layers: background, icon, caption, border and size outline, each over the
        /// previous ones. The text is measured again with the paint Graphics and the same rounding
        /// as SetSize, so the rectangles below match the size SetSize chose.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pea)
        {
            base.OnPaint(pea);

            Graphics g = pea.Graphics;

            // Text Size
            int TextWidth = 0;
            int TextHeigth = 0;
            SizeF sizeText = new SizeF();
            if (this.Text != null && this.Text.Length > 0)
            {
                sizeText = g.MeasureString(this.Text, this.Font);
                TextWidth = Convert.ToInt32(sizeText.Width) + 1;
                TextHeigth = Convert.ToInt32(sizeText.Height) + 1;
            }
            // Paint the background
            if (TransparentBackgroundImage != null)
            {
                // The BackColor fill covers any part of the clip area the parent image does not
                // reach. The source rectangle is this control's Location minus the
                // ImageLocationX/Y offsets, with the client size, drawn at (0, 0). For example,
                // Location (100, 50) with offsets (20, 10) copies the parent image from (80, 40).
                SolidBrush DarkBgBrush = new SolidBrush(this.BackColor);
                g.FillRectangle(DarkBgBrush, pea.ClipRectangle);

                g.DrawImage(TransparentBackgroundImage, 
                    0, 0,
                    new Rectangle(this.Location.X-m_IconLocationX, this.Location.Y-m_IconLocationY, this.ClientSize.Width, this.ClientSize.Height),
                    System.Drawing.GraphicsUnit.Pixel);
            }

            else
            {
                // Without a parent image only BackColor is painted, and only inside the
                // invalidated rectangle.
                SolidBrush DarkBgBrush = new SolidBrush(this.BackColor);
                g.FillRectangle(DarkBgBrush, pea.ClipRectangle);
            }
            // Draw Icon
            if (m_Icon != null)
            {
                // Exact type test, as in SetSize: a System.Drawing.Icon goes to DrawIcon, and
                // anything else is cast to Image.
                if (this.m_Icon.GetType() == typeof(Icon))
                    DrawPositionedIcon(g, (Icon)m_Icon, TextWidth, TextHeigth, X_Offset);
                else
                    DrawPositionedImage(g, (Image)m_Icon, TextWidth, TextHeigth, X_Offset);
            }
            // Draw Text
               if (this.Text != null && this.Text.Length > 0)
                {
                    // With no icon, R becomes the whole client rectangle, and AddText centers the
                    // text vertically whatever TextVerticalAlignment says.
                    Rectangle R = new Rectangle();
                    //-----------------------------
                    // Text Only
                    //-----------------------------
                    if (m_Icon == null)
                        R = this.ClientRectangle;
                    //-----------------------------
                    // Text and image
                    //-----------------------------
                    else
                    {
                        // Free-size mode lays the caption out around the centered icon. The new
                        // PaintEventArgs carries ClientRectangle, so that helper's ClipRectangle
                        // is the whole client area rather than only the invalidated region.
                        if (m_FreeSize == true)
                            OnPaintTextFreeSize(new PaintEventArgs(g, this.ClientRectangle), ref R, TextWidth, TextHeigth);
                        else
                        {
                            // R is the measured text box. For stacked Bottom its top is
                            // ClientRectangle.Bottom - TextHeigth - Y_Offset, e.g. 48 - 16 - 0 = 32,
                            // right under a 32-pixel icon drawn at the top.
                            R.Size = new Size(TextWidth, TextHeigth);
                            // x stays 0 for side-by-side layouts, which set R.Location directly.
                            int x = 0;
                            //--------------------------
                            // Text above or under Icon
                            //--------------------------
                            if (!this.m_TextAffiancato)
                            {
                                // Alignement
                                if ((this.ClientRectangle.Width > TextWidth))
                                {
                                    // Horizontal placement only applies when the control is wider
                                    // than the text; otherwise the text starts at the left edge.
                                    // Center uses integer division, e.g. (93 - 61) / 2 = 16.
                                    if (this.m_TextAlignment == StringAlignment.Near)
                                        x = this.ClientRectangle.X;
                                    else if (this.m_TextAlignment == StringAlignment.Far)
                                        x = this.ClientRectangle.Right - TextWidth;
                                    else x = (this.ClientRectangle.Width - TextWidth) / 2;
                                }
                                else x = this.ClientRectangle.X;

                                // Vertical alignment
                                if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                                    R.Location = new Point(x, this.ClientRectangle.Top);
                                else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                                    R.Location = new Point(x, this.ClientRectangle.Bottom - R.Size.Height - this.Y_Offset);
                                else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                                    R.Location = new Point(x, (this.ClientRectangle.Height - R.Size.Height) / 2);
                            }
                            //--------------------------
                            // Text followed by Icon
                            //--------------------------
                            else
                            {
                                // Side by side with the text on the right. For example, width 93
                                // and text 61 put the text at x = 32, just past a 32-pixel icon at
                                // the left.
                                if (!this.m_TextIsLeft)
                                {
                                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                                        R.Location = new Point(this.ClientRectangle.Right - TextWidth, this.ClientRectangle.Top);
                                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                                        R.Location = new Point(this.ClientRectangle.Right - TextWidth, this.ClientRectangle.Bottom - R.Size.Height - this.Y_Offset);
                                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                                        R.Location = new Point(this.ClientRectangle.Right - TextWidth, (this.ClientRectangle.Height - R.Size.Height) / 2);
                                }
                                //--------------------------
                                // Icon followed by Text
                                //--------------------------
                                else
                                {
                                    // Text at the left edge; the icon was drawn flush right.
                                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                                        R.Location = new Point(this.ClientRectangle.X, this.ClientRectangle.Top);
                                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                                        R.Location = new Point(this.ClientRectangle.X, this.ClientRectangle.Bottom - R.Size.Height - this.Y_Offset);
                                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                                        R.Location = new Point(this.ClientRectangle.X, (this.ClientRectangle.Height - R.Size.Height) / 2);
                                }
                            }
                        }
                    }

                    // Add Text
                    AddText(g, R);
                }

            // draw borders
            if (this.m_HasBorders)
            {
                // The rectangle ends at Width - 1 and Height - 1 so the right and bottom lines
                // stay inside the client area.
                Pen BorderPen = new Pen(this.m_BorderColor, this.m_BorderWidth);
                g.DrawRectangle(BorderPen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }

            // Drawn over the same rectangle as the border, so when both are on, this outline is
            // painted over the border's path.
            if (m_ShowSize == true)
            {
                Pen BorderPen = new Pen(this.m_SizeBorderColor, 1);
                g.DrawRectangle(BorderPen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }


        }

        /// <summary>
        /// Fills R for free-size mode, where the icon is centered in the control. Stacked text is
        /// placed against the centered icon rather than against the edges. With client height 120,
        /// a 32-pixel icon and 16-pixel text, Top gives y = (120 - 32) / 2 - 16 = 28 and Bottom
        /// gives y = (120 + 32) / 2 = 76.
        /// </summary>
        private void OnPaintTextFreeSize(PaintEventArgs pea, ref Rectangle R, int TextWidth, int TextHeigth)
        {
            R.Size = new Size(TextWidth, TextHeigth);
            int x = 0;
            //--------------------------
            // Text above or under Icon
            //--------------------------
            if (!this.m_TextAffiancato)
            {
                // Alignement
                if ((pea.ClipRectangle.Width > TextWidth))
                {
                    // Horizontal placement follows the same rule as the non-free layout in
                    // OnPaint, measured against the full client width carried in ClipRectangle.
                    if (this.m_TextAlignment == StringAlignment.Near)
                        x = pea.ClipRectangle.X;
                    else if (this.m_TextAlignment == StringAlignment.Far)
                        x = pea.ClipRectangle.Right - TextWidth;
                    else x = (pea.ClipRectangle.Width - TextWidth) / 2;
                }
                else x = pea.ClipRectangle.X;

                // The caller passes only the text sizes, so the icon height needed for stacking is
                // read here using the same type test as SetSize.
                int tImgHeight = 0;
                if (m_Icon != null)
                {
                    if (this.m_Icon.GetType() == typeof(Icon))
                    {
                        tImgHeight = ((Icon)m_Icon).Height;
                    }
                    else
                    {
                        tImgHeight = ((Image)m_Icon).Height;
                    }
                }

                // Vertical alignment
                if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                    R.Location = new Point(x, (pea.ClipRectangle.Height - tImgHeight) / 2 - TextHeigth);
                else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                    R.Location = new Point(x, (pea.ClipRectangle.Height + tImgHeight) / 2);
                else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                    R.Location = new Point(x, (pea.ClipRectangle.Height - TextHeigth) / 2);
            }
            //--------------------------
            // Text followed by Icon
            //--------------------------
            else
            {
                // Side by side: the text is pinned to the right or left edge of the client area
                // without Y_Offset, while the icon is drawn at the center.
                if (!this.m_TextIsLeft)
                {
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                        R.Location = new Point(pea.ClipRectangle.Right - TextWidth, pea.ClipRectangle.Top);
                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                        R.Location = new Point(pea.ClipRectangle.Right - TextWidth, pea.ClipRectangle.Bottom - R.Size.Height);
                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                        R.Location = new Point(pea.ClipRectangle.Right - TextWidth, (pea.ClipRectangle.Height - R.Size.Height) / 2);
                }
                //--------------------------
                // Icon followed by Text
                //--------------------------
                else
                {
                    if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Top)
                        R.Location = new Point(pea.ClipRectangle.X, pea.ClipRectangle.Top);
                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Bottom)
                        R.Location = new Point(pea.ClipRectangle.X, pea.ClipRectangle.Bottom - R.Size.Height);
                    else if (this.m_TextVerticalAlignment == VisualStyles.VerticalAlignment.Center)
                        R.Location = new Point(pea.ClipRectangle.X, (pea.ClipRectangle.Height - R.Size.Height) / 2);
                }
            }
        }

        /// <summary>
        /// SetSize runs before base.OnResize. Outside free-size mode, a resize from the designer or
        /// from layout snaps back to the content size; in free-size mode SetSize leaves the new
        /// size alone.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Change height if needed
            SetSize();
            base.OnResize(e);
        }

        #endregion

        #region Delegate Overrides

        /// <summary>
        /// Handlers of the inherited Click event run first, through base.OnClick, then those added
        /// through this class's Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (clickEventHandlerDelegate != null)
            {
                clickEventHandlerDelegate(this,e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // As with Click, handlers of the inherited MouseDown event run first, then those in
            // mouseDownEventHandlerDelegate.
            base.OnMouseDown(e);

            if (mouseDownEventHandlerDelegate != null)
            {
                mouseDownEventHandlerDelegate(this,e);
            }
        }
               
        /// <summary>
        /// Raises only the inherited TextChanged. This class's own TextChanged is raised by the
        /// Text setter.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        #endregion
        #region TypeConverter
        /// <summary>
        /// Property-grid editor that picks a file in a modal dialog and loads it as a
        /// System.Drawing.Icon.
        /// </summary>
        private class IconSelector : System.Drawing.Design.UITypeEditor
        {
            //Tell the property grid that we would like to create a new control to handle this property
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
            {
                // Modal style makes the property grid show a button that calls EditValue.
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
                IServiceProvider provider, object value)
            {
                // Without the editor service, outside a property grid, the current value is
                // returned unchanged.
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)
                    provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    // The filter text comes from the project resources; FilterIndex is one-based,
                    // so 1 selects its first entry.
                    ofd.Filter = Properties.Resources.IconsSelector;
                    ofd.FilterIndex = 1;
                    ofd.RestoreDirectory = false;
                    // The dialog result is not checked. A FileName left empty counts as no
                    // selection and returns null as the new value.
                    ofd.ShowDialog();
                    if (ofd.FileName == "") return null;
                    try
                    {
                        // A file that cannot be loaded as an icon throws, and the catch turns that
                        // into null as well.
                        return new Icon(ofd.FileName);
                    }
                    catch
                    {
                        return null;
                    }
                }
                else return value;
            }
        }
        #endregion
    }
}
