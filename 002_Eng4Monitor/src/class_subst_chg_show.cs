/*
 * Displays substrate change history from class_hist index 512 in a 22-column grid, optionally
 * limited to one substrate ID. get_hist_list parses each record's flat string array into
 * class_subst_hist objects, including a nested list of location visits, and counts the grid rows
 * needed. show_list then writes one row per location visit, with the record's own fields on the
 * first of those rows. show_subst_chg_hist must call get_hist_list before it configures the grid,
 * because both the row count and the choice to show a placeholder come from that call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrinoRix;
using System.Data.SqlClient;

namespace PrinoRix
{
    class class_subst_chg_show
    {
        /// <summary>
        /// Number of records kept after the ID filter, not the raw history count.
        /// </summary>
        int hist_count=0;
        /// <summary>
        /// Grid rows for the kept records: each adds its location count, or one when it has none.
        /// </summary>
        int row_count = 0;

        string[] header = {
                          "番号","日付時刻","ｵﾍﾟﾚｰｼｮﾝ",
                          "ID","STATE","ACQ_ID","LOT_ID","LOC","SOURCE","DEST","BAT_LOC",
                          "POS_IN_BAT","ID_ST","MAP_ST","PRO_ST",
                          "LOC_ST","USAGE","TYPE",
                          "順位","HLOC","TIME_IN","TIME_OUT",	
                          };

        DataGridViewContentAlignment[] alig = {
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,

                                              DataGridViewContentAlignment.MiddleLeft,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              DataGridViewContentAlignment.MiddleCenter,
                                              };

        int[] clm_size = {5,18,8,
                         12,6,8,8,8,8,8,8,
                         10,7,7,6,8,
                         8,8,5,8,14,14
                         };

        /// <summary>
        /// The column indexes below must stay in step with header, alig and clm_size, which each
        /// hold N_CLM entries.
        /// </summary>
        const int N_CLM = 22;
        const int CLM_CHG_DT=1;
        const int CLM_CHG_OPE=2;
        const int CLM_CHG_ID = 3;
        const int CLM_CHG_STATE = 4;
        const int CLM_CHG_AC_ST = 5;
        const int CLM_CHG_LOT_ID = 6;
        const int CLM_CHG_LOC = 7;
        const int CLM_CHG_SOURCE = 8;
        const int CLM_CHG_DEST = 9;
        const int CLM_CHG_BA_LOC = 10;
        const int CLM_CHG_POS_IN_BAT = 11;
        const int CLM_CHG_ID_ST = 12;
        const int CLM_CHG_MAP_ST = 13;
        const int CLM_CHG_PRO_ST = 14;
        const int CLM_CHG_LOC_ST= 15;
        const int CLM_CHG_USAGE=16;
        const int CLM_CHG_TYPE=17;
        const int CLM_CHG_ORDER = 18;
        const int CLM_CHG_HLOC=19;
        const int CLM_CHG_TIME_IN = 20;
        const int CLM_CHG_TIME_OUT=21;


        int init_flag = 0;
        /// <summary>
        /// Raw number of records in the history before filtering; it sets the size of
        /// chg_hist_list.
        /// </summary>
        int chg_count = 0;
        /// <summary>
        /// Filled from index 0 up to hist_count - 1; the slots after that stay null when the filter
        /// skips records.
        /// </summary>
        class_subst_hist[] chg_hist_list = null;
        class_hist h_class = new class_hist();

        class_hist hist_class = new class_hist();

        private static Color DBG_CL_DEFAULT = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Label-less form: the two local zeros act as size references, and their results are
        /// discarded.
        /// </summary>
        public void show_subst_chg_hist(Form f, DataGridView dgv,int hx,string id)
        {
            int r = 0;
            int hist_count = 0;

            show_subst_chg_hist(f, dgv, null, hx, "", ref hist_count, ref r, id);
        }

        public void show_subst_chg_hist(Form f, DataGridView dgv, Label lab, int hx,string lab_txt, ref int max_width, ref int max_height,string id)
        {
            int r = 0;
            int color_num = 0;
            hist_count = 0;

            // A non-empty ID selects the second title color variant, which marks a filtered view.
            if (id != "") color_num = 1;

            Color color = Color.White;
            color = class_dgv.get_title_color(hx, color_num);

            hist_count = get_hist_list(id);

            // No matching records: one placeholder row holding "---" is shown instead.
            if (hist_count <= 0)
            {
                r = 1;
                hist_count = row_count = 1;
            }

            dgv.Left = 0;
            dgv.Top = 0;

            if (lab != null)
            {
                lab.Text = lab_txt;
                lab.Visible = true;
            }

            // Columns and styles are built once per instance; later calls only adjust the height
            // and content.
            if (init_flag == 0)
            {
                class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, hist_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, clm_size, header, alig, color, DBG_CL_DEFAULT);
                init_flag = 1;
            }
            class_dgv.setup_dgv_height(dgv, row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);

            if (r != 0)
            {
                dgv[0, 0].Value = "---";
            }
            else
            {
                show_list(dgv, hist_count);
            }
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);

            dgv.Visible = true;
        }

        int get_hist_list(string id)
        {
            row_count = 0;
            int r = 0;
            int hist_count = 0;

            // chg_count is the unfiltered history size; the returned count can be smaller when an
            // ID filter skips records.
            chg_count = h_class.get_hist_count(512);

            if (chg_count > 0)
            {
                chg_hist_list = new class_subst_hist[chg_count];

                // One 300-entry buffer is reused for every record read.
                string[] data = new string[300];

                h_class.lock_hist("class_subst_chg_show.get_hist_list");

                for (int n = 0; n < chg_count; n++)
                {
                    // A failed read stops the loop but still reaches unlock_hist, and the records
                    // parsed before it are kept.
                    r = h_class.get_hist_data (512, n, 300, data);

                    if (r < 0) break;

                    if (id != "")
                    {
                        // The third field of a record is the substrate ID, the same value stored
                        // in id below.
                        if(data[2] != id)continue;

                    }
                    chg_hist_list[hist_count] = new class_subst_hist();
                    int s_index = 0;
                    // Fixed layout: 18 fields in this order, the last being the location history
                    // count as text.
                    chg_hist_list[hist_count].date_time = data[s_index++];
                    chg_hist_list[hist_count].operation = data[s_index++];
                    chg_hist_list[hist_count].id = data[s_index++];
                    chg_hist_list[hist_count].state = data[s_index++];
                    chg_hist_list[hist_count].acquired_id = data[s_index++];
                    chg_hist_list[hist_count].lot_id = data[s_index++];
                    chg_hist_list[hist_count].location = data[s_index++];
                    chg_hist_list[hist_count].source = data[s_index++];
                    chg_hist_list[hist_count].destination = data[s_index++];
                    chg_hist_list[hist_count].batch_location = data[s_index++];
                    chg_hist_list[hist_count].pos_in_batch = data[s_index++];
                    chg_hist_list[hist_count].id_status = data[s_index++];
                    chg_hist_list[hist_count].material_status = data[s_index++];
                    chg_hist_list[hist_count].proc_state = data[s_index++];
                    chg_hist_list[hist_count].loc_state = data[s_index++];
                    chg_hist_list[hist_count].usage = data[s_index++];
                    chg_hist_list[hist_count].type = data[s_index++];
                    chg_hist_list[hist_count].loc_hist_count = data[s_index++];

                    // The count gives how many location, time-in and time-out triples follow. For
                    // example, 2 means six more fields and two grid rows.
                    int loc_ct = Convert.ToInt32(chg_hist_list[hist_count].loc_hist_count);

                    chg_hist_list[hist_count].loc_count = loc_ct;
                    if (loc_ct > 0)
                    {
                        chg_hist_list[hist_count].loc_list = new class_subst_loc_hist[loc_ct];
                        for (int k = 0; k < loc_ct; k++)
                        {
                            chg_hist_list[hist_count].loc_list[k] = new class_subst_loc_hist();
                            chg_hist_list[hist_count].loc_list[k].location = data[s_index++];
                            chg_hist_list[hist_count].loc_list[k].time_in = data[s_index++];
                            chg_hist_list[hist_count].loc_list[k].time_out = data[s_index++];
                            row_count++;
                        }
                    }
                    else row_count++;


                    hist_count++;
                }
                h_class.unlock_hist("class_subst_chg_show.get_hist_list");
            }
            return hist_count;
        }

        /// <summary>
        /// Writes the parsed records into the grid, using row_count and chg_hist_list from the
        /// latest get_hist_list call.
        /// </summary>
        void show_list(DataGridView dgv, int hist_count)
        {
            dgv.RowCount = row_count;
            // With an empty raw history, only a placeholder is written.
            if (chg_count == 0)
            {
                dgv[0, 0].Value = "---";
                return;
            }
            class_dgv.setup_dgv_align(dgv, row_count, alig, N_CLM);

            // row advances once per location entry, or once for a record without any, matching how
            // row_count was counted.
            int row = 0;
            for (int n = 0; n < hist_count; n++)
            {
                // Number, date, operation and ID are written on the first row of every record.
                dgv[0, row].Value = (n+1).ToString();
                dgv[CLM_CHG_DT, row].Value = chg_hist_list[n].date_time;
                dgv[CLM_CHG_OPE, row].Value = chg_hist_list[n].operation;
                dgv[CLM_CHG_ID, row].Value = chg_hist_list[n].id;
                // A record whose first field is "delete" shows only those four cells, and its
                // other fields and locations are not written; it takes one row.
                if (chg_hist_list[n].date_time != "delete")
                {
                    dgv[CLM_CHG_STATE, row].Value = chg_hist_list[n].state;
                    dgv[CLM_CHG_AC_ST, row].Value = chg_hist_list[n].acquired_id;
                    dgv[CLM_CHG_LOT_ID, row].Value = chg_hist_list[n].lot_id;
                    dgv[CLM_CHG_LOC, row].Value = chg_hist_list[n].location;
                    dgv[CLM_CHG_SOURCE, row].Value = chg_hist_list[n].source;
                    dgv[CLM_CHG_DEST, row].Value = chg_hist_list[n].destination;
                    dgv[CLM_CHG_BA_LOC, row].Value = chg_hist_list[n].batch_location;
                    dgv[CLM_CHG_POS_IN_BAT, row].Value = chg_hist_list[n].pos_in_batch;
                    dgv[CLM_CHG_ID_ST, row].Value = chg_hist_list[n].id_status;
                    dgv[CLM_CHG_MAP_ST, row].Value = chg_hist_list[n].material_status;
                    dgv[CLM_CHG_PRO_ST, row].Value = chg_hist_list[n].proc_state;
                    dgv[CLM_CHG_LOC_ST, row].Value = chg_hist_list[n].loc_state;
                    dgv[CLM_CHG_USAGE, row].Value = chg_hist_list[n].usage;
                    dgv[CLM_CHG_TYPE, row].Value = chg_hist_list[n].type;


                    if (chg_hist_list[n].loc_count > 0)
                    {
                        for (int k = 0; k < chg_hist_list[n].loc_count; k++)
                        {
                            // Location visits are numbered from 0 and fill successive rows
                            // starting at the record's first row.
                            dgv[CLM_CHG_ORDER, row].Value = k.ToString();
                            dgv[CLM_CHG_HLOC, row].Value = chg_hist_list[n].loc_list[k].location;
                            dgv[CLM_CHG_TIME_IN, row].Value = chg_hist_list[n].loc_list[k].time_in;
                            // The time cells get a string value type to match the text stored in
                            // them.
                            dgv[CLM_CHG_TIME_IN, row].ValueType = typeof(string);
                            dgv[CLM_CHG_TIME_OUT, row].Value = chg_hist_list[n].loc_list[k].time_out;
                            dgv[CLM_CHG_TIME_OUT, row].ValueType = typeof(string);
                            row++;
                        }
                    }
                    else row++;
                }
                else row++;
            }
            // Selects the first cell so the grid opens at the top row.
            dgv[0, 0].Selected = true;
        }
    }
}
