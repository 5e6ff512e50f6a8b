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

            // Subtype 2 is the only one that gets a third pin; all others keep two.
            switch (strComp.SubypeId)
            {
                case 2:
                    PinsQuant = 3;
                    break;
            }

            PinsList = new List<CompPin>();

            byte PinNo =1;

            PinsList.Add(new CompPin(PinNo++, 9, ""));
            PinsList.Add(new CompPin(PinNo++, 10, ""));

            if (PinsQuant > 2)
            {
                // The third pin repeats type 9 of pin 1, so FindPinByDen on 9 returns pin 1, not
                // pin 3.
                PinsList.Add(new CompPin(PinNo++, 9, ""));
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
