namespace MinoNex
{
	/// <summary>
	/// Numeric slider for DPT 5.004 (percent 0..255): the 0 to 255 range and clamping of
	/// KnxDataSlider_5010.
	/// </summary>
	public class KnxDataSlider_5004 : KnxDataSlider_5010
	{
		public KnxDataSlider_5004()
		{
			this.Name = "KnxDataSlider_5004";
			this.Text = this.Name;
		}
	}
}
