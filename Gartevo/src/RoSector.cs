/*
 * NN is zero, sectors A to K take 1 to 11, then Ring is 12 and Several 13.
 */
namespace Gartevo
{
    public enum RoSector: byte
    {
        NN = 0,
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        Ring,
        Several
    }

}
