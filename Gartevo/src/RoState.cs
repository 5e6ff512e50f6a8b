namespace Gartevo
{
    /// <summary>
    /// Values are implicit and in declaration order. Launching through Established goes through
    /// Step1 to Step5 in turn, so inserting a member shifts the values of the later states.
    /// </summary>
    public enum RoState : byte
    {
        /// <summary>Inactive.</summary>
        Inactive=0,
        /// <summary>Launching.</summary>
        Launching, 

        /// <summary>Step 1.</summary>
        Step1, 
        /// <summary>Step 2.</summary>
        Step2, 
        /// <summary>Step 3.</summary>
        Step3, 
        /// <summary>Step 4.</summary>
        Step4, 
        /// <summary>Step 5.</summary>
        Step5, 

        /// <summary>Established.</summary>
        Established, 
        /// <summary>Rejected.</summary>
        Rejected, 
        /// <summary>Untimely Occupation.</summary>
        UntimelyOccupation, 
        /// <summary>Broken.</summary>
        Broken,

        /// <summary>Releasing.</summary>
        Releasing,
        /// <summary>Releasing by train</summary>
        ReleasingByTrain,
        /// <summary>Releasing by DAI.</summary>
        ReleasingByDAI,
        /// <summary>Releasing by DEI.</summary>
        ReleasingByDEI,
        /// <summary>Releasing marked.</summary>
        RelMarked,
        /// <summary>Circulated.</summary>
        Circulated,
        /// <summary>Released.</summary>
        Released,

        /// <summary>PreMarking</summary>
        PreMarking,

        ///<summary>PartialRejected</summary>
        PartialRejected,

        /// <summary>Non_exist</summary>
        Non_exist,

        /// <summary>Hidden route</summary>
        HiddenRo
    }
}
