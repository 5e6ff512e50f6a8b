/*
 * Holds one received telegram. AddData stores the raw semicolon-separated text, takes its first
 * field as the head, builds a body and picks a checksum field. A static position counter grows
 * with every construction and can be read, set or zeroed through any instance.
 */
using System;

namespace Gartevo.Events
{
    public class Telegram
    {
        protected static int miPos;

        public DateTime Date { get; set; }
        public string TelHead { get; set; }
        public string TelBody { get; set; }
        public string Data { get; set; }
        public string Checksum { get; set; }
        public string Den { get; set; }
        public Trigger Type { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        protected bool IsBeingProcessed {  get; set; }

        public Telegram(Trigger iType)
        {
            Date = DateTime.Now;
            Type = iType;
            miPos++;
            IsBeingProcessed = false;
            Port = 0;
        }

        public Telegram(string sDen, Trigger iType, string sIP)
        {
            Date = DateTime.Now;
            Den = sDen;
            Type = iType;
            IP = sIP;
            miPos++;
            IsBeingProcessed = false;
            Port = 0;
        }
        /// <summary>
        /// Reads and writes the static counter, so setting it on one Telegram changes Pos for all
        /// of them.
        /// </summary>
        public int Pos
        {
            get { return miPos; }
            set { miPos = value; }
        }
        /// <summary>
        /// The assigned value is ignored; any assignment sets the shared counter to zero.
        /// </summary>
        public int ResetPos
        {
            set { miPos = 0; }
        }
        public string Time
        {
            get
            {
                // Formats as hours:minutes:seconds:milliseconds; for example, 9 h 5 min 3 s 42 ms
                // gives "09:05:03:042".
                return Date.Hour.ToString("00") + ":" + Date.Minute.ToString("00") + ":" + Date.Second.ToString("00") + ":" + Date.Millisecond.ToString("000");
            }
        }
        /// <summary>
        /// Stores the whole received string, splits its head and body and returns the stored string
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="iBodyLeng"></param>
        /// <returns></returns>
        public string AddData(string sData, int iBodyLeng)
        {
            Data = sData;
            string[] sSplitValues = sData.Split(';');
            TelHead = sSplitValues[0];
            // Joins every field except the last two, each followed by ";", head included. For
            // example, "[ES];12;A1;" splits into "[ES]", "12", "A1" and "", so TelBody gains
            // "[ES];12;" and Checksum becomes "A1". TelBody is appended to, so a second call on
            // the same Telegram extends it.
            for (int iParam = 0; iParam < sSplitValues.Length - 2; iParam++) TelBody = TelBody + sSplitValues[iParam] + ";"; //not modifies original cause returns the split string

            GetChecksum(sSplitValues);
            return Data;
        }
        private void GetChecksum(string[] sValues)
        {
            switch (TelHead)
            {
                case Cons.HEAD_RACK_ALLDATA: //No Checksum for whole
                    Checksum = "";
                    break;
                default:
                    // The checksum is the field before the last one; fewer than three fields, as
                    // in "X;Y", leave it empty.
                    if (sValues.Length - 2 > 0)
                    {
                        Checksum = sValues[sValues.Length - 2].ToUpper();
                    }
                    else { Checksum = ""; }
                    break;
            }
        }
    }
}
