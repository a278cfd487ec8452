/*
 * Adds a find dialog for a DataGridView owned by another form, with a free-text search and a
 * search by date-time prefix. The caller must set both the grid and the caller form, through
 * set_dgv and set_caller_form or the public fields, before the form loads, because Load uses both
 * without checks. Each search walks the grid cell by cell or row by row from the current position,
 * wraps at the edges and stops when it comes back to where it began. The caller is told through
 * SendMessage when the dialog closes on its own and when a text match is found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrinoRix
{
    public partial class formSearch : Form
    {
        /// <summary>
        /// Window message numbers shared with the caller form. The first is received here in
        /// WndProc; the other two are sent to the caller.
        /// </summary>
        private const int WM_CLOSE_MODAL_DLG = 3042;
        private const int WM_MODAL_DLG_CLOSED = 3043;
        private const int WM_SEARCH_RESP = 4014;

        public Form caller = null;

        public int form_x = 0;
        public DataGridView dgv = null;

        /// <summary>
        /// Set to 1 only when the caller asked for the close, so FormClosing does not echo a closed
        /// message back to it.
        /// </summary>
        public int close_req = 0;
        /// <summary>
        /// Start position of the current search. Reaching it again ends the loop, so the starting
        /// cell itself is never tested.
        /// </summary>
        private int cur_col = 0;
        private int cur_row = 0;

        public formSearch()
        {
            InitializeComponent();
        }

        private void formSearch_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);

            // Places the dialog at the grid's top edge, just right of the grid's area.
            this.Top = dgv.Top;
            this.Left = dgv.Left + dgv.Width;

            cur_col = dgv.CurrentCell.ColumnIndex;
            cur_row = dgv.CurrentCell.RowIndex;

            this.Text = "検索 - " + caller.Text;

            // Prefills the search box from the current cell only if that cell is selected.
            // Otherwise the box keeps whatever text it had.
            if (dgv[cur_col, cur_row].Selected)
            {
                if (dgv[cur_col, cur_row].Value != null)
                {
                    txtSearch.Text = dgv[cur_col, cur_row].Value.ToString();
                }
                else
                    txtSearch.Text = "";
            }

            // The date-time group is enabled only when the second column's header equals this
            // literal. do_time_search always reads column 1.
            string head = dgv.Columns[1].HeaderText;

            if (head != "日付時刻")
            {
                txtTime.Text = "";
                grDateTime.Enabled = false;

            }
            else
            {
                txtTime.Text = "";

                if (dgv[cur_col, cur_row].Selected)
                {
                    if (dgv[1, cur_row].Value != null)
                    {
                        txtTime.Text = dgv[1, cur_row].Value.ToString();
                        txtOrgString.Text = txtTime.Text;
                    }
                }

                // Index 4 is the finest unit (19 characters). set_dt_src_string then copies the
                // original value into txtTime, cut to that length.
                cbTime.SelectedIndex = 4;
                set_dt_src_string();
            }
        }

        private void formSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close the user started is reported to the caller. A close requested by the caller
            // (close_req = 1) is not.
            if (close_req == 0)
            {
                WinAPI.SendMessage(caller.Handle, WM_MODAL_DLG_CLOSED, 0, 0);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (dgv == null)
                return;

            // Re-reads the grid's current cell, which do_search moves to each hit, so repeated
            // clicks go on from the last match.
            cur_col = dgv.CurrentCell.ColumnIndex;
            cur_row = dgv.CurrentCell.RowIndex;
            do_search();
        }

        private void btnNextT_Click(object sender, EventArgs e)
        {
            do_time_search();
        }

        public void set_caller_form(Form form)
        {
            caller = form;
        }

        public void set_dgv(DataGridView dgv)
        {

            this.dgv = dgv;

            cur_col = dgv.CurrentCell.ColumnIndex;
            cur_row = dgv.CurrentCell.RowIndex;
        }

        /// <summary>
        /// Steps through every cell in row-major order, forward or backward, wrapping past the last
        /// or first row. The search text is a regular expression, and the first cell whose text
        /// matches it becomes the current cell and ends the search.
        /// </summary>
        private void do_search()
        {
            int col = cur_col;
            int row = cur_row;
            string filter = txtSearch.Text;

            // When case does not matter, the pattern is upper-cased and the regex also gets
            // IgnoreCase.
            if (! cbxOptCapital.Checked)
                filter = filter.ToUpper();

            while (true)
            {
                if (!cbxOptForward.Checked)
                {
                    col++;
                    if (col >= dgv.ColumnCount)
                    {
                        col = 0;
                        row++;
                    }
                    if (row >= dgv.RowCount)
                    {
                        row = 0;
                    }
                }
                else
                {
                    // 上に
                    col--;
                    if (col < 0)
                    {
                        col = dgv.ColumnCount - 1;
                        row--;
                    }
                    if (row < 0)
                    {
                        row = dgv.RowCount - 1;
                    }
 
                }

                // A full lap back to the start cell means no other cell matched.
                if (col == cur_col && row == cur_row)
                {
                    // 一周したのですべて探した
                    break;
                }

                if (dgv[col, row].Value != null)
                {
                    string s = dgv[col, row].Value.ToString();

                    System.Text.RegularExpressions.Regex reg;
                    // An invalid pattern throws ArgumentException on construction. That case shows
                    // a message and ends the search without moving the selection.
                    try
                    {

                    if (! cbxOptCapital.Checked)
                    {
                         // 大文字小文字の区別しない
                         reg = new System.Text.RegularExpressions.Regex( 
                               filter, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                   }
                    else
                    {   // 区別する
                        reg = new System.Text.RegularExpressions.Regex( filter,
                             System.Text.RegularExpressions.RegexOptions.None);
                    }
                    }
                    catch (ArgumentException)
                    {
                        MessageBox.Show("検索文字列が正しくありません。");
                        return;
                    }

                    System.Text.RegularExpressions.Match m = reg.Match(s);

                    if (m.Success)
                    {
                        dgv.ClearSelection();
                        dgv[col, row].Selected = true;
                        dgv.CurrentCell = dgv[col, row];
                        // Tells the caller the hit position, with the column in wParam and the row
                        // in lParam.
                        WinAPI.SendMessage(caller.Handle, WM_SEARCH_RESP,
                            col, row);
                        // Scrolls so the matched row is the first one shown.
                        dgv.FirstDisplayedScrollingRowIndex = row;

                        return;
                    }
                }
            }

            MessageBox.Show("（他に）指定された文字列のセルはみつかりませんでした。");
            return;
        }

        /// <summary>
        /// Searches column 1 row by row for a value whose leading characters equal the search text
        /// cut to the chosen unit. Example: with the minutes unit (index 3, length 16), a
        /// 19-character cell value and the search text are each cut to 16 characters before the ==
        /// test.
        /// </summary>
        private void do_time_search()
        {
            // Starts from the grid's current row and stores it in cur_row as the stop point for
            // the lap.
            DataGridViewRow dgvr = (DataGridViewRow)(dgv.CurrentRow);
            int row = cur_row = dgvr.Index;

            string filter = txtTime.Text;

            // The lengths 7, 10, 13, 16 and 19 match the combo items in order. With no selection
            // (-1) the length stays 16.
            int length = 16;

            switch (cbTime.SelectedIndex)
            {
                case 0: length = 7; break;
                case 1: length = 10; break;
                case 2: length = 13; break;
                case 3: length = 16; break;
                case 4: length = 19; break;
            }

            // Text shorter than the unit length cannot be compared, so no row is reported at all.
            if (filter.Length < length)
            {
                MessageBox.Show("該当する行はありません。");
                return;

            }
            else if (filter.Length > length)
                filter = filter.Remove(length);

            // Shows the exact prefix that is being compared.
            txtOrgString.Text = filter;
           
            while (true)
            {
                if (!cbxOptForwardT.Checked)
                {
                    row++;
                    if (row >= dgv.RowCount)
                    {
                        row = 0;
                    }
                }
                else
                {
                    // 上に
                    row--;
                    if (row < 0)
                    {
                        row = dgv.RowCount - 1;
                    }
 
                }
                // Returning to the start row ends the search. The start row is never tested, just
                // as in do_search.
                if (row == cur_row)
                {   // 一周したのですべて探した
                    break;
                }

                object value = dgv[1, row].Value;               // date field
                if (value == null)
                {
                    continue;
                }
                string s = value.ToString();
                if (s == null)
                {
                    continue;
                }

                // Values shorter than the unit cannot match and are skipped. Longer values are cut
                // to the same length, so the test is an exact prefix match.
                if (s.Length < length)
                    continue;

                if (s.Length > length)
                    s = s.Remove(length);

                if (s == filter)
                {
                    dgv.ClearSelection();
                    dgv[1, row].Selected = true;
                    dgv.CurrentCell = dgv[1, row];
                    dgv.FirstDisplayedScrollingRowIndex = row;

                    return;
                }
            }

            MessageBox.Show("指定された文字列のセルはみつかりませんでした。");
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_CLOSE_MODAL_DLG:
                    // Marks the close as caller-requested before Close runs FormClosing.
                    close_req = 1;
                    this.Close();
                    break;
            }
            base.WndProc(ref m);
        }

        private void cbTime_Click(object sender, EventArgs e)
        {
            set_dt_src_string();
        }

        /// <summary>
        /// Rebuilds txtTime from txtOrgString cut to the unit's length (7/10/13/16/19 for indexes
        /// 0–4). A shorter original is kept whole, and any other index copies it unchanged. It runs
        /// on Load and on each click or selection change of cbTime.
        /// </summary>
        private void set_dt_src_string()
        {
            int selected = cbTime.SelectedIndex;
            int org_length = txtOrgString.Text.Length;
            string s = txtOrgString.Text;

            switch (selected)
            {
                case 0:     // month
                    if (org_length > 7)
                    {
                        s = s.Substring(0, 7);
                    }
                    break;
                case 1:     // days
                    if (org_length > 10)
                    {
                        s = s.Substring(0, 10);
                    }
                    break;
                case 2:     // hours
                     if (org_length > 13)
                    {
                        s = s.Substring(0, 13);
                    }
                    break;
                case 3:     // minuites
                    if (org_length > 16)
                    {
                        s = s.Substring(0, 16);
                    }
                    break;
                case 4:     // seconds
                     if (org_length > 19)
                    {
                        s = s.Substring(0, 19);
                    }
                    break;
            }

            txtTime.Text = s;
        }
    }
}
