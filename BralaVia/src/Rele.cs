/*
 * Models a relay as a two-pin component classed with the digital inputs; apart from its pin list,
 * it relies on the base lookups.
 */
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
            Class = CompClass.DigInputs;
            PinsQuant = 2;

            PinsList = new List<CompPin>();

            byte PinNo = 1;
            // Pin 1 is 5V and pin 2 is GND.
            PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen._5V, ""));
            PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.GND, ""));
        }
    }
}
