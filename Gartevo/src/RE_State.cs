/*
 * Has the same 20/30/40 values as LE_State, plus NO_STATE at zero.
 */
namespace Gartevo 
{
    public enum RE_State : byte
    {
        NO_STATE = 0,
        NoData = 20,
        Any = 30,
        Error = 40
    }
}
