namespace Gartevo
{
    /// <summary>
    /// Zero is NA; each later member takes the next implicit value.
    /// </summary>
    public enum ObjDir : byte
    {
        NA = 0,

        Left,
        Right,
        Vertical,
        Horizontal,
        Up,
        Bottom,
        Clockwise,
        AntiClockwise
    }
}
