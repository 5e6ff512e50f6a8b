/*
 * Holds HTML fragments as string constants with bracketed tokens, such as [ID_ERROR] or [ITEM],
 * which the calling code replaces with real text. PERIODICAL_ERROR_ROW is a complete four-cell row
 * on its own. The preventive-activity pieces are concatenated: the start fragment opens the table
 * with a title row, item cells follow, and the end fragments close rows and then the table.
 */
namespace Gartevo
{
    public static class Html
    {
        /// <summary>
        /// A complete row whose cell widths sum to 100% (5 + 10 + 15 + 70). Only the message cell
        /// is left-aligned and drawn in a different colour from the other three.
        /// </summary>
        public const string PERIODICAL_ERROR_ROW = "<tr>\r\n      " +
                                                    "<td width=\"5%\" height=\"30\" align=\"middle\" valign=\"middle\" " +
                                                    "style=\"text-align: center; font-style: normal; font-weight: normal; font-size: 11px; color: #0C26BB;\">[ID_ERROR]</td>\r\n      " +
                                                    "<td width = \"10%\" height=\"30\" align=\"middle\" valign=\"middle\" " +
                                                    "style=\"text-align: center; font-style: normal; font-weight: normal; font-size: 11px; color: #0C26BB;\"><strong>[REF_ERROR]</strong></td>\r\n      " +
                                                    "<td width = \"15%\" height=\"30\" align=\"middle\" valign=\"middle\" " +
                                                    "style=\"text-align: center; font-style: normal; font-weight: normal; font-size: 11px; color: #0C26BB;\">[DATE_ERROR]</td>\r\n      " +
                                                    "<td width = \"70%\" height=\"30\" align=\"left\" valign=\"middle\" " +
                                                    "style=\"text-align: left; font-style: normal; font-weight: normal; font-size: 11px; color: #C51307;\">[MESS_ERROR]</td>\t\t\r\n    " +
                                                "</tr>";
        /// <summary>
        /// Opens the table and tbody and emits a finished title row, whose single cell spans two
        /// columns to match the two cells of PREV_ACT_ITEM_ROW.
        /// </summary>
        public const string PREV_ACT_START_TABLE = "<table width=\"100%\" border=\"1\">\r\n      " +
                                                     "<tbody><tr>\r\n      " +
                                                     "<td width=\"100%\" colspan=\"2\" height=\"50\" align=\"center\" valign=\"middle\" bgcolor=\"#020736\" " +
                                                     "style=\"text-align: left; font-style: normal; font-weight: normal; font-size: 14px; color: #FFFFFF;\">[PREV_ACT]</td></tr>";
        public const string PREV_ACT_END_ROW = "</tr>";
        /// <summary>
        /// Closes a row itself before closing tbody and table.
        /// </summary>
        public const string PREV_ACT_END_TABLE = "</tr></tbody></table>";
        /// <summary>
        /// Holds only two cells (7% + 93% = 100%) and no tr tags, so it needs an enclosing row to
        /// form valid HTML.
        /// </summary>
        public const string PREV_ACT_ITEM_ROW = "<td width=\"7%\" height=\"40\" align=\"center\" valign=\"middle\" bgcolor=\"#FDFBF8\" " +
                                                 "style=\"text-align: center; font-style: normal; font-weight: normal; font-size: 12px;\">[ID]</td>\r\n        " +
                                                 "<td width=\"93%\" height=\"40\" align=\"center\" valign=\"middle\" " +
                                                 "style=\"text-align: left; font-style: normal; font-weight: normal; font-size: 12px;\">[ITEM]</td>";
    }
}
