namespace MinoNex
{
	/// <summary>
	/// On/off switch (DPT 1) for a chandelier; the host assigns its pictures.
	/// </summary>
	public class Chandelier : KnxDataSwitch
	{
		public Chandelier()
		{
			this.SuspendLayout();
			this.Name = "Chandelier";
			this.Text = "CHANDELIER";
			this.FixedValue = false;
			this.PushType = false;
			this.Value = OnOff.Off;
			this.ResumeLayout();
		}
	}
}
