// Stand-in for System.Device.Location.GeoCoordinate (.NET Framework's System.Device, which Mono
// lacks). It holds only what Gartevo calls: the parameterless constructor.
namespace System.Device.Location
{
    public class GeoCoordinate
    {
    }
}
