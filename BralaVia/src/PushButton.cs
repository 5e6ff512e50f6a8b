using System;
using System.Collections.Generic;

namespace BralaVia
{
	/// <summary>
	/// Componente pulsador
	/// </summary>
    public class PushButton : Component
    {
        public event EventHandler PushButtonChangedEvent;

		/// <summary>
		/// Constructor
		/// </summary>
        public PushButton(msComponent strComp) : base(strComp)
        {
            Type = CompType.PushButton;
            Class = CompClass.DigInputs;
            PinsQuant = 2;

            // The MomentarySW_5mm case changes nothing, so every subtype gets the same two pins.
            switch (strComp.SubypeId)
            {
                case (byte)MicromSubtype.MomentarySW_5mm:
                    {

                    }
                    break;
            }

         
            PinsList = new List<CompPin>();

            byte PinNo =1;
            // Den 1 and 5 are the keys SetPinState matches, not the pin numbers 1 and 2.
            PinsList.Add(new CompPin(PinNo++,1, ""));
            PinsList.Add(new CompPin(PinNo++, 5, ""));

        }

		/// <summary>
		/// Establece el estado del pin
		/// </summary>
		/// <param name="iPinID">Pin</param>
		public override void SetPinState(byte iPinID, bool bVal)
		{
            // Adds no behaviour; the argument is matched against Den, not PinNo, and
            // PushButtonChangedEvent is not raised.
            base.SetPinState(iPinID, bVal);
		}
		
    }
}
