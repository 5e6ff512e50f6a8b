namespace Gartevo
{
    /// <summary>
    /// Values are implicit from zero, so stored values depend on declaration order; put new kinds
    /// at the end.
    /// </summary>
    public enum PicScr : byte
    {
        /// <summary>Has no type.</summary>
        NoType = 0,
        /// <summary>It is a component</summary>
        Component,
        /// <summary>It is a connectig device.</summary>
        Device,
        /// <summary>It is a activity</summary>
        Activity,
        /// <summary>It is a document</summary>
        Doc,
        /// <summary>It is a user</summary>
        User,
        /// <summary>It is a person</summary>
        Person
    }
}
