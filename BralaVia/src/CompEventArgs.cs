using System;

namespace BralaVia
{
	/// <summary>
	/// Clase que provee de parámetros a los eventos del componente
	/// </summary>
    public class CompEventArgs : EventArgs
    {
        /// <summary>
        /// CompType is a short while both constructors take a byte, so any byte type id widens into
        /// it without loss.
        /// </summary>
        public short CompType;
        public Component Comp;

        /// <summary>
        /// Encoder fields are only set by the encoder constructor; the other constructor leaves
        /// them at 0 and false.
        /// </summary>
        public int EncStep;
        public bool EncClockWise;

		/// <summary>
		/// Método constructor
		/// </summary>
		/// <param name="iType">Tipo de circuito</param>
        public CompEventArgs(byte iType,Component oComp)
        {
            CompType = iType;
            Comp = oComp;

        }

		/// <summary>
		/// Método constructor para Encoders
		/// </summary>
		/// <param name="iType">Tipo de circuito</param>
		/// <param name="iEncStep">Paso de Encoder</param>
        public CompEventArgs(byte iType,int iEncStep, bool bEncClockWise)
        {
            CompType = iType;
            EncStep = iEncStep;
            EncClockWise = bEncClockWise;

        }
    }
}
