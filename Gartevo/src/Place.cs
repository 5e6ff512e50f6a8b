namespace Gartevo
{
    /// <summary>Have place who issued the order.</summary>
    public enum Place : byte
    {
        /// <summary>NA</summary>
        NA = 0,
        /// <summary>See SiCOM</summary>
        Central,
        /// <summary>See SiBU</summary>
        Local,
        /// <summary>See SiBU</summary>
        Mixed,
        /// <summary>See SiBU</summary>
        Degraded
    }
}
