/*
 * Carries data about a rack together with its telegram. The default and IP constructors create a
 * Telegram typed Rack; the IP constructor also records whether the server disconnected.
 */
using System;
using System.Collections;

namespace Gartevo.Events
{
    public class RackEventArgs : EventArgs
    {
        public string Project { get; set; }
        public string Firmware { get; set; }
        public RackType Type { get; set; }
        public RackSubtype Subtype { get; set; }
        public string HW_Release { get; set; }
        public string PK { get; set; }
        public BitArray IndBits { get; set; }
        public Telegram Message { get; set; }
        public bool ServerDisconected { get; set; }

        public RackEventArgs()
        {
            DateTime oTime = DateTime.Now;
            // Message is null on a new object, so a Telegram is always created here.
            if (Message == null) Message = new Telegram(Trigger.Rack);

            Message.Date = oTime;
        }
        public RackEventArgs(string sIP, bool bServerDisc)
        {
            DateTime oTime = DateTime.Now;
            if (Message == null) Message = new Telegram(Trigger.Rack);

            Message.IP = sIP;
            Message.Date = oTime;
            ServerDisconected = bServerDisc;
        }
        /// <summary>
        /// Unlike the other constructors, this one types the passed Telegram as RackInd, changing
        /// the caller's object and its Date in place.
        /// </summary>
        public RackEventArgs(Telegram oMessage)
        {
            DateTime oTime = DateTime.Now;
            Message = oMessage;
            Message.Type = Trigger.RackInd;
            Message.Date = oTime;
        }
    }
}
