/*
 * Carries only NoData, Any and Error, at 20, 30 and 40.
 */
namespace Gartevo
{
    public enum SE_State : byte
    {
        NoData = 20,
        Any = 30,
        Error = 40
    }
}
