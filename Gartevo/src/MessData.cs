/*
 * NA is zero and every later member takes the next implicit number, so inserting a member shifts
 * the values of all members after it.
 */
namespace Gartevo
{
    public enum MessData :byte
    {
        NA = 0,                 

        ElemData,
        RoData,
        TrainData,
        SibuData,
        ElemDataToSibu,
        RoDataToSibu,
        RacksServer,
        SibusServer,
        RackData,
        GPSData,
        UserData,
        TrainMeter,
        SimasServer,
        SimasData,
        SicomData,
        ClientsServer,
        ClientData,
        WagonsData
    };
}
