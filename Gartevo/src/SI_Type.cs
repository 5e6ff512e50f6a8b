namespace Gartevo
{
    /// <summary>Clase de las señales soportadas por el sistema.
    /// Distinta de la información del SiBU, que se despieza.
    /// </summary>
    public enum SI_Type : byte
    {
        /// <summary>NA</summary>
        NoSubtype = 0,     
        /// <summary>SI per.</summary>                                    
        SI,            
        /// <summary>SLA="Señal Luminosa de Avance", importante.</summary>                             
        SLA,                                                                       
        /// <summary>SLE="Señal Luminosa de Entrada", importante.</summary>                             
        SLE,                                                                       
        /// <summary>SBE="Señal de Baliza de Enclavamientos", importante.</summary>                   
        SBE
    }
}
