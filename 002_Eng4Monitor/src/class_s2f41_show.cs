/*
 * Shows the history of one host-command message (picked by a history index) in a DataGridView, one
 * grid row per value. show_s2f41_hist stores the caller form, index and grid and sets the title
 * colour, then calls get_hist_list and show_s2f41_dgv. get_hist_list reads each history record
 * into parallel arrays (date/time, command, attribute count, nested attribute lists) and counts
 * the grid rows needed. show_s2f41_dgv sizes the grid from that count and has show_list fill it,
 * or shows a single "---" row when there is no history. It then resizes the caller form around the
 * grid.
 */
using System;
using System.Windows.Forms;

namespace PrinoRix {

    class class_s2f41_show {
        public formMain fm = null;
        public Form f_caller = null;

        /// <summary>
        /// History index handed to class_hist for every count and data read; it also picks the
        /// title colour.
        /// </summary>
        int hist_index = 0;
        /// <summary>
        /// Becomes 1 after the first grid setup, so column widths, headers and colours are applied
        /// only once per instance while the height is recomputed on every show.
        /// </summary>
        int init_flag = 0;
        int hist_count = 0;
        DataGridView dgv = null;
        /// <summary>
        /// Number of grid rows the flattened history needs, counted by get_hist_list and used by
        /// show_s2f41_dgv and show_list.
        /// </summary>
        int row_count = 0;
        /// <summary>
        /// Passed by ref to adjust_form_size_by_dgv together with max_width, so the sizes kept
        /// there carry over between calls on this instance.
        /// </summary>
        int max_height = 0;
        int max_width = 0;

        class_hist h_class = new class_hist();

        private const int N_CLM = 10;
        /// <summary>
        /// header, alig and clm_size are parallel arrays indexed by grid column, and each holds
        /// N_CLM entries.
        /// </summary>
        String[] header = {"番号", "日付時刻", " ﾎｽﾄｺﾏﾝﾄﾞ", "順位", "属性名", 
                            "順位1", "属性値", "順位2", "属性名2", "属性値2"};
        DataGridViewContentAlignment[] alig = {DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleLeft,
                                 DataGridViewContentAlignment.MiddleCenter,
                                 DataGridViewContentAlignment.MiddleRight,
                                 DataGridViewContentAlignment.MiddleRight,
                                 DataGridViewContentAlignment.MiddleRight,
                                 DataGridViewContentAlignment.MiddleCenter};
        int[] clm_size = {5, 18, 12, 6, 12, 6, 12, 6, 12, 12};
        /// <summary>
        /// Column indexes into the grid; column 0 holds the 1-based record number.
        /// </summary>
        const int CLM_TIME = 1;
        const int CLM_CMD = 2;
        const int CLM_ORDER = 3;
        const int CLM_ATTR_NAME = 4;
        const int CLM_ORDER1 = 5;
        const int CLM_ATTR_VAL = 6;
        const int CLM_ORDER2 = 7;
        const int CLM_ATTR_NAME2 = 8;
        const int CLM_ATTR_VAL2 = 9;
        // --
        // --
        public string[] dt_list = null;
        public string[] command_list = null;
        public string[] count_list = null;
        public class_attr_list[] attr_list = null;

        System.Drawing.Color HBG_CL;
        System.Drawing.Color DBG_CL_DEFAULT;

        public int show_s2f41_hist(Form form, DataGridView dgv, int hx)
        {
            f_caller = form;
            hist_index = hx;
            this.dgv = dgv;
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
            HBG_CL = class_dgv.get_title_color(hx, 0);

            hist_count = get_hist_list();
            show_s2f41_dgv();
            return (hist_count);
        }
        /// <summary>
        /// Flattens each record's string array as [0] date/time, [1] command, [2] attribute count,
        /// then per attribute: format, name and either a plain value, a multi-value block or a
        /// multi-attribute block. For example, count 2 with a plain attribute and a two-entry
        /// multi-value block uses indices 3-5, then 6-13, and adds 1 + 2 = 3 rows.
        /// </summary>
        private int get_hist_list()
        {
            string[] value = new string[class_hist.MAX_COLUMN];

            row_count = 0;
            hist_count = h_class.get_hist_count(hist_index);
            // With no history, the arrays stay null and 0 is returned; show_s2f41_dgv turns that
            // case into the "---" row.
            if (hist_count <= 0) return (0);
            dt_list = new string[hist_count];
            command_list = new string[hist_count];
            count_list = new string[hist_count];
            attr_list = new class_attr_list[hist_count];
            // The history is locked while it is read and unlocked after the loop, which also runs
            // when a failed read breaks out early.
            h_class.lock_hist("class_s2f41_show.get_hist_list");
            for (int c = 0; c < hist_count; c++)
            {
                int ret = h_class.get_hist_data(hist_index, 0, class_hist.MAX_COLUMN, value);
                if (ret < 0) break;
                dt_list[c] = value[0];
                command_list[c] = value[1];
                count_list[c] = value[2];
                int av_count = System.Convert.ToInt32(count_list[c]);
                attr_list[c] = new class_attr_list();
                attr_list[c].count = av_count;
                if (av_count > 0)
                {
                    attr_list[c].list = new class_attr[av_count];
                    // n walks value[] past the three fixed fields and is advanced once per field
                    // consumed, so the order of reads below must match how the record was stored.
                    int n = 3;
                    for (int j = 0; j < av_count; j++)
                    {
                        attr_list[c].list[j] = new class_attr();
                        attr_list[c].list[j].format = value[n];
                        n++;
                        attr_list[c].list[j].name = value[n];
                        n++;
                        if (value[n] == class_control_constant.MULTI_VAL)
                        {
                            n++;
                            int mulval_count = System.Convert.ToInt32(value[n]);
                            n++;
                            attr_list[c].list[j].multi_val_count = mulval_count;
                            // An empty multi-value block still takes one grid row, so the
                            // attribute name appears in the grid.
                            if (mulval_count == 0) row_count++;
                            if (mulval_count > 0)
                            {
                                attr_list[c].list[j].multi_val_list = new string[mulval_count];
                                attr_list[c].list[j].multi_val_format_list = new string[mulval_count];
                                for (int k = 0; k < mulval_count; k++)
                                {
                                    attr_list[c].list[j].multi_val_format_list[k] = value[n];
                                    n++;
                                    // An entry whose format is the list format has no value field
                                    // after it, so n is not advanced for one, and its
                                    // multi_val_list slot stays null.
                                    if (value[n - 1] != format_name.get_name(ZalvaLin.HSMS.ICODE_L))
                                    {
                                        attr_list[c].list[j].multi_val_list[k] = value[n];
                                        n++;
                                    }
                                    row_count++;
                                }
                            }
                        }
                        else if (value[n] == class_control_constant.MULTI_ATTR)
                        {
                            n++;
                            int mulval_count = System.Convert.ToInt32(value[n]);
                            n++;
                            attr_list[c].list[j].multi_attr_count = mulval_count;
                            if (mulval_count > 0)
                            {
                                attr_list[c].list[j].multi_attr_list = new class_attr_list();
                                attr_list[c].list[j].multi_attr_list.count = mulval_count;
                                for (int k = 0; k < mulval_count; k++)
                                {
                                    attr_list[c].list[j].multi_attr_list.list[k] = new class_attr();
                                    attr_list[c].list[j].multi_attr_list.list[k].format = value[n];
                                    n++;
                                    attr_list[c].list[j].multi_attr_list.list[k].name = value[n];
                                    n++;
                                    attr_list[c].list[j].multi_attr_list.list[k].val = value[n];
                                    n++;
                                    // Each multi-attribute entry (format, name, value triple)
                                    // takes one grid row.
                                    row_count++;
                                }
                            }
                        }
                        else
                        {
                            attr_list[c].list[j].val = value[n];
                            n++;
                            row_count++;
                        }
                    }
                }
                else
                {
                    // A record without attributes still takes one row for its number, time and
                    // command.
                    row_count++;
                }
            }
            h_class.unlock_hist("class_s2f41_show.get_hist_list");

            return (hist_count);
        }
        // --
        // --
        private void set_color()
        {
            HBG_CL = class_dgv.get_title_color(hist_index, 0);
            DBG_CL_DEFAULT = System.Drawing.Color.FromArgb(255, 255, 255);
        }
        // --
        private void show_s2f41_dgv()
        {
            int err = 0;

            // get_hist_list runs again here and refreshes the arrays and row_count before the grid
            // is sized.
            dgv.Top = 0;
            get_hist_list();
            if ((hist_count > 0) == false)
            {
                // Forcing row_count and hist_count to 1 leaves exactly one grid row, and err makes
                // that row show "---" instead of calling show_list.
                row_count = hist_count = err = 1;
            }

            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, row_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            // The height follows the current row_count on every call, even after the one-time
            // setup above.
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (err != 0) dgv[0, 0].Value = "---";
            else show_list(row_count);
            class_dgv.adjust_form_size_by_dgv(f_caller, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

        }
        // --
        private void show_list(int row_count)
        {
            // --
            dgv.RowCount = row_count;
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);
            // --
            int k = 0;
            for (int i = 0; i < hist_count; i++)
            {
                dgv.Rows[k].Height = class_dgv.ROW_HEIGHT;
                dgv[0, k].Value = (i + 1).ToString();
                dgv[0, k].Selected = false;
                dgv[CLM_TIME, k].Value = dt_list[i];
                dgv[CLM_CMD, k].Value = command_list[i];
                int av_count = System.Convert.ToInt32(count_list[i]);
                // A record with no attributes fills a single row, so the cursor moves on by one.
                if (av_count <= 0) k++;
                for (int j = 0; j < av_count; j++)
                {
                    dgv[CLM_ORDER, k].Value = j.ToString();
                    dgv[CLM_ATTR_NAME, k].Value = attr_list[i].list[j].name;
                    if (attr_list[i].list[j].multi_val_count > 0)
                    {
                        // Multi-value entries go one per row in the order and value columns
                        // (CLM_ORDER1, CLM_ATTR_VAL), each numbered from 0.
                        for (int m = 0; m < attr_list[i].list[j].multi_val_count; m++)
                        {
                            dgv[CLM_ORDER1, k].Value = m.ToString();
                            class_dgv.set_ValueType(dgv, CLM_ORDER1, k, attr_list[i].list[j].multi_val_format_list[m], attr_list[i].list[j].multi_val_list[m]);
                            dgv[CLM_ATTR_VAL, k].Value = attr_list[i].list[j].multi_val_list[m];
                            k++;
                        }
                    }
                    else if (attr_list[i].list[j].multi_attr_count > 0)
                    {
                        // Multi-attribute entries go one per row in the second set of columns, as
                        // order, name and value.
                        for (int m = 0; m < attr_list[i].list[j].multi_attr_count; m++)
                        {
                            dgv[CLM_ORDER2, k].Value = m.ToString();
                            dgv[CLM_ATTR_NAME2, k].Value = attr_list[i].list[j].multi_attr_list.list[m].name;
                            class_dgv.set_ValueType(dgv, CLM_ATTR_NAME2, k, attr_list[i].list[j].multi_attr_list.list[m].format, attr_list[i].list[j].multi_attr_list.list[m].val);
                            dgv[CLM_ATTR_VAL2, k].Value = attr_list[i].list[j].multi_attr_list.list[m].val;
                            k++;
                        }
                    }
                    else
                    {
                        dgv[CLM_ATTR_NAME, k].Value = attr_list[i].list[j].name;
                        class_dgv.set_ValueType(dgv, CLM_ATTR_VAL, k, attr_list[i].list[j].format, attr_list[i].list[j].val);
                        dgv[CLM_ATTR_VAL, k].Value = attr_list[i].list[j].val;
                        k++;
                    }
                }
            }
            // Leaves the first cell as the only selection, since the loop cleared column 0's
            // selection on each record's first row.
            dgv[0, 0].Selected = true;
            // --
        }
    }
}
