using AlbatrossService;
using SimCards;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The host's part: a motherboard on a host port for an owner module, the test window of the board
/// and of each daughter it reports, until the windows close.
///   mono Example.exe [OWNER [HOST_PORT [CLIENT_PORT]]]   (MIP, FWD_Overhead or AFT_Overhead; 1150; 1024)
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string sOwner = args.Length > 0 ? args[0] : "MIP";
        int iHostPort = args.Length > 1 ? int.Parse(args[1]) : 1150;
        // GaugeCalibrationFrm reads config.ini from the current directory.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

        new SimCardsMger();
        if (args.Length > 2) SimCardsMger.ClientPort = int.Parse(args[2]);
        SimCardsMger.CreateMotherBoard(iHostPort, sOwner);
        SimCardsMger.LogMessage += (sender, e) => Console.WriteLine(e.Log);

        // Boards report on the receive thread; their windows open on this one.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        SynchronizationContext oUi = SynchronizationContext.Current;
        SimCardsMger.MotherConnected += (sender, e) =>
            oUi.Post(o => AlbatrossMger.ShowSimCard(null, SimCardBoardID.MotherBoard, e.Den), null);
        SimCardsMger.DaughterConnected += (sender, e) =>
            oUi.Post(o => AlbatrossMger.ShowSimCard(null, e.ID, e.Den), null);
        Console.WriteLine("{0}: waiting for the board on UDP port {1}", sOwner, iHostPort);
        SimCardsMger.AsyncRecInputs_AllSC();

        // Runs until the windows that opened are all closed.
        bool bOpened = false;
        System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 500, Enabled = true };
        oTimer.Tick += (sender, e) =>
        {
            if (Application.OpenForms.Count > 0) bOpened = true;
            else if (bOpened) Application.ExitThread();
        };
        Application.Run();
        SimCardsMger.Close();
    }
}
