namespace Gartevo
{
    /// <summary>
    ///  Clase de las señales soportadas por el sistema.
    ///  Distinta de la información del SiBU, que se despieza.
    /// </summary>
    public enum SG_Type : byte
    {
        /// <summary>RW per.</summary>                           
        NoSubtype = 12, 
        /// <summary>RW importante.</summary>                            
        RW,                                                                               
        /// <summary> Óptica RW + óptica RR.</summary>                           
        RR
    }
}
