using System.Linq;

namespace Gartevo
{
    /// <summary>
    /// Zero is NA; the events run in life order from Arraival at 1 to Departure at 4.
    /// </summary>
    public enum TrainEvent : byte
    {
        /// <summary>Undefined event.</summary>
        NA = 0,

        /// <summary>Train appears in the track.</summary>
        Arraival,

        /// <summary>Train Falls Asleep.</summary>
        Sleep,

        /// <summary>Train wakes up.</summary>
        Wakeup,

        /// <summary>Train disappears from the track.</summary>
        Departure
    }
}
