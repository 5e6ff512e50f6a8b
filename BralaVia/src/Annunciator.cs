using System.Collections.Generic;

namespace BralaVia
{
    public class Annunciator : Component
    {
        private string msTextLine1;
        private string msTextLine2;

        public Annunciator(msComponent strComp)
            : base(strComp)
        {

            // Overrides the type taken from the descriptor, so every Annunciator reports Led
            // whatever its source TypeId was.
            Type = CompType.Led;
            Class = CompClass.DigOutputs;
            PinsQuant = 2;

            // The Dual subtype is the only one that gets a third pin; all others keep two.
            switch (strComp.SubypeId)
            {
                case (byte)AnnType.Dual:
                    PinsQuant = 3;
                    break;
            }

            PinsList = new List<CompPin>();

            byte PinNo =1;

            PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.Anode, ""));
            PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.Cathode, ""));

            if (PinsQuant > 2)
            {
                // The third pin repeats the Anode of pin 1, so FindPinByDen on Anode returns pin 1,
                // not pin 3.
                PinsList.Add(new CompPin(PinNo++, (byte)CompPinDen.Anode, ""));
            }

        }

        public string GetText()
        {
            string sText = "";
            sText = msTextLine1;
            if (!string.IsNullOrEmpty(msTextLine2))
                sText = sText + System.Environment.NewLine + msTextLine2;

            return sText;
        }
    }
}
