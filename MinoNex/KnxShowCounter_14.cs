namespace MinoNex
{
    /// <summary>
    /// Display-only DPT 14 counter value. The host treats it as a KnxValuePower_9024 (same
    /// priority links, alarm threshold and time filter), so it derives from it like
    /// KnxShowValuePower_9024.
    /// </summary>
    public class KnxShowCounter_14 : KnxValuePower_9024
    {
        public KnxShowCounter_14()
        {
            this.Name = "KnxShowCounter_14";
        }
    }
}
