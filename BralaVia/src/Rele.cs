using System;
using System.Collections.Generic;

namespace BralaVia
{
	/// <summary>
	/// Componente Rele
	/// </summary>
    public class Rele : Component
    {
        public Rele(msComponent strComp)
            : base(strComp)
        {

            Type = CompType.Rele;
            // Classed as a digital input like PushButton, so FindAll by class-based logic groups
            // relays with buttons.
            Class = CompClass.DigInputs;
            PinsQuant = 2;

            PinsList = new List<CompPin>();

            byte PinNo = 1;
            // Pin 1 carries Den 2 and pin 2 carries Den 1, so pin number and Den are swapped here.
            PinsList.Add(new CompPin(PinNo++, 2, ""));
            PinsList.Add(new CompPin(PinNo++, 1, ""));
        }
    }
}
