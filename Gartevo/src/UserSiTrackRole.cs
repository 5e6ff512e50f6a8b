/*
 * NA is zero and the four roles take 1 to 4; msUser.RoleId uses this type.
 */
namespace Gartevo
{
    public enum UserSiTrackRole : byte
    {
        NA=0,
        Operador,
        Manager,
        Norvevo,
        Gartevo
    }
}
