/*
 * NA is 0, Clockwise 1 and AntiClockwise 2, the same numbering TC_Border uses.
 */
namespace Gartevo
{
    public enum RoDir: byte
    {
        NA = 0,

        /// <summary>Clockwise.</summary>
        Clockwise, 
        /// <summary>Anticlockwise.</summary>
        AntiClockwise
    }
}
