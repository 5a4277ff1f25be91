/*
 * Numeric KNX data control limited to the range 0 to 255. The constructor sets those bounds, and
 * the Minimum and Maximum properties clamp any new bound into that range before handing it to the
 * base.
 */
namespace MinoNex
{
	public class KnxDataSlider_5010 : KnxDataNumeric 
	{
		private const int MinimumDflt = 0;
		private const int MaximumDflt = 255;

		public KnxDataSlider_5010()
		{
			this.Name = "KnxDataSlider_5010";
			this.Text = this.Name;
			this.Minimum = KnxDataSlider_5010.MinimumDflt;
			this.Maximum = KnxDataSlider_5010.MaximumDflt;
		}
        
		[System.ComponentModel.Category("KnxData")]
		[System.ComponentModel.Browsable(true)]
		new public float Minimum
		{
			get { return base.Minimum; }
			set
			{
				if (value < KnxDataSlider_5010.MinimumDflt)
					value = KnxDataSlider_5010.MinimumDflt;
				base.Minimum = value;
			}
		}
		[System.ComponentModel.Category("KnxData")]
		[System.ComponentModel.Browsable(true)]
		new public float Maximum
		{
			get { return base.Maximum; }
			set
			{
				if (value > KnxDataSlider_5010.MaximumDflt)
					value = KnxDataSlider_5010.MaximumDflt;
				base.Maximum = value;
			}
		}
	}
}
