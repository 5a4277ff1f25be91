namespace MinoNex
{
	/// <summary>
	/// On/off switch (DPT 1) for a light bulb; the host assigns its pictures.
	/// </summary>
	public class Bulb : KnxDataSwitch
	{
		public Bulb()
		{
			this.SuspendLayout();
			this.Name = "Bulb";
			this.Text = "BULB";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
	}
}
