/*
 * Draws a row of digit cells for a long value and lets the designer bind it to a comm object. The
 * setters clamp DecimalPosition to at least 0 and DigitCount to at least 1, then call Invalidate.
 * OnPaint therefore rebuilds the whole text from Value, DigitCount, DecimalPosition and
 * NumbersTheme on each paint. CommObject and ToValue do not trigger a repaint. The nested selector
 * reads the counter's public dataTable to fill the CommObject picker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace MinoNex.CounterLib
{
    /// <summary>
    /// Numeric counter: Value is shown right-aligned in DigitCount digit cells, zero-padded, with a
    /// decimal point DecimalPosition digits from the right (so 215 with DecimalPosition 1 reads
    /// 21.5). NumbersTheme picks the cell colours. Every setter raises its change event with null
    /// args on each assignment.
    /// </summary>
    public class KnxCounter : UserControl
    {
        /// <summary>
        /// The members start at 1, so 0 or any other unlisted value falls to the default branch of
        /// OnPaint's switch and gets the n01 colours.
        /// </summary>
        public enum CounterNumbersTheme
        {
            n01 = 1,
            n02 = 2,
            n03 = 3,
            n04 = 4
        }

        private string m_CommObject;
        private int m_DecimalPosition;
        private int m_DigitCount = 6;
        private CounterNumbersTheme m_NumbersTheme = CounterNumbersTheme.n01;
        private long m_Value;
        /// <summary>
        /// Set only through ToValue; nothing here reads it for drawing.
        /// </summary>
        private long m_ToValue;

        /// <summary>
        /// Rows offered by the CommObject picker (columns Name and DatapointType).
        /// </summary>
        [Browsable(false)]
        public DataTable dataTable;

        private EventHandler commObjectChangedEventHandlerDelegate;
        private EventHandler decimalPositionChangedEventHandlerDelegate;
        private EventHandler digitCountChangedEventHandlerDelegate;
        private EventHandler numbersThemeChangedEventHandlerDelegate;
        private EventHandler valueChangedEventHandlerDelegate;

        public KnxCounter()
        {
            this.DoubleBuffered = true;
            this.Name = "KnxCounter";
            this.Size = new Size(120, 32);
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
                // There is no Invalidate here, because the linked object name is not drawn.
                m_CommObject = value;
                if (commObjectChangedEventHandlerDelegate != null)
                    commObjectChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public int DecimalPosition
        {
            get { return m_DecimalPosition; }
            set
            {
                // A negative position becomes 0, which draws no decimal point. A position at or
                // beyond DigitCount is kept, but OnPaint then draws no point.
                m_DecimalPosition = Math.Max(0, value);
                Invalidate();
                if (decimalPositionChangedEventHandlerDelegate != null)
                    decimalPositionChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public int DigitCount
        {
            get { return m_DigitCount; }
            set
            {
                // Keeping this at least 1 stops the ClientSize.Width / m_DigitCount division in
                // OnPaint from dividing by zero.
                m_DigitCount = Math.Max(1, value);
                Invalidate();
                if (digitCountChangedEventHandlerDelegate != null)
                    digitCountChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public CounterNumbersTheme NumbersTheme
        {
            get { return m_NumbersTheme; }
            set
            {
                m_NumbersTheme = value;
                Invalidate();
                if (numbersThemeChangedEventHandlerDelegate != null)
                    numbersThemeChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        [Category("KnxData")]
        public long Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                Invalidate();
                if (valueChangedEventHandlerDelegate != null)
                    valueChangedEventHandlerDelegate(this, null);
            }
        }

        /// <summary>
        /// The value the counter is heading for; only stored.
        /// </summary>
        [Browsable(false)]
        public long ToValue
        {
            get { return m_ToValue; }
            // Unlike Value, this setter neither repaints nor raises an event.
            set { m_ToValue = value; }
        }

        [Browsable(true)]
        public event EventHandler CommObjectChanged { add { commObjectChangedEventHandlerDelegate += value; } remove { commObjectChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler DecimalPositionChanged { add { decimalPositionChangedEventHandlerDelegate += value; } remove { decimalPositionChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler DigitCountChanged { add { digitCountChangedEventHandlerDelegate += value; } remove { digitCountChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler NumbersThemeChanged { add { numbersThemeChangedEventHandlerDelegate += value; } remove { numbersThemeChangedEventHandlerDelegate -= value; } }
        [Browsable(true)]
        public event EventHandler ValueChanged { add { valueChangedEventHandlerDelegate += value; } remove { valueChangedEventHandlerDelegate -= value; } }

        /// <summary>
        /// One cell per digit; a value with more digits than DigitCount shows its last digits, and a
        /// negative value puts '-' in the first cell.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            Color cell, digit;
            switch (m_NumbersTheme)
            {
                case CounterNumbersTheme.n02: cell = Color.Black; digit = Color.White; break;
                case CounterNumbersTheme.n03: cell = Color.DarkGreen; digit = Color.Lime; break;
                case CounterNumbersTheme.n04: cell = Color.Black; digit = Color.Red; break;
                default: cell = Color.WhiteSmoke; digit = ForeColor; break;
            }

            // The magnitude is padded to DigitCount and only the rightmost DigitCount characters
            // are kept: with 6 cells, 215 gives "000215" and 1234567 gives "234567".
            string text = Math.Abs(m_Value).ToString().PadLeft(m_DigitCount, '0');
            text = text.Substring(text.Length - m_DigitCount);
            // The sign overwrites the first cell, so -42 in 6 cells shows "-00042", and a negative
            // value that fills every cell loses its top digit.
            if (m_Value < 0)
                text = "-" + text.Substring(1);

            // This is integer division: a 125-pixel wide control with 6 cells gets 20-pixel cells
            // and leaves 5 pixels at the right undrawn.
            int cellW = Math.Max(1, ClientSize.Width / m_DigitCount);
            int cellH = Math.Max(1, ClientSize.Height);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // The glyph height is 70% of the smaller of the cell height and 1.6 times the cell
            // width, but never under 6 pixels. For 20 by 32 cells that is min(32, 32) * 0.7 = 22.4
            // pixels.
            using (Font f = new Font(Font.FontFamily, Math.Max(6f, Math.Min(cellH, cellW * 1.6f) * 0.7f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (SolidBrush cellBrush = new SolidBrush(cell))
            using (SolidBrush digitBrush = new SolidBrush(digit))
            {
                for (int i = 0; i < m_DigitCount; i++)
                {
                    // The rectangle is one pixel narrower and shorter than the cell because
                    // DrawRectangle paints its outline one pixel past the given size; this keeps
                    // the gray frame inside the cell.
                    Rectangle r = new Rectangle(i * cellW, 0, cellW - 1, cellH - 1);
                    g.FillRectangle(cellBrush, r);
                    g.DrawRectangle(Pens.Gray, r);
                    g.DrawString(text[i].ToString(), f, digitBrush, r, sf);
                }
                // dp is the number of cells to the left of the point. With 6 cells and
                // DecimalPosition 1 it is 5, so the dot sits on the right edge of the fifth cell
                // and "000215" reads 00021.5.
                int dp = m_DigitCount - m_DecimalPosition;
                if (m_DecimalPosition > 0 && dp > 0)
                {
                    // The dot's diameter is an eighth of the cell width, but at least 2. It is
                    // centred on the cell boundary and its bottom sits one diameter above the
                    // cell's bottom.
                    int d = Math.Max(2, cellW / 8);
                    g.FillEllipse(digitBrush, dp * cellW - d / 2 - 1, cellH - 2 * d, d, d);
                }
            }
        }

        /// <summary>
        /// Lists every comm object of the counter's dataTable; the subclasses narrow it to their DPT.
        /// </summary>
        public class CommObjectSelector : NameListSelector
        {
            /// <summary>
            /// Hands the picker the edited counter's dataTable, or null when the instance is not a
            /// KnxCounter.
            /// </summary>
            protected override DataTable TableOf(object instance)
            {
                KnxCounter counter = instance as KnxCounter;
                return counter == null ? null : counter.dataTable;
            }
        }
    }
}
