/*
 * Pairs a pin number with a SimCard id byte; both can be set after construction.
 */
namespace BralaVia
{
    public class SimCardPin
    {
        public byte PinNo { get; set; }
        public byte SimCardID { get; set; }

        public SimCardPin(byte iPinNo, byte iSimCardID)
        {
            PinNo = iPinNo;
            SimCardID = iSimCardID;
        }
    }
}
