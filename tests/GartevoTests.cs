/*
 * Checks the Gartevo helper classes one at a time: key checks in gsf, config lines, files,
 * encryption and RTF in gff, combo box and binding helpers in gdbf, and Word table cells in gwf.
 * It also covers XML loading, telegram parsing and the event argument types. The assembly
 * attribute stops parallel runs across all the test classes, since AlbatrossServiceTests changes
 * the process's current directory and static managers. File tests use a new GUID folder under the
 * temp path, which NewDir only names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gartevo;
using Gartevo.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GartevoTests
{
    static string NewDir()
    {
        // The trailing slash lets callers append file names directly. The folder is not created
        // here, so CreatePath can return true on its first call.
        string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
        return sDir;
    }

    [Fact]
    public void CheckKey_RefusesAnotherAppAPastDateAndAShortKey()
    {
        // Built for app ABC, year 0x7E4 (2020): past, so no key here passes.
        string sKey = "01FM01ABC7E4SP";
        Assert.False(gsf.CheckKey(sKey, "XYZ", DateTime.Today));
        Assert.False(gsf.CheckKey(sKey, "ABC", DateTime.Today));
        // Changing the third and fourth characters also fails.
        Assert.False(gsf.CheckKey("01XX01ABC7E4SP", "ABC", DateTime.Today));
        // A six-character key throws ArgumentOutOfRangeException instead of returning false, and
        // no failed check sets gsf.Key.
        Assert.Throws<ArgumentOutOfRangeException>(() => gsf.CheckKey("01FM01", "ABC", DateTime.Today));
        Assert.Null(gsf.Key);
    }

    [Fact]
    public void ReadLine_ReadsValuesAndNothingForAMissingCode()
    {
        var lLines = new List<string> { "FLAPS_POSITIONS = \"1;2;3\"", "NAMES = \"a#b\"", "NOVALUE" };
        // ReadLine returns the text between the quotes. A line without a value and a missing code
        // both give an empty string, not null.
        Assert.Equal("1;2;3", gff.ReadLine(lLines, "FLAPS_POSITIONS"));
        Assert.Equal("", gff.ReadLine(lLines, "NOVALUE"));
        string[] aNames = null;
        // ReadArrays splits the value on '#'.
        gff.ReadArrays(lLines, "NAMES", ref aNames);
        Assert.Equal(new[] { "a", "b" }, aNames);
        Assert.Equal("", gff.ReadLine(lLines, "MISSING"));
    }

    [Fact]
    public void FileHelpers_CreateWriteSaveAndRead()
    {
        string sDir = NewDir();
        // CreatePath returns true when it makes the folder and false once the folder exists.
        Assert.True(gff.CreatePath(sDir));
        Assert.False(gff.CreatePath(sDir));
        StreamWriter oWriter = null;
        // CreateFile assigns the writer through ref and also returns it. WriteAllLines takes an
        // array or a list and appends after earlier lines.
        oWriter = gff.CreateFile(ref oWriter, sDir + "log.txt");
        gff.WriteLine(oWriter, "one");
        gff.WriteAllLines(oWriter, new[] { "two" });
        gff.WriteAllLines(oWriter, new List<string> { "three" });
        oWriter.Close();
        Assert.Equal(new[] { "one", "two", "three" }, File.ReadAllLines(sDir + "log.txt"));
        // SaveFile creates the missing sub/ folder before writing.
        gff.SaveFile(sDir + "sub/", "data.bin", new byte[] { 1, 2, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, gff.ConvertToMemory(sDir + "sub/data.bin"));
        // ConvertToMemory reads the bytes back and throws FileNotFoundException for an absent
        // file.
        Assert.Throws<FileNotFoundException>(() => gff.ConvertToMemory(sDir + "none.bin"));
    }

    [Fact]
    public void Encryption_RoundTrip()
    {
        string sDir = NewDir();
        Directory.CreateDirectory(sDir);
        File.WriteAllLines(sDir + "plain.txt", new[] { "KEY = 1", "OTHER = 2" });
        string sKey = gff.GenerateKey();
        gff.EncryptAndCloseFile(sDir + "secret.bin", sKey, sDir + "plain.txt");
        Assert.NotEqual(File.ReadAllBytes(sDir + "plain.txt"), File.ReadAllBytes(sDir + "secret.bin"));
        // With a null output path, DecryptFile returns the lines.
        Assert.Equal(new[] { "KEY = 1", "OTHER = 2" }, gff.DecryptFile(sDir + "secret.bin", null, sKey));
        // Given an output path, DecryptFile writes the lines there and returns null.
        Assert.Null(gff.DecryptFile(sDir + "secret.bin", sDir + "out.txt", sKey));
        Assert.Equal("OTHER = 2", File.ReadAllLines(sDir + "out.txt")[1]);
        // The encrypted file is released, and key bytes above 127 are not all turned into '?'.
        new FileStream(sDir + "secret.bin", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        Assert.True(Enumerable.Range(0, 50).SelectMany(i => gff.GenerateKey()).Count(c => c == '?') < 40);
    }

    [Fact]
    public void Rtf_ConvertsBothWays()
    {
        string sRtf = gff.FormatAsRTF("hello");
        Assert.StartsWith("{\\rtf", sRtf);
        // Mono's RichTextBox ends the text with a line break.
        Assert.Equal("hello", gff.FormatAsNormalText(sRtf).TrimEnd('\n'));
    }

    /// <summary>
    /// Ids are added as 1, 3, 2, so the helpers are fed rows out of id order.
    /// </summary>
    static DataTable Table()
    {
        var oTable = new DataTable();
        oTable.Columns.Add("id", typeof(int));
        oTable.Columns.Add("name", typeof(string));
        oTable.Rows.Add(1, "one");
        oTable.Rows.Add(3, "three");
        oTable.Rows.Add(2, "two");
        return oTable;
    }

    [Fact]
    public void ComboBoxHelpers_PlaceItemsByIdAndByFilter()
    {
        var oBox = new ComboBox();
        // LoadComboBox puts each name at the index of its id and leaves index 0 empty: ids 1, 3
        // and 2 give "", one, two, three.
        gdbf.LoadComboBox(Table(), "id", "name", oBox, "id");
        Assert.Equal(new object[] { "", "one", "two", "three" }, oBox.Items.Cast<object>());
        var oGaps = Table();
        oGaps.Rows.RemoveAt(2);
        // With the row for id 2 removed, its slot stays an empty string.
        gdbf.LoadComboBox(oGaps, "id", "name", oBox, "id");
        Assert.Equal(new object[] { "", "one", "", "three" }, oBox.Items.Cast<object>());
        // AddItemsComboBox replaces the items with "name [id]" for rows passing id > 1, in table
        // order after the empty first item.
        gdbf.AddItemsComboBox(Table(), "id", "name", oBox, "id > 1");
        Assert.Equal(new object[] { "", "three [3]", "two [2]" }, oBox.Items.Cast<object>());
        // Unsorted rows, a first id above 1, a repeated id and an empty table.
        var oLate = Table();
        oLate.Rows.RemoveAt(0);
        oBox = new ComboBox();
        // The first id here is 3, so index 1 stays empty.
        gdbf.LoadComboBox(oLate, "id", "name", oBox);
        Assert.Equal(new object[] { "", "", "two", "three" }, oBox.Items.Cast<object>());
        oLate.Rows.Add(2, "deux");
        // A second row with id 2 adds one item, giving five.
        gdbf.LoadComboBox(oLate, "id", "name", oBox);
        Assert.Equal(5, oBox.Items.Count);
        // An empty table with the same columns leaves only the empty first item.
        gdbf.LoadComboBox(oLate.Clone(), "id", "name", oBox);
        Assert.Equal(new object[] { "" }, oBox.Items.Cast<object>());
    }

    [Fact]
    public void BindingHelpers_FilterSortAndClear()
    {
        DataTable oTable = Table();
        var oSrc = new BindingSource { DataSource = oTable };
        // Two rows pass id >= 2. Sorted by name, "three" comes before "two", so Current is three.
        Assert.Equal(2, gdbf.FilterBindingSrc(oSrc, "id >= 2", "name", false, true));
        Assert.Equal("three", ((DataRowView)oSrc.Current)["name"]);
        // RemoveFilter returns the full count of 3.
        Assert.Equal(3, gdbf.RemoveFilter(oSrc, oTable));
        // FilterTable returns the matching rows and also applies the filter to the binding source,
        // which then holds one item.
        Assert.Single(gdbf.FilterTable(oTable, "name = 'two'", "", oSrc));
        Assert.Single(oSrc);
        // OrderTable sorts descending here, so id 3 comes first.
        Assert.Equal(3, (int)gdbf.OrderTable(oTable, "id DESC")[0]["id"]);
        // The text "3" together with LIKE '%e%', which alone matches one and three, leaves only
        // three.
        string sFilter = gdbf.GetFilterStrTextBox(new TextBox { Text = "3" }, "name LIKE '%e%'", "id", true);
        Assert.Equal("three", gdbf.FilterTable(oTable, sFilter).Single()["name"]);
    }

    [Fact]
    public void WordCells_TakeTextAndFormat()
    {
        var oRow = new Xceed.Document.NET.Row(3);
        // Center writes in Calibri with 3 points before and after.
        gwf.WriteTableCell_Center(oRow, 1, "Total", 12, Color.Red, true);
        // Right takes the after spacing and the font name last, here 5 and Arial.
        gwf.WriteTableCell_Right(oRow, 2, "9", 10, Color.Black, false, 5, "Arial");
        var oCell = oRow.Cells[1].Paragraphs[0];
        Assert.Equal(("Total", "Calibri", 12.0, true, Xceed.Document.NET.Alignment.center, 3.0, 3.0),
            (oCell.Text, oCell.FontName, oCell.Size, oCell.IsBold, oCell.Alignment, oCell.Before, oCell.After));
        Assert.Equal(Color.Red, oCell.TextColor);
        var oOther = oRow.Cells[2].Paragraphs[0];
        Assert.Equal(("9", "Arial", false, Xceed.Document.NET.Alignment.right, 5.0), (oOther.Text, oOther.FontName, oOther.IsBold, oOther.Alignment, oOther.After));
        // A cell no call touched keeps its single empty paragraph.
        Assert.Equal("", oRow.Cells[0].Paragraphs[0].Text);
    }

    [Fact]
    public void XmlDoc_LoadsAFileOrTheFallback()
    {
        string sDir = NewDir();
        Directory.CreateDirectory(sDir);
        File.WriteAllText(sDir + "a.xml", "<root> <item id=\"1\"/> </root>");
        var oDoc = new XmlGartevoDoc();
        Assert.Equal("1", oDoc.LoadDocument(false, sDir + "a.xml").SelectSingleNode("/root/item/@id").Value);
        // A missing file gives null when the fallback flag is false.
        Assert.Null(oDoc.LoadDocument(false, sDir + "none.xml"));
        // With the flag true, the third argument is parsed instead.
        Assert.Equal("fallback", oDoc.LoadDocument(true, sDir + "none.xml", "<fallback/>").DocumentElement.Name);
    }

    [Fact]
    public void Telegram_SplitsHeadBodyAndChecksum()
    {
        // AddData returns the text it took. The head is the first field, the body runs from the
        // head through the field before the checksum, and the checksum comes back upper-cased.
        var oTel = new Telegram("R1", Trigger.Rack, "10.0.0.1");
        Assert.Equal("H;a;b;cs;", oTel.AddData("H;a;b;cs;", 0));
        Assert.Equal(("H", "H;a;b;", "CS"), (oTel.TelHead, oTel.TelBody, oTel.Checksum));
        var oRack = new Telegram(Trigger.Rack);
        // A HEAD_RACK_ALLDATA telegram yields no checksum, and neither does a telegram holding
        // only a head.
        oRack.AddData(Cons.HEAD_RACK_ALLDATA + ";1;2;3;", 0);
        Assert.Equal("", oRack.Checksum);
        var oShort = new Telegram(Trigger.Rack);
        oShort.AddData("H;", 0);
        Assert.Equal("", oShort.Checksum);
    }

    [Fact]
    public void EventArgs_RetypeTheirTelegrams()
    {
        // Each args type retypes the telegram it wraps: a Rack telegram becomes ClientCmd,
        // RackInd, SibuCmd or SimasCmd.
        Assert.Equal(Trigger.ClientCmd, new ClientEventArgs(new Telegram(Trigger.Rack)).Message.Type);
        Assert.Equal("10.0.0.2", new ClientEventArgs("10.0.0.2").Message.IP);
        Assert.Equal(HandlerType.All, new ClientEventArgs(SubscriptionType.Subscribes).Handler);
        Assert.Equal(Trigger.Rack, new RackEventArgs("10.0.0.3", true).Message.Type);
        Assert.Equal(Trigger.RackInd, new RackEventArgs(new Telegram(Trigger.Rack)).Message.Type);
        Assert.Equal(Trigger.SibuCmd, new SibuEventArgs(new Telegram(Trigger.Rack)).Message.Type);
        // Built from a status, SibuEventArgs has no Message but a Train whose GpsCuHeadPos is set.
        var oSibu = new SibuEventArgs(TrainStatus.Removed);
        Assert.Null(oSibu.Message);
        Assert.Equal(TrainStatus.Removed, oSibu.Train.Status);
        Assert.NotNull(oSibu.Train.GpsCuHeadPos);
        Assert.Equal(Trigger.Simas, new SimasEventArgs().Message.Type);
        Assert.Equal(Trigger.SimasCmd, new SimasEventArgs(new Telegram(Trigger.Rack)).Message.Type);
        Assert.Equal(120, new TrainEventArgs("T1", "10.0.0.4", 120).Lenght);
    }

    [Fact]
    public void LogEntries_FromAStoredRowAndNumbered()
    {
        // The stored strings parse to Source, LogType and Event, "12" becomes ObjectId, and the
        // entry counts as already saved in the DB and written in REF.
        var oLog = new LogEventArgs(DateTime.Today.ToString(), "Server", "Device", "TC1", "12", "Free", "Connected", "up");
        Assert.Equal((Source.Server, LogType.Device, 12, Event.Connected, true, true),
            (oLog.Src, oLog.miLogType, oLog.ObjectId, oLog.miEvent, oLog.AlreadySavedInDB, oLog.AlreadyWrittenInREF));
        // Each new entry takes the next Number.
        Assert.Equal(oLog.Number + 1, new LogEventArgs("next").Number);
        Assert.True(new LogEventArgs(Source.Local, LogType.System, ObjType.NoType, 0, "X", 1, 0, Trigger.Log, Event.NA, "", "", "m", "", false).AlreadyShown);
        // An unknown source name throws ArgumentException, and an id of 40000 is kept whole.
        Assert.Throws<ArgumentException>(() => new LogEventArgs(DateTime.Today.ToString(), "Nowhere", "Device", "TC1", "1", "", "Connected", ""));
        Assert.Equal(40000, new LogEventArgs(DateTime.Today.ToString(), "Server", "Device", "TC1", "40000", "", "Connected", "").ObjectId);
        // ErrorEventArgs numbers its instances the same way.
        var oFirst = new Gartevo.Events.ErrorEventArgs("src", DateTime.Now, "m", "", null);
        Assert.Equal(oFirst.Number + 1, new Gartevo.Events.ErrorEventArgs("src", DateTime.Now, "m", "", null).Number);
    }
}
