/*
 * NA is zero, then OK 1, Removed 2 and ApproachingTheTarget 3.
 */
namespace Gartevo
{
    public enum MovAuthorization : byte
    {
        NA = 0,                 

        OK,
        Removed,
        ApproachingTheTarget
    };
}
