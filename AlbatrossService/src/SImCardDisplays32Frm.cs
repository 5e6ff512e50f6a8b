namespace AlbatrossService
{
    using SimCards;
    using System.Drawing;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    /// <summary>
    /// Test window of a 32 displays daughter board (Displays32_1 or Displays32_2): a box per
    /// display, a row per group of eight, each character typed is sent to its display.
    /// </summary>
    public partial class SImCardDisplays32Frm : Form
    {
        // Constructor.
        public SImCardDisplays32Frm()
        {
            InitializeComponent();
        }

        //-----------------------------------------------------------------------
        public void Show(IWin32Window oWnd, SimCardBoardID iID, string sDen)
        {
            DisplaysDaughter oBoard = (DisplaysDaughter)SimCardsMger.Find(sDen);
            Text = "SimCard 32 Displays " + iID + " " + sDen;
            for (int i = 0; i < 32; i++)
            {
                TextBox oBox = new TextBox();
                byte iDispNr = (byte)i;
                oBox.MaxLength = 1;
                oBox.Size = new Size(30, 20);
                oBox.Location = new Point(8 + (i % 8) * 36, 8 + (i / 8) * 28);
                // An emptied box blanks its display.
                oBox.TextChanged += (sender, e) => oBoard.SendDisplay(iDispNr, oBox.Text == "" ? " " : oBox.Text);
                Controls.Add(oBox);
            }
            Show(oWnd);
        }
    }
}
