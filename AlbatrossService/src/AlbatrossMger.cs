/*
 * ShowSimCard removes forms that have been disposed from the shared list, then picks one of five
 * form types from the board ID. It shows that form with the given owner and board name and records
 * it, so CloseAllWindows can later reach it. Forms that serve two boards of one kind also get the
 * ID, so they know which board to drive. The list is static, so every instance and caller works on
 * the same set of forms. Entries are only removed at the start of ShowSimCard.
 */
using SimCards;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlbatrossService
{
    /// <summary>
    /// Opens a test window for an interface board and keeps every open window in one static list,
    /// so all of them can be closed together from any instance.
    /// </summary>
    public class AlbatrossMger
    {
        //-----------------------------------------------------------------------
        // Constructor.
        public AlbatrossMger( IWin32Window oOwner )
        {
            // The owner is kept in a static field, so each new instance replaces it for all
            // instances; ShowSimCard takes its own owner argument instead.
            moOwner = oOwner;
        }

        //-----------------------------------------------------------------------
        public static void ShowSimCard( IWin32Window oOwner, SimCardBoardID iID, string sDen )
        {
            // Windows closed since the last call leave the list.
            mlWindowsList.RemoveAll( oForm => oForm.IsDisposed );
            // A board ID with no case below opens no form and adds nothing to the list.
            switch (iID)
            {
                case SimCardBoardID.MotherBoard:
                    // There is a single mother board, so its form gets only the owner and board
                    // name.
                    SimCardMotherFrm oCardMother = new SimCardMotherFrm();
                    oCardMother.Show( oOwner, sDen );
                    mlWindowsList.Add( oCardMother );
                    break;

                // Both 64-input boards share one form type; iID tells the form which of the two it
                // drives.
                case SimCardBoardID.Inp64_1:
                case SimCardBoardID.Inp64_2:
                    SImCardInputs64Frm oCardInputs64 = new SImCardInputs64Frm();
                    oCardInputs64.Show( oOwner, iID, sDen );
                    mlWindowsList.Add( oCardInputs64 );
                    break;

                case SimCardBoardID.Out64_1:
                case SimCardBoardID.Out64_2:
                    SImCardOutputs64Frm oCardOutputs64 = new SImCardOutputs64Frm();
                    oCardOutputs64.Show( oOwner, iID, sDen );
                    mlWindowsList.Add( oCardOutputs64 );
                    break;

                case SimCardBoardID.Displays32_1:
                case SimCardBoardID.Displays32_2:
                    SImCardDisplays32Frm oCardDisplays32 = new SImCardDisplays32Frm();
                    oCardDisplays32.Show( oOwner, iID, sDen );
                    mlWindowsList.Add( oCardDisplays32 );
                    break;

                // Like the mother board, the servo board form is shown without an ID.
                case SimCardBoardID.Servos14:
                    SImCardServos14Frm oCardServos14 = new SImCardServos14Frm();
                    oCardServos14.Show( oOwner, sDen );
                    mlWindowsList.Add( oCardServos14 );
                    break;
            }  //switch
        }

        //-----------------------------------------------------------------------
        //
        // Close all open windows.
        //
        public static void CloseAllWindows()
        {
            // Forms closed here stay in the list until the next ShowSimCard removes the disposed
            // ones.
            foreach (Form oForm in mlWindowsList)
                oForm.Close();
        }

        //---------------------------------------------------------------
        private static List<Form> mlWindowsList = new List<Form>();

        //---------------------------------------------------------------
        private string msDen;
        private static IWin32Window moOwner;
    }
}
