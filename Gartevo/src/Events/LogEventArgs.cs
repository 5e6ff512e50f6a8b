/*
 * Describes one log record, built from live data, from a database row or from a plain text line.
 * Each constructor takes a Number from a static sequence and sets Date. The AlreadyShown,
 * AlreadySavedInDB and AlreadyWrittenInREF flags record which outputs the record has already
 * reached.
 */
using System;

namespace Gartevo.Events
{
    public class LogEventArgs
    {
        /// <summary>
        /// Shared by all instances and incremented once per construction, so the first record gets
        /// 0 and the numbers keep growing for the life of the process.
        /// </summary>
        private static int Seq { get; set; }

        public int Number { get; set;}
        public Source Src { get; }
        public LogType miLogType { get; }
        public int ObjectId { get; }
        public ObjType miObjType { get; }
        public byte ObjSubtypeId { get; }
        public string ObjSubtype { get; set; }
        public string ObjDen { get; }
        public byte ObjStateId { get; }
        public string ObjState { get; set; }
        public Trigger miTrigger { get; }
        public Event miEvent { get; }
        public string Message { get; set; }
        public string TracerCode { get; }
        public string Ref { get; set; }
        public DateTime Date { get; set; }
        public bool AlreadyShown { get;  set;}
        public bool AlreadySavedInDB { get;  set;}
        public bool AlreadyWrittenInREF { get;  set;}
        public bool ToBeShown { get;  set;}
        public bool ToForceSaving { get; }

        public string Tag { get; }
        public string IP { get; }
        /// <summary>
        /// *Retorno de datos ARG independientemente de la oper. Solo se usa cuando AlreadySavedInDB y AlreadyWrittenInREF son true.
        /// </summary>
        public string CompleteMess { get; set; }

        /// <summary>
        /// Builds a default record with no object data, marked to be shown but not yet shown, saved
        /// or written.
        /// </summary>
        public LogEventArgs() 
        { 
            Number = Seq++;
            Date = DateTime.Now;
            ToBeShown = true;
            AlreadyShown = false;
            AlreadySavedInDB = false;
            AlreadyWrittenInREF = false;
        } 
        /// <summary>
        /// Live record without subtype and state texts: ObjSubtype and ObjState stay null and can
        /// be set later.
        /// </summary>
        public LogEventArgs(Source iSource, LogType iLogType, ObjType iObjType, byte iObjSubtypeId, string sObjDen, int iObjId, byte iObjStateId, Trigger iTrigger, Event iEvent, string sData, string sIP, string sMessage, string sTracerCode = "", bool bToBeShown = true, bool bToForceSave = false)
        {
            Number = Seq++;
            Date = DateTime.Now;
            Src = iSource;
            miLogType = iLogType;
            miObjType = iObjType;
            ObjSubtypeId = iObjSubtypeId;
            ObjectId = iObjId;
            ObjStateId = iObjStateId;
            miTrigger = iTrigger;
            miEvent = iEvent;
            Tag = sData;
            IP = sIP;
            Message = sMessage;
            TracerCode = sTracerCode;
            ObjDen = sObjDen;
            ToForceSaving = bToForceSave;
            ToBeShown = bToBeShown;
            // A record created with bToBeShown false starts marked as already shown.
            AlreadyShown = !bToBeShown ;
            AlreadySavedInDB = false;
            AlreadyWrittenInREF = false;
        }
        /// <summary>
        /// Same as the previous constructor, but also stores the subtype and state texts; here
        /// sTracerCode has no default value.
        /// </summary>
        public LogEventArgs(Source iSource, LogType iLogType, ObjType iObjType, byte iObjSubtypeId, string sObjSubtype, string sObjDen, int iObjId, byte iObjStateId, string sObjState, Trigger iTrigger, Event iEvent, string sData, string sIP, string sMessage, string sTracerCode, bool bToBeShown = true, bool bToForceSave = false)
        {
            Number = Seq++;
            Date = DateTime.Now;
            Src = iSource;
            miLogType = iLogType;
            miObjType = iObjType;
            ObjSubtypeId = iObjSubtypeId;
            ObjSubtype = sObjSubtype;
            ObjectId = iObjId;
            ObjStateId = iObjStateId;
            ObjState = sObjState;
            miTrigger = iTrigger;
            miEvent = iEvent;
            Tag = sData;
            IP = sIP;
            Message = sMessage;
            TracerCode = sTracerCode;
            ObjDen = sObjDen;
            ToForceSaving = bToForceSave;
            ToBeShown = bToBeShown;
            AlreadyShown = !bToBeShown ;
            AlreadySavedInDB = false;
            AlreadyWrittenInREF = false;
        }
        /// <summary>
        /// Builds a record from a message only, with the same flag defaults as the parameterless
        /// constructor.
        /// </summary>
        public LogEventArgs(string sMessage)
        { 
            Number = Seq++;
            Date = DateTime.Now;
            Message = sMessage;
            ToBeShown = true;
            AlreadyShown = false;
            AlreadySavedInDB = false;
            AlreadyWrittenInREF = false;
        }

        /// <summary>
        /// Utilizado para recuperar los registros almacenados en la DB.
        /// </summary>
        /// <param name="sDate"></param>
        /// <param name="sSrc"></param>
        /// <param name="sLogType"></param>
        /// <param name="sObjDen"></param>
        /// <param name="sObjId"></param>
        /// <param name="sObjState"></param>
        /// <param name="sEvent"></param>
        /// <param name="sMess"></param>
        public LogEventArgs(string sDate, string sSrc, string sLogType, string sObjDen, string sObjId, string sObjState, string sEvent, string sMess) 
        {
            Number = Seq++;
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read.
            Date = Convert.ToDateTime(sDate);
            ToBeShown = true;
            AlreadyShown = false;
            // Rows read back are marked as already saved and written; only AlreadyShown stays
            // false.
            AlreadySavedInDB = true;
            AlreadyWrittenInREF = true;
            // Enum.Parse accepts a member name or number and is case-sensitive: "Server" and "1"
            // both give Source.Server, while "server" throws ArgumentException.
            Src = (Source)Enum.Parse(typeof(Source), sSrc);
            miLogType = (LogType)Enum.Parse(typeof(LogType), sLogType);
            // Convert.ToInt32 turns null into 0 and throws FormatException on non-numeric text.
            ObjectId = Convert.ToInt32(sObjId);
            ObjState = sObjState;
            ObjDen = sObjDen;
            miEvent = (Event)Enum.Parse(typeof(Event), sEvent);
            Message = sMess;
            TracerCode = "";
        }

        /// <summary>
        /// Utilizado para agregar las líneas de registro en texto plano como un LogEventArgs
        /// sMess = sDate + sLogType + sObjId + sObjState + sEvent + sMess
        /// </summary>
        /// <param name="sMess"></param>
        public LogEventArgs(DateTime oTime, string sMess)
        {
            // For a plain text line only Number, Date and CompleteMess are set; every flag,
            // ToBeShown included, keeps its false default, and the enum properties keep the value
            // zero.
            Number = Seq++;
            Date = oTime;
            CompleteMess = sMess;
        }
    }
}
