namespace Gartevo
{
    /// <summary>
    /// Rack type values are implicit from 1 after NA.
    /// </summary>
    public enum RackType : byte
    {
        NA = 0,

        RCAe,
        RIEe,
        RV,
        RCVLe,
        RPVLCe,
        RZPe,
        TMDe
    }
}
