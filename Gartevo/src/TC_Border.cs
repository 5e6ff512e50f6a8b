namespace Gartevo
{
    /// <summary>Borde virtual (no existente)de los TC.</summary>
    public enum TC_Border : byte
    {
        /// <summary>NA</summary>
        NoBorder = 0,
        /// <summary>Clockwise</summary>
        Clockwise,
        /// <summary>Anticlockwise</summary>
        AntiClockwise
    }
}
