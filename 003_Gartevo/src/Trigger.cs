namespace Gartevo
{
    /// <summary>
    /// Records what caused a change; the values are implicit, so new triggers go at the end.
    /// </summary>
    public enum Trigger : byte
    {
        NA = 0,

        OpCmd,
        OpInput,
        ClientRequest,
        RackCmd,
        RackInd,
        SicomCmd,
        SibuCmd,
        SibuInd,
        GPS_Data,
        ReadFromDB,
        StatusChanged,
        ApplicationON,
        ApplicationOFF,
        StateChanged,
        StatesInit,
        ReadFromDataDll,
        ReadFromConfigFile,
        LocalControl,
        DateChanged,
        SimasCmd,
        SimasInd,
        ClientCmd,
        ClientInd
    }
}
