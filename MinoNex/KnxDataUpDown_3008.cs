namespace MinoNex
{
	/// <summary>
	/// DPT 3.008 (blinds) variant of KnxDataUpDown_3007. The host maps a stored direction onto the
	/// Fast members for this subclass, so it starts on DecreaseFast.
	/// </summary>
	public class KnxDataUpDown_3008 : KnxDataUpDown_3007
	{
		public KnxDataUpDown_3008()
		{
			this.Name = "KnxDataUpDown_3008";
			this.Direction = enumDirection.DecreaseFast;
		}
	}
}
