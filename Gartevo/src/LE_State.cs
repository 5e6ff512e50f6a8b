/*
 * Holds only the shared NoData 20, Any 30 and Error 40 values.
 */
namespace Gartevo 
{
    public enum LE_State : byte
    {
        NoData = 20,
        Any = 30,
        Error = 40
    }
}
