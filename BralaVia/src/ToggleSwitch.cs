/*
 * Toggle switch component whose subtype picks a two-pin or three-pin layout. IsON reports the
 * State of the two-pin switch's ON pin, and SwithPos forwards to FindPinON.
 */
using System;
using System.Collections.Generic;

namespace BralaVia
{
    public class ToggleSwitch : Component
    {
        public event EventHandler ToggleSwitchChangedEvent;

        public ToggleSwitch(msComponent strComp) : base(strComp)
        {
            Type = CompType.ToggleSwitch;
            Class = CompClass.DigInputs;
            // Default of two pins, kept for subtypes the switch does not list, such as NoType and
            // Magnetic_ON_OFF.
            PinsQuant = 2;

            switch (strComp.SubypeId)
            {
                case (byte)SwitchType.ON_OFF:
                case (byte)SwitchType.MON_OFF:
                case (byte)SwitchType.Locking_ON_OFF:
                    PinsQuant = 2;
                    break;

                case (byte)SwitchType.ON_OFF_ON:
                case (byte)SwitchType.MON_OFF_MON:
                case (byte)SwitchType.MON_OFF_ON:
                case (byte)SwitchType.Locking_ON_OFF_ON:
                    PinsQuant = 3;
                    break;
            }

            PinsList = new List<CompPin>(PinsQuant);
            byte iPosId = 1;
            // With two pins, pin 1 is GND and pin 2 is ON. With three pins, pin 1 is _1, pin 2 is
            // _2 and pin 3 is GND, and there is no ON pin.
            if (PinsQuant == 2)
            {
                PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.GND, sFunc: ""));
                PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.ON, sFunc: ""));
            }
            else
            {
                PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen._1, sFunc: ""));
                PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen._2, sFunc: ""));
                PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.GND, sFunc: ""));
            }
        }

        public override void SetPinState(byte iPinID, bool bVal)
        {
            base.SetPinState(iPinID, bVal);
        }

        /// <summary>
        /// This reads the State of the pin whose Den is ON. Pin State starts true. A three-pin
        /// switch has no ON pin and answers false.
        /// </summary>
        public override bool IsON()
        {
            if (PinsList != null)
                return FindPinByDen((byte)CompPinDen.ON)?.State ?? false;
            else
                return false;
        }

        public CompPin SwithPos()
        {
            return FindPinON();
        }
    }
}
