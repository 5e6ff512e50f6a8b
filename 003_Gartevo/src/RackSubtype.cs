using System;

namespace Gartevo
{
    /// <summary>
    /// Zero is NA; the subtype values follow in declaration order.
    /// </summary>
    public enum RackSubtype : byte
    {
        NA = 0,

        /// <summary>RCVLe ó RPVe ó RZPe.</summary>
        Single,
        /// <summary>RCVLe.</summary>
        EscapeMaster,
        /// <summary>RCVLe.</summary>
        EscapeSlave       
    }
}
