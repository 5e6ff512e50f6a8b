/*
 * Gives Spanish names to TC_State values. AllLoopsClear (3) has no counterpart, so casting it
 * yields an unnamed value.
 */
namespace Gartevo
{
    public enum TC_LogState : byte
    {
        Ocupado = TC_State.Occupied,
        Libre = TC_State.Clear,
        Ocupado_Por_Lazo = TC_State.OccupiedByLoop,

        Sin_Datos = TC_State.NoData,
        Cualquiera = TC_State.Any,

        Error = TC_State.Error
    }
}
