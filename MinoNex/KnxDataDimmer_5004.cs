/*
 * Dimmer slider on KnxDataSliderBase held within 0..255. Its Minimum and Maximum setters clamp
 * only against these fixed limits, and the constructor applies both bounds and starts halfway
 * between them.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.ComponentModel;

namespace MinoNex
{
    public class KnxDataDimmer_5004 : KnxDataSliderBase
    {

        #region Code Members

        /// <summary>
        /// These constants are both the starting range and the clamping limits.
        /// </summary>
        const int MinimumDflt = 0;
        const int MaximumDflt = 255;

        #endregion

        #region Metodi standard

        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public KnxDataDimmer_5004()
            : base()
        {
            InitializeComponent();
            this.Name = "KnxDataDimmer_5004";
            this.Text = this.Name;

            this.Minimum = MinimumDflt;
            this.Maximum = MaximumDflt;
            // Minimum and Maximum are float, so (255 - 0) / 2 gives 127.5, not 127.
            this.Value = ((this.Maximum - this.Minimum) / 2);
        }

        [Category("KnxData")]
        [Browsable(true)]
        public float Minimum
        {
            set
            {
                // Values below 0 become 0, so -1 gives 0. Values above Maximum are not rejected
                // here.
                if (value < MinimumDflt)
                {
                    base.Minimum = MinimumDflt;
                }
                else
                {
                    base.Minimum = value;
                }
            }
            get
            {
                return base.Minimum;
            }
        }

        [Category("KnxData"),
        Browsable(true)
        ]
        public float Maximum
        {
            set
            {
                // Values above 255 become 255, so 300 gives 255. The value is not checked against
                // Minimum.
                if (value > MaximumDflt)
                {
                    base.Maximum = MaximumDflt;
                }
                else
                {
                    base.Maximum = value;
                }
            }
            get
            {
                return base.Maximum;
            }
        }


        #endregion

    }

}
