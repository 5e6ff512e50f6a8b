using System;

namespace Gartevo.Events
{
    /// <summary>
    /// Simas event. The default and IP constructors use Trigger.Simas, while the telegram
    /// constructor uses SimasCmd.
    /// </summary>
    public class SimasEventArgs : EventArgs
    {
        //The client Update data type
        public ClientUpdateDataType UpdateType { get; set; }
        public Telegram Message { get; set; }

        public SimasEventArgs()
        {
            DateTime oTime = DateTime.Now;
            //temporal mientras se va migrando cada mensaje
            if (Message == null) Message = new Telegram(Trigger.Simas);

            Message.Date = oTime;
        }

        public SimasEventArgs(string sIP)
        {
            DateTime oTime = DateTime.Now;
            //temporal mientras se va migrando cada mensaje
            if (Message == null) Message = new Telegram(Trigger.Simas);

            Message.IP = sIP;
            Message.Date = oTime;
        }

        /// <summary>
        /// Retypes and re-dates the caller's telegram in place.
        /// </summary>
        public SimasEventArgs(Telegram oMessage)
        {
            DateTime oTime = DateTime.Now;
            oMessage.Type = Trigger.SimasCmd;
            Message = oMessage;
            Message.Date = oTime;
        }
    }
}
