/*
 * Implements a WinForms user control that places four picture buttons around a track bar and draws
 * a numeric value next to it, stacked top-to-bottom or left-to-right. Layout always runs in the
 * same order: AssignBoxSize measures the value box from the current font, AssignImagesSizeValues
 * sizes each picture to its image and records per-picture widths and heights, then VerticalArrange
 * or HorizontalArrange resizes the control and places the pictures, the track bar and the value
 * text. The constructor, the Font, AlignSizeToImage and image setters, and OnLayout all repeat
 * that sequence, and OnPaint redraws the value. Setting CommObject looks the name up in the
 * CommObjects table and derives Minimum and Maximum from the row's DatapointType. Nested
 * UITypeEditor classes provide design-time pickers, and clicks and mouse presses on child controls
 * are re-raised as this control's own events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace MinoNex
{
    public partial class KnxDataNumeric : UserControl
    {
        /// <summary>
        /// Builds the designer children first, because every later step reads their sizes and
        /// images. The steps then follow the fixed layout order: font, value box, picture sizes,
        /// arrangement for the current orientation.
        /// </summary>
        public KnxDataNumeric() : base()
        {
            InitializeComponent();
            // The font is built from the three font fields, which already hold their initial
            // values from the field initializers.
            m_TheFont = new Font(m_fontName, m_fontSize, m_fontStyle);
            // Needs m_TheFont, so it must come after the line above; it may also grow the control
            // if the measured box is larger than the current size.
            AssignBoxSize();
            AssignImagesSizeValues();
            if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                VerticalArrange();
            else 
                HorizontalArrange();
            this.Invalidate();
        }


        #region Sender Variables

        /// <summary>
        /// Lookup table for CommObject and for CommObjectSelector. It is read through its Name,
        /// DatapointType and CommObject columns, and it must be assigned before CommObject is set
        /// to a non-null name, or the lookup dereferences null.
        /// </summary>
        [Browsable(false)]
        public System.Data.DataTable CommObjects = null;



        /// <summary>
        /// Height of the measured value text, set by AssignBoxSize. VerticalArrange leaves this
        /// much space between Second and the track bar for the number.
        /// </summary>
        private int BoxHeight = 0;
        
        /// <summary>
        /// Width of the measured value text, at least 10. HorizontalArrange leaves this much space
        /// between First and the track bar.
        /// </summary>
        private Int32 BoxWidth = 30;
        /// <summary>
        /// Gap in pixels between the right edge of the horizontal value text and the track bar.
        /// </summary>
        private Int32 BoxMargin = 5;
        /// <summary>
        /// Offset used by OnLayout for the ValueDrawBox origin on the axis across the control.
        /// </summary>
        private Int32 MarginSize = 5;

        /// <summary>
        /// The defaults span the whole float range. Setting CommObject narrows both bounds to the
        /// range of its datapoint type.
        /// </summary>
        private float m_Minimum = float.MinValue;
        private float m_Maximum = float.MaxValue;
        private int m_SmallChange = 1;

        private string m_CommObject = null;

        
        /// <summary>
        /// The font used to measure and draw the value. The Font property rebuilds it from the
        /// three fields below, so keep all four in step when changing any of them.
        /// </summary>
        public System.Drawing.Font m_TheFont;
        public string m_fontName = "Arial";
        public float m_fontSize = 12.0f;
        public FontStyle m_fontStyle = FontStyle.Bold;
        
        /// <summary>
        /// Arrangement direction. OnLayout also overwrites it from the control's height and width.
        /// </summary>
        private Orientation m_Orientation = Orientation.Vertical;
        /// <summary>
        /// Each image slot holds either an Image or an Icon; the setters and ToImage convert an
        /// Icon to a bitmap before a picture shows it.
        /// </summary>
        private object m_ImageFarFirst = Properties.Resources.dimmer_bottom_small;
        private object m_ImageFirst = Properties.Resources.dimmer_rem_small;
        private object m_ImageFarSecond = Properties.Resources.dimmer_top_small;
        private object m_ImageSecond = Properties.Resources.dimmer_add_small;

        /// <summary>
        /// Per-picture widths from AssignImagesSizeValues, or 0 when the matching image is null, so
        /// a missing image adds nothing to the arrange arithmetic.
        /// </summary>
        private int FarSecondMaxWidth = 0, SecondMaxWidth = 0,
                    FarFirstMaxWidth = 0, FirstMaxWidth = 0;

        /// <summary>
        /// Per-picture heights, zeroed the same way as the widths above.
        /// </summary>
        private int FarSecondMaxHeight = 0, SecondMaxHeight = 0,
                    FarFirstMaxHeight = 0, FirstMaxHeight = 0;

        /// <summary>
        /// When true, VerticalArrange and HorizontalArrange start the cross-axis size from 10
        /// instead of the current size, so the control shrinks to fit the widest or tallest image
        /// plus 2.
        /// </summary>
        private bool m_AlignSizeToImage;
        
        /// <summary>
        /// Last known size of Second. It is updated only while an image is set and is not reset
        /// when the image is removed, so OnLayout still has a usable offset for the value box.
        /// </summary>
        private int memoSecondMaxHeight, memoSecondMaxWidth;
        
        private bool m_NumberOnly;

        private string m_TxCommObject;

        /// <summary>
        /// Rectangle where the value text is drawn. WriteValue recomputes it on every call.
        /// </summary>
        private System.Drawing.Rectangle ValueDrawBox = new Rectangle();

        #endregion Sender Variables

        #region Events Definition


        /// <summary>
        /// Backing delegates for the custom events declared further down. They are invoked directly
        /// with null arguments, so handlers must not read the event data.
        /// </summary>
        private CancelEventHandler minimumChangedEventHandlerDelegate;
        private CancelEventHandler maximumChangedEventHandlerDelegate;
        private EventHandler smallChangeChangedEventHandlerDelegate;
        // Stardard delegates
        private EventHandler borderStyleChangedEventHandlerDelegate;
        private EventHandler orientationChangedEventHandlerDelegate;

        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler imageFarFirstChangedEventHandlerDelegate;
        private EventHandler imageFirstChangedEventHandlerDelegate;
        private EventHandler imageFarSecondChangedEventHandlerDelegate;
        private EventHandler imageSecondChangedEventHandlerDelegate;
        private EventHandler alignSizeToImageChangedEventHandlerDelegate;
        
        private EventHandler fontLocalChangedEventHandlerDelegate;
        
        private EventHandler numberOnlyChangedEventHandlerDelegate;

        private EventHandler txCommObjectChangedEventHandlerDelegate;

        #endregion Events Definition

        #region Constructor

        #endregion Constructor

        #region Properties

        #region Sender Properties

        #region Controlled Properties


        #region Standard Properties

        /// <summary>
        /// Explicit add/remove so the BorderStyle setter can raise this through the private
        /// delegate.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler BorderStyleChanged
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
        /// <summary>
        /// This and the similar redeclarations pass straight through to the base member. Only the
        /// Browsable attribute changes, and it decides whether the designer's property grid shows
        /// the member.
        /// </summary>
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
        public new System.Drawing.Image BackgroundImage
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
        public new System.Windows.Forms.ImageLayout BackgroundImageLayout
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
                base.BorderStyle = value;
                // The event fires before Refresh, so handlers see the new style before the control
                // repaints.
                if (borderStyleChangedEventHandlerDelegate != null)
                    borderStyleChangedEventHandlerDelegate(this, null);
                Refresh();
            }
        }
        [Browsable(false)]
        public new System.Windows.Forms.Cursor Cursor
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
        /// Returns the locally built font, not base.Font. Setting it copies name, size and style
        /// into the font fields and re-runs the whole layout sequence.
        /// </summary>
        [Browsable(true)]
        public new Font Font
        {
            get
            {
                return m_TheFont;
            }
            set
            {
                // A null value throws here before any field changes.
                m_fontName = value.Name;
                m_fontSize = value.Size;
                m_fontStyle = value.Style;

                // A new Font is built instead of keeping the caller's object, so later changes to
                // the fields stay tied to the control's own instance.
                m_TheFont = new Font(m_fontName, m_fontSize, m_fontStyle);
                
                // The box must be re-measured before arranging, because the arrange methods size
                // the track bar and place the text from BoxWidth and BoxHeight.
                AssignBoxSize();
                AssignImagesSizeValues();

                if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                    VerticalArrange();
                else
                    HorizontalArrange();

                if (fontLocalChangedEventHandlerDelegate != null)
                    fontLocalChangedEventHandlerDelegate(this, null);
            }
        }
        /// <summary>
        /// The value text is drawn with a brush of this color.
        /// </summary>
        [Browsable(true)]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        [Browsable(true)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // Assigning an equal size returns early, so no resize or layout is triggered.
                // Orientation relies on this when height equals width.
                if (base.Size == value)
                    return;

                base.Size = value;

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

        #endregion Standard Properties

        #region Not Visible on the editor window
        /// <summary>
        /// Members in this region are hidden from the property grid and otherwise behave exactly
        /// like the base members.
        /// </summary>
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
        [Browsable(false)]
        public new ControlBindingsCollection DataBindings
        {
            get
            {
                return base.DataBindings;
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
        public new System.Drawing.Size AutoScrollMargin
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
        [Browsable(false)]
        public new System.Windows.Forms.Padding Margin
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
        /// <summary>
        /// PROPRIETA' NON CONTROLLATA
        /// </summary>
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
        /// <summary>
        /// PROPRIETA' NON CONTROLLATA
        /// </summary>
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
        public new System.Windows.Forms.Padding Padding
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

        #endregion Not Visible on the editor window



        #endregion Controlled Properties

        #region Knx Properties


        /// <summary>
        /// Stores the name only. Unlike CommObject, it does not look the name up in CommObjects or
        /// change Minimum and Maximum.
        /// </summary>
        [Category("KnxData")]
        [Browsable(true)]
        [Description("The CommObject linked.")]
        [EditorAttribute(typeof(CommObjectSelector), typeof(System.Drawing.Design.UITypeEditor))]
        public string TxCommObject
        {
            get
            {
                return m_TxCommObject;
            }
            set
            {
                m_TxCommObject = value;
                if (txCommObjectChangedEventHandlerDelegate != null)
                    txCommObjectChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Setting it swaps height and width, for example 38×348 becomes 348×38. No arrange call
        /// follows here; rearranging is left to OnLayout, which re-derives the orientation from the
        /// new bounds.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Orientation Orientation
        {
          get { return m_Orientation; }
          set
          {
              // With equal height and width the swap changes nothing, so OnLayout would classify
              // the control as horizontal whichever value is set.
              if (m_Orientation == value)
                  return;
              m_Orientation = value;
              Size = new Size(Size.Height, Size.Width);
              if (orientationChangedEventHandlerDelegate != null)
                  orientationChangedEventHandlerDelegate(this, null);
           }
        }
        /// <summary>
        /// Toggling re-measures the pictures and re-runs the arrange method for the current
        /// orientation, which may shrink or keep the cross-axis size as described for
        /// m_AlignSizeToImage.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public bool AlignSizeToImage
        {
            get { return m_AlignSizeToImage; }
            set
            {
                if (m_AlignSizeToImage == value) 
                    return;

                m_AlignSizeToImage = value;

                AssignImagesSizeValues();
                
                if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                    VerticalArrange();
                else
                    HorizontalArrange();

                Refresh();
            }
        }
        [Browsable(true)]
        [Category("KnxData")]
        public float Minimum
        {
            get { return m_Minimum; }
            set
            {
                if (value > m_Maximum)
                    throw new Exception("KnxDataNumeric: invalid Minimum.");
                m_Minimum = value;                

                if(minimumChangedEventHandlerDelegate != null)
                    minimumChangedEventHandlerDelegate(this, null);
            }
        }
        [Browsable(true)]
        [Category("KnxData")]
        public float Maximum
        {
            get { return m_Maximum; }
            set
            {
                if (value < m_Minimum)
                    throw new Exception("KnxDataNumeric: invalid Maximum.");
                m_Maximum = value;

                if(maximumChangedEventHandlerDelegate != null)
                    maximumChangedEventHandlerDelegate(this, null);

            }
        }
        [Category("KnxData")]
        [Browsable(true)]
        public int SmallChange
        {
            get { return m_SmallChange; }
            set
            {
                if (value > m_Maximum || value < m_Minimum)
                    throw new Exception("KnxDataNumeric: invalid Value");
                m_SmallChange = value;
                if (smallChangeChangedEventHandlerDelegate != null)
                    smallChangeChangedEventHandlerDelegate(this, null);
            }
        }
        /// <summary>
        /// True hides all four pictures and the track bar, leaving only the drawn number, and also
        /// clears the border and makes the background transparent. Setting it back to false
        /// restores visibility only; border and background keep whatever they were set to.
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public bool NumberOnly
        {
            get { return m_NumberOnly; }
            set
            {
                m_NumberOnly = value;
                
                Second.Visible = First.Visible = FarFirst.Visible = FarSecond.Visible = !m_NumberOnly;
                trackBar1.Visible = !m_NumberOnly;
                if (m_NumberOnly)
                {
                    BorderStyle = BorderStyle.None;
                    BackColor = Color.Transparent;
                }
                if (numberOnlyChangedEventHandlerDelegate != null)
                    numberOnlyChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// The name is resolved against the CommObjects table. A null name clears the link and
        /// leaves Minimum and Maximum unchanged.
        /// </summary>
        [Editor(typeof(KnxDataNumeric.CommObjectSelector), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("The CommObject linked.")]
        [Browsable(true)]
        [Category("KnxData")]
        public string CommObject
        {
            get { return m_CommObject; }
            set
            {
                // Re-assigning the current name returns early, so the bounds are not recomputed
                // and no event is raised.
                if (m_CommObject == value)
                    return;

                if (value != null)
                {
                    // Single quotes are doubled so the name is a valid DataTable filter literal,
                    // for example a'b becomes Name='a''b'.
                    DataRow[] dr = CommObjects.Select("Name='" + value.Replace("'", "''") + "'");
                    // Both a missing name and a duplicate name throw, because the range must come
                    // from exactly one row.
                    if (dr.Length != 1)
                        throw new Exception("KnxDataNumeric: invalid CommObject.");
                    DataRow cursor = dr[0];
                    // The column must hold a boxed Int32; unboxing any other stored type throws
                    // InvalidCastException. The accepted types are the same set CommObjectSelector
                    // lists: 3, 5 to 9, and 12 to 14.
                    switch ((int)cursor["DatapointType"])
                    {
                        case 3:
                            // The fields are written directly, so the checks in the Minimum and
                            // Maximum setters are skipped and MinimumChanged and MaximumChanged
                            // are not raised.
                            m_Minimum = 0;
                            m_Maximum = 7;
                            break;
                        case 5:
                            m_Minimum = 0;
                            m_Maximum = 255;
                            break;
                        case 6:
                            m_Minimum = -128;
                            m_Maximum = 127;
                            break;
                        case 7:
                            m_Minimum = 0;
                            m_Maximum = 65535;
                            break;
                        case 8:
                            m_Minimum = -32768;
                            m_Maximum = 32767;
                            break;
                        case 9:
                            m_Minimum = -671088.64F;
                            m_Maximum = 670760.96F;
                            break;
                        case 12:
                            m_Minimum = 0;
                            m_Maximum = 4294967296.0F;
                            break;
                        case 13:
                            m_Minimum = int.MinValue;
                            m_Maximum = int.MaxValue;
                            break;
                        case 14:
                            m_Minimum = float.MinValue;
                            m_Maximum = float.MaxValue;
                            break;
                        default:
                            throw new Exception("KnxDataNumeric: invalid DatapointType.");
                    }
                }
                // The name is stored only after a successful lookup, so a throwing lookup leaves
                // the previous CommObject and range in place.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }


        /// <summary>
        /// This image is shown by FarFirst: at the bottom edge in vertical layout and at the left
        /// edge in horizontal layout.
        /// </summary>
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Appearance")]
        [Browsable(true)]
        public object ImageFarLeftDown
        {
            get
            {
                return m_ImageFarFirst;
            }
            set
            {
                m_ImageFarFirst = value;
                // Icons are converted to bitmaps for the picture box. Any other non-Image object
                // makes the cast below throw. A null value leaves the old picture for now;
                // AssignImagesSizeValues then clears and hides it.
                if (value != null)
                {
                    if (m_ImageFarFirst.GetType() == typeof(System.Drawing.Icon))
                    {
                        FarFirst.Image = ((System.Drawing.Icon)m_ImageFarFirst).ToBitmap();
                    }
                    else
                    {
                        FarFirst.Image = (Image)m_ImageFarFirst;
                    }                    
                }
                // The re-measure and re-arrange below are the same sequence in all four image
                // setters.
                AssignImagesSizeValues();

                if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                    VerticalArrange();
                else
                    HorizontalArrange();
               
                Refresh();

                if (imageFarFirstChangedEventHandlerDelegate != null)
                    imageFarFirstChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Shown by First, which sits just above FarFirst when vertical and just right of it when
        /// horizontal.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(System.Drawing.Design.UITypeEditor))]
        public object ImageLeftDown
        {
            get
            {
                return m_ImageFirst;
            }
            set
            {
                m_ImageFirst = value;
                if (value != null)
                {
                    if (m_ImageFirst.GetType() == typeof(System.Drawing.Icon))
                    {
                        First.Image = ((System.Drawing.Icon)m_ImageFirst).ToBitmap();
                    }
                    else
                    {
                        First.Image = (Image)m_ImageFirst;
                    }

                }
                AssignImagesSizeValues();
                if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                    VerticalArrange();
                else
                    HorizontalArrange();

                Refresh();

                if (imageFirstChangedEventHandlerDelegate != null)
                    imageFirstChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Shown by FarSecond: at the top edge in vertical layout and at the right edge in
        /// horizontal layout.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Appearance")]
        public object ImageFarRightUp
        {
            get
            {
                return m_ImageFarSecond;
            }
            set
            {
                m_ImageFarSecond = value;
                if (value != null)
                {
                    if (m_ImageFarSecond.GetType() == typeof(System.Drawing.Icon))
                    {
                        FarSecond.Image = ((System.Drawing.Icon)m_ImageFarSecond).ToBitmap();
                    }
                    else
                    {
                        FarSecond.Image = (Image)m_ImageFarSecond;
                    }

                }

                AssignImagesSizeValues();
                if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                    VerticalArrange();
                else
                    HorizontalArrange();

                Refresh();
               
                if (imageFarSecondChangedEventHandlerDelegate != null)
                    imageFarSecondChangedEventHandlerDelegate(this, null);
            }
        }



        /// <summary>
        /// Shown by Second, which sits just below FarSecond when vertical and just left of it when
        /// horizontal. Its size also sets where the value text starts.
        /// </summary>
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Appearance")]
        [Browsable(true)]
        public object ImageRightUp
        {
            get
            {
                return m_ImageSecond;
            }
            set
            {
                m_ImageSecond = value;
                if (value != null)
                {
                    if (m_ImageSecond.GetType() == typeof(System.Drawing.Icon))
                    {
                        Second.Image = ((System.Drawing.Icon)m_ImageSecond).ToBitmap();
                    }
                    else
                    {
                        Second.Image = (Image)m_ImageSecond;
                    }

                }

                AssignImagesSizeValues();
                if (m_Orientation == System.Windows.Forms.Orientation.Vertical)
                    VerticalArrange();
                else
                    HorizontalArrange();

                Refresh();

                if (imageSecondChangedEventHandlerDelegate != null)
                    imageSecondChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion Knx Properties

        #endregion Sender Properties


        #endregion Properties

        #region Events

        [Browsable(true)]
        public new event EventHandler ImageFarFirstChanged
        {
            add
            {
                imageFarFirstChangedEventHandlerDelegate += value;
            }
            remove
            {
                imageFarFirstChangedEventHandlerDelegate -= value;
            }
        }
        [Browsable(true)]
        public new event EventHandler ImageFirstChanged
        {
            add
            {
                imageFirstChangedEventHandlerDelegate += value;
            }
            remove
            {
                imageFirstChangedEventHandlerDelegate -= value;
            }
        }
        [Browsable(true)]
        public new event EventHandler ImageFarSecondChanged
        {
            add
            {
                imageFarSecondChangedEventHandlerDelegate += value;
            }
            remove
            {
                imageFarSecondChangedEventHandlerDelegate -= value;
            }
        }
        [Browsable(true)]
        public new event EventHandler ImageSecondChanged
        {
            add
            {
                imageSecondChangedEventHandlerDelegate += value;
            }
            remove
            {
                imageSecondChangedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Raised by the Minimum setter with null arguments, so no Cancel flag reaches the
        /// handlers.
        /// </summary>
        public event CancelEventHandler MinimumChanged
        {
            add
            {
                minimumChangedEventHandlerDelegate += value;
            }
            remove
            {
                minimumChangedEventHandlerDelegate -= value;
            }
        }
        public event CancelEventHandler MaximumChanged
        {
            add
            {
                maximumChangedEventHandlerDelegate += value;
            }
            remove
            {
                maximumChangedEventHandlerDelegate -= value;
            }
        }
        public event EventHandler SmallChangeChanged
        {
            add
            {
                smallChangeChangedEventHandlerDelegate += value;
            }
            remove
            {
                smallChangeChangedEventHandlerDelegate -= value;
            }
        }
        public event EventHandler NumberOnlyChanged
        {
            add
            {
                numberOnlyChangedEventHandlerDelegate += value;
            }
            remove
            {
                numberOnlyChangedEventHandlerDelegate -= value;
            }
        }
        
        public event EventHandler OrientationChanged
        {
            add
            {
                orientationChangedEventHandlerDelegate += value;
            }
            remove
            {
                orientationChangedEventHandlerDelegate -= value;
            }
        }
        public event EventHandler AlignSizeToImageChanged
        {
            add
            {
                alignSizeToImageChangedEventHandlerDelegate += value;
            }
            remove
            {
                alignSizeToImageChangedEventHandlerDelegate -= value;
            }
        }
        /// <summary>
        /// Raised after the Font setter has re-run the layout.
        /// </summary>
        public event EventHandler fontLocalChanged
        {
            add
            {
                fontLocalChangedEventHandlerDelegate += value;
            }
            remove
            {
                fontLocalChangedEventHandlerDelegate -= value;
            }
        }

        [Browsable(true)]
        public event EventHandler TxCommObjectChanged
        {
            add
            {
                txCommObjectChangedEventHandlerDelegate += value;
            }
            remove
            {
                txCommObjectChangedEventHandlerDelegate -= value;
            }
        }

        public event EventHandler CommObjectChanged
        {
            add
            {
                commObjectChangedEventHandlerDelegate += value;
            }
            remove
            {
                commObjectChangedEventHandlerDelegate -= value;
            }
        }


        #region Editor Services

        /// <summary>
        /// Drop-down editor that lists the CommObjects rows whose DatapointType is one the
        /// CommObject setter accepts. It returns the chosen row's Name, which is what the setter
        /// looks up.
        /// </summary>
        public class CommObjectSelector : System.Drawing.Design.UITypeEditor
        {
            /// <summary>
            /// The chosen name and whether a choice was made. Both are set by the list handlers
            /// while DropDownControl is open and read after it returns.
            /// </summary>
            private string S;
            private bool Assigned;
            /// <summary>
            /// Kept in a field so the list handlers can close the drop-down opened by EditValue.
            /// </summary>
            private System.Windows.Forms.Design.IWindowsFormsEditorService EditorService = null;
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext  context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
            {
                // Without an editor service, for example outside a designer, the value is returned
                // unchanged.
                EditorService = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                if (EditorService != null)
                {
                    ListBox listBox = new ListBox();
                    // context.Instance is cast to KnxDataNumeric to read its CommObjects table.
                    // The filter matches the DatapointType cases of the CommObject setter, so
                    // every listed name can be assigned without the invalid-type exception.
                    DataView DV = new DataView(((KnxDataNumeric)context.Instance).CommObjects, "DatapointType=3 OR (5<=DatapointType AND DatapointType<=9) OR (12<=DatapointType AND DatapointType<=14)", "", DataViewRowState.CurrentRows);
                    listBox.DataSource = DV;
                    listBox.DisplayMember = "Name";
                    listBox.ValueMember = "CommObject";
                    // Reset for each edit, so a choice from an earlier drop-down is never returned
                    // again.
                    Assigned = false;
                    listBox.ClearSelected();
                    listBox.SelectionMode = SelectionMode.One;
                    listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
                    listBox.PreviewKeyDown += new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    
                    // Blocks until the drop-down closes, either through a handler below or when
                    // the user dismisses it.
                    EditorService.DropDownControl(listBox);
                    
                    // Removing with a new delegate works because delegates compare equal when
                    // their target and method match.
                    listBox.DoubleClick -= new EventHandler(listBox_DoubleClick);
                    listBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(listBox_PreviewKeyDown);
                    // If the drop-down was dismissed without Enter or a double-click, the original
                    // value is returned, so the property stays as it was.
                    if (Assigned)
                        return S;
                    else
                        return value;
                }
                else
                {
                    return value;
                }
            }

            private void listBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Text is the selected item's display text, which DisplayMember makes the Name
                    // column.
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
        /// <summary>
        /// Modal editor that loads an image file chosen in an open-file dialog.
        /// </summary>
        private class ImageSelector : System.Drawing.Design.UITypeEditor
        {
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext  context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
            {
                System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                if (edSvc != null)
                {

                    System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Filter = MinoNex.Properties.Resources.ImageSelector;
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.RestoreDirectory = true;	   
                    // The images folder is created if it does not exist, so the check below always
                    // finds it and the dialog opens there.
                    if (!System.IO.Directory.Exists(PhotoContainer.SENTIERO_IMAGES_FILES))
                    {
                        System.IO.Directory.CreateDirectory(PhotoContainer.SENTIERO_IMAGES_FILES);
                    }
                    openFileDialog1.RestoreDirectory = !System.IO.Directory.Exists(PhotoContainer.SENTIERO_IMAGES_FILES);
                    if (!openFileDialog1.RestoreDirectory)
                    {
                        openFileDialog1.RestoreDirectory = false;
                        openFileDialog1.InitialDirectory = PhotoContainer.SENTIERO_IMAGES_FILES;
                    }
                    
                    openFileDialog1.ShowDialog();
                    // A new dialog has an empty FileName until a file is chosen, so an empty name
                    // means the dialog was canceled. This returns null rather than the old value,
                    // which clears the property.
                    if (openFileDialog1.FileName == "")
                        return null;// *** Dialog was canceled and no file was chosen
                    try
                    {
                        // Image.FromFile keeps the file open for as long as the returned image is
                        // alive. Any load failure yields null instead of an exception.
                        return Image.FromFile(openFileDialog1.FileName);
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Same flow as ImageSelector, except it loads an Icon and does not set an initial folder.
        /// </summary>
        private class IconSelector : System.Drawing.Design.UITypeEditor
        {

            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext  context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
            {
                System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                if (edSvc != null)
                {

                    System.Windows.Forms.OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Filter = MinoNex.Properties.Resources.IconsSelector;
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.RestoreDirectory = false;	   
                    
                    
                    openFileDialog1.ShowDialog();
                    if (openFileDialog1.FileName == "")
                        return null;// *** Dialog was canceled and no file was chosen
                    try
                    {
                        return new Icon(openFileDialog1.FileName);
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                {
                    return value;
                }
            }
        }

        #endregion Editor Services

        /// <summary>
        /// OnResize can run before the constructor body assigns m_TheFont, because
        /// InitializeComponent already sets Size, so the font is built here on demand.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (m_TheFont == null)
                m_TheFont = new Font(m_fontName, m_fontSize, m_fontStyle);
            
            // Re-measuring on every resize keeps the control at least as large as the value box.
            AssignBoxSize();

            base.OnResize(e);
        }

        /// <summary>
        /// The value is drawn after the base paint so the background does not cover it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            WriteValue(e);
        }

        /// <summary>
        /// The base handling is deliberately skipped, so this does not raise FontChanged; font
        /// changes go through the Font property and fontLocalChanged.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
        }

        /// <summary>
        /// Reacts only to layout passes caused by a bounds change. The arrange methods end with a
        /// parameterless PerformLayout, whose event has no affected control or property, so the
        /// guard below stops them from re-entering here.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (e.AffectedControl == null || e.AffectedProperty == null)
                return;
            if (e.AffectedProperty != "Bounds")
                return;

            // Orientation follows the shape: taller than wide is vertical, otherwise horizontal.
            // For example, 38×348 gives vertical and 348×38 gives horizontal.
            m_Orientation = Height > Width ? Orientation.Vertical : Orientation.Horizontal;
            if (m_Orientation == Orientation.Vertical)
            {
                // The value box starts below Second. memoSecondMaxHeight keeps the last known
                // height of Second even when its image has been removed.
                ValueDrawBox = new Rectangle(new Point(MarginSize, Second.Location.Y + memoSecondMaxHeight), new Size(BoxWidth, BoxWidth));
                AssignImagesSizeValues();
                VerticalArrange();
            }
            else
            {
                ValueDrawBox = new Rectangle(new Point(Second.Location.X + memoSecondMaxWidth, MarginSize), new Size(BoxWidth, BoxWidth));
                AssignImagesSizeValues();
                HorizontalArrange();
            }
        }

        /// <summary>
        /// Translates the child's coordinates to this control by adding the child's location, then
        /// raises the event as this control's own MouseDown. For example, a press at (3,4) on a
        /// picture at (5,35) arrives as (8,39).
        /// </summary>
        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, trackBar1.Location.X + e.X, trackBar1.Location.Y + e.Y, e.Delta));
        }

        private void FarSecond_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, FarSecond.Location.X + e.X, FarSecond.Location.Y + e.Y, e.Delta));
        }

        private void Second_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, Second.Location.X + e.X, Second.Location.Y + e.Y, e.Delta));
        }

        private void First_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, First.Location.X + e.X, First.Location.Y + e.Y, e.Delta));
        }

        private void FarFirst_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, FarFirst.Location.X + e.X, FarFirst.Location.Y + e.Y, e.Delta));
        }

        /// <summary>
        /// Forwards the click so a single Click handler on this control covers all child controls.
        /// </summary>
        private void FarSecond_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void Second_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void First_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void FarFirst_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void trackBar1_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        /// <summary>
        /// Any move snaps the track bar back to its Minimum, so the shown value stays fixed. The
        /// nested ValueChanged raised by this assignment finds Value equal to Minimum and stops.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (trackBar1.Value != trackBar1.Minimum)
                trackBar1.Value = trackBar1.Minimum;
        }
        #endregion Events

        #region Layout

        /// <summary>
        /// Turns an Icon into a bitmap and casts anything else to Image. A null argument throws, so
        /// callers check for null first.
        /// </summary>
        private static Image ToImage(object image)
        {
            if (image.GetType() == typeof(System.Drawing.Icon))
                return ((System.Drawing.Icon)image).ToBitmap();
            return (Image)image;
        }

        /// <summary>
        /// For a non-null image, the box is sized to the Image it already holds, not to the
        /// argument, so the caller must have assigned picture.Image first. For null, the box is
        /// cleared, hidden and shrunk to 1×1, and a failure of that resize is ignored.
        /// </summary>
        private static void FitPictureToImage(PictureBox picture, object image)
        {
            if (image != null)
            {
                picture.Size = new Size(picture.Image.Size.Width, picture.Image.Size.Height);
                picture.Visible = true;
            }
            else
            {
                picture.Image = null;
                picture.Visible = false;
                try
                {
                    picture.Size = new Size(1, 1);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Fits each picture and records its width and height. Because the box has just been sized
        /// to its image, each Math.Max here gives the image size. Absent images record 0.
        /// </summary>
        private void AssignImagesSizeValues()
        {
            FitPictureToImage(FarFirst, m_ImageFarFirst);
            FitPictureToImage(First, m_ImageFirst);
            FitPictureToImage(FarSecond, m_ImageFarSecond);
            FitPictureToImage(Second, m_ImageSecond);

            // Both the picture's Size and its Image are read, so this must follow
            // FitPictureToImage, which clears Image when the slot is null.
            FarSecondMaxWidth = m_ImageFarSecond != null ? Math.Max(FarSecond.Size.Width, FarSecond.Image.Size.Width) : 0;
            if (m_ImageSecond != null)
                SecondMaxWidth = memoSecondMaxWidth = Math.Max(Second.Size.Width, Second.Image.Size.Width);
            else
                SecondMaxWidth = 0;
            FarFirstMaxWidth = m_ImageFarFirst != null ? Math.Max(FarFirst.Size.Width, FarFirst.Image.Size.Width) : 0;
            FirstMaxWidth = m_ImageFirst != null ? Math.Max(First.Size.Width, First.Image.Size.Width) : 0;

            FarSecondMaxHeight = m_ImageFarSecond != null ? Math.Max(FarSecond.Size.Height, FarSecond.Image.Size.Height) : 0;
            if (m_ImageSecond != null)
                SecondMaxHeight = memoSecondMaxHeight = Math.Max(Second.Size.Height, Second.Image.Size.Height);
            else
                SecondMaxHeight = 0;
            FarFirstMaxHeight = m_ImageFarFirst != null ? Math.Max(FarFirst.Size.Height, FarFirst.Image.Size.Height) : 0;
            FirstMaxHeight = m_ImageFirst != null ? Math.Max(First.Size.Height, First.Image.Size.Height) : 0;
        }

        /// <summary>
        /// Sizes and places everything for the vertical layout: FarSecond and Second from the top,
        /// FarFirst and First from the bottom, then the track bar between them with room left for
        /// the value text. Layout is suspended while the children move.
        /// </summary>
        private void VerticalArrange()
        {
            SuspendLayout();
            // Width starts at 10 when AlignSizeToImage is on, otherwise at the current width, and
            // each present image widens it to its width plus 2. For example, with AlignSizeToImage
            // on and 30-pixel images, the width becomes 32.
            int width = 10;
            if (!m_AlignSizeToImage)
                width = Size.Width;
            if (m_ImageSecond != null)
                width = Math.Max(width, SecondMaxWidth + 2);
            if (m_ImageFarFirst != null)
                width = Math.Max(width, FarFirstMaxWidth + 2);
            if (m_ImageFirst != null)
                width = Math.Max(width, FirstMaxWidth + 2);
            if (m_ImageFarSecond != null)
                width = Math.Max(width, FarSecondMaxWidth + 2);
            Size = new Size(width, Size.Height);

            // Keeps the track bar at least 169 pixels tall by growing the control by the
            // shortfall. The check uses the track bar's height before it is resized further down.
            if (trackBar1.Height < 169)
            {
                Size = new Size(Size.Width, Size.Height + (169 - trackBar1.Height));
                trackBar1.Size = new Size(trackBar1.Width, 169);
            }

            if (m_ImageFarSecond != null)
            {
                FarSecond.Anchor = AnchorStyles.Top;
                FarSecond.Image = ToImage(m_ImageFarSecond);
            }
            // Centers the picture across the width with a 1-pixel shift left. With a width of 38
            // and a 30-pixel image, x is (38-30)/2-1 = 3. Its top is fixed at 2.
            FarSecond.Location = new Point((Size.Width - FarSecondMaxWidth) / 2 - 1, 2);

            if (m_ImageSecond != null)
            {
                Second.Anchor = AnchorStyles.Top;
                Second.Image = ToImage(m_ImageSecond);
            }
            // Second is stacked 2 pixels under FarSecond; with a 30-pixel FarSecond at y=2, Second
            // starts at y=34.
            Second.Location = new Point((Size.Width - SecondMaxWidth) / 2 - 1, FarSecond.Bottom + 2);

            if (m_ImageFarFirst != null)
            {
                FarFirst.Anchor = AnchorStyles.Bottom;
                FarFirst.Image = ToImage(m_ImageFarFirst);
            }
            // FarFirst sits 2 pixels above the bottom edge. With a height of 348 and a 30-pixel
            // image, y is 316.
            FarFirst.Location = new Point((Size.Width - FarFirstMaxWidth) / 2 - 1, Size.Height - FarFirstMaxHeight - 2);

            if (m_ImageFirst != null)
            {
                First.Anchor = AnchorStyles.Bottom;
                First.Image = ToImage(m_ImageFirst);
            }
            // First sits above FarFirst with a 4-pixel margin in total. With the same numbers, y
            // is 348-30-30-4 = 284.
            First.Location = new Point((Size.Width - FirstMaxWidth) / 2 - 1, Size.Height - FarFirstMaxHeight - FirstMaxHeight - 4);

            trackBar1.Orientation = Orientation.Vertical;
            // The track bar takes the height left after the four images, 31 fixed pixels and
            // BoxHeight. For example, a height of 348, four 30-pixel images and a BoxHeight of 19
            // give 348-120-31-19 = 178.
            trackBar1.Size = new Size(36, Size.Height - FirstMaxHeight - FarFirstMaxHeight - SecondMaxHeight - FarSecondMaxHeight - 25 - 4 - 2 - BoxHeight);
            // The track bar starts BoxHeight below Second, leaving exactly the box that WriteValue
            // fills with the number.
            trackBar1.Location = new Point((Size.Width - trackBar1.Width) / 2, Second.Bottom + BoxHeight);
            // Draws the value straight away with a temporary Graphics instead of waiting for the
            // next paint.
            WriteValue(null);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Horizontal counterpart of VerticalArrange: FarFirst and First on the left, Second and
        /// FarSecond on the right, and the track bar between them with BoxWidth reserved on its
        /// left for the value text.
        /// </summary>
        private void HorizontalArrange()
        {
            SuspendLayout();
            // Height is derived the same way as the vertical width: 10 or the current height,
            // raised to the tallest present image plus 2.
            int height = 10;
            if (!m_AlignSizeToImage)
                height = Size.Height;
            if (m_ImageSecond != null)
                height = Math.Max(height, SecondMaxHeight + 2);
            if (m_ImageFarFirst != null)
                height = Math.Max(height, FarFirstMaxHeight + 2);
            if (m_ImageFirst != null)
                height = Math.Max(height, FirstMaxHeight + 2);
            if (m_ImageFarSecond != null)
                height = Math.Max(height, FarSecondMaxHeight + 2);
            Size = new Size(Size.Width, height);

            // Keeps the track bar at least 181 pixels wide by widening the control by the
            // shortfall.
            if (trackBar1.Width < 181)
            {
                Size = new Size(Size.Width + 181 - trackBar1.Width, Size.Height);
                trackBar1.Size = new Size(181, trackBar1.Height);
            }

            // Any exception while placing the children is swallowed, so the code after the block
            // still resumes layout.
            try
            {
                if (m_ImageFarSecond != null)
                {
                    FarSecond.Anchor = AnchorStyles.Right;
                    FarSecond.Image = ToImage(m_ImageFarSecond);
                }
                // FarSecond sits 1 pixel from the right edge, centered vertically. With a width of
                // 250 and a 30-pixel image, x is 219.
                FarSecond.Location = new Point(Size.Width - FarSecondMaxWidth - 1, (Size.Height - FarSecondMaxHeight) / 2 - 1);

                if (m_ImageSecond != null)
                {
                    Second.Anchor = AnchorStyles.Right;
                    Second.Image = ToImage(m_ImageSecond);
                }
                // Second sits immediately left of FarSecond; with the same numbers, x is
                // 250-30-30-1 = 189.
                Second.Location = new Point(Size.Width - SecondMaxWidth - FarSecondMaxWidth - 1, (Size.Height - SecondMaxHeight) / 2 - 1);

                if (m_ImageFarFirst != null)
                {
                    FarFirst.Anchor = AnchorStyles.Left;
                    FarFirst.Image = ToImage(m_ImageFarFirst);
                }
                FarFirst.Location = new Point(1, (Size.Height - FarFirstMaxHeight) / 2 - 1);

                if (m_ImageFirst != null)
                {
                    First.Anchor = AnchorStyles.Left;
                    First.Image = ToImage(m_ImageFirst);
                }
                // First sits immediately right of FarFirst, which starts at x=1; with a 30-pixel
                // FarFirst, First starts at 31.
                First.Location = new Point(1 + FarFirstMaxWidth, (Size.Height - FirstMaxHeight) / 2 - 1);

                trackBar1.Orientation = Orientation.Horizontal;
                // The track bar spans from First's right edge plus BoxWidth to Second's left edge.
                // For example, with First.Right 61, Second.Left 189 and BoxWidth 40, the width is
                // 88 and the bar starts at x=101.
                trackBar1.Size = new Size(Second.Left - First.Right - BoxWidth, 32);
                trackBar1.Location = new Point(First.Right + BoxWidth, (Size.Height - trackBar1.Height - 2) / 2);
                WriteValue(null);
            }
            catch (Exception)
            {
            }
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Measures the sample text "555." in the current font to size the value box, and grows the
        /// control on either axis where it is smaller than the box.
        /// </summary>
        private void AssignBoxSize()
        {
            using (Graphics graphics = CreateGraphics())
            {
                SizeF textSize = graphics.MeasureString("555.", m_TheFont);
                // BoxWidth is never below 10, even for a very small font.
                BoxWidth = Math.Max(Convert.ToInt32(textSize.Width), 10);
                BoxHeight = Convert.ToInt32(textSize.Height);
                if (BoxWidth > Size.Width || BoxHeight > Size.Height)
                {
                    // Each dimension grows only as far as needed; a dimension that is already
                    // large enough keeps its size.
                    Size = new Size(Math.Max(BoxWidth, Size.Width), Math.Max(BoxHeight, Size.Height));
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Draws the track bar's current value. During painting it uses the paint Graphics; when
        /// called from an arrange method with null it creates a Graphics and disposes it at the
        /// end.
        /// </summary>
        private void WriteValue(PaintEventArgs e)
        {
            Graphics graphics = e == null ? CreateGraphics() : e.Graphics;

            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                // Reads the public Orientation property, which returns m_Orientation.
                if (Orientation == Orientation.Vertical)
                {
                    // Vertical: the text starts at the track bar's left edge, just under Second,
                    // inside the BoxHeight gap that VerticalArrange left above the track bar.
                    Point origin = new Point(trackBar1.Left, Second.Location.Y + SecondMaxHeight);
                    ValueDrawBox = new Rectangle(origin.X, origin.Y, BoxWidth, BoxHeight);
                    graphics.DrawString("   ", m_TheFont, brush, ValueDrawBox.X, ValueDrawBox.Y);
                    // Right-aligned to three characters, so values up to three digits line up in
                    // the same column.
                    graphics.DrawString(trackBar1.Value.ToString().PadLeft(3), m_TheFont, brush, ValueDrawBox.X, ValueDrawBox.Y);
                }
                else
                {
                    // Horizontal: the text is measured so that its right edge ends BoxMargin
                    // pixels before the track bar. With the track bar at x=101, a margin of 5 and
                    // text 10 pixels wide, x is 86. It is vertically centered using BoxHeight.
                    SizeF textSize = graphics.MeasureString(trackBar1.Value.ToString(), m_TheFont);
                    Point origin = new Point(trackBar1.Left - BoxMargin - Convert.ToInt32(textSize.Width), (Size.Height - BoxHeight) / 2);
                    ValueDrawBox = new Rectangle(origin.X, origin.Y, BoxWidth, BoxWidth);
                    graphics.DrawString("   ", m_TheFont, brush, ValueDrawBox.X, ValueDrawBox.Y);
                    graphics.DrawString(trackBar1.Value.ToString(), m_TheFont, brush, ValueDrawBox.X, ValueDrawBox.Y);
                }
            }

            // Only a Graphics created here is disposed; the paint Graphics belongs to the caller.
            if (e == null)
                graphics.Dispose();
        }

        #endregion Layout
    }
}
