using System.Security.Cryptography;

namespace Gartevo
{
    /// <summary>Role played by the element on the route.</summary>
    public enum RoElemRole : byte
    {
        /// <summary>NoData.</summary>
        NoData = 0,

        /// <summary>NoMarkedByRo.</summary>
        NoMarkedByRo = 1,
        /// <summary>OnRoute.</summary>
        OnRoute, 
        /// <summary>Approaching.</summary>
        Approaching, 
        /// <summary>Overrunning.</summary>
        Overrunning, 
        /// <summary>FlancProt.</summary>
        FlancProt, 
        /// <summary>StartSig.</summary>
        StartSig,
        /// <summary>Endelem.</summary>
        EndElem,
        /// <summary>LastTC.</summary>
        LastTC,
        /// <summary>OpenSI.</summary>
        OpenSI,
        /// <summary>CloseSI.</summary>
        CloseSI        
    }
}
