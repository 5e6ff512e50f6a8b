namespace AlbatrossService
{
    using SimCards;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    /// <summary>
    /// Test window of a 64 inputs daughter board (Inp64_1 or Inp64_2): its inputs kept current.
    /// </summary>
    public partial class SImCardInputs64Frm : Form
    {
        // Constructor.
        public SImCardInputs64Frm()
        {
            InitializeComponent();
        }

        //-----------------------------------------------------------------------
        public void Show(IWin32Window oWnd, SimCardBoardID iID, string sDen)
        {
            DigInputsDaughter oBoard = (DigInputsDaughter)SimCardsMger.Find(sDen);
            Text = "SimCard 64 Inputs " + iID + " " + sDen;
            BoardPanels.FollowInputs(this, sDen, BoardPanels.AddIOBoxes(grpInputs), () => oBoard.CuDigInputsBits);
            Show(oWnd);
        }
    }
}
