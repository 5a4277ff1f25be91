/*
 * Icon-and-caption control whose layout setters store their value, call SetSize, repaint and raise
 * their event. SetSize measures the icon and caption and, unless FreeSize is on, resizes the
 * control to fit them plus its frame. OnResize and OnTextChanged also call SetSize, so a size set
 * from outside snaps back. OnPaint asks PlaceContent for an icon rectangle and a caption
 * rectangle, then draws the icon, the caption, the optional border and the optional size frame.
 * TextContextAlignment fans out into five lower-level layout properties. The nested PageSelector
 * feeds the Value picker from dataTable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using FormsUtils;
using MinoNex.Properties;
using VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment;
using HorizontalAlign = System.Windows.Forms.VisualStyles.HorizontalAlign;

namespace MinoNex
{
    /// <summary>
    /// Icon-and-caption button that leads to another page: Value holds the target page name,
    /// picked from the Name column of dataTable (the host's Pages table). Like KnxCommand it sizes
    /// itself from icon and caption unless FreeSize is on. Every setter raises its change event
    /// with null args on each assignment; the host performs the page change on Click.
    /// </summary>
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class KnxLink : UserControl
    {
        /// <summary>
        /// Backing fields. Their defaults give a stacked layout, with the caption below a centred
        /// icon, and no icon, an empty password, a timeout of 0 and an invisible border of
        /// Transparent colour and width 0.
        /// </summary>
        private string m_Value;
        private object m_Icon;
        private string m_Password = "";
        private int m_BackTimeoutInSec;
        private object m_Wave;
        /// <summary>
        /// While m_FreeSize is false, SetSize decides the control's size. m_ShowSize and
        /// m_SizeBorderColor only control the 1-pixel frame drawn last in OnPaint.
        /// </summary>
        private bool m_FreeSize;
        private bool m_ShowSize;
        private Color m_SizeBorderColor = Color.Red;
        /// <summary>
        /// m_TextAffiancato true puts the caption beside the icon, and m_TextIsLeft then chooses
        /// the left side. When it is false the caption is above, below or over the icon.
        /// </summary>
        private bool m_TextAffiancato;
        private bool m_TextIsLeft;
        private Color m_BorderColor = Color.Transparent;
        private float m_BorderWidth;
        /// <summary>
        /// Only the first of these five is browsable; its setter derives the other four, but
        /// setting those directly does not update it.
        /// </summary>
        private ContentAlignment m_TextContextAlignment = ContentAlignment.BottomCenter;
        private VerticalAlignment m_TextVerticalAlignment = VerticalAlignment.Bottom;
        private StringAlignment m_TextAlignment = StringAlignment.Center;
        private HorizontalAlign m_ImageAlignment = HorizontalAlign.Center;

        /// <summary>
        /// Rows offered by the Value picker (column Name). Must be set before the picker opens.
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;

        /// <summary>
        /// Backing delegates for the custom events; each stays null until the first handler
        /// subscribes.
        /// </summary>
        private EventHandler valueChangedEventHandlerDelegate;
        private EventHandler iconChangedEventHandlerDelegate;
        private EventHandler passwordChangedEventHandlerDelegate;
        private EventHandler backTimeoutInSecChangedEventHandlerDelegate;
        private EventHandler waveChangedEventHandlerDelegate;
        private EventHandler freeSizeChangedEventHandlerDelegate;
        private EventHandler textAffiancatoChangedEventHandlerDelegate;
        private EventHandler textIsLeftChangedEventHandlerDelegate;
        private EventHandler borderColorChangedEventHandlerDelegate;
        private EventHandler borderWidthChangedEventHandlerDelegate;
        private EventHandler borderStyleChangedEventHandlerDelegate;
        private EventHandler textContextAlignmentChangedEventHandlerDelegate;
        private EventHandler textVerticalAlignmentChangedEventHandlerDelegate;
        private EventHandler textAlignmentChangedEventHandlerDelegate;
        private EventHandler imageAlignmentChangedEventHandlerDelegate;

        public KnxLink()
        {
            // Layout is suspended while the basic properties are set, and ResumeLayout(false)
            // skips an immediate layout pass.
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "KnxLink";
            // Setting this size runs OnResize and so SetSize, which changes nothing yet because
            // there is neither icon nor caption.
            this.Size = new Size(60, 40);
            this.ResumeLayout(false);
            // Setting Text after ResumeLayout runs OnTextChanged and so SetSize, which replaces 60
            // by 40 with the measured size of the caption "Link".
            this.Text = "Link";
        }

        #region Properties

        [Browsable(true)]
        [PropertyOrder(0)]
        [Editor(typeof(PageSelector), typeof(UITypeEditor))]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Value.DisplayName", DescriptionId = "Value.Description")]
        public string Value
        {
            get { return m_Value; }
            set
            {
                // The value is not checked against dataTable, so any string, null included, is
                // stored.
                m_Value = value;
                if (valueChangedEventHandlerDelegate != null)
                    valueChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// An Icon or an Image; anything else is not drawn.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
        public object Icon
        {
            get { return m_Icon; }
            set
            {
                // SetSize runs before Invalidate so that the repaint uses the fitted size; with a
                // null icon only the caption is measured.
                m_Icon = value;
                SetSize();
                Invalidate();
                if (iconChangedEventHandlerDelegate != null)
                    iconChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [PropertyOrder(2)]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Password.DisplayName", DescriptionId = "Password.Description")]
        public string Password
        {
            get { return m_Password; }
            set
            {
                // The password is only stored and announced; nothing here draws it or compares it.
                m_Password = value;
                if (passwordChangedEventHandlerDelegate != null)
                    passwordChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// Seconds after which the host returns from the target page; 0 means never.
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public int BackTimeoutInSec
        {
            get { return m_BackTimeoutInSec; }
            set
            {
                // There is no range check, so any int, negatives included, is stored.
                m_BackTimeoutInSec = value;
                if (backTimeoutInSecChangedEventHandlerDelegate != null)
                    backTimeoutInSecChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [PropertyOrder(1)]
        [Editor(typeof(KnxDataSwitch.WaveSelector), typeof(UITypeEditor))]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Wave.DisplayName", DescriptionId = "Wave.Description")]
        public object Wave
        {
            get { return m_Wave; }
            set
            {
                // The value is stored and announced only, with no repaint, since painting ignores
                // Wave.
                m_Wave = value;
                if (waveChangedEventHandlerDelegate != null)
                    waveChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [GlobalizedProperty(CategoryId = "LayoutCategory", DisplayNameId = "FreeSize.DisplayName", DescriptionId = "FreeSize.Description")]
        public bool FreeSize
        {
            get { return m_FreeSize; }
            set
            {
                // Turning FreeSize on leaves the current size alone; turning it off snaps the
                // control to its content at once.
                m_FreeSize = value;
                SetSize();
                Invalidate();
                if (freeSizeChangedEventHandlerDelegate != null)
                    freeSizeChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Project")]
        public bool ShowSize
        {
            get { return m_ShowSize; }
            // Neither ShowSize nor SizeBorderColor raises a change event.
            set { m_ShowSize = value; Invalidate(); }
        }

        [Browsable(false)]
        [Category("Project")]
        public Color SizeBorderColor
        {
            get { return m_SizeBorderColor; }
            set { m_SizeBorderColor = value; Invalidate(); }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public override string Text
        {
            get { return base.Text; }
            // No extra work is needed here: a real change reaches OnTextChanged, which resizes and
            // repaints.
            set { base.Text = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public new Font Font
        {
            get { return base.Font; }
            // The caption size depends on the font, so the control is refitted; no
            // FontChanged-style event of its own is raised.
            set { base.Font = value; SetSize(); }
        }

        /// <summary>
        /// Maps the nine positions onto the five layout settings, as KnxCommand does: the middle row
        /// puts the caption beside the icon, the others above or below it.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public ContentAlignment TextContextAlignment
        {
            get { return m_TextContextAlignment; }
            set
            {
                m_TextContextAlignment = value;
                // The enum name is read as text. MiddleLeft gives beside true, Near, Center,
                // TextIsLeft true and ImageAlignment Right, which puts the caption left of the
                // icon. TopCenter gives stacked, Center, Top, TextIsLeft false and image Center.
                // BottomRight gives stacked, Far, Bottom and image Left.
                string s = value.ToString();
                bool left = s.EndsWith("Left"), right = s.EndsWith("Right");

                // Only MiddleLeft and MiddleRight put the caption beside the icon; MiddleCenter
                // stacks it centred over the icon.
                TextAffiancato = s.StartsWith("Middle") && (left || right);
                TextAlignment = left ? StringAlignment.Near : (right ? StringAlignment.Far : StringAlignment.Center);
                TextVerticalAlignment = s.StartsWith("Top") ? VerticalAlignment.Top : (s.StartsWith("Bottom") ? VerticalAlignment.Bottom : VerticalAlignment.Center);
                TextIsLeft = left;
                ImageAlignment = left ? HorizontalAlign.Right : (right ? HorizontalAlign.Left : HorizontalAlign.Center);

                // Each assignment above has already run its own setter, SetSize, repaint and
                // event, sometimes with a half-updated layout. This final SetSize sees all five
                // values settled, and TextContextAlignmentChanged is raised after the five others.
                SetSize();
                Invalidate();
                if (textContextAlignmentChangedEventHandlerDelegate != null)
                    textContextAlignmentChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public VerticalAlignment TextVerticalAlignment
        {
            get { return m_TextVerticalAlignment; }
            set
            {
                m_TextVerticalAlignment = value;
                // A change here can alter the size: Center overlaps caption and icon, so the
                // height becomes the larger of the two instead of their sum.
                SetSize();
                Invalidate();
                if (textVerticalAlignmentChangedEventHandlerDelegate != null)
                    textVerticalAlignmentChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public StringAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set
            {
                // The horizontal alignment only moves the caption within the same size, so SetSize
                // is not called; ImageAlignment and TextIsLeft work the same way.
                m_TextAlignment = value;
                Invalidate();
                if (textAlignmentChangedEventHandlerDelegate != null)
                    textAlignmentChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public HorizontalAlign ImageAlignment
        {
            get { return m_ImageAlignment; }
            set
            {
                m_ImageAlignment = value;
                Invalidate();
                if (imageAlignmentChangedEventHandlerDelegate != null)
                    imageAlignmentChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public bool TextAffiancato
        {
            get { return m_TextAffiancato; }
            set
            {
                // This switches SetSize between adding the widths (beside) and adding the heights
                // (stacked).
                m_TextAffiancato = value;
                SetSize();
                Invalidate();
                if (textAffiancatoChangedEventHandlerDelegate != null)
                    textAffiancatoChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public bool TextIsLeft
        {
            get { return m_TextIsLeft; }
            set
            {
                // Only the side changes, not the size, so there is no SetSize.
                m_TextIsLeft = value;
                Invalidate();
                if (textIsLeftChangedEventHandlerDelegate != null)
                    textIsLeftChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                // The colour is used only when BorderWidth is above 0 and BorderStyle is not None.
                m_BorderColor = value;
                Invalidate();
                if (borderColorChangedEventHandlerDelegate != null)
                    borderColorChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(false)]
        [Category("Appearance")]
        public float BorderWidth
        {
            get { return m_BorderWidth; }
            set
            {
                // The value is not clamped; 0 or less turns the drawn border off in OnPaint.
                m_BorderWidth = value;
                Invalidate();
                if (borderWidthChangedEventHandlerDelegate != null)
                    borderWidthChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// The border in BorderColor and BorderWidth is drawn only when this is not None.
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                // The frame changes the gap between Size and ClientSize, so SetSize recomputes the
                // room it needs.
                base.BorderStyle = value;
                SetSize();
                Invalidate();
                if (borderStyleChangedEventHandlerDelegate != null)
                    borderStyleChangedEventHandlerDelegate(this, null);
            }
        }

        #endregion

        #region Events
        [Browsable(true)]
        public event EventHandler ValueChanged { add { valueChangedEventHandlerDelegate += value; } remove { valueChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler IconChanged { add { iconChangedEventHandlerDelegate += value; } remove { iconChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler PasswordChanged { add { passwordChangedEventHandlerDelegate += value; } remove { passwordChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BackTimeoutInSecChanged { add { backTimeoutInSecChangedEventHandlerDelegate += value; } remove { backTimeoutInSecChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler WaveChanged { add { waveChangedEventHandlerDelegate += value; } remove { waveChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler FreeSizeChanged { add { freeSizeChangedEventHandlerDelegate += value; } remove { freeSizeChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler TextAffiancatoChanged { add { textAffiancatoChangedEventHandlerDelegate += value; } remove { textAffiancatoChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler TextIsLeftChanged { add { textIsLeftChangedEventHandlerDelegate += value; } remove { textIsLeftChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderColorChanged { add { borderColorChangedEventHandlerDelegate += value; } remove { borderColorChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderWidthChanged { add { borderWidthChangedEventHandlerDelegate += value; } remove { borderWidthChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderStyleChanged { add { borderStyleChangedEventHandlerDelegate += value; } remove { borderStyleChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler TextContextAlignmentChanged { add { textContextAlignmentChangedEventHandlerDelegate += value; } remove { textContextAlignmentChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler TextVerticalAlignmentChanged { add { textVerticalAlignmentChangedEventHandlerDelegate += value; } remove { textVerticalAlignmentChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler TextAlignmentChanged { add { textAlignmentChangedEventHandlerDelegate += value; } remove { textAlignmentChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler ImageAlignmentChanged { add { imageAlignmentChangedEventHandlerDelegate += value; } remove { imageAlignmentChangedEventHandlerDelegate -= value; } }
        #endregion

        #region Layout and painting

        /// <summary>
        /// Null or any type other than Icon or Image gives Size.Empty, which counts as no icon.
        /// </summary>
        private Size IconSize()
        {
            if (m_Icon is Icon)
                return ((Icon)m_Icon).Size;
            if (m_Icon is Image)
                return ((Image)m_Icon).Size;
            return Size.Empty;
        }

        /// <summary>
        /// Rounds the measured size and adds 1: 28.4 by 15.6 becomes 29 by 17. An empty or null
        /// caption gives Size.Empty.
        /// </summary>
        private Size TextSize(Graphics g)
        {
            if (string.IsNullOrEmpty(Text))
                return Size.Empty;
            SizeF s = g.MeasureString(Text, Font);
            return new Size(Convert.ToInt32(s.Width) + 1, Convert.ToInt32(s.Height) + 1);
        }

        /// <summary>
        /// Fits the control to icon and caption and returns true; in free size it changes nothing
        /// and returns false. Stacked: width of the wider part, heights added (or the larger one
        /// when the caption is centred on the icon). Side by side: widths added.
        /// </summary>
        private bool SetSize()
        {
            // In free size nothing is measured and the size is left as it is.
            if (m_FreeSize)
                return false;

            Size ic = IconSize();
            Size tx;
            // A temporary Graphics is created for the measuring and disposed straight after.
            using (Graphics g = CreateGraphics())
                tx = TextSize(g);
            // With no icon and no caption the current size is kept.
            if (ic.Width + tx.Width == 0 || ic.Height + tx.Height == 0)
                return true;

            Size s;
            // With a 32 by 32 icon and a 29 by 17 caption: beside gives 61 by 32, centred gives 32
            // by 32, and above or below gives 32 by 49.
            if (m_TextAffiancato)
                s = new Size(ic.Width + tx.Width, Math.Max(ic.Height, tx.Height));
            else if (m_TextVerticalAlignment == VerticalAlignment.Center)
                s = new Size(Math.Max(ic.Width, tx.Width), Math.Max(ic.Height, tx.Height));
            else
                s = new Size(Math.Max(ic.Width, tx.Width), ic.Height + tx.Height);

            // When Size exceeds ClientSize by 2 in each direction, 32 by 49 becomes 34 by 51.
            s += base.Size - ClientSize;    // room for the BorderStyle frame
            // Setting base.Size fires OnResize, which calls SetSize again. That pass computes the
            // same size, finds it equal and stops, so the guard ends the recursion.
            if (base.Size != s)
                base.Size = s;
            return true;
        }

        /// <summary>
        /// Places icon and caption in the client area. In free size the icon is centred and the
        /// caption goes above, below or beside it.
        /// </summary>
        private void PlaceContent(Graphics g, out Rectangle iconRect, out Rectangle textRect)
        {
            // The content is measured again with the paint Graphics. In fixed size the client area
            // equals the content, so icon and caption touch its edges.
            Size ic = IconSize();
            Size tx = TextSize(g);
            int W = ClientSize.Width, H = ClientSize.Height;
            int ix, iy, tX, tY;

            if (m_TextAffiancato)
            {
                iy = (H - ic.Height) / 2;
                tY = (H - tx.Height) / 2;
                if (m_FreeSize)
                {
                    ix = (W - ic.Width) / 2;
                    // The caption touches the icon, left or right of it: with W = 100, a 32-wide
                    // icon and a 29-wide caption on the left, ix is 34 and tX is 5. A wide caption
                    // can start at a negative x.
                    tX = m_TextIsLeft ? ix - tx.Width : ix + ic.Width;
                }
                else if (m_TextIsLeft)
                {
                    // In fixed size the icon sits flush right and the caption starts at 0, filling
                    // the width SetSize gave them.
                    ix = W - ic.Width;
                    tX = 0;
                }
                else
                {
                    ix = 0;
                    tX = W - tx.Width;
                }
            }
            else
            {
                // ImageAlignment applies only in fixed size with a caption; otherwise the icon is
                // centred.
                if (m_FreeSize || tx.Width == 0 || m_ImageAlignment == HorizontalAlign.Center)
                    ix = (W - ic.Width) / 2;
                else
                    ix = m_ImageAlignment == HorizontalAlign.Left ? 0 : W - ic.Width;

                // The caption starts at 0 when it is Near or at least as wide as the client.
                // Centred, a 29-wide caption in W = 32 gives tX = 1.
                if (m_TextAlignment == StringAlignment.Near || W <= tx.Width)
                    tX = 0;
                else if (m_TextAlignment == StringAlignment.Far)
                    tX = W - tx.Width;
                else
                    tX = (W - tx.Width) / 2;

                // With Center, or with no icon, both are centred vertically, so the caption lies
                // over the icon.
                if (m_TextVerticalAlignment == VerticalAlignment.Center || ic.Height == 0)
                {
                    iy = (H - ic.Height) / 2;
                    tY = (H - tx.Height) / 2;
                }
                else if (m_FreeSize)
                {
                    iy = (H - ic.Height) / 2;
                    // With H = 80, a 32-high icon and a 17-high caption above: iy is 24 and tY is
                    // 7, so the caption sits directly above the icon.
                    tY = m_TextVerticalAlignment == VerticalAlignment.Top ? iy - tx.Height : iy + ic.Height;
                }
                else if (m_TextVerticalAlignment == VerticalAlignment.Top)
                {
                    // In fixed size the caption is on top and the icon directly below it.
                    tY = 0;
                    iy = tx.Height;
                }
                else
                {
                    // Bottom: the icon is at the top and the caption at the bottom. For a 32 by 49
                    // client with a 17-high caption, tY is 32.
                    iy = 0;
                    tY = H - tx.Height;
                }
            }
            // Both rectangles keep their measured sizes and are never stretched to the client
            // area.
            iconRect = new Rectangle(ix, iy, ic.Width, ic.Height);
            textRect = new Rectangle(tX, tY, tx.Width, tx.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            Rectangle iconRect, textRect;
            PlaceContent(g, out iconRect, out textRect);

            // An Icon is drawn at its own size from the rectangle's corner. An Image is drawn into
            // iconRect, which is the image's own size, so it is not scaled.
            if (m_Icon is Icon)
                g.DrawIcon((Icon)m_Icon, iconRect.X, iconRect.Y);
            else if (m_Icon is Image)
                g.DrawImage((Image)m_Icon, iconRect);

            if (!string.IsNullOrEmpty(Text))
            {
                StringFormat sf = new StringFormat();
                // TextAlignment aligns the caption horizontally inside textRect, and LineAlignment
                // centres it vertically.
                sf.Alignment = m_TextAlignment;
                sf.LineAlignment = StringAlignment.Center;
                using (SolidBrush b = new SolidBrush(ForeColor))
                    g.DrawString(Text, Font, b, textRect, sf);
            }

            // BorderColor is not checked, so with the Transparent default the border is drawn but
            // invisible.
            if (m_BorderWidth > 0 && BorderStyle != BorderStyle.None)
            {
                // The rectangle ends one pixel short of the right and bottom edges so that the
                // line falls inside the client area.
                using (Pen p = new Pen(m_BorderColor, m_BorderWidth))
                    g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            // The size frame is drawn last, over the border.
            if (m_ShowSize)
            {
                using (Pen p = new Pen(m_SizeBorderColor, 1))
                    g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        /// <summary>
        /// Outside free size any resize snaps back to the content size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // SetSize runs before base.OnResize, so Resize handlers already see the snapped size.
            SetSize();
            base.OnResize(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The order is refit, then repaint, then base.OnTextChanged, which raises TextChanged
            // for handlers after the size is settled.
            SetSize();
            Invalidate();
            base.OnTextChanged(e);
        }

        #endregion

        #region PageSelector
        /// <summary>
        /// Lists the page names of the link's dataTable.
        /// </summary>
        public class PageSelector : NameListSelector
        {
            /// <summary>
            /// Subclasses such as KnxGraph match too; any other instance gives null. No Filter is
            /// overridden here, while KnxDataUpDown.CommObjectSelector limits its rows.
            /// </summary>
            protected override DataTable TableOf(object instance)
            {
                KnxLink link = instance as KnxLink;
                return link == null ? null : link.dataTable;
            }
        }
        #endregion
    }
}
