/*
 * Spanish names reuse all nine SW_State numbers, so a cast keeps the value: Left (2) becomes
 * A_Izquierdas.
 */
namespace Gartevo
{
    public enum SW_LogState : byte
    {
        En_Movimiento = SW_State.Moving,
        A_Derechas = SW_State.Right,
        A_Izquierdas = SW_State.Left,
        Error = SW_State.Error,
        No_Comprueba = SW_State.NoProve,
        No_Actualizado = SW_State.NoUpdated,
        Embridada = SW_State.Flanged,
        No_Embridada = SW_State.NoFlanged,

        Sin_Datos = SW_State.NoData
    }
}
