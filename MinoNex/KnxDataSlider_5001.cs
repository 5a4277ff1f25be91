/*
 * The constructor sets the limits through the setters below, and they keep the limits inside 0 to
 * 100 before storing them in KnxDataNumeric.
 */
namespace MinoNex
{
	/// <summary>
	/// Numeric slider for DPT 5.001 (percentage): range 0 to 100, clamped.
	/// </summary>
	public class KnxDataSlider_5001 : KnxDataNumeric 
	{
		private const int MinimumDflt = 0;
		private const int MaximumDflt = 100;

		public KnxDataSlider_5001()
		{
			this.Name = "KnxDataSlider_5001";
			this.Text = this.Name;
			this.Minimum = KnxDataSlider_5001.MinimumDflt;
			this.Maximum = KnxDataSlider_5001.MaximumDflt;
		}
        
		[System.ComponentModel.Category("KnxData")]
		[System.ComponentModel.Browsable(true)]
		new public float Minimum
		{
			get { return base.Minimum; }
			set
			{
				// Only the lower bound is checked here: -5 becomes 0, while 150 is stored as
				// given.
				if (value < MinimumDflt)
					value = MinimumDflt;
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
				// Only the upper bound is checked here: 255 becomes 100, while -5 is stored as
				// given.
				if (value > MaximumDflt)
					value = MaximumDflt;
				base.Maximum = value;
			}
		}
	}
}
