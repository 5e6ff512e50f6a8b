/*
 * Calibrates one servo-driven gauge and saves its needle positions to config.ini.
 * Show(IWin32Window, string, ServoNo) stores the board name and servo number, activates the servo
 * and reads the module name before showing the form. Load uses that module and servo pair to pick
 * a config key, parses the key's ';'-separated positions into GaugePosList and puts the current
 * one on the track bar. Scrolling drives the servo live, and Save writes the shown value into the
 * current slot and rewrites that key's line. For flaps and temp gauges, Prev and Next move miCuPos
 * through reference pictures and stored positions together.
 */
namespace AlbatrossService
{
    using Gartevo;
    using SimCards;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    public partial class GaugeCalibrationFrm : Form
    {
        /// <summary>
        /// Values are indexes into imagesList and GaugePosList; _40 = 8 is the ninth and last flaps
        /// picture and position.
        /// </summary>
        private enum FlapsPos : byte
        {
            UP = 0,
            _1 = 1,
            _2 = 2,
            _5 = 3,
            _10 = 4,
            _15 = 5,
            _25 = 6,
            _30 = 7,
            _40 = 8
        }

        /// <summary>
        /// The temp gauge has two pictures, so its indexes are 0 and 1 only.
        /// </summary>
        private enum TempPos : byte
        {
            _0 = 0,
            _100 = 1
        }

        /// <summary>
        /// Only FLAPS and TEMP have pictures and set the Prev and Next limits in butPrev_Click and
        /// butNext_Click; Next stays disabled for the others.
        /// </summary>
        private enum SelectedGauge : byte
        {
            FLAPS,
            HBP,
            FUEL_TEMP,
            EGT,
            CABIN_CLIMB,
            DIFF_PRESS,
            CABIN_ALT,
            DUCT_PRESS_L,
            DUCT_PRESS_R,
            TEMP,
            VALVE,
            OXY_PRESS
        }

        // Constructor.
        public GaugeCalibrationFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// config.ini is read relative to the working directory, and File.ReadLines throws if it is
        /// not there.
        /// </summary>
        private void GaugeCalibrationFrm_Load(object sender, EventArgs e)
        {
            labLegend1.Text = "Please move the below track-bar to set the";
            labLegend2.Text = "Gauge needle in the position shown in the figure";

            // Save waits for the first track-bar move, and Prev starts disabled because every
            // gauge starts at index 0.
            butSave.Enabled = false;
            butPrev.Enabled = false;

            GaugePosList = new List<int>();

            List<string> oCfgLinesList = File.ReadLines("config.ini").ToList();

            // A module and servo pair with no case leaves msCuGaugePos null and GaugePosList
            // empty, so no position is loaded and the Scroll handler keeps Save disabled.
            switch (msMod)
            {
                case "MIP":
                    switch (miServoNo)
                    {
                        // Flaps and temp also load their picture lists; the other gauges leave
                        // imagesList null and miCuPos at its default 0.
                        case ServoNo.ONE:
                            miSelGauge = SelectedGauge.FLAPS;
                            CalibrateFlaps(oCfgLinesList);
                            break;

                        case ServoNo.TWO:
                            miSelGauge = SelectedGauge.HBP;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "HBP_POSITIONS");
                            break;
                    }
                    break;

                case "FWD_Overhead":
                    switch (miServoNo)
                    {
                        case ServoNo.ONE:
                            miSelGauge = SelectedGauge.FUEL_TEMP;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "FUEL_TEMP_POSITIONS");
                            break;

                        case ServoNo.TWO:
                            miSelGauge = SelectedGauge.EGT;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "EGT_POSITIONS");
                            break;

                        case ServoNo.THREE:
                            miSelGauge = SelectedGauge.CABIN_CLIMB;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "CABIN_CLIMB_POSITIONS");
                            break;

                        case ServoNo.FOUR:
                            miSelGauge = SelectedGauge.DIFF_PRESS;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "DIFF_PRESS_POSITIONS");
                            break;

                        case ServoNo.FIVE:
                            miSelGauge = SelectedGauge.CABIN_ALT;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "CABIN_ALT_POSITIONS");
                            break;

                        case ServoNo.SIX:
                            miSelGauge = SelectedGauge.DUCT_PRESS_L;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "DUCT_PRESS_L_POSITIONS");
                            break;

                        case ServoNo.SEVEN:
                            miSelGauge = SelectedGauge.DUCT_PRESS_R;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "DUCT_PRESS_R_POSITIONS");
                            break;

                        case ServoNo.EIGHT:
                            miSelGauge = SelectedGauge.TEMP;
                            CalibrateTemp(oCfgLinesList);
                            break;

                        case ServoNo.ELEVEN:
                            miSelGauge = SelectedGauge.VALVE;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "VALVE_POSITIONS");
                            break;
                    }
                    break;

                case "AFT_Overhead":
                    switch (miServoNo)
                    {
                        case ServoNo.ONE:
                            miSelGauge = SelectedGauge.OXY_PRESS;
                            msCuGaugePos = gff.ReadLine(oCfgLinesList, "OXY_POSITIONS");
                            break;
                    }
                    break;
            }  //switch
            // Only flaps and temp have pictures to step through.
            butNext.Enabled = imagesList != null;

            // With "12;130;250", GaugePosList becomes [12, 130, 250], and index 0 shows as "012"
            // with the track bar at 12. A stored value above the designer's Maximum of 255 throws
            // here.
            if (!string.IsNullOrEmpty(msCuGaugePos))
            {
                AddPos(msCuGaugePos);
                lbServo.Text = GaugePosList[miCuPos].ToString("000");
                trackBarServo01.Value = GaugePosList[miCuPos];
            }
        }

        //-----------------------------------------------------------------------
        public void Show(IWin32Window oWnd, string sDen, ServoNo iServoNo)
        {
            // These fields must be set before Show() below, because Load reads them when the form
            // first shows.
            msModDen = sDen;
            miServoNo = iServoNo;
            // The explicit cast throws InvalidCastException if the board found under that name is
            // not a ServosDaughter.
            ServosDaughter oServosBoard = (ServosDaughter)SimCardsMger.Find(sDen);

            oServosBoard.ActivateServo((byte)iServoNo, true);
            // This owner string is what Load and butSave_Click compare with "MIP", "FWD_Overhead"
            // and "AFT_Overhead".
            msMod = oServosBoard.MotherBoard.Owner;

            Show();
        }
        
        //-----------------------------------------------------------------------
        private void CalibrateFlaps(List<string> lLines)
        {
            // The walk starts at the first picture, which matches the disabled Prev button set in
            // Load.
            miCuPos = (byte)FlapsPos.UP;

            imagesList = new List<Image>();
            imagesList.Add(AlbatrossService.Properties.Resources.flaps0);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps1);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps2);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps5);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps10);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps15);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps25);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps30);
            imagesList.Add(AlbatrossService.Properties.Resources.flaps40);

            pictureBox1.Image = imagesList[miCuPos];

            msCuGaugePos = gff.ReadLine(lLines, "FLAPS_POSITIONS");
        }

        //-----------------------------------------------------------------------
        private void CalibrateTemp(List<string> lLines)
        {
            miCuPos = (byte)TempPos._0;

            imagesList = new List<Image>();
            imagesList.Add(AlbatrossService.Properties.Resources.temp0);
            imagesList.Add(AlbatrossService.Properties.Resources.temp100);

            pictureBox1.Image = imagesList[miCuPos];

            // IndexOf matches keys anywhere in the text, and "@TEMP_POSITIONS" is not contained in
            // "FUEL_TEMP_POSITIONS", so the two keys stay distinct.
            msCuGaugePos = gff.ReadLine(lLines, "@TEMP_POSITIONS");
        }

        //-----------------------------------------------------------------------
        public void AddPos(string sPosCfg)
        {
            // Each part must parse as an integer, or Convert.ToInt32 throws FormatException; an
            // empty part, such as one left by a trailing ';', counts.
            string[] samplesArray = sPosCfg.Split(';');
            foreach (String sample in samplesArray)
            {
                // Entries are appended, so a second call would put its values after those already
                // in the list.
                GaugePosList.Add(Convert.ToInt32(sample));
            }
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            // Save turns back on only when the track bar is moved again.
            butSave.Enabled = false;

            // The label holds the last scrolled or stepped value in "000" form; "007" parses as 7.
            GaugePosList[miCuPos] = Convert.ToInt32(lbServo.Text);
            
            msCuGaugePos = "";
            foreach (Int32 iVal in GaugePosList)
            {
                msCuGaugePos += iVal.ToString() + ";";
            } 
            // For [7, 130, 250], the loop builds "7;130;250;" and the Substring drops the final
            // ';' to give "7;130;250". This step needs at least one entry, which the Scroll
            // handler ensures before Save can be clicked.
            msCuGaugePos = msCuGaugePos.Substring(0, msCuGaugePos.Length - 1);
            
            // The module and servo to key mapping must match the one in Load, or the values are
            // saved under a different key than they were read from.
            switch (msMod)
            {
                case "MIP":
                    switch (miServoNo)
                    {
                        case ServoNo.ONE:
                            WriteNewValInCfgFile("FLAPS_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.TWO:
                            WriteNewValInCfgFile("HBP_POSITIONS", msCuGaugePos);
                            break;
                    }
                    break;

                case "FWD_Overhead":
                    switch (miServoNo)
                    {
                        case ServoNo.ONE:
                            WriteNewValInCfgFile("FUEL_TEMP_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.TWO:
                            WriteNewValInCfgFile("EGT_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.THREE:
                            WriteNewValInCfgFile("CABIN_CLIMB_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.FOUR:
                            WriteNewValInCfgFile("DIFF_PRESS_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.FIVE:
                            WriteNewValInCfgFile("CABIN_ALT_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.SIX:
                            WriteNewValInCfgFile("DUCT_PRESS_L_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.SEVEN:
                            WriteNewValInCfgFile("DUCT_PRESS_R_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.EIGHT:
                            WriteNewValInCfgFile("@TEMP_POSITIONS", msCuGaugePos);
                            break;

                        case ServoNo.ELEVEN:
                            WriteNewValInCfgFile("VALVE_POSITIONS", msCuGaugePos);
                            break;
                    }
                    break;

                case "AFT_Overhead":
                    switch (miServoNo)
                    {
                        case ServoNo.ONE:
                            WriteNewValInCfgFile("OXY_POSITIONS", msCuGaugePos);
                            break;
                    }
                    break;
            }  //switch
        }

        //Rewrite the positions in config.ini
        private void WriteNewValInCfgFile(string sField, string sNewVal)
        {
            string sDoc = System.IO.File.ReadAllText("config.ini");

            // IndexOf returns the first match of the field text; if the key is missing it gives
            // -1, and the Substring below throws.
            int i = sDoc.IndexOf(sField);
            // The old value runs from the key to the next "\r\n", so a key on a last line without
            // a line break makes the length negative and throws.
            string sStrToReplace = sDoc.Substring(i, (sDoc.IndexOf("\r\n", i) - i));

            // String.Replace changes every occurrence of the old line text, writing it as key =
            // "value", with the value in quotes.
            sDoc = sDoc.Replace(sStrToReplace, sField + " = \"" + sNewVal + "\"");

            System.IO.File.WriteAllText("config.ini", sDoc);
        }

        //-----------------------------------------------------------------------
        private void butPrev_Click(object sender, EventArgs e)
        {
            // Prev is disabled once index 0 is reached, so this byte never wraps below 0.
            miCuPos--;
            pictureBox1.Image = imagesList[miCuPos];

            switch (miSelGauge)
            {
                case SelectedGauge.FLAPS:
                    if (miCuPos == (byte)FlapsPos.UP)
                        butPrev.Enabled = false;
                    break;
                case SelectedGauge.TEMP:
                    if (miCuPos == (byte)TempPos._0)
                        butPrev.Enabled = false;
                    break;
            }  // switch

            // Lets the new picture paint before the servo command below is sent. Prev is already
            // disabled at the first position, so a second click waiting here cannot pass it.
            Application.DoEvents();

            // After stepping back, a later position always exists, so Next can be enabled.
            butNext.Enabled = true;

            // Showing a stored position does not enable Save; only a track-bar move does.
            lbServo.Text = GaugePosList[miCuPos].ToString("000");
            trackBarServo01.Value = GaugePosList[miCuPos];

            // Control Actuator
            ServosDaughter oServosBoard = (ServosDaughter)SimCardsMger.Find(msModDen);
            // The board is looked up by name on every click, and the servo moves to the stored
            // position of the newly chosen picture.
            oServosBoard.SendServo(miServoNo, (byte)GaugePosList[miCuPos], 0);
        }

        //-----------------------------------------------------------------------
        private void butNext_Click(object sender, EventArgs e)
        {
            miCuPos++;
            switch (miSelGauge)
            {
                case SelectedGauge.FLAPS:
                    // Next turns off at the last index, which is 8 for flaps and 1 for temp, so
                    // imagesList and GaugePosList are never read past that slot.
                    if (miCuPos == (byte)FlapsPos._40)
                        butNext.Enabled = false;
                    break;
                case SelectedGauge.TEMP:
                    if (miCuPos == (byte)TempPos._100)
                        butNext.Enabled = false;
                    break;
            }  //switch 

            pictureBox1.Image = imagesList[miCuPos];

            // Next is already disabled at the last index, so a click that was waiting and runs
            // here cannot step past the end.
            Application.DoEvents();

            butPrev.Enabled = true;

            lbServo.Text = GaugePosList[miCuPos].ToString("000");
            trackBarServo01.Value = GaugePosList[miCuPos];

            // Control Actuator
            ServosDaughter oServosBoard = (ServosDaughter)SimCardsMger.Find(msModDen);
            oServosBoard.SendServo(miServoNo, (byte)GaugePosList[miCuPos], 0);
        }

        //-----------------------------------------------------------------------
        private void trackBarServo01_Scroll(object sender, EventArgs e)
        {
            // A servo with no gauge has no positions to save.
            butSave.Enabled = GaugePosList.Count > 0;
            // The track bar spans 0 to 255, so its value fits the byte sent to the servo with no
            // loss.
            lbServo.Text = trackBarServo01.Value.ToString("000");
            ServosDaughter oServosBoard = (ServosDaughter)SimCardsMger.Find(msModDen);
            // Each scroll event moves the servo at once, so the needle follows the bar while the
            // user adjusts it.
            oServosBoard.SendServo(miServoNo, (byte)trackBarServo01.Value, 0);
        }

        //---------------------------------------------------------------
        private byte miCuPos;
        private string msModDen;
        private string msMod;
        /// <summary>
        /// This list stays null for gauges without pictures, and Load uses that to keep Next
        /// disabled.
        /// </summary>
        private List<Image> imagesList;
        private string msCuGaugePos;
        /// <summary>
        /// One entry per gauge mark, all read through miCuPos; flaps need at least nine entries and
        /// temp two, or stepping with Next runs past the list.
        /// </summary>
        private List<int> GaugePosList;
        private ServoNo miServoNo;
        private SelectedGauge miSelGauge;
    }
}
