using System.Timers;

namespace MinoNex.CounterLib
{
    /// <summary>
    /// The numeric values are fixed rather than sequential; NoAnimation is 0.
    /// </summary>
    public enum CounterAnimationSpeed
    {
        NoAnimation=0,
        Slow=40,
        Normal=60,
        Fast=100

    }
}
