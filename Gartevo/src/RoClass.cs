using System.Security.Cryptography;

namespace Gartevo
{
    /// <summary>Class. </summary>
    public enum RoClass : byte
    {
        /// <summary>NA.</summary>
        NA = 0, 
        /// <summary>Simple</summary>
        Simple, 
        /// <summary>Compound</summary>
        Composed, 
        /// <summary>Routing.</summary>
        Routing,
        /// <summary>RAP.</summary>
        RAP 
    }
}
