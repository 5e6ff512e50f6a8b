/*
 * Rotary switch component whose subtype picks the pin count; it then builds one pin per position
 * followed by a single GND pin.
 */
using System;
using System.Collections.Generic;

namespace BralaVia
{
    public class Rotary : Component
    {
        public event EventHandler RotaryChangedEvent;

        public Rotary(msComponent strComp) : base(strComp)
        {
            Type = CompType.Rotary;
            Class = CompClass.DigInputs;

            switch (strComp.SubypeId)
            {
                case (byte)RotaryType._30Deg:
                    PinsQuant = 13;
                    break;

                case (byte)RotaryType._45Deg:
                    PinsQuant = 9;
                    break;

                case (byte)RotaryType._90Deg:
                    PinsQuant = 5;
                    break;
            }

            PinsList = new List<CompPin>();
            byte iPosId = 1;
            // The loop stops one short of PinsQuant to leave room for GND. For _45Deg, PinsQuant 9
            // gives positions 1 to 8 with denominations _1 to _8 (Base + 1 to Base + 8), then pin
            // 9 as GND.
            for (int iPos = 1; iPos < PinsQuant; iPos++)
            {
                PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)((byte)CompPinDen.Base + iPos), sFunc: ""));
            }
            PinsList.Add(new CompPin(iPinNo: iPosId++, iDen: (byte)CompPinDen.GND, sFunc: ""));
        }

        /// <summary>
        /// Counts every pin, GND included, so a 30 degree switch reports 13.
        /// </summary>
        public int Positions
        {
            get
            {
                return PinsList.Count;
            }
        }

        public override void SetPinState(byte iPinID, bool bVal)
        {
            base.SetPinState(iPinID, bVal);
        }
    }
}
