namespace MinoNex
{
	/// <summary>
	/// Navigation link button: goes to the next page.
	/// </summary>
	public class ShiftRight : KnxLink
	{
		public ShiftRight()
		{
			Name = "ShiftRight";
			Text = "Right";
			Icon = Properties.Resources.Right;
		}
	}
}
