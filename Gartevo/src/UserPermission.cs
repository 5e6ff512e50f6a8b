/*
 * NA is zero, and Admin 1 through NonGranted 4 follow in order.
 */
namespace Gartevo
{
    public enum UserPermission : byte
    {
        NA=0,
        Admin,
        WriteRead,
        ReadOnly,
        NonGranted
    }
}
