namespace MinoNex
{
	/// <summary>
	/// Play key (drawing only): plays back the file named by RecFileName.
	/// </summary>
	public class KeyPlayer : KeyRecorder
	{
		public KeyPlayer()
		{
			this.Name = "KeyPlayer";
			this.Text = "PLAY";
		}
	}
}
