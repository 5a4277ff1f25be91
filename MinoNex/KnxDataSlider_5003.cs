/*
 * Numeric control on KnxDataNumeric whose bounds are held within 0..360. The constructor sets both
 * bounds and leaves Value to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace MinoNex
{
    public class KnxDataSlider_5003 : KnxDataNumeric
    {

        /// <summary>
        /// These constants serve as the starting bounds and as the clamping limits.
        /// </summary>
        const int MinimumDflt = 0;
        const int MaximumDflt = 360;


        public KnxDataSlider_5003()
            : base()
        {
            this.Name = "KnxDataSlider_5003";
            this.Text = this.Name;
            this.Minimum = MinimumDflt;
            this.Maximum = MaximumDflt;

        }

        [Browsable(true),
        Category("KnxData")
        ]
        public float Minimum
        {
            get
            {
                return base.Minimum;
            }
            set
            {
                // Negative values become 0, so -30 gives 0.
                if (value < MinimumDflt)
                {
                    base.Minimum = MinimumDflt;
                }
                else
                {
                    base.Minimum = value;
                }
            }
        }



        [Browsable(true),
        Category("KnxData")
        ]
        public float Maximum
        {
            get
            {
                return base.Maximum;
            }
            set
            {
                // Values above 360 become 360, so 400 gives 360.
                if (value > MaximumDflt)
                {
                    base.Maximum = MaximumDflt;
                }
                else
                {
                    base.Maximum = value;
                }
            }

        }



    }
}
