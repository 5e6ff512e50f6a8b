/*
 * Object kinds are numbered by implicit increments from NoType 0, so Elem is 1 and Other is 17.
 */
namespace Gartevo
{
    public enum ObjType : byte
    {

        NoType = 0,

        Elem,
        Route,
        Train,
        Server,
        Client,
        FieldRack,
        Ethernet,
        GPS,
        User,
        Company,
        Role,
        RacksSim,
        LogFile,
        Computer,
        Tablet,
        Wagons,
        Other
    };
}
