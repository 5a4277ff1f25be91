/*
 * A dimmer slider held to a 0 to 255 range: the constructor sets both bounds and a start value,
 * and the hiding Minimum and Maximum properties clamp later assignments before passing them to the
 * base slider.
 */
using System.Windows.Forms;

namespace MinoNex
{
    public class KnxDataDimmer_5010 : KnxDataSliderBase
    {
        private const int MinimumDflt = 0;
        private const int MaximumDflt = 255;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }



        public KnxDataDimmer_5010()
        {
            InitializeComponent();

            this.Name = "KnxDataDimmer_5010";
            this.Text = this.Name;
            this.Minimum = MinimumDflt;
            this.Maximum = MaximumDflt;
            // Maximum is a float, so this is float division: (255 - 0) / 2 gives 127.5.
            this.Value = (this.Maximum-this.Minimum) / 2;
        }


        [System.ComponentModel.Category("KnxData")]
        [System.ComponentModel.Browsable(true)]
        public new float Minimum
        {
            get
            {
                return base.Minimum;
            }

            // Values below MinimumDflt are raised to it.
            set
            {
                // Only the lower edge is checked, so a value above Maximum goes to the base
                // unchanged.
                if (value < MinimumDflt)
                    value = MinimumDflt;

                base.Minimum = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("KnxData")]
        public new float Maximum
        {
            get
            {
                return base.Maximum;
            }

            // Values above MaximumDflt are lowered to it.
            set
            {
                if (value > MaximumDflt)
                    value = MaximumDflt;

                base.Maximum = value;
            }
        }
    }
}
