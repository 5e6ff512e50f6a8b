/*
 * Carries a SiBU command as a Telegram typed SibuCmd, plus a TrainEventArgs in Train. Every
 * constructor creates Train, so Train is never null after construction.
 */
using System;

namespace Gartevo.Events
{
    public class SibuEventArgs : EventArgs
    {
        //The client Update data type
        public ClientUpdateDataType UpdateType { get; set; }
        //Operation cmd: request RO, exchange driver ...
        public OpCmd OpCmd { get; set; }
        public Telegram Message { get; set; }
        public TrainEventArgs Train { get; set;  }

        public SibuEventArgs() {
            DateTime oTime = DateTime.Now;
            //temporal mientras se va migrando cada mensaje
            if (Message == null) Message = new Telegram(Trigger.SibuCmd);
            if (Train == null) Train = new TrainEventArgs();

            Message.Date = oTime;
        }

        public SibuEventArgs(string sIP)
        {
            DateTime oTime = DateTime.Now;
            //temporal mientras se va migrando cada mensaje
            if (Message == null) Message = new Telegram(Trigger.SibuCmd);
            if (Train == null) Train = new TrainEventArgs();

            Message.IP = sIP;
            Message.Date = oTime;
        }
        /// <summary>
        /// The caller's Telegram is retyped to SibuCmd and redated in place.
        /// </summary>
        public SibuEventArgs(Telegram oMessage)
        {
            DateTime oTime = DateTime.Now;
            if (Train == null) Train = new TrainEventArgs();
            oMessage.Type = Trigger.SibuCmd;
            Message = oMessage;
            Message.Date = oTime;
        }
        /// <summary>
        /// This constructor and the TrainStatus one create no Telegram. Message stays null, so
        /// reading its members throws NullReferenceException.
        /// </summary>
        public SibuEventArgs(ClientUpdateDataType iUpdateType)
        {
            if (Train == null) Train = new TrainEventArgs();
            UpdateType = iUpdateType;
        }
        /// <summary>
        /// Only Train.Status is filled; UpdateType keeps its zero value, NA.
        /// </summary>
        public SibuEventArgs(TrainStatus iStatus)
        {
            if (Train == null) Train = new TrainEventArgs();
            Train.Status = iStatus;
        }
    }
}
