/*
 * Builds the event data for a client command. Every constructor ends with a Telegram whose Type is
 * ClientCmd and whose Date is the construction time. The subscription constructor also records the
 * subscription change and the handler it concerns.
 */
using System;
using System.Linq;

namespace Gartevo.Events
{
    public class ClientEventArgs : EventArgs
    {
        //Request the client Update data
        public ClientUpdateDataType UpdateType { get; set; }
        //Request to Subscrite to data changes
        public SubscriptionType Subscription { get; set; }
        public HandlerType Handler { get; set; }
        public Telegram Message { get; set; } 

        /// <summary>
        /// On a new object Message is still null, so this and the other default-style constructors
        /// always create a fresh Telegram, which also advances Telegram's shared position counter.
        /// </summary>
        public ClientEventArgs()
        {
            DateTime oTime = DateTime.Now;
            //temporal mientras se va migrando cada mensaje
            if (Message == null) Message = new Telegram(Trigger.ClientCmd);

            Message.Date = oTime;
        }

        public ClientEventArgs(string sIP)
        {
            DateTime oTime = DateTime.Now;
            if (Message == null) Message = new Telegram(Trigger.ClientCmd);

            Message.IP = sIP;
            Message.Date = oTime;
        }

        /// <summary>
        /// The passed Telegram is changed in place: its Type becomes ClientCmd and its Date is
        /// overwritten, and a null argument throws NullReferenceException.
        /// </summary>
        public ClientEventArgs(Telegram oMessage)
        {
            DateTime oTime = DateTime.Now;
            oMessage.Type = Trigger.ClientCmd;
            Message = oMessage;
            Message.Date = oTime;
        }

        public ClientEventArgs(SubscriptionType iSubscription, HandlerType iHandler = HandlerType.All)
        {
            DateTime oTime = DateTime.Now;
            if (Message == null) Message = new Telegram(Trigger.ClientCmd);

            Message.Date = oTime;
            Subscription = iSubscription;
            Handler = iHandler;
        }
    }
}
