namespace Gartevo
{
    /// <summary>
    /// Zero is NA; Other comes last, at 4.
    /// </summary>
    public enum TrainType : byte
    {
        /// <summary>NA</summary>
        NA = 0,
        /// <summary>Train is locomotive.</summary>
        Freight,
        /// <summary>Train is AVE, Euromed,...</summary>
        Passengers,
        /// <summary>Train is a single wagon.</summary>
        Wagons,
        /// <summary>No defined.</summary>
        Other        
    };
}
