namespace Gartevo
{
    //AGUJEROS: Automatico, inverso, CPR/APR, CPL/APL
    //No enclavamos CPR/APR, CPL/APL, sino que enclavamos la doble estrella; en el SiBU sí.

    /// <summary>Geometric topological policy.</summary>
    public enum SW_GeoType : byte
    {
        /// <summary>NA. </summary>
        NA = 0,
        
        /// <summary>Approaching left.</summary>
        APL,
        /// <summary>Approaching right.</summary>
        APR,
        /// <summary>Crossed prot. left.</summary>
        CPL,
        /// <summary>Crossed prot. right.</summary>
        CPR,
        /// <summary>Automatic.</summary>
        Authomatic,
        /// <summary>Reversal switch.</summary>
        Reverse
    }
}
