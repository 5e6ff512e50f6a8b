/*
 * NA is zero; the nine origins follow from 1 up to SibusMger at 9.
 */
namespace Gartevo
{
     public enum Origin : byte
     {
        NA = 0,

        SiCOM,
        SiBU,
        SiMAS,
        SiMoM,
        SiVRE,
        SiVIEWER,
        Client,
        SiRACK,
        SibusMger
     }
}
