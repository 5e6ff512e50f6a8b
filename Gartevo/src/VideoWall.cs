/*
 * One is 0, Two 1, Full 2 and Max 3, and NN is set apart at 20.
 */
namespace Gartevo 
{
    public enum VideoWall : byte
    {
        One = 0,
        Two,
        Full,
        Max,
        NN = 20
    }
}
