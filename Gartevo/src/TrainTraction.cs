namespace Gartevo
{
    public enum TrainTraction : byte
    {
        /// <summary>
        /// Zero means the traction is not known; Push is 1 and Pull is 2.
        /// </summary>
        NA = 0,

        /// <summary>El tren va empujado por la maniobra o el vagón.</summary>
        Push,

        /// <summary>El tren va arrastrado por la máquina.</summary>
        Pull
    };
}
