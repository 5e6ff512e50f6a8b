using System.Collections.Generic;

namespace BralaVia
{
	/// <summary>
	/// Potenciómetro
	/// </summary>
	public class Potenciometer : Component
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Potenciometer(msComponent strComp)
			: base(strComp)
		{
			// Pins 1 and 3 are GND and 5V, and the middle pin 2 is the wiper W.
			Type = CompType.Pot;
			Class = CompClass.AnalogInps;
			PinsQuant = 3;

			PinsList = new List<CompPin>();

			byte PinNo =1;
			PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.GND, ""));
			PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.W, ""));
			PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen._5V, ""));

		}
	}


}
