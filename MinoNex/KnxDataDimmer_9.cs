/*
 * A slider for a -30 to 35 range, built the same way. The constructor sets both bounds and a start
 * value. The hiding Minimum and Maximum properties clamp assignments to those limits before the
 * base slider stores them. The type converter and globalized attributes shape how these properties
 * appear in a property grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using FormsUtils;

namespace MinoNex
{
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class KnxDataDimmer_9 : KnxDataSliderBase
    {
        private const int MinimumDflt = -30;
        private const int MaximumDflt = 35;

        private System.ComponentModel.IContainer components;

        public KnxDataDimmer_9()
        {
            this.InitializeComponent();

            this.Name = "KnxDataDimmer_9";
            this.Text = this.Name;
            this.Minimum = MinimumDflt;
            this.Maximum = MaximumDflt;
            // In float arithmetic this is (35 - (-30)) / 2 = 65 / 2 = 32.5.
            this.Value = (this.Maximum - this.Minimum) / 2;
        }


        [Browsable(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Minimum.DisplayName", DescriptionId = "Minimum.Description")]
        public new float Minimum
        {
            get
            {
                return base.Minimum;
            }

            set
            {
                if (value < MinimumDflt)
                    value = MinimumDflt;
                base.Minimum = value;
            }
        }

        [Browsable(true)]
        [GlobalizedPropertyAttribute(CategoryId = "KnxDataCategory", DisplayNameId = "Maximum.DisplayName", DescriptionId = "Maximum.Description")]
        public new float Maximum
        {
            get
            {
                return base.Maximum;
            }

            set
            {
                // Only the upper edge is checked, so a value below Minimum reaches the base
                // unchanged.
                if (value > MaximumDflt)
                    value = MaximumDflt;

                base.Maximum = value;
            }
        }




        protected override void Dispose(bool disposing)
        {
            // components is created first in the constructor and is released only when disposing
            // is true, not on the finalizer path.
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
    }
}
