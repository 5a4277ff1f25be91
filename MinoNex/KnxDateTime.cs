/*
 * Shows the current date and time as a label whose text is rebuilt from the clock when the control
 * is created and whenever ShortFormActive is set, using either the short or the long date and time
 * formats. Text and TextAlign are re-declared only to hide them from the designer's property grid,
 * and each change of the format flag is announced through a custom event.
 */
using FormsUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MinoNex
{
    public class KnxDateTime : KnxLabel
    {
        /// <summary>
        /// Starts as true so that it agrees with the short-format text the constructor writes.
        /// </summary>
        bool m_ShortFormActive = true;

        public KnxDateTime()
        {
            this.Name = "KnxDateTime";
            Text = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
        }

        [Browsable(false)]
        public string Text { get => base.Text; set => base.Text = value; }

        [Browsable(false)]
        public ContentAlignment TextAlign { get => base.TextAlign; set => base.TextAlign = value; }

        [Browsable(true)]
        [Category("Appearance")]
        public bool ShortFormActive
        {
            get { return m_ShortFormActive; }
            set
            {
                m_ShortFormActive = value;
                if (m_ShortFormActive)
                    Text = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                else
                    Text = DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString();
                this.Refresh();
                // Listeners are called after the repaint with null event args, and the text and
                // event happen even when the value set is unchanged.
                if (shortFormActiveChangedEventHandlerDelegate != null)
                    shortFormActiveChangedEventHandlerDelegate(this, null);
            }
        }

        EventHandler shortFormActiveChangedEventHandlerDelegate;

        [Browsable(false)]
        public event EventHandler ShortFormActiveChanged
        {
            add { shortFormActiveChangedEventHandlerDelegate += value; }
            remove { shortFormActiveChangedEventHandlerDelegate -= value; }
        }
}
}
