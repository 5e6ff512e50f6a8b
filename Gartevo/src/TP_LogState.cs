/*
 * Gives Spanish names to all six TP_State values. A cast keeps the number, so LIP_ON_Occupied (3)
 * becomes Pedal_Ocupado_LIP_On.
 */
namespace Gartevo
{
    public enum TP_LogState : byte
    {
        Pedal_Libre_LIP_Off = TP_State.LIP_OFF_Clear,
        Pedal_Libre_LIP_On = TP_State.LIP_ON_Clear,
        Pedal_Ocupado_LIP_Off = TP_State.LIP_OFF_Occupied,
        Pedal_Ocupado_LIP_On = TP_State.LIP_ON_Occupied,

        Sin_Datos = TP_State.NoData,

        Error = TP_State.Error     
    }
}
