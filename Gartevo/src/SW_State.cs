/*
 * Error falls at 3, right after Left, and NoData is 20.
 */
namespace Gartevo
{
    public enum SW_State : byte
    {
        Moving = 0,
        Right,
        Left,

        Error,

        NoProve,
        NoUpdated,
        Flanged,
        NoFlanged,

        NoData = 20
    }
}
