/*
 * Because Key is 0, each CopyN has value N; for example, Copy9 is 9.
 */
namespace Gartevo
{
    public enum SI_Copy : byte
    {
        /// <summary>Has no available copy.</summary>
        Key = 0,
        Copy1,
        Copy2,
        Copy3,
        Copy4,
        Copy5,
        Copy6,
        Copy7,
        Copy8,
        Copy9
    }
}
