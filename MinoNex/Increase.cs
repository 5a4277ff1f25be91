namespace MinoNex
{
	/// <summary>
	/// DPT 3 dimming push button that always steps in the Increase direction.
	/// </summary>
	public class Increase : KnxDataSwitch_3007
	{
		public Increase()
		{
			this.SuspendLayout();
			this.Name = "Increase";
			this.Text = "INCREASE";
			this.Direction = enumDirection.Increase;
			this.ResumeLayout();
		}
	}
}
