namespace Gartevo
{
    /// <summary>
    /// Zero is NA; AlreadyConnected is 1 and ErrorInLastPos is 2.
    /// </summary>
    public enum TrainState : byte
    {
        /// <summary>Undefined state.</summary>
        NA = 0,

        /// <summary>This last train is already connected.</summary>
        AlreadyConnected,

        /// <summary>This last train has ended its route with a serious error: Hardware problem, terrain error, faulty state of a rack, etc.</summary>
        ErrorInLastPos
    }
}
