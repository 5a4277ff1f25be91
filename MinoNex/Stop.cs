namespace MinoNex
{
	/// <summary>
	/// Shutter stop (DPT 1): like ShutterUp/ShutterDown it sends a fixed value.
	/// </summary>
	public class Stop : KnxDataSwitch
	{
		public Stop()
		{
			this.SuspendLayout();
			this.Name = "Stop";
			this.Text = "STOP";
			this.FixedValue = true;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
	}
}
