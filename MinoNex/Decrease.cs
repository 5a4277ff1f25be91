namespace MinoNex
{
	/// <summary>
	/// DPT 3 dimming push button that always steps in the Decrease direction.
	/// </summary>
	public class Decrease : KnxDataSwitch_3007
	{
		public Decrease()
		{
			this.SuspendLayout();
			this.Name = "Decrease";
			this.Text = "DECREASE";
			this.Direction = enumDirection.Decrease;
			this.ResumeLayout();
		}
	}
}
