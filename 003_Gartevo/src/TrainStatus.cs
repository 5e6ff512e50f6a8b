using System.Linq;

namespace Gartevo
{
    /// <summary>
    /// The declaration order sets the values, from Unfitted at 1 to Parked at 7.
    /// </summary>
    public enum TrainStatus : byte
    {
        /// <summary>NA</summary>
        NA = 0,
        /// <summary>Train is not assigned to any service.</summary>
        Unfitted,
        /// <summary>Train is assigned to a service.</summary>
        Fitted,
        /// <summary>Train is switched off.</summary>
        Disconnected,
        /// <summary>Train has fallen asleep.</summary>
        Sleeping,
        /// <summary>Train is in a exceptional situation.</summary>
        Expedited,
        /// <summary>Train is removed from the way to reduce speed.</summary>
        Removed,
        /// <summary>Train is parked inside depot area.</summary>
        Parked,        
    };
}
