/*
 * NA is zero and the ten commands take 1 through 10.
 */
namespace Gartevo
{
    public enum OpCmd : byte
    {
        NA = 0,

        ME,
        DAI,
        DEI,
        MA,
        AIE,
        CIE,
        LIP,
        DLIP,
        AEA,
        DEA
    }
}
