namespace Gartevo
{
    public enum Source : byte
    {
        NA = 0,

        /// <summary>
        /// The emulated racks lie between RIEe and SiMAS, so their values fall in the middle of the
        /// sequence; inserting a member moves every later value.
        /// </summary>
        SiCOM,
        SiBU,
        Rack,
        RCAe,
        RIEe,
        //Racks emuladores
        RPVe,
        RZPe,
        RCVLe,
        
        SiMAS,
        SiMoM,
        SiVRE,
        SiPEX,
        SiVIEWER,
        Client,
        SiRACK
    }
}
