/*
 * Records, for each column, the row positions that were flagged, and later wraps a cell string in
 * angle brackets when its column and row were flagged. setup_col_count must run before
 * put_row_pos, check_N_A or check_A, because they index col_list directly; clear shrinks it to an
 * empty array. check_N_A flags a cell only when its text starts with a character from "0" to "9".
 */
using System;
using System.Windows.Forms;

namespace PrinoRix
{
    public class class_csv_A_list
    {
        public int col_count = 0;
        public class_col_list[] col_list = null;

        public void clear()
        {
            col_count = 0;
            Array.Resize(ref col_list, 0);
        }

        public void setup_col_count(int count)
        {
            col_count = count;
            col_list = new class_col_list[count];
        }

        public void put_row_pos(int col_pos, int row_pos)
        {
            if (col_list[col_pos] == null) col_list[col_pos] = new class_col_list();

            int ccnt = col_list[col_pos].hit_count;

            // Each call grows hit_list by exactly one slot, so recording the same row twice stores
            // it twice; check_A still returns at the first match.
            Array.Resize(ref col_list[col_pos].hit_list, ccnt + 1);

            col_list[col_pos].hit_list[ccnt++] = row_pos;
            col_list[col_pos].hit_count = ccnt;
        }

        public string check_A(string s, int col, int row)
        {
            if (col_list[col] == null) return s;

            for (int n = 0; n < col_list[col].hit_count; n++)
            {
                if (col_list[col].hit_list[n] == row) return "<" + s + ">";
            }
            return s;
        }

        public bool check_N_A(string s, int col, int row)
        {
            // An empty string stays empty, compares below "0" and is not flagged.
            string ss = s.Length > 0 ? s.Substring(0, 1) : s;
            if (ss.CompareTo("0") >= 0 && ss.CompareTo("9") <= 0)
            {
                put_row_pos(col, row);
                return true;
            }
            else return false;
        }
    }

    public class class_col_list
    {
        public int hit_count = 0;
        public int[] hit_list;
    }
}
