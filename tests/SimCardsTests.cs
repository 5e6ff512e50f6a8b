/*
 * Tests the SimCards manager over loopback UDP, with Board standing in for the hardware. Board
 * binds its own port, sends 26-byte board telegrams to the port a motherboard listens on, and
 * reads back the 28-byte telegrams the host sends. Board.Connect builds a fresh manager and
 * motherboard and performs the first exchange, which most tests start with. Tests record the
 * manager's static events in lists and poll them with WaitFor. Each test that opens sockets uses
 * its own port pair, and SimCardsTests.Dispose closes the manager after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using SimCards;
using Xunit;

/// <summary>
/// The board's side of the loopback link: it sends board telegrams to the host port from its own
/// port (SimCardsMger.ClientPort) and receives the host's telegrams there.
/// </summary>
public sealed class Board : IDisposable
{
    /// <summary>
    /// Serial the tests expect back as the motherboard's Den and as the prefix of daughter Dens
    /// such as 0A3F-03; Send writes the same serial as bytes 2 and 3.
    /// </summary>
    public const string Den = "0A3F";
    readonly UdpClient moUdp;
    readonly int miHostPort;

    public Board(int iBoardPort, int iHostPort)
    {
        moUdp = new UdpClient(new IPEndPoint(IPAddress.Loopback, iBoardPort));
        // Receive then throws a SocketException after 3 s with no telegram, so a missing reply
        // fails the test instead of hanging it.
        moUdp.Client.ReceiveTimeout = 3000;
        miHostPort = iHostPort;
    }

    /// <summary>A board telegram: serial 0A3F, source, daughter bits, 64 inputs, analog bytes.</summary>
    public void Send(InputsSource iSource, byte iDaughters = 0, ulong iInputs = ulong.MaxValue, params byte[] aAnalog)
    {
        // Layout: bytes 0-1 and 6-7 stay zero, 2-3 serial, 4 source, 5 daughter bits, 8-15 the
        // inputs in machine byte order (bit 0 is input 1), 16-25 up to ten analog bytes; more than
        // ten makes CopyTo throw.
        byte[] aTel = new byte[26];
        aTel[2] = 0x0A;
        aTel[3] = 0x3F;
        aTel[4] = (byte)iSource;
        aTel[5] = iDaughters;
        BitConverter.GetBytes(iInputs).CopyTo(aTel, 8);
        aAnalog.CopyTo(aTel, 16);
        moUdp.Send(aTel, aTel.Length, new IPEndPoint(IPAddress.Loopback, miHostPort));
    }

    public byte[] Receive()
    {
        // Receive fills in the sender's endpoint, which the tests ignore.
        IPEndPoint oEp = null;
        return moUdp.Receive(ref oEp);
    }

    public void Dispose() => moUdp.Close();

    /// <summary>
    /// Checks every 10 ms for up to 5 s, pumping Windows Forms messages in between, then asserts
    /// once more so that a timeout fails the test.
    /// </summary>
    public static void WaitFor(Func<bool> oCond)
    {
        DateTime oEnd = DateTime.Now.AddSeconds(5);
        while (!oCond() && DateTime.Now < oEnd) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(10); }
        Assert.True(oCond());
    }

    /// <summary>
    /// A new manager and a motherboard for sOwner on iHostPort, connected by the board's first
    /// telegram (all inputs high, daughter bits iDaughters).
    /// </summary>
    public static SimCardMother Connect(Board oBoard, int iHostPort, int iBoardPort, byte iDaughters = 0, string sOwner = "MIP")
    {
        // Only the static members are used afterwards. ClientPort is set to the board's port,
        // where the host's telegrams must arrive for Board.Receive to see them.
        new SimCardsMger();
        SimCardsMger.ClientPort = iBoardPort;
        SimCardMother oMother = SimCardsMger.CreateMotherBoard(iHostPort, sOwner);
        // The receive runs on a worker. Waiting until UdpClient is set keeps the board from
        // sending before the host port is bound. Result then blocks until that first telegram is
        // handled and must be true.
        Task<bool> oRec = Task.Run(() => oMother.AsyncReceiveInputs());
        WaitFor(() => oMother.UdpClient != null);
        oBoard.Send(InputsSource.MotherBoard, iDaughters);
        Assert.True(oRec.Result);
        return oMother;
    }
}

public class SimCardsTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for every test and disposes it afterwards, so the manager's
    /// static state is closed between tests.
    /// </summary>
    public void Dispose() => SimCardsMger.Close();

    [Fact]
    public void Mother_ConnectsAndReportsChangedInputs()
    {
        using (var oBoard = new Board(21001, 21002))
        {
            var lConnected = new List<MotherEventArgs>();
            var lInputs = new List<InputsEventArgs>();
            SimCardsMger.MotherConnected += (s, e) => lConnected.Add(e);
            SimCardsMger.DigInputsChanged += (s, e) => lInputs.Add(e);
            SimCardMother oMother = Board.Connect(oBoard, 21002, 21001);
            // The connect event carries the loopback address, the owner passed to
            // CreateMotherBoard and the board's serial.
            Assert.Equal(("127.0.0.1", "MIP", Board.Den), (lConnected[0].IP, lConnected[0].Owner, lConnected[0].Den));
            Assert.Equal(("SimCard SC-MB0A3F", "127.0.0.1"), (oMother.FullDen, oMother.GetIP()));
            // All inputs high, as they start: nothing changed.
            Assert.Empty(lInputs);

            // Clearing bits 0 and 40 drops inputs 1 and 41, which the event reports as DI1 pin 1
            // and DI2 pin 11, in that order, both low. Input 65 is past the 64 inputs and reads
            // false.
            oBoard.Send(InputsSource.MotherBoard, 0, ulong.MaxValue & ~1UL & ~(1UL << 40));
            Board.WaitFor(() => lInputs.Count == 1);
            BoardPin[] aPins = lInputs[0].Inputs.ToArray();
            Assert.Equal(new[] { oMother.FindPin(BoardConnID.DI1, 1), oMother.FindPin(BoardConnID.DI2, 11) }, aPins);
            Assert.All(aPins, p => Assert.False(p.State));
            Assert.False(oMother.GetCuDigInput(1));
            Assert.True(oMother.GetCuDigInput(2));
            Assert.False(oMother.GetCuDigInput(65));
            Assert.False(oMother.FindConnector("DI2").GetPinState(8));

            // The same telegram again changes nothing.
            oBoard.Send(InputsSource.MotherBoard, 0, ulong.MaxValue & ~1UL & ~(1UL << 40));
            // Setting all bits high again restores both pins, giving a second event with two pins.
            // The connect event is not raised again.
            oBoard.Send(InputsSource.MotherBoard, 0, ulong.MaxValue);
            Board.WaitFor(() => lInputs.Count == 2);
            Assert.Equal(2, lInputs[1].Inputs.Count);
            Assert.Single(lConnected);
        }
    }

    [Fact]
    public void Mother_ReceivesSynchronously()
    {
        using (var oBoard = new Board(21011, 21012))
        {
            new SimCardsMger();
            SimCardMother oMother = SimCardsMger.CreateMotherBoard(21012, "FWD_Overhead");
            // Gives the synchronous receive 3 s to get a telegram. The 300 ms sleep lets it bind
            // the port before the board sends.
            oMother.RecTimeout = 3000;
            Task oRec = Task.Run(() => SimCardsMger.ReceiveInputs_AllSC());
            Thread.Sleep(300);
            // 0xFFFFFFFFFFFFFFFE clears only bit 0, so input 1 reads low once the receive has
            // returned.
            oBoard.Send(InputsSource.MotherBoard, 0, 0xFFFFFFFFFFFFFFFEUL);
            oRec.Wait();
            Assert.Equal(Board.Den, oMother.Den);
            Assert.False(oMother.GetCuDigInput(1));
            // The port is free again once the receive ends.
            new UdpClient(21012).Close();
        }
    }

    [Fact]
    public void Daughters_ComeAndGoWithThePresenceBits()
    {
        using (var oBoard = new Board(21021, 21022))
        {
            var lEvents = new List<string>();
            SimCardsMger.DaughterConnected += (s, e) => lEvents.Add("+" + e.Den);
            SimCardsMger.DaughterDisconnected += (s, e) => lEvents.Add("-" + e.Den);
            SimCardsMger.DaughterConfChanged += (s, e) => lEvents.Add("conf");
            SimCardsMger.DigInputsChanged += (s, e) => lEvents.Add("in " + e.Den + " " + e.Inputs.Count);
            // 0x6F sets bits 0, 1, 2, 3, 5 and 6. These six bits give six connect events in the
            // order asserted, followed by a single configuration change.
            SimCardMother oMother = Board.Connect(oBoard, 21022, 21021, 0x6F);
            Assert.Equal(new[] { "+0A3F-01", "+0A3F-02", "+0A3F-03", "+0A3F-04", "+0A3F-08", "+0A3F-05", "conf" }, lEvents);
            Assert.IsType<AnalogInputsDaughter>(oMother.FindDaughter(SimCardBoardID.AnalogInp11));

            lEvents.Clear();
            // 0x6E clears only bit 0, which removes 0A3F-01 (Out64_1) and raises one more
            // configuration change.
            oBoard.Send(InputsSource.MotherBoard, 0x6E);
            Board.WaitFor(() => lEvents.Count == 2);
            Assert.Equal(new[] { "-0A3F-01", "conf" }, lEvents);
            Assert.Null(oMother.FindDaughter(SimCardBoardID.Out64_1));

            // An input daughter appears with its first telegram and reports its inputs.
            lEvents.Clear();
            // Inp64_2 is not among the presence bits; it is added when its own telegram arrives.
            // ulong.MaxValue - 4 clears bit 2, so input 3 is the one changed input, at zero-based
            // index 2 of CuDigInputsBits.
            oBoard.Send(InputsSource.Inp64_2, 0, ulong.MaxValue - 4);
            Board.WaitFor(() => lEvents.Count == 2);
            Assert.Equal(new[] { "+0A3F-07", "in 0A3F-07 1" }, lEvents);
            var oInputs = (DigInputsDaughter)oMother.FindDaughter(SimCardBoardID.Inp64_2);
            Assert.False(oInputs.CuDigInputsBits[2]);
            Assert.Same(oInputs.FindPin(BoardConnID.DI1, 3), oInputs.FindIOPin(3, "DI"));
        }
    }

    [Fact]
    public void AnalogInputs_OfTheMotherAndTheAdcDaughter()
    {
        using (var oBoard = new Board(21031, 21032))
        {
            var lDens = new List<string>();
            SimCardsMger.AnalogInputsChanged += (s, e) => lDens.Add(e.Den);
            SimCardMother oMother = Board.Connect(oBoard, 21032, 21031);
            // The connect telegram reported no analog change; the event is expected only after
            // AnalogInputsActivated is set.
            Assert.Empty(lDens);
            oMother.AnalogInputsActivated = true;
            // Analog bytes are read in little-endian pairs: 0x34, 0x12 give P1 = 0x1234 and 0xFF,
            // 0x00 give P2 = 0xFF.
            oBoard.Send(InputsSource.MotherBoard, 0, ulong.MaxValue, 0x34, 0x12, 0xFF, 0x00);
            Board.WaitFor(() => lDens.Count == 1);
            Assert.Equal((0x1234, 0xFF), (oMother.GetPotVal((byte)Pot.P1), oMother.GetPotVal((byte)Pot.P2)));
            // The ADC daughter's telegram gives its P2 = 0x0210 from 0x10, 0x02 and leaves the
            // motherboard's P1 unchanged.
            oBoard.Send(InputsSource.ADC11, 0, ulong.MaxValue, 0, 0, 0x10, 0x02);
            Board.WaitFor(() => lDens.Count == 2);
            Assert.Equal(Board.Den + "-08", lDens[1]);
            var oAdc = (AnalogInputsDaughter)oMother.FindDaughter(SimCardBoardID.AnalogInp11);
            Assert.Equal((0x210, 0), (oAdc.GetPotVal((byte)Pot.P2), oAdc.GetPotVal((byte)Pot.P10)));
            Assert.Equal(0x1234, oMother.GetPotVal((byte)Pot.P1));
        }
    }

    /// <summary>
    /// Host telegrams are 28 bytes: a 2-byte head, board ID at byte 2, output type at byte 3, a
    /// 10-byte payload at bytes 4-13, and the footer from byte 14 on.
    /// </summary>
    static void AssertTel(byte[] aTel, SimCardBoardID iID, OutType iType)
    {
        Assert.Equal(28, aTel.Length);
        Assert.Equal(ConsS.SCTEL_HEAD, aTel.Take(2));
        Assert.Equal(((byte)iID, (byte)iType), (aTel[2], aTel[3]));
        Assert.Equal(ConsS.SCTEL_FOOT, aTel.Skip(14));
    }

    [Fact]
    public void DigitalOutputs_OfMotherAndDaughters()
    {
        using (var oBoard = new Board(21041, 21042))
        {
            SimCardMother oMother = Board.Connect(oBoard, 21042, 21041, 0x02);
            var lChanged = new List<int>();
            SimCardsMger.DigOutChanged += (s, e) => lChanged.Add(e.Val ? e.OutNr : -e.OutNr);
            // SendDigOut returns the number of bytes sent. Output n sits in payload byte (n-1)/8,
            // bit (n-1)%8. Output 10 gives byte 1, bit 1, which is the value 2.
            Assert.Equal(28, oMother.SendDigOut(10, true));
            byte[] aTel = oBoard.Receive();
            AssertTel(aTel, SimCardBoardID.MotherBoard, OutType.DigOut);
            Assert.Equal(new byte[] { 0, 2, 0, 0, 0, 0, 0, 0, 0, 0 }, aTel.Skip(4).Take(10));
            Assert.True(oMother.GetCuDigOut(10));

            var oOut = (DigOutputsDaughter)oMother.FindDaughter(SimCardBoardID.Out64_2);
            oOut.SendDigOut(64, true);
            aTel = oBoard.Receive();
            AssertTel(aTel, SimCardBoardID.Out64_2, OutType.DigOut);
            // By the same rule output 64 is payload byte 7, bit 7, which is telegram byte 11 =
            // 0x80. Output 65 is out of range.
            Assert.Equal(0x80, aTel[11]);
            Assert.Equal(new[] { 10, 64 }, lChanged);
            Assert.Throws<ArgumentOutOfRangeException>(() => oOut.SendDigOut(65, true));

            SimCardsMger.SendAllDigOuts_ActiveBoards(true, Board.Den);
            // The boards are sent in order: first the motherboard, then Out64_2.
            Assert.Equal(new[] { (byte)SimCardBoardID.MotherBoard, (byte)SimCardBoardID.Out64_2 }, new[] { oBoard.Receive(), oBoard.Receive() }.Select(t => t[2]));
            SimCardsMger.SendOnDigOut_AllBoards(2);
            var aTels = new[] { oBoard.Receive(), oBoard.Receive(), oBoard.Receive(), oBoard.Receive() };
            // Output 1 off then output 2 on, all others still on.
            Assert.Equal(new byte[] { 0xFE, 0xFE, 0xFE, 0xFE }, aTels.Select(t => t[4]));
            // The two telegrams for each board come together, first the motherboard's (ID 0), then
            // Out64_2's.
            Assert.Equal(new byte[] { 0, 0, 2, 2 }, aTels.Select(t => t[2]));
            SimCardsMger.SendAllDigOuts_AllBoards(false);
            // Switching everything off clears the whole payload on both boards and also the
            // motherboard's cached output state.
            Assert.All(new[] { oBoard.Receive(), oBoard.Receive() }, t => Assert.Equal(new byte[10], t.Skip(4).Take(10)));
            Assert.False(oMother.GetCuDigOut(2));
        }
    }

    [Fact]
    public void Displays_TextDigitsAllAndBrightness()
    {
        using (var oBoard = new Board(21051, 21052))
        {
            SimCardMother oMother = Board.Connect(oBoard, 21052, 21051, 0x08);
            oMother.SendDisplay(9, "1", true, true);
            byte[] aTel = oBoard.Receive();
            AssertTel(aTel, SimCardBoardID.MotherBoard, OutType.Display);
            // Display 9 lies in group 2 at position 2 (see GetGroup/GetDispNr below), so payload
            // byte 2 holds segment 0x06 with the point bit 0x80. The last payload byte is 8 here
            // and carries 3 after SetAllBrightness_ActiveBoards(3).
            Assert.Equal(new byte[] { 2, 0, 0x86, 0, 0, 0, 0, 0, 0, 8 }, aTel.Skip(4).Take(10));
            oMother.SendDisplays(8, "E.2", true, false, 1);
            Assert.Equal(new byte[] { 2, 0x79, 0x80 | 0x80, 0x5B, 0, 0, 0, 0, 0, 8 }, oBoard.Receive().Skip(4).Take(10));

            var oDisp = (DisplaysDaughter)oMother.FindDaughter(SimCardBoardID.Displays32_1);
            SimCardsMger.SetAllBrightness_ActiveBoards(3, Board.Den);
            SimCardsMger.SendOnDisp_ActiveBoards(31, "7", true, Board.Den);
            // Display 31 is group 4, position 8, so 0x07 lands in the last digit byte. The
            // motherboard's telegram arrives before the daughter's.
            Assert.Equal(new byte[] { 4, 0, 0, 0, 0, 0, 0, 0, 0x07, 3 }, oBoard.Receive().Skip(4).Take(10));
            aTel = oBoard.Receive();
            AssertTel(aTel, SimCardBoardID.Displays32_1, OutType.Display);
            Assert.Equal(new byte[] { 4, 0, 0, 0, 0, 0, 0, 0, 0x07, 3 }, aTel.Skip(4).Take(10));
            oDisp.SendDisplay(30, "-");
            // The daughter keeps its group's earlier digits: writing '-' (0x40) at display 30
            // leaves the 0x07 at 31 in place.
            Assert.Equal(new byte[] { 4, 0, 0, 0, 0, 0, 0, 0x40, 0x07, 3 }, oBoard.Receive().Skip(4).Take(10));
            oDisp.SendDisplay(0, "5", false);
            Assert.Equal(new byte[] { 1, 0x6D, 0, 0, 0, 0, 0, 0, 0, 3 }, oBoard.Receive().Skip(4).Take(10));

            SimCardsMger.SendAllDisp_AllBoards("8", false);
            var aTels = Enumerable.Range(0, 8).Select(i => oBoard.Receive()).ToArray();
            // Each of the two boards gets four group telegrams, groups 1 to 4, with all eight
            // digits 0x7F.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 1, 2, 3, 4 }, aTels.Select(t => t[4]));
            Assert.All(aTels, t => Assert.Equal(Enumerable.Repeat((byte)0x7F, 8), t.Skip(5).Take(8)));
            // An empty text sends nothing and returns 0 bytes.
            Assert.Equal(0, SimCardsMger.SendAllDisp_ActiveBoards("", true, Board.Den));
        }
    }

    [Fact]
    public void ConvertAsciiToDisplays_SegmentsPointReverseAndUnknown()
    {
        // A space converts to 0x00. Passing true as the second argument reverses the character
        // order.
        Assert.Equal(new byte[] { 0x06, 0x77, 0x00 }, SimCardsMger.ConvertAsciiToDisplays("1a "));
        Assert.Equal(new byte[] { 0x5B, 0x06 }, SimCardsMger.ConvertAsciiToDisplays("12", true));
        // Past the table the code is 90; a non-ASCII character becomes '?' first.
        Assert.Equal(new byte[] { 90, 0x53 }, SimCardsMger.ConvertAsciiToDisplays("[ñ"));
        Assert.Equal(0x3F, SimCardsMger.ConvertAsciiToSegment('0'));
        Assert.Throws<IndexOutOfRangeException>(() => SimCardsMger.ConvertAsciiToSegment(91));
        // Indexes are zero-based in groups of eight: 7 is group 1, display 8; 8 is group 2,
        // display 1; 31 is group 4, display 8.
        Assert.Equal(new[] { (1, 1), (1, 8), (2, 1), (4, 8) }, new byte[] { 0, 7, 8, 31 }.Select(i => ((int)SimCard.GetGroup(i), SimCard.GetDispNr(i))));
        Assert.False(SimCard.CompareBitArrays(new System.Collections.BitArray(8), null));
        Assert.True(SimCard.CompareBitArrays(new System.Collections.BitArray(8), new System.Collections.BitArray(8)));
    }

    [Fact]
    public void Servos_MoveAndReportTheirValue()
    {
        using (var oBoard = new Board(21061, 21062))
        {
            SimCardMother oMother = Board.Connect(oBoard, 21062, 21061, 0x04);
            var lMoved = new List<(ServoNo, byte)>();
            SimCardsMger.ServoValChanged += (s, e) => lMoved.Add((e.Servo, e.Val));
            // The servo board first gets an activation telegram with 0xFF, 0x3F (14 bits set, one
            // per servo), then the move telegram with servo number 3 and value 200.
            SimCardsMger.SendServo_AllBoards(ServoNo.THREE, 200);
            byte[] aOn = oBoard.Receive(), aMove = oBoard.Receive();
            AssertTel(aOn, SimCardBoardID.Servos14, (OutType)2);
            Assert.Equal(new byte[] { 0xFF, 0x3F, 0, 0, 0 }, aOn.Skip(4).Take(5));
            Assert.Equal(new byte[] { 0xFF, 0x3F, 3, 200, 0 }, aMove.Skip(4).Take(5));
            Assert.Equal(new[] { (ServoNo.THREE, (byte)200) }, lMoved);
            var oServos = (ServosDaughter)oMother.FindDaughter(SimCardBoardID.Servos14);
            // Deactivating servo 1 clears bit 0 of the activation mask, giving 0xFE.
            oServos.ActivateServo(1, false);
            Assert.Equal(new byte[] { 0xFE, 0x3F, 0 }, oBoard.Receive().Skip(4).Take(3));
        }
    }

    [Fact]
    public void Find_MothersAndDaughters()
    {
        using (var oBoard = new Board(21071, 21072))
        {
            SimCardMother oMother = Board.Connect(oBoard, 21072, 21071, 0x04, "AFT_Overhead");
            // The second motherboard is never connected, so it has no Den and is found by its
            // owner or its port only.
            SimCardMother oOther = SimCardsMger.CreateMotherBoard(21073, "MIP");
            Assert.Same(oMother, SimCardsMger.Find(Board.Den));
            Assert.Same(oMother.FindDaughter(SimCardBoardID.Servos14), SimCardsMger.Find("0A3F-03"));
            Assert.Null(SimCardsMger.Find("0B00-03"));
            Assert.Null(SimCardsMger.Find(""));
            Assert.Same(oMother, SimCardsMger.FindMother(21072));
            Assert.Same(oMother, SimCardsMger.FindMother("127.0.0.1"));
            Assert.Same(oOther, SimCardsMger.FindByOwner("MIP"));
            // FindAll returns the motherboards in the order they were created.
            Assert.Equal(new[] { oMother, oOther }, SimCardsMger.FindAll(SimCardBoardID.MotherBoard));
            Assert.Same(oMother, SimCardsMger.Find(SimCardBoardID.MotherBoard, Board.Den));
            Assert.Same(SimCardsMger.Find("0A3F-03"), SimCardsMger.Find(SimCardBoardID.Servos14, "0A3F-03"));
            // Passing a motherboard Den together with a daughter board ID throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => SimCardsMger.Find(SimCardBoardID.Servos14, "0A3F"));
            SimCardsMger.ActiveMotherBoard = Board.Den;
            Assert.Same(oMother, SimCardsMger.GetActiveMotherBoard);
        }
    }

    [Fact]
    public void NetworkHelpers_AddressesNamesAndMac()
    {
        new SimCardsMger();
        var oHost = new IPHostEntry { AddressList = new[] { IPAddress.Loopback, IPAddress.IPv6Loopback } };
        // Only the IPv4 address is returned; the IPv6 loopback is dropped.
        Assert.Equal(new[] { "127.0.0.1" }, SimCardsMger.FindLocalIPAddresses(oHost));
        Assert.NotNull(SimCardsMger.GetHostName("127.0.0.1"));
        Assert.True(SimCardsMger.Ping("127.0.0.1"));

        string sStubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        string sTable = Path.GetTempFileName();
        File.WriteAllLines(sTable, new[] { "IP address HW type Flags HW address Mask Device", "127.0.0.9 0x1 0x2 0a:1b:2c:3d:4e:5f * eth0" });
        // The ':' separator assumes a Unix-style PATH. The stubs directory is put first, and
        // ARP_TABLE points to the temporary table written above.
        Environment.SetEnvironmentVariable("PATH", sStubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        Environment.SetEnvironmentVariable("ARP_TABLE", sTable);
        // A listed address comes back with its MAC, colons turned into dashes. An unlisted address
        // gives "OWN Machine", and text that is not an address gives an empty string.
        Assert.Equal("0a-1b-2c-3d-4e-5f", SimCardsMger.GetMacAddress("127.0.0.9"));
        Assert.Equal("OWN Machine", SimCardsMger.GetMacAddress("127.0.0.8"));
        Assert.Equal("", SimCardsMger.GetMacAddress("not an ip"));
    }

    [Fact]
    public void Close_ReleasesThePorts()
    {
        using (var oBoard = new Board(21081, 21082))
        {
            SimCardMother oMother = Board.Connect(oBoard, 21082, 21081);
            var lConf = new List<string>();
            SimCardsMger.DaughterConfChanged += (s, e) => lConf.Add(e.Den);
            // DeleteMotherBoard returns false here, yet the host port is released, UdpClient is
            // null, SendDigOut sends 0 bytes and no configuration change is raised.
            Assert.False(SimCardsMger.DeleteMotherBoard(oMother));
            new UdpClient(21082).Close();
            Assert.Null(oMother.UdpClient);
            Assert.Equal(0, oMother.SendDigOut(1, true));
            Assert.Empty(lConf);
        }
    }
}
