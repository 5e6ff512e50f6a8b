/*
 * Drives AlbatrossMger's board windows against a Board object on fixed local port pairs, a
 * different pair in each test. Each test creates the Board, connects a mother to it and opens a
 * window, either through ShowSimCard or by showing a GaugeCalibrationFrm directly. It then checks
 * the telegrams Board.Receive returns and the state of the window's controls. Those controls are
 * reached through private fields by reflection, so a renamed designer field fails here with
 * NullReferenceException. The constructor and Dispose bracket every test with a fresh working
 * directory and a full close of windows and SimCardsMger.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbatrossService;
using SimCards;
using Xunit;

/// <summary>
/// The windows on a board fed over loopback, under Xvfb; each test works on a copy of config.ini.
/// </summary>
public class AlbatrossServiceTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the directory from before
    /// the change and Dispose can return to it.
    /// </summary>
    readonly string msStartDir = Directory.GetCurrentDirectory();

    public AlbatrossServiceTests()
    {
        // A new GUID folder per test, so positions saved by one test are not read back by another.
        string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(sDir);
        // Saves write to the config.ini in the current directory, and
        // File.ReadAllText("config.ini") later reads the same file, so every write lands in this
        // copy.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini"), Path.Combine(sDir, "config.ini"));
        Directory.SetCurrentDirectory(sDir);
    }

    public void Dispose()
    {
        AlbatrossMger.CloseAllWindows();
        // ToList copies the collection first, because closing a form removes it from
        // Application.OpenForms during the loop. The loop closes whatever forms remain, including
        // calibration windows opened with new rather than through AlbatrossMger.
        foreach (Form oForm in Application.OpenForms.Cast<Form>().ToList()) oForm.Close();
        SimCardsMger.Close();
        Directory.SetCurrentDirectory(msStartDir);
    }

    /// <summary>
    /// GetField returns null for a wrong name, so a renamed field shows up as
    /// NullReferenceException on GetValue.
    /// </summary>
    static T Field<T>(object o, string sName) =>
        (T)o.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// Setting Value raises ValueChanged but not Scroll, so OnScroll is invoked by reflection to
    /// run the handler that a user's drag would run.
    /// </summary>
    static void Scroll(TrackBar oBar, int iValue)
    {
        oBar.Value = iValue;
        typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oBar, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Last takes the most recently opened form of that type, which matters once two calibration
    /// windows are open together.
    /// </summary>
    static T Opened<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

    static CheckBox[] Boxes(Form oForm, string sGroup) => Field<GroupBox>(oForm, sGroup).Controls.OfType<CheckBox>().ToArray();

    /// <summary>
    /// The ten bytes after the first four; for example, output 63 of the outputs window shows up
    /// here as 0x80 in byte 7.
    /// </summary>
    static byte[] Payload(byte[] aTel) => aTel.Skip(4).Take(10).ToArray();

    [Fact]
    public void MotherWindow_ShowsInputsAndSwitchesOutputs()
    {
        using (var oBoard = new Board(22001, 22002))
        {
            Board.Connect(oBoard, 22002, 22001);
            AlbatrossMger.ShowSimCard(null, SimCardBoardID.MotherBoard, Board.Den);
            var oForm = Opened<SimCardMotherFrm>();
            CheckBox[] aInputs = Boxes(oForm, "grpInputs");
            Assert.Equal(64, aInputs.Length);
            Assert.All(aInputs, b => Assert.True(b.Checked));
            // ulong.MaxValue - (1UL << 4) is all ones except bit 4, so only input 4 reads low: its
            // box clears and 63 stay checked.
            oBoard.Send(InputsSource.MotherBoard, 0, ulong.MaxValue - (1UL << 4));
            // The new inputs arrive on the receive thread, so the test waits for box 4 to change
            // instead of asserting at once.
            Board.WaitFor(() => !aInputs[4].Checked);
            Assert.Equal(63, aInputs.Count(b => b.Checked));

            // Checking output 2 sends a telegram straight away. Byte 2 is the board ID, 0 for the
            // mother, and byte 4 is 0x04, bit 2 set.
            Boxes(oForm, "grpOutputs")[2].Checked = true;
            byte[] aTel = oBoard.Receive();
            Assert.Equal((0, 0, 0x04), (aTel[2], aTel[3], aTel[4]));
        }
    }

    [Fact]
    public void Inputs64Window_FollowsItsDaughter()
    {
        using (var oBoard = new Board(22011, 22012))
        {
            SimCardMother oMother = Board.Connect(oBoard, 22012, 22011);
            // The daughter's window is opened only after a telegram from Inp64_1 has made the
            // mother register it.
            oBoard.Send(InputsSource.Inp64_1);
            Board.WaitFor(() => oMother.FindDaughter(SimCardBoardID.Inp64_1) != null);
            AlbatrossMger.ShowSimCard(null, SimCardBoardID.Inp64_1, Board.Den + "-06");
            var oForm = Opened<SImCardInputs64Frm>();
            Assert.Contains("Inp64_1", oForm.Text);
            CheckBox[] aInputs = Boxes(oForm, "grpInputs");
            // Inputs of the mother do not reach the daughter's window.
            oBoard.Send(InputsSource.MotherBoard, 0, 0);
            // ulong.MaxValue - 2 clears only bit 1. Had the mother's all-zero word reached this
            // window, every box would have cleared, not just box 1.
            oBoard.Send(InputsSource.Inp64_1, 0, ulong.MaxValue - 2);
            Board.WaitFor(() => !aInputs[1].Checked);
            Assert.Equal(63, aInputs.Count(b => b.Checked));
        }
    }

    [Fact]
    public void Outputs64Window_SendsEachOutput()
    {
        using (var oBoard = new Board(22021, 22022))
        {
            Board.Connect(oBoard, 22022, 22021, 0x01);
            AlbatrossMger.ShowSimCard(null, SimCardBoardID.Out64_1, Board.Den + "-01");
            CheckBox[] aOutputs = Boxes(Opened<SImCardOutputs64Frm>(), "grpOutputs");
            // Output 63 sits in payload byte 63 / 8 = 7 at bit 63 % 8 = 7, giving 0x80; unchecking
            // it sends an all-zero payload.
            aOutputs[63].Checked = true;
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0x80, 0, 0 }, Payload(oBoard.Receive()));
            aOutputs[63].Checked = false;
            Assert.Equal(new byte[10], Payload(oBoard.Receive()));
        }
    }

    [Fact]
    public void Displays32Window_SendsTextToEachDisplay()
    {
        using (var oBoard = new Board(22031, 22032))
        {
            Board.Connect(oBoard, 22032, 22031, 0x40);
            AlbatrossMger.ShowSimCard(null, SimCardBoardID.Displays32_2, Board.Den + "-05");
            // The boxes come in Controls order, so aBoxes[9] is the tenth box the form added.
            TextBox[] aBoxes = Opened<SImCardDisplays32Frm>().Controls.OfType<TextBox>().ToArray();
            Assert.Equal(32, aBoxes.Length);
            // Each text change sends one telegram, addressed in byte 2 to Displays32_2. Clearing
            // the box gives a telegram whose byte 6, payload byte 2, goes from 0x06 to 0.
            aBoxes[9].Text = "1";
            byte[] aTel = oBoard.Receive();
            Assert.Equal((byte)SimCardBoardID.Displays32_2, aTel[2]);
            Assert.Equal(new byte[] { 2, 0, 0x06, 0, 0, 0, 0, 0, 0, 8 }, Payload(aTel));
            aBoxes[9].Text = "";
            Assert.Equal(0, oBoard.Receive()[6]);
        }
    }

    [Fact]
    public void Servos14Window_MovesServosAndOpensCalibration()
    {
        using (var oBoard = new Board(22041, 22042))
        {
            Board.Connect(oBoard, 22042, 22041, 0x04);
            AlbatrossMger.ShowSimCard(null, SimCardBoardID.Servos14, Board.Den + "-03");
            var oForm = Opened<SImCardServos14Frm>();
            // The window sends a telegram as it opens, before any bar moves. It has to be received
            // here, or the next Receive would return it instead of the servo move.
            Assert.Equal(new byte[] { 0xFF, 0x3F, 0 }, Payload(oBoard.Receive()).Take(3));
            TrackBar[] aBars = oForm.Controls.OfType<TrackBar>().ToArray();
            Assert.Equal(14, aBars.Length);
            // Bar 13 drives servo 14: payload bytes 2 and 3 carry 14 and 255, and a label shows
            // the value.
            Scroll(aBars[13], 255);
            Assert.Equal(new byte[] { 14, 255 }, Payload(oBoard.Receive()).Skip(2).Take(2));
            Assert.Contains(oForm.Controls.OfType<Label>(), l => l.Text == "255");

            oForm.Controls.OfType<Button>().First().PerformClick();
            var oCal = Opened<GaugeCalibrationFrm>();
            Assert.Equal("020", Field<Label>(oCal, "lbServo").Text);
        }
    }

    [Fact]
    public void GaugeCalibration_FlapsStepMoveAndSave()
    {
        using (var oBoard = new Board(22051, 22052))
        {
            Board.Connect(oBoard, 22052, 22051, 0x04);
            // Opening for ServoNo.ONE sends its own telegram first. The flaps gauge has nine
            // pictures, matching the nine saved positions, and starts on the first.
            new GaugeCalibrationFrm().Show(null, Board.Den + "-03", ServoNo.ONE);
            var oForm = Opened<GaugeCalibrationFrm>();
            Assert.Equal(new byte[] { 0x01, 0x00, 0 }, Payload(oBoard.Receive()).Take(3));
            PictureBox oPicture = Field<PictureBox>(oForm, "pictureBox1");
            List<Image> lImages = Field<List<Image>>(oForm, "imagesList");
            Assert.Equal(9, lImages.Count);
            Assert.Same(lImages[0], oPicture.Image);

            // Next shows picture 1 and position 45, sends servo 1 at 45 and enables Prev.
            Field<Button>(oForm, "butNext").PerformClick();
            Assert.Same(lImages[1], oPicture.Image);
            Assert.Equal("045", Field<Label>(oForm, "lbServo").Text);
            Assert.Equal(new byte[] { 1, 45 }, Payload(oBoard.Receive()).Skip(2).Take(2));
            Assert.True(Field<Button>(oForm, "butPrev").Enabled);

            // Scrolling to 50 sends the value at once. Save then replaces the second saved
            // position, so the line reads 20;50;70 and so on, ending in CR LF.
            Scroll(Field<TrackBar>(oForm, "trackBarServo01"), 50);
            Assert.Equal(new byte[] { 1, 50 }, Payload(oBoard.Receive()).Skip(2).Take(2));
            Field<Button>(oForm, "butSave").PerformClick();
            Assert.Contains("FLAPS_POSITIONS = \"20;50;70;95;120;145;170;195;220\"\r\n", File.ReadAllText("config.ini"));

            // A second Prev click that waits while the first one paints is not taken at the top.
            Exception oError = null;
            System.Threading.ThreadExceptionEventHandler oOnError = (s, e) => oError = e.Exception;
            Application.ThreadException += oOnError;
            Button oPrev = Field<Button>(oForm, "butPrev");
            // BeginInvoke queues a click that runs while the direct click below is still in
            // progress. The ThreadException handler captures anything it throws, so Assert.Null
            // can report it. Two clicks from picture 1 must end on picture 0.
            oForm.BeginInvoke((Action)(() => oPrev.PerformClick()));
            oPrev.PerformClick();
            Application.ThreadException -= oOnError;
            Assert.Null(oError);
            Assert.Same(lImages[0], oPicture.Image);

            // A second window is a new instance, and its position 2 reads 050 from the file the
            // first one saved.
            new GaugeCalibrationFrm().Show(null, Board.Den + "-03", ServoNo.ONE);
            var oAgain = Opened<GaugeCalibrationFrm>();
            Assert.NotSame(oForm, oAgain);
            Field<Button>(oAgain, "butNext").PerformClick();
            Assert.Equal("050", Field<Label>(oAgain, "lbServo").Text);
        }
    }

    [Fact]
    public void GaugeCalibration_TemperatureUsesItsOwnLine()
    {
        using (var oBoard = new Board(22061, 22062))
        {
            // For owner FWD_Overhead, servo EIGHT starts at 030, has two positions ending at 220,
            // and Next turns off at the last one.
            Board.Connect(oBoard, 22062, 22061, 0x04, "FWD_Overhead");
            new GaugeCalibrationFrm().Show(null, Board.Den + "-03", ServoNo.EIGHT);
            var oForm = Opened<GaugeCalibrationFrm>();
            Assert.Equal("030", Field<Label>(oForm, "lbServo").Text);
            Field<Button>(oForm, "butNext").PerformClick();
            Assert.Equal("220", Field<Label>(oForm, "lbServo").Text);
            Assert.False(Field<Button>(oForm, "butNext").Enabled);
            // Saving 199 rewrites only @TEMP_POSITIONS. FUEL_TEMP_POSITIONS also ends in
            // TEMP_POSITIONS and keeps 10;240.
            Scroll(Field<TrackBar>(oForm, "trackBarServo01"), 199);
            Field<Button>(oForm, "butSave").PerformClick();
            string sCfg = File.ReadAllText("config.ini");
            Assert.Contains("@TEMP_POSITIONS = \"30;199\"\r\n", sCfg);
            Assert.Contains("FUEL_TEMP_POSITIONS = \"10;240\"\r\n", sCfg);

            // A gauge with no pictures: its saved positions load and save, and Next stays off.
            new GaugeCalibrationFrm().Show(null, Board.Den + "-03", ServoNo.ONE);
            // Servo ONE under this owner starts at 010, the first value of FUEL_TEMP_POSITIONS,
            // and saving 11 changes that line to 11;240.
            var oFuel = Opened<GaugeCalibrationFrm>();
            Assert.Equal("010", Field<Label>(oFuel, "lbServo").Text);
            Assert.False(Field<Button>(oFuel, "butNext").Enabled);
            Scroll(Field<TrackBar>(oFuel, "trackBarServo01"), 11);
            Field<Button>(oFuel, "butSave").PerformClick();
            Assert.Contains("FUEL_TEMP_POSITIONS = \"11;240\"\r\n", File.ReadAllText("config.ini"));
        }
    }
}
