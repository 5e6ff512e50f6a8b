/*
 * Starts at NoSubtype 9, so Track is 10 and Switch is 11.
 */
namespace Gartevo
{
    public enum TC_Type : byte
    {
        /// <summary>NA</summary>
        NoSubtype = 9,
        /// <summary>TC</summary>
        Track,
        /// <summary>casiTC</summary>
        Switch
    }
}
