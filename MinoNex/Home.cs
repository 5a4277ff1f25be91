namespace MinoNex
{
	/// <summary>
	/// Navigation link button: goes to the first (home) page.
	/// </summary>
	public class Home : KnxLink
	{
		public Home()
		{
			Name = "Home";
			Text = "Home";
			Icon = Properties.Resources.FarLeft;
		}
	}
}
