/*
 * Values 0 to 3 are set explicitly, then NoData 20, Any 30 and Error 40, as in the other state
 * enums.
 */
namespace Gartevo
{
    public enum TC_State : byte
    {
        /// <summary>Occupied.</summary>
        Occupied = 0,

        /// <summary>Free.</summary>
        Clear = 1,

        OccupiedByLoop = 2,

        /// <summary>Free.</summary>
        AllLoopsClear = 3,

        NoData = 20,
        Any = 30,
        Error = 40
    }
}
