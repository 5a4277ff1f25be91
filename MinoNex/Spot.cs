namespace MinoNex
{
	/// <summary>
	/// On/off switch (DPT 1) for a spotlight; the host assigns its pictures.
	/// </summary>
	public class Spot : KnxDataSwitch
	{
		public Spot()
		{
			this.SuspendLayout();
			this.Name = "Spot";
			this.Text = "SPOT";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
	}
}
