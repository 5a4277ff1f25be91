namespace MinoNex
{
	/// <summary>
	/// On/off switch (DPT 1) for an alarm; the host assigns its pictures.
	/// </summary>
	public class Alarm : KnxDataSwitch
	{
		public Alarm()
		{
			this.SuspendLayout();
			this.Name = "Alarm";
			this.Text = "ALARM";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
	}
}
