namespace MinoNex
{
	/// <summary>
	/// Link button that opens the setup (scene modification) page; the host does the work.
	/// </summary>
	public class KnxSetup : KnxLink
	{
		public KnxSetup()
		{
			Name = "KnxSetup";
			Text = "Setup";
			Icon = Properties.Resources.Setup;
		}
	}
}
