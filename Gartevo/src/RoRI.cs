/*
 * Has only Start 0 and End 1 and no NA member, so default(RoRI) is Start.
 */
namespace Gartevo
{
    public enum RoRI : byte
    {
        Start = 0,
        End
    }

}
