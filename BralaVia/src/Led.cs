/*
 * LED component that fixes its type and digital-output class and replaces the pin list with two
 * pins: pin 1 Anode and pin 2 Cathode.
 */
using System;
using System.Collections.Generic;

namespace BralaVia
{
    public class Led : Component
    {
        public Led(msComponent strComp) : base(strComp)
        {
            Type = CompType.Led;
            Class = CompClass.DigOutputs;

            PinsQuant = 2;
            PinsList = new List<CompPin>();
            byte iPosId = 1;
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.Anode, sFunc: ""));
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.Cathode, sFunc: ""));
        }
    }
}
