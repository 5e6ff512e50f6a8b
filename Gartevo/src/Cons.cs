using System.Data.SqlTypes;
using System.Windows.Forms;

namespace Gartevo
{
    /// <summary>
    /// System-wide constants shared by all programs.
    /// </summary>
    public static class Cons
    {
        //Const values
        public const bool OFF = false; //Used for SW and SI direction
        public const bool ON = true;

        /// <summary>
        /// Half the width of a rail-end element.
        /// </summary>
        public const int XOFFSET = 160;//Es la mitad del elemento que representa el extremo del riel en el SQL.db
        /// <summary>
        /// For Main MAP forms, the client needs 60 seconds to get ALL the Data.
        /// </summary>
        public const int SECSCREEN_OFFSET = 30000; //Will be the screen offset for the second window, to divide the whole scenery in 2 and realize smaller subscriptions

        /// <summary>
        /// The sentinel -1 marks a missing element, because valid IDs are not negative.
        /// </summary>
        public const int NO_SI = -1;
        public const int NO_TC = -1;
        public const int NO_SW = -1;

        /// <summary>
        /// Starting image indices per element type. The ranges must not overlap.
        /// </summary>
        public const int MIN_SW_OFFSET = 50; //Initial picture of SWs is 50+
        public const int MIN_SI_OFFSET = 100; //Initial picture of SIs is 100-129
        public const int MIN_TP_OFFSET = 140; //Initial picture of STs is 140-149
        public const int MIN_TM_OFFSET = 150; //Initial picture of TMs is 150-159
        /// <summary>
        /// Set to 158 although TC images start at 160, since 160 to 219 are railway points.
        /// </summary>
        public const int MIN_TC_OFFSET = 158; //Initial picture of TCs is 160+, knowing that the RailWayPoints are 160-219, so...
        public const int MIN_SG_OFFSET = 300; //Initial picture of SGs is 300+
        public const int MIN_LOGICELEM_OFFSET = 500; //Initial picture of Logic elements image like INTERLOCKING, COUPLING, etc... is 500-520

        /// <summary>
        /// All offsets in current version are writen in Sql Database
        /// </summary>
        public const int MROffset = 0;
        public const int SROffset = 0;
        public const int OROffset = 0;

        //RALRODEX ring offsets below
        public const int RO_SECTOR_A_OFFSET = 0;
        public const int RO_SECTOR_B_OFFSET = 13;
        public const int RO_SECTOR_C_OFFSET = 25;
        public const int RO_SECTOR_D_OFFSET = 67;
        public const int RO_SECTOR_E_OFFSET = 80;
        public const int RO_SECTOR_F_OFFSET = 91;

        //Diferentes sectores para la RO de TrainTest del SC
        public const int RO_SECTOR_G_OFFSET = 0;
        public const int RO_SECTOR_H_OFFSET = 0;
        public const int RO_SECTOR_I_OFFSET = 0;
        public const int RO_SECTOR_J_OFFSET = 0;
        public const int RO_SECTOR_K_OFFSET = 0;

        public const int MAX_MONITORS = 2;
        public const int SYMB_WIDTH = 12;
        public const int SYMB_HEIGH = 12;
        public const int MON1_WIDTH = 1609;
        public const int MON1_HEIGH = 769;
        public const int MON2_WIDTH = 1909;
        public const int MON2_HEIGH = 769;

        public const int HOR_SPLIT = 294;
        public const int VER_SPLIT = 795;
        /// <summary>
        /// Speed thresholds. NOLIMIT_SPEED is a value above any real limit.
        /// </summary>
        public const int MAX_SPEED = 50;
        public const int LIMIT_SPEED = 250;
        public const int NOLIMIT_SPEED = 1000;

        //Routing Indicator
        public const string RI_DISABLED = "";
        /// <summary>
        /// Two-letter indicator colour codes. An empty string means disabled.
        /// </summary>
        public const string RI_OFF = "BB";
        public const string RI_LAUNCHINGRO = "BY";
        public const string RI_ROUTEOK = "BG";
        public const string RI_RELRO = "BR";

        //SW Command 
        public const string SW_TOMOVE_CMD = "a9";
        public const string SW_TOMOVE_TXCMD = "Mover";
        public const string SW_CAM_ON_CMD = "e3";

        //SI AB/C Command 
        public const string SI_CLOSE_CMD = "a9";
        public const string SI_CLOSE_TXCMD = "Cerrar";
        public const string SI_OPEN_CMD = "b0";
        public const string SI_OPEN_TXCMD = "Abrir";

        //TPG Command 
        public const string TP_BLUE_LAMP_ON_CMD = "a9";
        public const string TP_SG_ON_TXCMD = "ON";
        public const string TP_BLUE_LAMP_OFF_CMD = "b0";
        public const string TP_SG_OFF_TXCMD = "OFF";

        /// <summary>
        /// Keep-alive request and reply. The reply text is also the queue key that stops a
        /// duplicate task from being queued.
        /// </summary>
        public const string KEEP_ALIVE_TEL = "c1"; //Command by the client to get a keepalive answer from the server
        public const string KEEP_ALIVE_TXTEL = "Vida"; //The answer by the server (and also the internal QUEUE message to avoid repeating the same task)

        //ESSENTIAL CODES ON EVENT TELEGRAM
        public const string REFRESH_NAME_CMD = "d2";
        public const string SI_CAM_ON_CMD = "e3";
        public const string HEAD_DIS_CLIENT = "[DS]";
        public const string HEAD_ELEM_STATE = "[ES]";
        public const string HEAD_RO_STATE = "[RS]";

        /// <summary>
        /// Rack full data is framed by BRD and ERD with no brackets, and it carries no checksum
        /// (see Telegram.GetChecksum).
        /// </summary>
        public const string HEAD_RACK_ALLDATA = "BRD";
        public const string TAIL_RACK_ALLDATA = "ERD";
        public const string HEAD_RACK_DATACHANGED = "[RDC]";
        public const string HEAD_RACK_DISCONNECTED = "[RD]";
        /// <summary>
        /// Unbracketed rack heads; matching is exact, so brackets must not be added.
        /// </summary>
        public const string HEAD_RACK_STATE = "ES";
        public const string HEAD_RACK_IND = "RI";
        public const string HEAD_TRAIN_METER_ID = "[TM]";
        public const string HEAD_TRAIN_LENGHT = "[TL]";
        public const string HEAD_RACK_UNKNOWN_TEL = "II";
        public const string HEAD_SIBU_ALLDATA = "[UAD]";
        public const string HEAD_SIBU_DATACHANGED = "[UDC]";
        public const string HEAD_SIBU_DISCONNECTED = "[UD]";
        public const string HEAD_SIBU_TRAIN_PUSHPULL = "[UPP]";
        public const string HEAD_SIBU_ONLY_LOCO = "[UOL]";
        public const string HEAD_SIBU_DIR = "[UTD]";
        public const string HEAD_SIBU_OPCMD = "[UOC]";
        public const string HEAD_SIBU_REQUEST_RO = "[URR]";
        public const string HEAD_SIBU_GPSPOS = "[UGP]";
        /// <summary>
        /// The body holds the wagon ID, the TC ID, and pairs of head and tail ends.
        /// </summary>
        public const string HEAD_SIBU_SPLIT_WAGONS = "[USW]";//[USW];W0001;TC_ID;{IDA1H/IDA1T,IDA2H/IDA2T}DataVacio0; Formamos los grupos de dos y enviamos la trenca en la que se encuentra el divisor y el extremo en el que se creó la división y un TrainLength.
        public const string HEAD_SIBU_WAGONS_DIR = "[UWD]";
        public const string HEAD_SIBU_WAGONS_REMOVED = "[UWR]";//Los vagones se les quitó un extremo
        public const string HEAD_SIBU_WAGONS_MERGED = "[UWM]";//Los vagones se le unió
        public const string HEAD_RO_STARTSG = "[RSS]";
        public const string HEAD_RO_OTHERSG = "[ROS]";
        public const string HEAD_RO_SW = "[RPS]";

        //Rack-SiBU HEADS
        public const string HEAD_SIBU_CMD = "[UGC]";
        public const string HEAD_TRAIN_ADDED = "[TA]";
        public const string HEAD_TRAIN_DATACHANGED = "[TDC]";
        public const string HEAD_TRAIN_REMOVED = "[TR]";

        public const string HEAD_SIMAS_DATA = "[MAD]";
        public const string HEAD_SIMAS_DISCONNECTED = "[MD]";

        public const string HEAD_CLIENT_DATA = "[CAD]";
        public const string HEAD_CLIENT_DATACHANGED = "[CDC]";
        public const string HEAD_CLIENT_DISCONNECTED = "[CD]";
        public const string HEAD_CLIENT_SUBSCRIBE_DATA = "[CSD]";
        public const string HEAD_CLIENT_UNSUBSCRIBE_DATA = "[CUD]";
        public const string HEAD_SERVER_DATA_REQUEST = "[SDR]";
        public const string HEAD_LOG_DATA = "[LOG]";

        //IP and PORT CONST
        public const string TCP_IP_ELEMCOMMONBLOQ = "192.168.1.";
        public const string TCP_IP_SIBUCOMMONBLOQ = "192.168.1.";
    }
}
