namespace AlbatrossService
{
    using SimCards;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    /// <summary>
    /// Test window of a 64 outputs daughter board (Out64_1 or Out64_2): each box switches its
    /// output.
    /// </summary>
    public partial class SImCardOutputs64Frm : Form
    {
        // Constructor.
        public SImCardOutputs64Frm()
        {
            InitializeComponent();
        }

        //-----------------------------------------------------------------------
        public void Show(IWin32Window oWnd, SimCardBoardID iID, string sDen)
        {
            DigOutputsDaughter oBoard = (DigOutputsDaughter)SimCardsMger.Find(sDen);
            Text = "SimCard 64 Outputs " + iID + " " + sDen;
            BoardPanels.AddIOBoxes(grpOutputs, oBoard.SendDigOut);
            Show(oWnd);
        }
    }
}
