namespace Gartevo
{
    /// <summary>
    /// Zero is NoType; the route kinds follow from 1.
    /// </summary>
    public enum RoType : byte
    {
        /// <summary>NA</summary>
        NoType = 0,

        /// <summary>Simple Route.</summary>
        SR,
        /// <summary>Compound Route.</summary>
        MR,
        /// <summary>Overlap Route.</summary>
        OR
    }
}
