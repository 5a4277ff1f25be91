/*
 * The time is written once in the constructor, so the label is not blank before the first tick.
 * Dispose stops and releases the timer the control owns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MinoNex.Clock
{
    /// <summary>
    /// Label showing the current local time, refreshed every second by a Timer.
    /// </summary>
    public class DigitalClockCtrl : Label
    {
        private Timer timer;

        public DigitalClockCtrl()
        {
            this.Name = "DigitalClockCtrl";
            this.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.Size = new Size(110, 30);
            this.Text = DateTime.Now.ToString("HH:mm:ss");

            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so Text can be set here without
        /// Invoke.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && timer != null)
            {
                timer.Stop();
                timer.Dispose();
                // Set to null so that a second Dispose call skips the timer.
                timer = null;
            }
            base.Dispose(disposing);
        }
    }
}
