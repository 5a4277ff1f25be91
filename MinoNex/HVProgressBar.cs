/*
 * Each property setter stores its value and calls Invalidate without validating it, so all
 * checking happens in OnPaint. A paint computes the filled fraction from the clamped value and
 * lays out the bar rectangle for the chosen orientation and side, then fills it. It writes the
 * optional text centred over the whole control and draws the border last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MinoNex
{
    /// <summary>
    /// Horizontal or vertical progress bar. The bar fills from the left (or bottom when vertical),
    /// from the opposite side when ReverseDirection is on, in proportion to Value between Minimum
    /// and Maximum. It is drawn in BarColor, or as a gradient from BarColor to BarGradientColor, and
    /// can show the value and/or the percentage. A frame in BorderColor is drawn around it.
    /// </summary>
    public class HVProgressBar : UserControl
    {
        public enum enumDrawStyle
        {
            Solid,
            Gradient
        }

        /// <summary>
        /// Direction of the gradient, in the order of LinearGradientMode.
        /// </summary>
        public enum enumGradientStyle
        {
            Horizontal,
            Vertical,
            ForwardDiagonal,
            BackwardDiagonal
        }

        private bool m_VerticalDirection;
        private bool m_ReverseDirection;
        private bool m_ShowPercentValueText = true;
        private bool m_ShowValueText;
        private Color m_BarColor = Color.SteelBlue;
        private Color m_BarGradientColor = Color.LightSkyBlue;
        private Color m_BorderColor = Color.Black;
        private enumDrawStyle m_DrawStyle = enumDrawStyle.Solid;
        private enumGradientStyle m_GradientStyle = enumGradientStyle.Vertical;
        private int m_Minimum;
        private int m_Maximum = 100;
        private int m_Value;

        /// <summary>
        /// Double buffering stops flicker from the full repaint that each Invalidate causes.
        /// </summary>
        public HVProgressBar()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.Size = new Size(150, 30);
        }

        [Category("Appearance")]
        public bool VerticalDirection
        {
            get { return m_VerticalDirection; }
            set { m_VerticalDirection = value; Invalidate(); }
        }

        [Category("Appearance")]
        public bool ReverseDirection
        {
            get { return m_ReverseDirection; }
            set { m_ReverseDirection = value; Invalidate(); }
        }

        [Category("Appearance")]
        public bool ShowPercentValueText
        {
            get { return m_ShowPercentValueText; }
            set { m_ShowPercentValueText = value; Invalidate(); }
        }

        [Category("Appearance")]
        public bool ShowValueText
        {
            get { return m_ShowValueText; }
            set { m_ShowValueText = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Color BarColor
        {
            get { return m_BarColor; }
            set { m_BarColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Color BarGradientColor
        {
            get { return m_BarGradientColor; }
            set { m_BarGradientColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        [Category("Appearance")]
        public enumDrawStyle DrawStyle
        {
            get { return m_DrawStyle; }
            set { m_DrawStyle = value; Invalidate(); }
        }

        [Category("Appearance")]
        public enumGradientStyle GradientStyle
        {
            get { return m_GradientStyle; }
            set { m_GradientStyle = value; Invalidate(); }
        }

        [Category("Behavior")]
        public int Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; Invalidate(); }
        }

        [Category("Behavior")]
        public int Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; Invalidate(); }
        }

        /// <summary>
        /// Kept as given; drawing clamps it into Minimum..Maximum.
        /// </summary>
        [Category("Behavior")]
        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The area is one pixel smaller than the client area because DrawRectangle's outline
            // extends one pixel past the given size. Without this, the right and bottom edges of
            // the border would fall outside the control.
            Rectangle area = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

            int range = m_Maximum - m_Minimum;
            int clamped = Math.Max(m_Minimum, Math.Min(m_Maximum, m_Value));
            // Example: Minimum 0, Maximum 200 and Value 50 give 0.25. A range of zero or less,
            // including Maximum below Minimum, gives 0 and an empty bar instead of a division by
            // zero.
            float fraction = range > 0 ? (float)(clamped - m_Minimum) / range : 0f;

            Rectangle bar;
            if (m_VerticalDirection)
            {
                // The height is truncated to whole pixels: at 0.25 a 29-pixel tall area fills 7
                // pixels, taken from the bottom, or from the top when reversed.
                int h = (int)(area.Height * fraction);
                bar = new Rectangle(area.X, m_ReverseDirection ? area.Y : area.Bottom - h, area.Width, h);
            }
            else
            {
                int w = (int)(area.Width * fraction);
                // With ReverseDirection the bar is anchored to the right edge, starting w pixels
                // before area.Right.
                bar = new Rectangle(m_ReverseDirection ? area.Right - w : area.X, area.Y, w, area.Height);
            }

            // The fill is skipped at 0%, where the bar has no width or no height.
            if (bar.Width > 0 && bar.Height > 0)
            {
                // The gradient spans the whole area rather than the bar, so each pixel keeps its
                // colour as the bar grows. The cast relies on enumGradientStyle listing its
                // members in LinearGradientMode's order.
                Brush brush = m_DrawStyle == enumDrawStyle.Gradient
                    ? (Brush)new LinearGradientBrush(area, m_BarColor, m_BarGradientColor, (LinearGradientMode)m_GradientStyle)
                    : new SolidBrush(m_BarColor);
                g.FillRectangle(brush, bar);
                brush.Dispose();
            }

            string text = "";
            // The value text uses the raw Value, not the clamped one, so Value 250 with Maximum
            // 200 reads 250 while the bar is full.
            if (m_ShowValueText)
                text = m_Value.ToString();
            // With both options on, the percentage goes in brackets, as in "50 (25%)"; on its own
            // it is just "25%". Math.Round rounds halves to even, so 12.5% shows as 12%.
            if (m_ShowPercentValueText)
                text += (text.Length > 0 ? " (" : "") + ((int)Math.Round(fraction * 100)).ToString() + "%" + (text.Length > 0 ? ")" : "");
            if (text.Length > 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                using (SolidBrush b = new SolidBrush(ForeColor))
                    g.DrawString(text, Font, b, area, sf);
            }

            // The border is drawn after the fill and the text so that neither covers it.
            using (Pen p = new Pen(m_BorderColor))
                g.DrawRectangle(p, area);
        }
    }
}
