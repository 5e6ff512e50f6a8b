/*
 * Record for one pin: the number, denomination code and function are fixed at construction, while
 * State and Tag can change, with State starting true.
 */
namespace BralaVia
{
    public class CompPin
    {
        public byte PinNo { get; }
        public byte Den { get; }
        public string Function { get; }
        public bool State { get; set; }
        public string Tag { get; set; }

        public CompPin(byte iPinNo, byte iDen, string sFunc)
        {
            PinNo = iPinNo;
            Den = iDen;
            Function = sFunc;
            State = true;
        }
    }
}
