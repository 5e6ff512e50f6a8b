/*
 * Zero-based ordinals: First is 0, Second 1 and Third 2, with no NA member.
 */
namespace Gartevo
{
    public enum RoNo : byte
    {
        First = 0,
        Second,
        Third
    }
}
