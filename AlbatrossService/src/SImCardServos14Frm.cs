namespace AlbatrossService
{
    using SimCards;
    using System.Drawing;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    /// <summary>
    /// Test window of a 14 servos daughter board: a slider per servo moves it over 0-255, and its
    /// button opens the gauge calibration of that servo.
    /// </summary>
    public partial class SImCardServos14Frm : Form
    {
        // Constructor.
        public SImCardServos14Frm()
        {
            InitializeComponent();
        }

        //-----------------------------------------------------------------------
        public void Show(IWin32Window oWnd, string sDen)
        {
            // The cast throws InvalidCastException when the den names a board of another type.
            ServosDaughter oBoard = (ServosDaughter)SimCardsMger.Find(sDen);
            Text = "SimCard 14 Servos " + sDen;
            oBoard.ActivateAllServos(true);
            for (int i = 0; i < 14; i++)
            {
                // ServoNo counts from 1, so row i drives servo i + 1: row 0 is servo 1 and row 13
                // is servo 14.
                ServoNo iServo = (ServoNo)(i + 1);
                // Rows sit 32 px apart from y = 8, so the last row starts at 424; labels drop 6 px
                // to line up with the 30 px bar.
                int iTop = 8 + i * 32;
                Label labServo = new Label { Text = "Servo " + (i + 1), Location = new Point(8, iTop + 6), Size = new Size(60, 20) };
                Label labVal = new Label { Text = "000", Location = new Point(276, iTop + 6), Size = new Size(36, 20) };
                TrackBar oBar = new TrackBar { Maximum = 255, TickFrequency = 16, AutoSize = false, Location = new Point(70, iTop), Size = new Size(200, 30) };
                // iServo, oBar and labVal are declared inside the loop, so each handler captures
                // its own row rather than the shared counter i.
                oBar.Scroll += (sender, e) =>
                {
                    labVal.Text = oBar.Value.ToString("000");
                    oBoard.SendServo(iServo, (byte)oBar.Value, 0);
                };
                Button butCalibrate = new Button { Text = "Calibrate", Location = new Point(316, iTop + 2), Size = new Size(84, 24) };
                butCalibrate.Click += (sender, e) => new GaugeCalibrationFrm().Show(this, sDen, iServo);
                Controls.AddRange(new Control[] { labServo, oBar, labVal, butCalibrate });
            }
            Show(oWnd);
        }
    }
}
