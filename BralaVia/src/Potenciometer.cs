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
			// Pins 1 and 3 use Den 1 and 2, and the middle pin 2 uses Den 12.
			Type = CompType.Pot;
			Class = CompClass.AnalogInps;
			PinsQuant = 3;

			PinsList = new List<CompPin>();

			byte PinNo =1;
			PinsList.Add(new CompPin(PinNo++, 1, ""));
			PinsList.Add(new CompPin(PinNo++, 12, ""));
			PinsList.Add(new CompPin(PinNo++, 2, ""));

		}
	}


}
