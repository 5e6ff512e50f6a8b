/*
 * NoLoc 0 through BlueLamp 16 are consecutive, and Name is pinned at 20, so no member takes 17 to
 * 19.
 */
namespace Gartevo
{
    public enum SymbLoc : byte
    {
        NoLoc = 0,
        Base,
        All,

        BaseSymbPlus,
        BaseSymbMinus,
        BaseSymbUndef,

        LockSymb,
        Point,

        Plus,
        Minus,
        Key,
        Copy1,
        Copy2,
        Copy3,
        Copy4,
        Copy5,
        BlueLamp,

        Name = 20
    }
}
