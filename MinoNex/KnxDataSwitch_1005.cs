namespace MinoNex
{
	/// <summary>
	/// On/off switch for DPT 1.005 (alarm / no alarm), the ControlTypes row 5.
	/// </summary>
	public class KnxDataSwitch_1005 : KnxDataSwitch
	{
		public KnxDataSwitch_1005()
		{
			this.SuspendLayout();
			this.Name = "KnxDataSwitch_1005";
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
	}
}
