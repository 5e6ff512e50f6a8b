using System;
using System.Device.Location;

namespace Gartevo.Events
{
    /// <summary>
    /// Train data. The bracketed tags are the telegram fields each value comes from.
    /// </summary>
    public class TrainEventArgs
    {
        public string ID { get; set; } //[TM] 
        public string SiBU_ID { get; set; }
        public string SiBU_IP { get; set; }
        public TrainType Type { get; set; } //[TP] ; Can be eCH: Shoterman freight, eCM: Mixed/convent. freight or ePS: Passenger
        public TrainStatus Status { get; set; }
        public int Lenght { get; set; } //[TL]
        public int LocoLenght { get; set; } //[TLL]
        public int WagonsQuantity { get; set; } //[WC]
        public bool Push { get; set; }
        public bool OnlyLoco { get; set; }
        public ObjDir Direction { get; set; } //By the tail and the driver pov
        public DateTime ArrDate { get; set; }
        public DateTime DepDate { get; set; }
        public GeoCoordinate GpsCuHeadPos { get; set; } //Head Current Position
        public double Speed { get; set; } //Speed, speed limit, speed pred... deslimede train
        public short TC_WhereIsTheHead { get; set; } //From which TC is receiving data

        /// <summary>
        /// GpsCuHeadPos is never null after construction; a new GeoCoordinate starts out Unknown.
        /// </summary>
        public TrainEventArgs()
        {
            GpsCuHeadPos = new GeoCoordinate() { };
        }

        /// <summary>
        /// The SiBU ID, type and direction keep their defaults.
        /// </summary>
        public TrainEventArgs(string sID, string sSibuIP, int iLenght)
        {
            ID = sID; //Train ID
            SiBU_IP = sSibuIP;
            Lenght = iLenght;
            GpsCuHeadPos = new GeoCoordinate() { }; 
        }
    }
}
