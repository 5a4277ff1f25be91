/*
 * Label that paints its own four-sided border after the base Label has drawn the text. The border
 * setters store the value, repaint and raise their event. Wave and the Label BorderStyle only
 * store the value and raise their event. OnPaint draws the extra border only when BorderWidth,
 * BorderStyleWide and the alpha of BorderColor all allow it. The public dataTable is hidden from
 * the property grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using FormsUtils;

namespace MinoNex
{
    /// <summary>
    /// Base of the text display controls: a Label with an extra border (BorderColor, BorderWidth,
    /// BorderStyleWide) drawn over the text, and a Wave stored for the host. Every setter raises its
    /// change event with null args on each assignment.
    /// </summary>
    public class KnxLabel : Label
    {
        /// <summary>
        /// With the Transparent default no extra border shows, even though the width is 1 and the
        /// style is Solid, until a visible colour is set.
        /// </summary>
        private Color m_BorderColor = Color.Transparent;
        private ButtonBorderStyle m_BorderStyleWide = ButtonBorderStyle.Solid;
        private int m_BorderWidth = 1;
        /// <summary>
        /// Untyped value chosen through KnxDataSwitch.WaveSelector; nothing in this class paints it
        /// or reads it.
        /// </summary>
        private object m_Wave;

        [Browsable(false)]
        public DataTable dataTable;

        /// <summary>
        /// Backing delegates for the custom events; each stays null until a handler subscribes,
        /// which is why each setter checks before invoking.
        /// </summary>
        private EventHandler borderColorChangedEventHandlerDelegate;
        private EventHandler borderStyleWideChangedEventHandlerDelegate;
        private EventHandler borderWidthChangedEventHandlerDelegate;
        private EventHandler borderStyleChangedEventHandlerDelegate;
        private EventHandler waveChangedEventHandlerDelegate;

        /// <summary>
        /// The label starts transparent and double buffered, with the caption "Label", and has no
        /// visible extra border until BorderColor is set.
        /// </summary>
        public KnxLabel()
        {
            this.Name = "KnxLabel";
            base.Text = "Label";
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
        }

        [Category("Appearance")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                m_BorderColor = value;
                // Invalidate repaints so that the border picks up the new colour.
                Invalidate();
                if (borderColorChangedEventHandlerDelegate != null)
                    borderColorChangedEventHandlerDelegate(this, null);
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        public ButtonBorderStyle BorderStyleWide
        {
            get { return m_BorderStyleWide; }
            set
            {
                m_BorderStyleWide = value;
                Invalidate();
                if (borderStyleWideChangedEventHandlerDelegate != null)
                    borderStyleWideChangedEventHandlerDelegate(this, null);
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        public int BorderWidth
        {
            get { return m_BorderWidth; }
            set
            {
                // Negative values are stored as 0: -3 becomes 0, which turns the extra border off
                // in OnPaint.
                m_BorderWidth = Math.Max(0, value);
                Invalidate();
                if (borderWidthChangedEventHandlerDelegate != null)
                    borderWidthChangedEventHandlerDelegate(this, null);
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                // This is the frame of the Label itself and is separate from the extra border, so
                // both can show at once; it raises no repaint of its own here.
                base.BorderStyle = value;
                if (borderStyleChangedEventHandlerDelegate != null)
                    borderStyleChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Editor(typeof(KnxDataSwitch.WaveSelector), typeof(UITypeEditor))]
        [GlobalizedProperty(CategoryId = "KnxDataCategory", DisplayNameId = "Wave.DisplayName", DescriptionId = "Wave.Description")]
        [PropertyOrder(6)]
        public object Wave
        {
            get { return m_Wave; }
            set
            {
                // No Invalidate is needed because Wave plays no part in painting.
                m_Wave = value;
                if (waveChangedEventHandlerDelegate != null)
                    waveChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        public event EventHandler BorderColorChanged { add { borderColorChangedEventHandlerDelegate += value; } remove { borderColorChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderStyleWideChanged { add { borderStyleWideChangedEventHandlerDelegate += value; } remove { borderStyleWideChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderWidthChanged { add { borderWidthChangedEventHandlerDelegate += value; } remove { borderWidthChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler BorderStyleChanged { add { borderStyleChangedEventHandlerDelegate += value; } remove { borderStyleChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler WaveChanged { add { waveChangedEventHandlerDelegate += value; } remove { waveChangedEventHandlerDelegate -= value; } }

        /// <summary>
        /// The extra border is drawn after the text, inside the client area, m_BorderWidth pixels
        /// wide on each side. A Transparent colour, width 0 or style None draws nothing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints the text first, so the border is laid over it.
            base.OnPaint(e);

            // The check is on alpha, so any fully transparent colour, not only Color.Transparent,
            // skips the drawing.
            if (m_BorderWidth > 0 && m_BorderStyleWide != ButtonBorderStyle.None && m_BorderColor.A != 0)
            {
                // All four sides share one colour, width and style, and are drawn inward from the
                // client edge, so a wide border can cover text that runs close to the edge.
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle,
                    m_BorderColor, m_BorderWidth, m_BorderStyleWide,
                    m_BorderColor, m_BorderWidth, m_BorderStyleWide,
                    m_BorderColor, m_BorderWidth, m_BorderStyleWide,
                    m_BorderColor, m_BorderWidth, m_BorderStyleWide);
            }
        }
    }
}
