/*
 * Dimmer slider built on KnxDataSliderBase and held within 0..100. Its Minimum and Maximum setters
 * clamp each bound only against these fixed limits. The constructor applies both limits and starts
 * the value at the midpoint. A component container is created in InitializeComponent and released
 * in Dispose.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.ComponentModel;
using FormsUtils;
using MinoNex.Properties;

namespace MinoNex
{
    [TypeConverterAttribute(typeof(PropertiesDeluxeTypeConverter))]
    public class KnxDataDimmer_5001 : KnxDataSliderBase
    {
        #region Code Members

        /// <summary>
        /// These constants serve both as the starting range and as the clamping limits in the
        /// setters.
        /// </summary>
        const int MinimumDflt = 0;
        const int MaximumDflt = 100;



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

        public KnxDataDimmer_5001()
            : base()
        {
            InitializeComponent();
            this.Name = "KnxDataDimmer_5001";
            this.Text = this.Name;

            this.Minimum = MinimumDflt;
            this.Maximum = MaximumDflt;
            // With 0 and 100 this is (100 - 0) / 2 = 50. It is computed after both bounds are set,
            // so it uses the clamped values.
            this.Value = ((this.Maximum - this.Minimum) / 2);
        }

        [
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "Minimum.Description",
            DisplayNameId = "Minimum.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public float Minimum
        {
            // Values below 0 become 0, so -10 gives 0. Any other value, even one above Maximum,
            // goes to the base unchanged.
            set
            {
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

        [
        Browsable(true),
        GlobalizedProperty(
            DescriptionId = "Maximum.Description",
            DisplayNameId = "Maximum.DisplayName",
            CategoryId = "KnxDataCategory")
        ]
        public float Maximum
        {
            // Values above 100 become 100, so 150 gives 100. Lower values pass through without
            // being compared to Minimum.
            set
            {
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
