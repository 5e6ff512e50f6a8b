/*
 * Spanish names reuse all seven SI_State numbers, so a cast keeps the value: NoData (20) becomes
 * Sin_Datos.
 */
namespace Gartevo
{
    public enum SI_LogState : byte
    {
        No_Protegido = SI_State.NoProtected,
        Protegido = SI_State.Protected,
        No_Protegido_IncidenciaTec = SI_State.NoProtectedTechInc,
        Protegido_IncidenciaTec = SI_State.ProtectedTechInc,
        No_Actualizado = SI_State.NoUpdated,
        Sin_Datos = SI_State.NoData,
        
        Error = SI_State.Error
    }
}
