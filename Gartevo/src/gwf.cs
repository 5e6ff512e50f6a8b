/*
 * Writes formatted text into cells of an Xceed document table. Three public helpers fix the
 * alignment and pass defaults of spacing 3 and font Calibri to one private writer.
 */
using System.Linq;
using Xceed.Document.NET;

namespace Gartevo
{
    public static class gwf
    {
        /// <summary>
        /// Appends to the cell's first paragraph, so repeated calls on one cell join their texts,
        /// and the last call's alignment and spacing apply to the whole paragraph.
        /// </summary>
        private static void WriteTableCell(Row oTableRow, int iCell, string stext, Alignment iAlgt, int iFontSize, string sFont, double iSpacing, System.Drawing.Color iColor, bool bBold = false)
        {
            Paragraph oPgf = null;
            if (bBold) { 
                // Font, size, bold and colour apply to the text just appended; First() throws
                // InvalidOperationException when the cell has no paragraph.
                oPgf = oTableRow.Cells[iCell].Paragraphs.First().Append(stext).Font(new Font(sFont)).FontSize(iFontSize).Bold(true).Color(iColor);
            }
            else { oPgf = oTableRow.Cells[iCell].Paragraphs.First().Append(stext).Font(new Font(sFont)).FontSize(iFontSize).Color(iColor);}
            oPgf.Alignment = iAlgt;
            oPgf.SpacingBefore(iSpacing);
            oPgf.SpacingAfter(iSpacing);
        }
        public static void WriteTableCell_Left(Row oTableRow, int iCell, string stext, int iFontSize, System.Drawing.Color iColor, bool bBold = false, double iSpacing = 3, string sFont = "Calibri")
        {
            WriteTableCell(oTableRow, iCell, stext, Alignment.left, iFontSize, sFont, iSpacing, iColor, bBold);
        }
        public static void WriteTableCell_Right(Row oTableRow, int iCell, string stext, int iFontSize, System.Drawing.Color iColor, bool bBold = false, double iSpacing = 3, string sFont = "Calibri")
        {
            WriteTableCell(oTableRow, iCell, stext, Alignment.right, iFontSize, sFont, iSpacing, iColor, bBold);
        }
        public static void WriteTableCell_Center(Row oTableRow, int iCell, string stext, int iFontSize, System.Drawing.Color iColor, bool bBold = false, double iSpacing = 3, string sFont = "Calibri")
        {
            WriteTableCell(oTableRow, iCell, stext, Alignment.center, iFontSize, sFont, iSpacing, iColor, bBold);
        }
    }
}
