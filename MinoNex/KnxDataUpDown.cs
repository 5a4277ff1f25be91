/*
 * Each setter stores its value, repaints when the value changes the drawing, then raises its
 * change event. OnPaint reads Direction and Text to split the client area into an increase area, a
 * decrease area and a caption area. DrawCentered places each image at its own size in the middle
 * of its area. The nested CommObjectSelector offers the picker the rows of the public dataTable,
 * limited to DPT 3, so the host must fill dataTable before CommObject is edited.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using MinoNex.Properties;

namespace MinoNex
{
    /// <summary>
    /// Up/down pair for DPT 3 dimming and blinds: ImageOn is the increase part, ImageOff the
    /// decrease part, with the caption between them. They are stacked (increase on top) unless
    /// Direction is Left or Right, which puts them side by side (increase on the right). Step and
    /// Direction are stored for the host, which sends the telegram on Click/MouseDown. Every setter
    /// raises its change event with null args on each assignment.
    /// </summary>
    public class KnxDataUpDown : UserControl
    {
        /// <summary>
        /// Only Left and Right change the drawing, to side by side; every other member gives the
        /// stacked layout. The values are otherwise only stored.
        /// </summary>
        public enum enumDirection
        {
            Left,
            Up,
            Right,
            Down,
            Decrease,
            Increase,
            DecreaseFast,
            IncreaseFast,
            DirectValue,
            Offset
        }

        private string m_CommObject;
        /// <summary>
        /// Each image may be an Icon or an Image; DrawCentered draws nothing for null or any other
        /// type.
        /// </summary>
        private object m_ImageOn = Resources.Up;
        private object m_ImageOff = Resources.Down;
        /// <summary>
        /// A new control steps by 1 in the Up direction and is drawn stacked.
        /// </summary>
        private int m_Step = 1;
        private enumDirection m_Direction = enumDirection.Up;

        /// <summary>
        /// Rows offered by the CommObject picker (columns Name and DatapointType).
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;

        /// <summary>
        /// Backing delegates for the custom event accessors below; each stays null until a handler
        /// subscribes, hence the null checks in the setters.
        /// </summary>
        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler imageOnChangedEventHandlerDelegate;
        private EventHandler imageOffChangedEventHandlerDelegate;
        private EventHandler stepChangedEventHandlerDelegate;
        private EventHandler directionChangedEventHandlerDelegate;
        private EventHandler borderStyleChangedEventHandlerDelegate;

        /// <summary>
        /// The default size of 60 by 100 suits the stacked layout. The control is double buffered
        /// with a transparent background, so the images are drawn over the parent.
        /// </summary>
        public KnxDataUpDown()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            this.Name = "KnxDataUpDown";
            this.Size = new Size(60, 100);
        }

        [Browsable(true)]
        [Category("KnxData")]
        [Description("The CommObject linked.")]
        [Editor(typeof(CommObjectSelector), typeof(UITypeEditor))]
        public string CommObject
        {
            get { return m_CommObject; }
            set
            {
                // The value is not checked against dataTable, so any string, null included, is
                // stored.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
        public object ImageOn
        {
            get { return m_ImageOn; }
            set
            {
                m_ImageOn = value;
                // Invalidate makes the next paint show the new picture.
                Invalidate();
                if (imageOnChangedEventHandlerDelegate != null)
                    imageOnChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Editor(typeof(KnxDataSwitch.AllImageSelector), typeof(UITypeEditor))]
        public object ImageOff
        {
            get { return m_ImageOff; }
            set
            {
                m_ImageOff = value;
                Invalidate();
                if (imageOffChangedEventHandlerDelegate != null)
                    imageOffChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// DPT 3 step code, 0 (stop) to 7.
        /// </summary>
        [Browsable(true)]
        [Category("KnxData")]
        public int Step
        {
            get { return m_Step; }
            set
            {
                // The value is clamped into 0 to 7: 9 is stored as 7 and -2 as 0. StepChanged is
                // still raised.
                m_Step = Math.Max(0, Math.Min(7, value));
                if (stepChangedEventHandlerDelegate != null)
                    stepChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public enumDirection Direction
        {
            get { return m_Direction; }
            set
            {
                // The repaint is needed because Left and Right switch the layout from stacked to
                // side by side.
                m_Direction = value;
                Invalidate();
                if (directionChangedEventHandlerDelegate != null)
                    directionChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public override string Text
        {
            get { return base.Text; }
            // The caption sits between the images, so a new caption needs a repaint.
            set { base.Text = value; Invalidate(); }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                base.BorderStyle = value;
                if (borderStyleChangedEventHandlerDelegate != null)
                    borderStyleChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        public event EventHandler CommObjectChanged { add { commObjectChangedEventHandlerDelegate += value; } remove { commObjectChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler ImageOnChanged { add { imageOnChangedEventHandlerDelegate += value; } remove { imageOnChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler ImageOffChanged { add { imageOffChangedEventHandlerDelegate += value; } remove { imageOffChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler StepChanged { add { stepChangedEventHandlerDelegate += value; } remove { stepChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler DirectionChanged { add { directionChangedEventHandlerDelegate += value; } remove { directionChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderStyleChanged { add { borderStyleChangedEventHandlerDelegate += value; } remove { borderStyleChangedEventHandlerDelegate -= value; } }

        /// <summary>
        /// Draws the picture at its own size. Each offset is half the spare room: a 32 by 32 icon
        /// in a 60 by 42 area at (0,0) lands at (14,5). A picture larger than its area gets a
        /// negative offset and spills over its edges. Null or another type draws nothing.
        /// </summary>
        private static void DrawCentered(Graphics g, object picture, Rectangle area)
        {
            if (picture is Icon)
            {
                Icon i = (Icon)picture;
                g.DrawIcon(i, area.X + (area.Width - i.Width) / 2, area.Y + (area.Height - i.Height) / 2);
            }
            else if (picture is Image)
            {
                Image i = (Image)picture;
                g.DrawImage(i, area.X + (area.Width - i.Width) / 2, area.Y + (area.Height - i.Height) / 2, i.Width, i.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int W = ClientSize.Width, H = ClientSize.Height;
            bool sideBySide = m_Direction == enumDirection.Left || m_Direction == enumDirection.Right;
            // textH is 0 when there is no caption, so the stacked halves then share the whole
            // height.
            int textH = string.IsNullOrEmpty(Text) ? 0 : (int)Math.Ceiling(g.MeasureString(Text, Font).Height);

            Rectangle inc, dec, caption;
            if (sideBySide)
            {
                // With W = 60, third is 20: the decrease area is x 0 to 20, the increase area is x
                // 40 to 60, and the caption gets 20 to 40. For W = 61 the spare pixel goes to the
                // caption, which is 21 wide. All three areas span the full height, and textH is
                // not used here.
                int third = W / 3;
                dec = new Rectangle(0, 0, third, H);
                inc = new Rectangle(W - third, 0, third, H);
                caption = new Rectangle(third, 0, W - 2 * third, H);
            }
            else
            {
                // With H = 100 and textH = 15, half is 42. The increase area is y 0 to 42, the
                // decrease area is y 58 to 100, and the caption gets 42 to 58, so the odd pixel
                // falls to the caption. With no caption, half is 50 and the caption area is 0
                // high.
                int half = (H - textH) / 2;
                inc = new Rectangle(0, 0, W, half);
                dec = new Rectangle(0, H - half, W, half);
                caption = new Rectangle(0, half, W, H - 2 * half);
            }

            // The images are drawn first, so the caption is painted over any image that spills
            // into its area.
            DrawCentered(g, m_ImageOn, inc);
            DrawCentered(g, m_ImageOff, dec);
            if (textH > 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The caption is centred both ways in its area, in ForeColor; the brush is
                // disposed after the one call.
                using (SolidBrush b = new SolidBrush(ForeColor))
                    g.DrawString(Text, Font, b, caption, sf);
            }
        }

        /// <summary>
        /// Lists the DPT 3 comm objects of the control's dataTable.
        /// </summary>
        public class CommObjectSelector : NameListSelector
        {
            /// <summary>
            /// Returns null when the edited instance is not a KnxDataUpDown or a subclass of it.
            /// </summary>
            protected override DataTable TableOf(object instance)
            {
                KnxDataUpDown upDown = instance as KnxDataUpDown;
                return upDown == null ? null : upDown.dataTable;
            }

            /// <summary>
            /// Limits the offered rows to DatapointType 3, while KnxLink.PageSelector overrides no
            /// Filter.
            /// </summary>
            protected override string Filter
            {
                get { return "DatapointType=3"; }
            }
        }
    }
}
