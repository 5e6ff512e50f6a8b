using System;
using System.Security.Cryptography;

namespace Gartevo
{
    /// <summary>
    /// Type data sended to sibu.
    /// Identifies the information type container inside message icstruction.cs and label instruction.cs.
    /// </summary>
    public enum SibuMessType: byte
    {
        /// <summary>
        /// The value tags which kind of payload a SiBU message carries, so sender and receiver must
        /// agree on these implicit numbers; append new kinds only at the end.
        /// </summary>
        NA = 0,

        /// <summary>Route state.</summary>
        RoState,
        /// <summary>Element state.</summary>
        ElemState,
        /// <summary>Start signal state.</summary>
        StartSignalState,
        /// <summary>Other signal state.</summary>
        OtherSignalState,
        /// <summary>Switch state.</summary>
        SwitchState,
        /// <summary>Train lenght.</summary>
        TrainLenght,
        /// <summary>Max Speed.</summary>
        MaxSpeed,
        /// <summary>Movement authorization.</summary>
        MovAuthorization,
        /// <summary>General Message.</summary>
        GenMess
    }
}
