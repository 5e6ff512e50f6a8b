namespace AlbatrossService
{
    using SimCards;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    /// <summary>
    /// Test window of a motherboard: its 64 inputs kept current, its 64 outputs switched one by
    /// one.
    /// </summary>
    public partial class SimCardMotherFrm : Form
    {
        // Constructor.
        public SimCardMotherFrm()
        {
            InitializeComponent();
        }

        //-----------------------------------------------------------------------
        public void Show(IWin32Window oWnd, string sDen)
        {
            SimCardMother oMother = (SimCardMother)SimCardsMger.Find(sDen);
            Text = "SimCard Motherboard " + sDen + " (" + oMother.Owner + ")";
            BoardPanels.FollowInputs(this, sDen, BoardPanels.AddIOBoxes(grpInputs), () => oMother.CuDigInputsBits);
            BoardPanels.AddIOBoxes(grpOutputs, oMother.SendDigOut);
            Show(oWnd);
        }
    }
}
