namespace Gartevo
{
    /// <summary>
    /// Shared enumerations, all stored as bytes so each value fits in one telegram byte.
    /// </summary>
    public enum GeoPosStatus : byte { Closed, Stopped, NoData, Disabled, HaveLoc, FixLoc }
    public enum WagonPart : byte { NA = 0, First, Last, Head, Tail }
    public enum WagonDir : byte { NA = 0, LTR, RTL }
    public enum TrackEndPoints : byte { NA = 0, A_Backward, C_Forward }
    public enum GeoPoint : byte { NA = 0, TCA, TCC, SWP, SWL, SWR }
    public enum CabType : byte { NA = 0, SI, MultiSI, SW, MultiSW }
    public enum ClientType : byte { NA = 0, Rack, SW_Rack, SI_Rack, SiBU }
    //6 Feb. Se añadió Wagons* debido a que no es posible utilizar lo del applicationSettings.
    public enum RackType : byte
    {
        /// <summary>
        /// The Wagons values encode the wagon count directly, from 20 to 100. The gaps in numbering
        /// are intentional, so values must not be renumbered.
        /// </summary>
        NA = 0, TrackSector = 1, Cabin = 2, SiCOM = 3, TrackArbiter = 4, SiBU = 5, Gateway = 6, TrainReceptor = 7,
        Wagons20 = 20, Wagons40 = 40, Wagons60 = 60, Wagons80 = 80, Wagons100 = 100
    }
    public enum RackSubtype : byte
    {
        /// <summary>
        /// Values are ordinal. Inserting a member shifts every later value and breaks any stored or
        /// transmitted subtype.
        /// </summary>
        NA = 0, RCA_1, RCA_2, RIE, RPV, TMDe, RV, Chinese, Argentina20, Argentina40, Argentina60, Argentina80, Argentina100, Argentina_CAB2NM_PLUS
    }
    public enum RackComState : byte { NA = 0, NotInit, CanBeConnected, AlreadyConnected, Connected, Disconnected }
    public enum RackDevsState : byte { NA = 0, Normal, Disabled, Unknown, NoData, Error }//NA when there's no indication change
    public enum HeadLinkState : byte { NA = 0, NotRequested, Requested, Accepted, Softwareless, AlreadyLaunched }
    public enum ElemClass : byte { NoType = 0, Logic, Virtual, Static, Real }
    public enum ElemType : byte { NoType = 0, TC, SW, SG, SI, ST, RI, RE, TP, TM }
    /// <summary>
    /// Name is fixed at 20, apart from the sequential parts.
    /// </summary>
    public enum ElemPart : byte { NoPart = 0, Base = 1, All = 2, Point = 3, Plus, Minus, Left, Right, Name = 20 }
    public enum LocType : byte { Highway = 0, Crossroad = 1, StationIn = 2, StationOut = 3, Close = 4 } //local
    /// <summary>
    /// States go in steps of 10.
    /// </summary>
    public enum ElemState : byte { Init = 10, NoData = 20, Any = 30, Error = 40 }
    public enum ClientUpdateDataType : byte { NA, All, Status, PushPull, Loco, Dir, NewGpsPos, CmdsGranted }
    /// <summary>
    /// Values are persisted and parsed by name in logs, so renaming a member breaks reading stored
    /// logs.
    /// </summary>
    public enum Trigger : byte { NoTrigger = 0, Elem, Cabin, Rack, RackInd, Cmd, StepCmd, Wagons, SiBU, SibuCmd, ClientCmd, Log, Simas, SimasCmd, Fs, SC, Timer }
    public enum TrainStatus : byte { NA, New, Updated, Held, Removed }
    public enum TrainType : byte { NA, ACE, ChineseFreight, ARGFreight }
    public enum Source : byte { Local, Server, Client }
    /// <summary>
    /// Palette is 20 and Status follows it at 21.
    /// </summary>
    public enum Misc : byte { NoType = 0, Mouse, DB, XML, NoControl, Palette = 20, Status }
    public enum Protocol : byte { NoType = 0, TCP, UDP, Simas = 20 }

    /// <summary>
    /// Parsed by name from database rows, so member names must stay stable, misspellings included.
    /// </summary>
    public enum Event:byte { NA=0, Connected, Non_Connected, AlreadyConnected, Disconnected, New, Updated, Removed, Located, Data, Ethernet, Requested, Established, Rejected, AlreadyLaunched, DissolutionRequested, Released, Authoritation, Unkown, ElemCmd, Syncro, Initializing, Ready, NoData, Disabled, SpeedOK, SpeedLimitExceeded, Outside, RackIndicationsChanged, Marked, Granted, Ungranted, Discrepancy }
    /// <summary>
    /// Tipo de registro de LOG
    /// </summary>
    /// <para>LogType.ComLocal ==> Log de comunicación (TCP-IP, COM) entre todos los programas de RALRODEX si Telegram.IP = "127.0.0.1", ej.: Tarjeta I/O que se comunica por COM con SiCOM</para>
    /// <para>LogType.Device ==> Log para dispositivos de terreno y de oficina. Ej.: Gabinetes, Armarios de vía, TrackMonitor, Tarjetas SiCOM and SW_Computer e incluso sensores si lo implementamos </para>
    ///<para>LogType.Train ==> Log para SiBU: trenes, Inicio cabinas, Reina, Operación Adelante...</para>
    /// <para>LogType.System ==> Log de almacenamiento de eventos del sistema: Pedido de ruta, Liberación de ruta, etc., que puede mostrar todos los log de LogType.ComLocal, LogType.Device y LogType.Train</para>
    /// <para>LogType.Error ==> Error lanzado por algún proceso de RALRODEX</para>
    public enum LogType : byte { NA = 0, ComServer = 1, ComClient = 2, Device = 3, Train = 4, System = 5, Error = 6 }
    /// <summary>
    /// EndsWish is spelt as it stands; callers match on the name.
    /// </summary>
    public enum ContentMode : byte { Contains, StartsWith, EndsWish, Equals }
    public enum SubscriptionType : byte { Subscribes, Unsubscribes }
    public enum HandlerType : byte { NoType = 0, ClientConnection, DataChanged, ClientDisconection, NewLog, All }
    public enum ActSubtype : byte { NoType = 0, TC, SW, SI, TP, TM, SiCOM, SiBU, AllComputers, RCAe, RIEe, RPVe, TMDe, RV, AllFieldRacks, AllTables, AllGPSDev }
    public enum WagonUpdtDataType : byte { NA, All, AddWagons, UpdateWagons, DelWagons, UpdatePosition, UpdateType }
    /// <summary>
    /// Mirrors RackComState but orders the states differently, so casting between the two by value
    /// is wrong.
    /// </summary>
    public enum DeviceState : byte { NA = 0, NotInit, Connected, Disconnected, AlreadyConnected, Broken }//idem RackComState
    public enum ObjectType : byte { NA = 0, Train, TrackSector, Cabin, SiBU }
    public enum ObjDir : byte { NA, Backwards, Forward, ToL1, ToL2, ToTr, ToTc, FromL1, FromL2, FromTr, FromTc }
}
