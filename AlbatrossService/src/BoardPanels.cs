namespace AlbatrossService
{
    using SimCards;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    //----------------------------------------------------------------------
    /// <summary>
    /// The numbered check boxes that stand for a board's 64 inputs or outputs, in rows of eight,
    /// and the link that keeps the inputs current.
    /// </summary>
    internal static class BoardPanels
    {
        /// <summary>
        /// With oSend the boxes switch the outputs 1-64, each click sending its output; without,
        /// they only show inputs.
        /// </summary>
        public static CheckBox[] AddIOBoxes(Control oParent, Func<int, bool, int> oSend = null)
        {
            CheckBox[] aBoxes = new CheckBox[64];
            for (int i = 0; i < aBoxes.Length; i++)
            {
                CheckBox oBox = new CheckBox();
                int iNr = i + 1;
                oBox.Text = iNr.ToString();
                oBox.Size = new Size(46, 20);
                oBox.Location = new Point(8 + (i % 8) * 48, 20 + (i / 8) * 22);
                oBox.Enabled = (oSend != null);
                if (oSend != null) oBox.CheckedChanged += (sender, e) => oSend(iNr, oBox.Checked);
                oParent.Controls.Add(oBox);
                aBoxes[i] = oBox;
            }
            return aBoxes;
        }

        /// <summary>
        /// Shows the board's input bits now and again each time an input telegram of the board
        /// sDen changes them, until the form closes.
        /// </summary>
        public static void FollowInputs(Form oForm, string sDen, CheckBox[] aBoxes, Func<BitArray> oGetBits)
        {
            Action oShow = () =>
            {
                BitArray oBits = oGetBits();
                for (int i = 0; i < aBoxes.Length; i++)
                    aBoxes[i].Checked = oBits[i];
            };
            EventHandler<InputsEventArgs> oHandler = (sender, e) =>
            {
                if (e.Den == sDen && oForm.IsHandleCreated) oForm.BeginInvoke(oShow);
            };
            oShow();
            SimCardsMger.DigInputsChanged += oHandler;
            oForm.FormClosed += (sender, e) => SimCardsMger.DigInputsChanged -= oHandler;
        }
    }
}
