/*
 * Red 0 through NoUpdated 6 run in order, then NoData 20, Any 30 and Error 40, values the other
 * state enums reuse.
 */
namespace Gartevo
{
    public enum SG_State : byte
    {
        Red = 0,
        White,
        RW,
        BRW,
        Off,
        FP,
        NoUpdated,

        NoData = 20,
        Any = 30,

        Error = 40
    }
}
