/*
 * In values 0 to 3, bit 0 marks LIP on and bit 1 marks occupied.
 */
namespace Gartevo
{
    /// <summary>Estado del pedal.</summary>
    public enum TP_State : byte
    {
        LIP_OFF_Clear = 0,
        LIP_ON_Clear = 1,
        LIP_OFF_Occupied = 2,
        LIP_ON_Occupied = 3,

        NoData = 20,
        Error = 40
    }
}
