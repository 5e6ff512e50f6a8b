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
            // GND and ON are the Dens SetPinState matches, not the pin numbers 1 and 2.
            PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.GND, ""));
            PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.ON, ""));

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
