/*
 * Gives Spanish names to all four TM_State values; for example, Activated (1) becomes Activado.
 */
namespace Gartevo
{
    public enum TM_LogState : byte
    {
        Desactivado = TM_State.Desactivated,
        Activado = TM_State.Activated,
        
        Sin_Datos = TM_State.NoData,

        Error = TM_State.Error        
    }
}
