namespace Gartevo
{
    /// <summary>
    /// States for objects used in simulation.
    /// </summary>
    public enum ObjState : byte
    {
        /// <summary>
        /// Zero stays NA so that a default value reads as no state.
        /// </summary>
        NA = 0,

        ON,
        OFF,
        Loaded,
        Initialized, 
        Granted,
        Closed,
        Created
    }
}
