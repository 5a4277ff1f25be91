using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace MinoNex
{
    /// <summary>
    /// Link button that opens a graph of the values logged for a group address. The host fills
    /// dataTable with its group addresses; AltCommObject (picked from them) names an alternative
    /// address to plot.
    /// </summary>
    public class KnxGraph : KnxLink
    {
        private string m_AltCommObject;
        private EventHandler altCommObjectChangedEventHandlerDelegate;

        public KnxGraph()
            : base()
        {
            this.Name = "KnxGraph";
            this.Text = "Graph";
        }

        [Editor(typeof(PageSelector), typeof(UITypeEditor))]
        [Browsable(true)]
        [Category("KnxData")]
        public string AltCommObject
        {
            get { return m_AltCommObject; }
            set
            {
                m_AltCommObject = value;
                if (altCommObjectChangedEventHandlerDelegate != null)
                    altCommObjectChangedEventHandlerDelegate(this, null);
            }
        }

        [Browsable(true)]
        public event EventHandler AltCommObjectChanged { add { altCommObjectChangedEventHandlerDelegate += value; } remove { altCommObjectChangedEventHandlerDelegate -= value; } }
    }
}
