/*
 * Servo component that sets its type and Servo class and lays out three pins numbered 1 to 3: GND,
 * _5V and PWD, in that order.
 */
using System;
using System.Collections.Generic;

namespace BralaVia
{
    public class Servo : Component
    {
        public Servo(msComponent strComp) : base(strComp)
        {
            Type = CompType.Servo;
            Class = CompClass.Servo;

            PinsQuant = 3;
            PinsList = new List<CompPin>();
            byte iPosId = 1;
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.GND, sFunc: ""));
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen._5V, sFunc: ""));
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.PWD, sFunc: ""));
        }
    }
}
