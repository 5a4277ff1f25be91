namespace MinoNex
{
	/// <summary>
	/// Numeric slider for DPT 5.004 (percent 0..255): range 0 to 255, clamped.
	/// </summary>
	public class KnxDataSlider_5004 : KnxDataNumeric 
	{
		private const int MinimumDflt = 0;
		private const int MaximumDflt = 255;

		public KnxDataSlider_5004()
		{
			this.Name = "KnxDataSlider_5004";
			this.Text = this.Name;
			this.Minimum = KnxDataSlider_5004.MinimumDflt;
			this.Maximum = KnxDataSlider_5004.MaximumDflt;
		}
        
		[System.ComponentModel.Category("KnxData")]
		[System.ComponentModel.Browsable(true)]
		new public float Minimum
		{
			get { return base.Minimum; }
			set
			{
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
				if (value > MaximumDflt)
					value = MaximumDflt;
				base.Maximum = value;
			}
		}
	}
}
