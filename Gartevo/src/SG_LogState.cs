/*
 * Gives each SG_State number a Spanish name, so a cast keeps the value: SG_State.Red (0) becomes
 * Rojo. All ten SG_State members are covered.
 */
namespace Gartevo
{
    public enum SG_LogState : byte
    {
        Rojo = SG_State.Red,
        Blanco = SG_State.White,
        Rojo_Blanco = SG_State.RW,
        RojoIntermitente_Blanco = SG_State.BRW,
        Apagado = SG_State.Off,
        PF = SG_State.FP,
        No_Actualizado = SG_State.NoUpdated,
        Sin_Datos = SG_State.NoData,
        Cualquiera = SG_State.Any,
        
        Error = SG_State.Error
    }
}
