/*
 * States run from 0 to 4, then NoData 20 and Error 40; there is no Any.
 */
namespace Gartevo
{
    public enum SI_State : byte
    {
        NoProtected = 0,
        Protected,
        NoProtectedTechInc,
        ProtectedTechInc,
        NoUpdated,

        NoData = 20,

        Error = 40
    }
}
