namespace Gartevo
{
    /// <summary>Indica el estado OFF | ON que se añadirá a la foto de un elemento.</summary>
    public enum VgrImg : byte
    {
        /// <summary>No.</summary>
        No = 0,
        /// <summary>Off.</summary>
        OFF,
        /// <summary>On.</summary>
        ON
    }
}
