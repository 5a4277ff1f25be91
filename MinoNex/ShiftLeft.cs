namespace MinoNex
{
	/// <summary>
	/// Navigation link button: goes to the previous page.
	/// </summary>
	public class ShiftLeft : KnxLink
	{
		public ShiftLeft()
		{
			Name = "ShiftLeft";
			Text = "Left";
			Icon = Properties.Resources.Left;
		}
	}
}
