namespace Gartevo
{
    public enum SubscriptionType : byte
    {
        /// <summary>
        /// AllData is last and stands for every other kind; the values are implicit from NoType at
        /// zero.
        /// </summary>
        NoType = 0,

        /// <summary>LogFile.</summary>
        Log,

        /// <summary>ServerDxp.</summary>
        Server,

        /// <summary>Data Elements (Elems).</summary>
        Elements,

        /// <summary>FieldRacks (Racks).</summary>
        Racks,

        /// <summary>Data Routes (RoEntity).</summary>
        Routes,

        /// <summary>Data Trains (TrainEntity).</summary>
        Trains,

        /// <summary>Data SiBUs (SiBuEntity).</summary>
        SiBUs,

        /// <summary>All ms data: ON, OFF, SERVER, LOG, ELEMS,...</summary>
        AllData
    }
}
