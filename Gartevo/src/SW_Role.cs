namespace Gartevo
{
    /// <summary>Has role, this role is for Rejected Routes</summary>
    public enum SW_Role : byte
    {
        /// <summary>NA</summary>
        NA = 0,
        /// <summary>Single</summary>
        Single,
        /// <summary>Master</summary>
        EscapeMaster,
        /// <summary>Slave</summary>
        EscapeSlave
    }
}
