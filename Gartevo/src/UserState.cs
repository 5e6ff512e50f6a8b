/*
 * NA is zero, then New 1, Removed 2 and Updated 3.
 */
namespace Gartevo
{
    public enum UserState : byte
    {
        NA=0,  
        New,
        Removed,
        Updated    
    }
}
