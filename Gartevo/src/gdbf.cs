/*
 * Holds application-wide session settings in static properties (connection strings, database
 * names, the signed-in user, role and permission) and offers WinForms helpers for data-bound
 * screens. The helpers fill combo boxes from a DataTable, build DataColumn filter expressions from
 * control values, apply those filters to a BindingSource, and load icon images. The combo helpers
 * pair with the filter builders. LoadComboBox places each row at the index equal to its id, so
 * GetFilterStrCBox can filter on SelectedIndex. AddItemsComboBox appends the id in brackets, so
 * GetFilterAddStrCBox can parse it back. Each builder joins its clause to the previous string with
 * AND, and the result goes to FilterBindingSrc or FilterTable.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Gartevo
{
    /// <summary>
    /// All members are static, so every caller shares one set of session values; the instance
    /// constructor only resets some of them.
    /// </summary>
    public class gdbf
    {
        #region ModelLeica Variables
        /// <summary>
        /// Connection strings and database names are plain settable values; nothing in this class
        /// builds or checks them, so callers must set them consistently.
        /// </summary>
        public static string SqlConnectionStr { get; set; }
        public static string LogConnStr { get; set; }
        public static string LBConnStr { get; set; }
        public static string TrashConnStr { get; set; }
        public static string SupFilesConnStr { get; set; }

        public static bool IsGartevo { get; set; }

        public static string SqlServer { get; set; }

        public static string DB { get; set; }
        public static string LogDB { get; set; }
        public static string LBDB { get; set; }
        public static string TrashDB { get; set; }
        public static string SupFilesDB { get; set; }

        public static int EmployeeId { get; set; }
        public static int UserID { get; set; }
        public static string User { get; set; }
        public static string Name { get; set; }
        public static string Surname { get; set; }
        public static string Label { get; set; }

        public static int ProjId { get; set; }
        public static int CjvId { get; set; }

        /// <summary>
        /// Role and msRole are kept as a pair by SetRole; assigning Role directly leaves msRole
        /// unchanged, and UserPermission with msUserPermission works the same way through
        /// SetPermissions.
        /// </summary>
        public static UserRole Role { get; set; }
        public static string msRole { get; set; }
 
        public static bool IsStaff { get; set; }
        public static bool SpecialUser { get; set; }
        public static UserPermission UserPermission { get; set; }
        public static string msUserPermission { get; set; }

        public static string SiTrackServerIP { get; set; }

        public static string SivreFilesPath { get; set; }

        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Creating any instance overwrites the shared values below, including a user, role or
        /// permission already set; properties not listed, such as LogDB, ProjId or msRole, keep
        /// their values.
        /// </summary>
        public gdbf()
        {
            // by default are initialized directly more common value, then may change
            SqlConnectionStr = "";
            SqlServer = "";
            DB = "";
            User = "";
            UserID = 0;
            CjvId = 2;
            Role = UserRole.NA;
            LBDB = "";
            TrashDB = "";
            SupFilesDB = "";
            SpecialUser = false;
            UserPermission = UserPermission.NA;
        }   // end_constructor
        #endregion

        #region DB Role and Permissions
        public static void SetRole(UserRole iRole, string role)
        {
            Role = iRole;
            msRole = role;
        }
        public static void SetPermissions(UserPermission iPerm, string sPerm)
        {
            UserPermission = iPerm;
            msUserPermission = sPerm;
        }
        #endregion

        #region CONTROLS Utilities
        ///<summary> Set Values ​​in widget ComboBox (ComboBox).</summary>
        /// <param name="oTable"> DataTable name. </ param>
        /// <param name="sId"> id field in dataset. </ param>
        /// <param name="sField"> field in dataset. </ param>
        /// <param name="oCBox"> object combobox. </ param>
        /// <param name="sSort"> a sort to use </ param>
        public static void LoadComboBox(DataTable oTable, string sId, string sField, ComboBox oCBox, string sSort = "")
        {
            DataRow[] dr;
            int idNext = 0;

            try
            {
                // Builds a list where each item's index equals its row id, so SelectedIndex can
                // serve as the id; the leading empty item fills index 0 and gives a blank choice.
                oCBox.Items.Clear();
                oCBox.Items.Add("");   // first on empty
                // Rows are ordered by sId unless sSort is given; the index-equals-id placement
                // holds only when rows arrive in ascending id order.
                dr = oTable.Select("", string.IsNullOrEmpty(sSort) ? sId : sSort);
                // idNext starts at 1, or at the first id when it is 0 or less. With ids 1,2,4 the
                // items become "", A at 1, B at 2, a blank filler at 3 and D at 4. A first id of 0
                // is inserted at 0 and pushes the empty item down; a negative first id gives a
                // negative index and Insert throws ArgumentOutOfRangeException. An empty table
                // leaves only the empty item.
                idNext = dr.Length > 0 ? Math.Min(Convert.ToInt32(dr[0][sId]), 1) : 0;
                foreach (DataRow oRow in dr)
                {
                    if (Convert.ToInt32(oRow[sId]) == idNext)
                        oCBox.Items.Insert(idNext, oRow[sField].ToString());
                    else
                    {
                        // Gaps in the ids are padded with empty items so later rows still land at
                        // the index equal to their id.
                        while (Convert.ToInt32(oRow[sId]) > idNext)
                            oCBox.Items.Insert(idNext++, "");

                        oCBox.Items.Insert(idNext, oRow[sField].ToString());
                    }
                    idNext++;
                }
                // DropDownList stops free typing, so Text can only be one of the items, which the
                // filter builders read.
                oCBox.DropDownStyle = ComboBoxStyle.DropDownList;
                oCBox.FlatStyle = FlatStyle.Popup;
                oCBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                oCBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
            catch (ArgumentNullException e)
            {
                // Both caught exception types are written to the console and rethrown; other
                // errors, such as a FormatException from a non-numeric id or InvalidCastException
                // from DBNull, pass through unlogged.
                Console.WriteLine("ArgumentNullException: {0}", e.Message);
                throw e;
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine("ArgumentOutOfRangeException: {0}", e.Message);
                throw e;
            }
        }

        /// <summary> Set values ​​in combobox (Combobox).</summary>
        /// <param name="oTable"> DataTable name. </ param>
        /// <param name="sId"> id field in dataset. </ param>
        /// <param name="sField"> field in dataset. </ param>
        /// <param name="oCBox"> object combobox. </ param>
        /// <param name="sSort"> a sort to use </ param>
        public static void AddItemsComboBox(DataTable oTable, string sId, string sField, ComboBox oCBox, string sFilter = "", string sSort = "")
        {
            try
            {
                // Each item shows the field followed by its id in brackets, for example "Oak
                // [12]", which GetFilterAddStrCBox parses back into the id; unlike LoadComboBox,
                // item positions carry no meaning here.
                oCBox.Items.Clear();
                oCBox.Items.Add("");   // first on empty
                // sFilter and sSort go straight to DataTable.Select; a malformed expression throws
                // an exception that is not caught below.
                DataRow[] dr = oTable.Select(sFilter, sSort);
                foreach (DataRow oRow in dr)
                {
                    oCBox.Items.Add(oRow[sField].ToString() + " [" + oRow[sId].ToString() + "]");
                }

                oCBox.DropDownStyle = ComboBoxStyle.DropDownList;
                oCBox.FlatStyle = FlatStyle.Popup;
                oCBox.AutoCompleteSource = AutoCompleteSource.ListItems;
                oCBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                // Sorted reorders all items by text after they are added, with the empty item
                // first, so sSort only affects insertion order.
                oCBox.Sorted = true;
            }
            catch (ArgumentNullException e)
            {
                // Errors here are shown in a message box and not rethrown, so the box may be left
                // partly filled.
                MessageBox.Show("ArgumentNullException: " + e.Message);
            }
            catch (ArgumentOutOfRangeException e)
            {
                MessageBox.Show("ArgumentOutOfRangeException: " + e.Message);
            }
        }
        #endregion

        #region Binding Utilities
        //Clean all filters in bindingsrc and dataset
        public static int RemoveFilter(BindingSource bindingSrc, DataTable oTable = null)
        {
            // Returns the binding source's visible count after its filter is removed, or, when
            // oTable is given, the table's total Rows.Count regardless of the binding source.
            int iRows = 0;

            bindingSrc.RemoveFilter();
            iRows = bindingSrc.Count;
            if (oTable != null)
            {
                oTable.Select(""); // remove filter
                iRows = oTable.Rows.Count;
            }
            return iRows;
        }

        //Filter in bindingsrc
        public static int FilterBindingSrc(BindingSource bindingSrc, string strFilter, string sSort = "", bool bClean = false, bool bMoveFirst = false)
        {
            int res;

            try
            {
                // bClean clears the old filter first; an empty strFilter also clears it, so
                // passing "" shows all rows. An empty sSort leaves the current sort in place.
                if (bClean) bindingSrc.RemoveFilter();
                if (strFilter == "") bindingSrc.RemoveFilter();
                else bindingSrc.Filter = strFilter;

                if (sSort != "")
                    bindingSrc.Sort = sSort;

                if (bMoveFirst)
                    bindingSrc.MoveFirst();

                res = bindingSrc.Count;   // if not any rows
            }
            catch (Exception e)
            {
                // An invalid filter or sort expression is reported in a message box instead of
                // thrown, and the count returned is whatever the binding source shows after the
                // failed assignment.
                MessageBox.Show("Error: " + e.Message);
                res = bindingSrc.Count;
                return res;
            }
            // Returns the number of rows visible through the binding source, for example 0 when
            // the filter matches nothing.
            res = bindingSrc.Count;  // no errors from filter
            return res;
        }

        public static DataRow[] FilterTable(DataTable oTable, string sFilter, string sortOrder = "", BindingSource bindingSrc = null)
        {
            // The binding source, if given, gets the same filter and sort without a clean or move.
            // The returned rows come from the table itself, not the binding source's view. A bad
            // expression is first shown in a message box by FilterBindingSrc and then thrown by
            // Select.
            if (bindingSrc != null)
                FilterBindingSrc(bindingSrc, sFilter, sortOrder, false, false);
            return oTable.Select(sFilter, sortOrder);
        }

        //Sort table
        public static DataRow[] OrderTable(DataTable oTable, string sOrder)
        {
            // Returns every row in sOrder order, for example "Name DESC"; the table itself is not
            // reordered.
            return oTable.Select("", sOrder);
        }

        // creates the string of the filter with combobox values
        public static string GetFilterStrCBox(ComboBox oBox, string strFilter, string strField, bool bText = false)
        {
            // An empty Text, such as the leading blank item, adds no clause and returns strFilter
            // unchanged.
            if (!string.IsNullOrEmpty(oBox.Text))
            {
                // In index mode the field is compared with SelectedIndex, which equals the row id
                // only for boxes filled by LoadComboBox: with strFilter "A = '1'", field "B" and
                // index 3 the result is "A = '1' AND B = '3'". In text mode single quotes are
                // doubled so a value like it's stays inside the quoted literal.
                if (string.IsNullOrEmpty(strFilter))
                    if (bText)
                        strFilter = string.Format("{0} = '{1}'", strField, oBox.Text.Replace("'", "''"));
                    else
                        strFilter = string.Format("{0} = '{1}'", strField, oBox.SelectedIndex);
                else
                {
                    if (bText)
                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter, strField, oBox.Text.Replace("'", "''"));
                    else
                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter, strField, oBox.SelectedIndex);
                }
            }
            return strFilter;
        }

        // creates the string of the filter with textbox values
        public static string GetFilterStrTextBox(TextBox oBox, string strFilter, string strField)
        {
            // Builds a substring match: text "ab" gives "Field LIKE '%ab%'". A three-argument call
            // binds to this overload rather than the one with bIsNr below.
            if (!string.IsNullOrEmpty(oBox.Text))
            {
                if (string.IsNullOrEmpty(strFilter))
                    strFilter = string.Format("{0} LIKE '%{1}%'", strField, oBox.Text.Replace("'", "''"));
                else
                    strFilter = string.Format("{0} AND {1} LIKE '%{2}%'", strFilter, strField, oBox.Text.Replace("'", "''"));
            }
            return strFilter;
        }

        // creates the string of the filter with combobox values
        public static string GetFilterAddStrCBox(ComboBox oBox, string strFilter, string strField, bool bText = false)
        {
            if (!string.IsNullOrEmpty(oBox.Text))
            {
                // Extracts the text between the first '[' and the first ']', so "Oak [12]" yields
                // "12". This runs even in text mode, so text without both brackets makes Substring
                // throw ArgumentOutOfRangeException. Non-numeric bracket content makes
                // Convert.ToInt32 throw FormatException.
                string sMask = oBox.Text;
                sMask = sMask.Substring(sMask.IndexOf("[") + 1, sMask.IndexOf("]") - sMask.IndexOf("[") - 1);
                // Text mode compares against the whole item text, including the bracketed id; id
                // mode compares against the parsed number, quoted like the other builders.
                if (string.IsNullOrEmpty(strFilter))
                    if (bText)
                        strFilter = string.Format("{0} = '{1}'", strField, oBox.Text.Replace("'", "''"));
                    else
                        strFilter = string.Format("{0} = '{1}'", strField, Convert.ToInt32(sMask));
                else
                {
                    if (bText)
                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter, strField, oBox.Text.Replace("'", "''"));
                    else
                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter, strField, Convert.ToInt32(sMask));
                }
            }
            return strFilter;
        }

        // creates the string of the filter with textbox values
        public static string GetFilterStrTextBox(TextBox oBox, string strFilter, string strField, bool bIsNr = false)
        {
            // bIsNr switches from a LIKE substring match to exact equality with the quoted text,
            // for example "Nr = '42'"; the text is not checked to be numeric.
            if (!string.IsNullOrEmpty(oBox.Text))
            {
                if (string.IsNullOrEmpty(strFilter))
                    if (bIsNr)
                        strFilter = string.Format("{0} = '{1}'", strField, oBox.Text.Replace("'", "''"));
                    else
                        strFilter = string.Format("{0} LIKE '%{1}%'", strField, oBox.Text.Replace("'", "''"));
                else
                    if (bIsNr)
                        strFilter = string.Format("{0} AND {1} = '{2}'", strFilter, strField, oBox.Text.Replace("'", "''"));
                    else
                        strFilter = string.Format("{0} AND {1} LIKE '%{2}%'", strFilter, strField, oBox.Text.Replace("'", "''"));
            }
            return strFilter;
        }

        #endregion

        #region Icons Utilities
        public static void LoadIcons(DataTable oTable, ImageList oList, int iType = 16)
        {
            string sId;
            System.Drawing.Image im;
            byte[] myByte = new byte[0];
            // Each row needs an IdIcon column and a byte-array column named Icon plus iType, such
            // as Icon16 or Icon32; a DBNull in that column makes the cast throw
            // InvalidCastException.
            foreach (DataRow oRow in oTable.Rows)
            {
                sId = oRow["IdIcon"].ToString();
                myByte = (byte[])oRow["Icon" + iType];
                System.IO.MemoryStream ms = new System.IO.MemoryStream(myByte);
                im = System.Drawing.Image.FromStream(ms);
                // Images are keyed by the IdIcon text, so a control can pick an icon by that id
                // through ImageKey.
                oList.Images.Add(sId, im);
            }
        }
        #endregion

    } //end_class
} //end _namespace
