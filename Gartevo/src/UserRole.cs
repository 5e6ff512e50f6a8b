/*
 * NA is zero, and SuperAdmin 1 through Guess 5 follow in order.
 */
namespace Gartevo
{
    public enum UserRole : byte
    {
        NA=0,
        SuperAdmin,
        Financial,
        Admin,
        User,
        Guess
    }
}
