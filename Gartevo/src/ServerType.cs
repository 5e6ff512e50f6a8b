namespace Gartevo
{
    /// <summary>
    /// Zero is NA; Racks is 1 and SiBUs is 2.
    /// </summary>
    public enum ServerType : byte
    {
        /// <summary>Has no type.</summary>
        NA = 0,

        /// <summary>RacksServer</summary>
        Racks,

        /// <summary>SibuServer</summary>
        SiBUs
    }
}
