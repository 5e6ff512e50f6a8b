namespace Gartevo
{
    /// <summary>Indica el tipo de mantenimiento a realizar.</summary>
    public enum MaintType : byte
    {
        /// <summary>NA</summary>
        NoType = 0,
        /// <summary>Preventivo</summary>
        Preventive = 1,
        /// <summary>Correctivo</summary>
        Corrective = 2
    }
}
