/*
 * Builds the pin tables of seven-segment and multi-digit display components on top of an abstract
 * component base that holds identity, pins and lookup helpers. The base constructor copies the
 * description from an msComponent. A derived constructor then sets Type, Class and PinsQuant,
 * creates PinsList and fills it; here that is done by the AddPins override, chosen by subtype.
 * Pins are later looked up by number, by Den or by state, and each lookup returns the first match
 * in list order. Display text is stored separately through SetState and does not change any pin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BralaVia
{
    /// <summary>
    /// Base for every component: it holds the identity copied from the msComponent and the shared
    /// pin lookups, while pin creation is left to each subclass.
    /// </summary>
    public abstract class Component
    {
        public int Number { get; set; }
        public string Den { get; set; }
        public CompType Type { get; set; }
        public byte SubType { get; set; }
        public CompClass Class { get; set; }
        public byte State { get; set; }
        public byte GndPin;
        public event EventHandler NewCompEvent;

        protected Image moPic;

        protected string SimCardDen { get; set; }
        /// <summary>
        /// The base constructor does not create this list, so every subclass must assign it before
        /// any lookup. The Find methods check it for null, but SetPinState does not.
        /// </summary>
        public List<CompPin> PinsList { get; set; }
        /// <summary>
        /// Created empty by the base constructor, unlike PinsList.
        /// </summary>
        public List<SimCardPin> IOPinsList { get; set; }
        /// <summary>
        /// Set by each subclass constructor; Display7Seg passes it to AddPins, whose branches
        /// decide the real number of pins added.
        /// </summary>
        protected byte PinsQuant { get; set; }

        /// <summary>
        /// Number starts at 0 for every new component, whatever the msComponent holds; Type is
        /// overwritten afterwards by each subclass constructor shown.
        /// </summary>
        public Component(msComponent strComp)
        {
            Number = 0;
            Den = strComp.Den;
            Type = strComp.TypeId;
            SubType = strComp.SubypeId;
            GndPin = strComp.GndPin;
            IOPinsList = new List<SimCardPin>();
        }

        public Image Pic
        {
            get
            {
                return moPic;
            }
            set
            {
                moPic = value;
              
            }
        }

        /// <summary>
        /// Does nothing in the base; Display7Seg overrides it and calls it from its own constructor
        /// once PinsList exists.
        /// </summary>
        protected virtual void AddPins(byte iSubtype, byte iPinsQuant)
        {

        }

        protected virtual void AddPin(byte iPinNo, byte iType, string sFunc = "")
        {

        }
        public virtual void SetState()
        {
        }
        public virtual void SetState(string sVal)
        {
        }

        /// <summary>
        /// Updates only the first pin whose Den matches. A pin with that Den must exist and
        /// PinsList must be set, otherwise the member access on the Find result throws.
        /// </summary>
        public virtual void SetPinState(byte iPinDen, bool bVal)
        {
            PinsList.Find(item => item.Den == iPinDen).State = bVal;
        }

        /// <summary>
        /// Matches on the pin number, not the list position; returns null when PinsList is null or
        /// no pin has that number.
        /// </summary>
        public CompPin FindPin(byte iPin)
        {
            if (PinsList != null)
                return PinsList.Find(item => item.PinNo == iPin);
            else
                return null;
        }


        public virtual bool IsON()
        {
            return false;
        }

        /// <summary>
        /// Treats a pin whose State is false as on and returns the first such pin in list order, or
        /// null.
        /// </summary>
        public CompPin FindPinON()
        {
            if (PinsList != null)
                return PinsList.Find(item => item.State == false);
            else
                return null;
        }

        /// <summary>
        /// Several pins can share a Den (the repeated Disp1 or SegF in the display lists), so
        /// only the first is returned.
        /// </summary>
        public CompPin FindPinByDen(byte iPinDen)
        {
            if (PinsList != null)
                return PinsList.Find(item => item.Den == iPinDen);
            else
                return null;
        }

        /// <summary>
        /// Returns -1 when no pin matches (List.FindIndex), but 0 when PinsList is null. In the
        /// lists built here pin n sits at index n - 1.
        /// </summary>
        public int FindPinIndex(byte iPin)
        {
            if (PinsList != null)
                return PinsList.FindIndex(item => item.PinNo == iPin);
            else
                return 0;

        }

        protected void RaiseNewCompEvent(CompEventArgs ev)
        {

        }
    }

    /// <summary>
    /// Display component whose pin layout depends on its subtype; its AddPins override builds the
    /// list in physical pin order.
    /// </summary>
    public class Display7Seg : Component
    {
        protected string msDisplayVal;

        public Display7Seg(msComponent strComp)
            : base(strComp)
        {
            Type = CompType.Display7S;
            Class = CompClass.Display;
            // Default of 10 pins; subtypes not named in the switch below (the alphanumeric 3-digit
            // LCD, the 4x20 LCD and both 7CS types) keep it.
            PinsQuant = 10;

            // Only adjusts the quantity; the actual pins come from AddPins, which has its own
            // switch on the same subtype.
            switch (strComp.SubypeId)
            {
                case (byte)MicromSubtype.Display_7S_1_diggit:
                case (byte)MicromSubtype.Display_7S_1_diggit_with_dp:
                case (byte)MicromSubtype.Display_7S_1_diggit_with_dp_and_mark:
                case (byte)MicromSubtype.Display_7S_2_diggits_blue:
                case (byte)MicromSubtype.Display_7S_2_diggits_rood:
                    {
                        PinsQuant = 10;
                        break;
                    }
                case (byte)MicromSubtype.Display_Num_4_diggits:
                    {
                        PinsQuant = 14;
                        break;
                    }

                case (byte)MicromSubtype.Display_LCD_Alfanum_4_diggits:
                    {
                        PinsQuant = 14;
                        break;
                    }
                case (byte)MicromSubtype.Display_Num_8_diggits:
                    {
                        PinsQuant = 22;
                        break;
                    }
                case (byte)MicromSubtype.Display_Num_6_diggits:
                    {
                        PinsQuant = 12;
                        break;
                    }
                case (byte)MicromSubtype.Display_Num_8_diggits_dp:
                    {
                        PinsQuant = 16;
                        break;
                    }

            }


            // The list must exist before AddPins runs, because every branch adds to it directly.
            PinsList = new List<CompPin>();
            AddPins(strComp.SubypeId, PinsQuant);
        }

        /// <summary>
        /// The iPinsQuant argument is not read; each branch adds a fixed sequence, and a subtype
        /// with no branch or an empty branch leaves PinsList empty.
        /// </summary>
        protected override void AddPins(byte iSubtype, byte iPinsQuant)
        {
            // Each branch resets this to 1 and post-increments it, so pin numbers run 1, 2, 3...
            // in the order the pins are added.
            byte iPinNo = 1;

            switch (iSubtype)
            {
                // The three single-digit variants share one 10-pin layout, with DP on pin 7 and
                // SegA on pin 10.
                case (byte)MicromSubtype.Display_7S_1_diggit:
                case (byte)MicromSubtype.Display_7S_1_diggit_with_dp:
                case (byte)MicromSubtype.Display_7S_1_diggit_with_dp_and_mark:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        // Disp1 appears twice (pins 1 and 6), so lookups by Den reach pin 1 only.
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));
                      
                        break;
                    }
                // Two-digit layout of 10 pins. Disp1 sits on pins 3 and 8, so FindPinByDen(Disp1)
                // returns pin 3 and SetPinState on Disp1 changes pin 3 only.
                case (byte)MicromSubtype.Display_7S_2_diggits_blue:
                case (byte)MicromSubtype.Display_7S_2_diggits_rood:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));

                        break;
                    }
                // Adds 13 pins, numbered 1 to 13, with the digit selects Disp1 to Disp5 spread
                // among the segments; Disp1 is pin 13.
                case (byte)MicromSubtype.Display_Num_4_diggits:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp4, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp5, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp3, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp2, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));

                        break;
                    }

                // Adds 14 pins, starting with Disp1 to Disp3 on pins 1 to 3 and ending with SegF
                // on pin 14.
                case (byte)MicromSubtype.Display_LCD_Alfanum_4_diggits:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp2, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp3, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp6, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp5, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp4, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));

                        break;
                    }
                // Adds 14 pins, numbered 1 to 14; Disp1 is the last, pin 14.
                case (byte)MicromSubtype.Display_Num_8_diggits:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp2, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp3, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp6, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp5, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp4, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));

                        break;
                    }
                // Adds 11 pins, numbered 1 to 11, using the digit selects Disp1 to Disp3 only.
                case (byte)MicromSubtype.Display_Num_6_diggits:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp3, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp2, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));

                        break;
                    }
                // No pins are added, so PinsList stays empty: FindPin and FindPinByDen return
                // null, and SetPinState throws for any Den.
                case (byte)MicromSubtype.Display_LCD_Alfanum_3_diggits:
                    {
                        break;
                    }
                // Adds 13 pins: four digit selects, Disp1 to Disp4, and the segments, with SegA on
                // pin 11.
                case (byte)MicromSubtype.Display_Num_8_diggits_dp:
                    {
                        iPinNo = 1;
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp1, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp2, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegD, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegE, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp3, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.DP, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.Disp4, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        // SegF repeats on pins 8 and 9; this branch adds 13 pins though 16 was
                        // set as the quantity.
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegF, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegC, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegA, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegG, ""));
                        PinsList.Add(new CompPin(iPinNo++, (byte)CompPinDen.SegB, ""));

                        break;
                    }

                // Like the 3-digit LCD branch, this and the two 7CS branches below add no pins.
                case (byte)MicromSubtype.Display_LCD_4x20:
                    {
                        break;
                    }
                case (byte)MicromSubtype.Display_7CS_4_diggits:
                    {
                        break;
                    }
                case (byte)MicromSubtype.Display_7CS_8_diggits:
                    {
                        break;
                    }
            }

        }
        /// <summary>
        /// Only stores the text to show; no pin state is changed, and the base SetState() overload
        /// is left as it is.
        /// </summary>
        public override void SetState(string sVal)
        {
            msDisplayVal = sVal;
        }
    }
}
