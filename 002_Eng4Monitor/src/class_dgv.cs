/*
 * Static helpers shared by the monitor forms for laying out DataGridView tables inside scrolling
 * panels and sizing the host form around them, plus small utilities for header colors,
 * confirmation dialogs, context-menu items and launching external viewers. A table is typically
 * prepared by setup_dgv_width and setup_datagridview (column widths from character units times a
 * pixel factor, header and cell colors). setup_dgv_height then sets the row count and visible
 * height, a show_dgv_* routine or the caller fills the rows, and an adjust_form_size_by_dgv*
 * variant resizes the form to the grid's bottom edge. Row heights default to ROW_HEIGHT, and the
 * number of rows shown before a vertical scroll bar appears is passed in as r_max, usually
 * DEFAULT_ROWS. get_title_color picks header colors from a numeric range code and an index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

namespace PrinoRix
{
    class class_dgv
    {
        /*---------------------------------------------------*/
        public static int DEFAULT_ROWS = 40;
        /// <summary>
        /// Shorthand alignments, so callers can build the per-column alignment arrays that
        /// setup_dgv_align applies.
        /// </summary>
        public const DataGridViewContentAlignment ALIGN_CENTER = DataGridViewContentAlignment.MiddleCenter;
        public const DataGridViewContentAlignment ALIGN_LEFT = DataGridViewContentAlignment.MiddleLeft;
        public const DataGridViewContentAlignment ALIGN_RIGHT = DataGridViewContentAlignment.MiddleRight;
        /// <summary>
        /// Row height in pixels used by the row templates in setup_control_msg, by setup_dgv_align
        /// and by the 3-, 4- and 5-column fill routines.
        /// </summary>
        public static int ROW_HEIGHT = 16;
        /// <summary>
        /// Only written by get_lab_color, which resets it to black before returning it.
        /// </summary>
        private static Color lab_color = new Color();
        public const string STR_CHG_DELETE = "delete";
        public const string STR_CHG_UPDATE = "update";
 
        /*---------------------------------------------------*/
        public static string ie_program = @"C:\Program Files\Internet Explorer\IEXPLORE.EXE";
        /// <summary>
        /// Executables started by show_html and show_csv; they are public and not readonly, so they
        /// can be repointed at run time before those calls.
        /// </summary>
        public static string excel_program = @"C:\Program Files\Microsoft office\office\excel.exe";

        /*---------------------------------------------------*/
        private static Color col_info =  Color.FromArgb(245,150,150);
        /// <summary>
        /// Header background colors returned by get_title_color; which one is used depends on the
        /// range of the hx code and on the index passed with it.
        /// </summary>
        private static Color col_info_sub1 = Color.FromArgb(200, 230, 230);   
        private static Color col_info_sub2 = Color.FromArgb(230, 230, 230);   
        private static Color col_EQ_req = Color.FromArgb(100, 255,100);
        private static Color col_EQ_ind = Color.FromArgb(200, 230,200);       
        private static Color col_EQ_sub1 =  Color.FromArgb(200, 210,200);
        private static Color col_EQ_rsp = Color.FromArgb(150, 250, 150);
        private static Color col_H_req = Color.FromArgb(250, 150,250);
        private static Color col_H_ind = Color.FromArgb(215, 200,215);
        private static Color col_H_sub1 = Color.FromArgb(210, 200, 210);
        private static Color col_H_rsp = Color.FromArgb(150, 150, 250);
        private static Color col_SV = Color.FromArgb(47, 151, 255);
        private static Color col_chg_info = Color.FromArgb(224,194,194);
        private static Color col_chg_ind_info = Color.FromArgb(196,186,176);       
        /*---------------------------------------------------*/
        public static Color col_cj_attr_header = Color.FromArgb(240, 240, 240);
        /// <summary>
        /// Public attribute-table colors: a light gray for header cells and white for data cells.
        /// </summary>
        public static Color col_cj_attr_data = Color.FromArgb(255, 255, 255);

        //*-----------------------------------------------------*/ 
        public static void recover_focus(Form f,Panel pnl,class_control_order order_list,class_dgv_control dgv_list)
        {
            // The entry at position 0 of the order list selects which label to scroll to; a
            // negative index means there is none, so the panel just returns to the top.
            int a = order_list.get_order_index(0);
            if (a < 0)
            {
                pnl_scroll_top(pnl);
            }
            else
            {
                // Keeps the current X scroll and only moves vertically, putting the chosen label's
                // Top into the scroll position so the label appears at the top of the panel.
                Point max_point = pnl.AutoScrollPosition;
                Label lab = dgv_list.lab[a];
                max_point.Y = lab.Top;
                pnl.AutoScrollPosition = max_point;
            }
        }
        //*-----------------------------------------------------*/ 
        public static void clear_all_value(DataGridView dgv)
        {
            // Blanks every existing cell to an empty string rather than removing rows, so
            // RowCount, styles and heights stay as they are.
            int row_count = dgv.RowCount;
            int clm_count = dgv.ColumnCount;
            for (int r = 0; r < row_count; r++)
            {
                for (int c = 0; c < clm_count; c++)
                {
                    dgv[c, r].Value = "";
                }
            }
        }
        /******************************************************/
        /*---------------------------------------------------*/
        // ｶﾗﾑをｽｸﾛｰﾙさせるとき。
        public static void setup_dgv_width(DataGridView dgv, int clm_count, int[] clm_size,
                                    int v_count, int r_max)
        {
            // Clicking any cell selects its whole row, and the grid is pinned to the panel's left
            // edge.
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Left = 0;
            int ClmNumber = dgv.ColumnCount;
            int RowNumber = dgv.RowCount;
            int Temp = 0;
            int i;
            // Blanks every existing cell before the width is recalculated.
            for (Temp = 0; Temp < RowNumber; Temp++)
            {
                for (int l = 0; l < ClmNumber; l++)
                {
                    dgv[l, Temp].Value = "";
                }
            }
            dgv.AllowUserToResizeColumns = true;
            int width = 0;
            // Width is the sum of the first clm_count sizes at 8 pixels per character unit, e.g.
            // sizes {5, 20, 12} give 37 * 8 = 296 pixels; clm_size must hold at least clm_count
            // entries.
            for (i = Temp = 0; i < clm_count; i++)
            {
                width +=  clm_size[i]*8;
            }
            // When more rows are expected than r_max can show, the width grows by a vertical
            // scroll bar's width so the last column is not covered.
            if (v_count > r_max)
            {
                dgv.Width = width + class_control_constant.W_V_SCROLL_BAR;
                dgv.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                dgv.Width = width ;
            }
            dgv.ClearSelection();
            dgv.ScrollBars = ScrollBars.Both;

        }
        /*---------------------------------------------------*/
        public static void setup_datagridview(DataGridView dgv, int c_count,
                      int row_count, int ch_width, int row_height,bool h_clm,
                      int[] clm_size, string[] header, 
                      System.Windows.Forms.DataGridViewContentAlignment[] alig_list,
                      System.Drawing.Color cl_hbg,
                      System.Drawing.Color cl_dbg)
        {
            // Resizing of header height and row-header width is enabled only while columns and
            // rows are being sized, then locked again at the end of the method.
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dgv.AllowUserToResizeRows = true;
            dgv.AllowUserToAddRows = false;
            // Column and row counts are set before any indexing, because the loops below address
            // Columns[i] and cells [i, j] up to c_count and row_count; clm_size and header need at
            // least c_count entries.
            dgv.ColumnCount = c_count;
            // The header row is 4 pixels taller than data rows, e.g. 20 pixels for a 16-pixel row
            // height.
            dgv.ColumnHeadersHeight = row_height + 4;
            dgv.RowCount = row_count;
            dgv.EnableHeadersVisualStyles = false;
            int table_width = 0;

            dgv.ColumnHeadersDefaultCellStyle.BackColor = cl_hbg;
            for (int i = 0; i < c_count; i++)
            {
                // Each column is clm_size[i] character units wide at ch_width pixels each, so a
                // size of 20 with ch_width 8 gives 160 pixels; every column starts centered and
                // unsortable, and per-column alignment is applied later, cell by cell, through
                // setup_dgv_align.
                table_width += (clm_size[i] * ch_width);
                dgv.Columns[i].Width = (clm_size[i] * ch_width);
                dgv.Columns[i].HeaderText = header[i];
                dgv.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int j = 0; j < row_count; j++)
            {
                dgv.Rows[j].Height = row_height;
                for (int i = 0; i < c_count; i++)
                {
                    // Background color is set on each existing cell individually, so rows added
                    // later by raising RowCount do not get cl_dbg from this loop.
                    dgv[i, j].Style.BackColor = cl_dbg;
                }
            }
            dgv.AllowUserToResizeRows = false;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // Selected cells use the shared selection colors from class_control_constant instead
            // of the system defaults.
            dgv.DefaultCellStyle.SelectionBackColor = class_control_constant.COLOR_SEL_BG;
            dgv.DefaultCellStyle.SelectionForeColor = class_control_constant.COLOR_SEL_FC;
        }
        /*---------------------------------------------------*/
        // ｶﾗﾑをｽｸﾛｰﾙさせないとき。
        public static void setup_dgv_height(DataGridView dgv,
                        int v_count, int r_max, int row_height)
        {
            // Height is the header plus one row_height per row, capped at r_max rows, plus 2
            // pixels: with a 20-pixel header, 16-pixel rows and r_max 40, 10 rows give 182 and 50
            // rows give 20 + 640 + 2 = 662 along with a vertical scroll bar.
            int v_height = dgv.ColumnHeadersHeight;
            // An empty list still gets one row, which callers use for a "---" placeholder.
            if (v_count == 0) v_count = 1;
            // Setting RowCount here replaces the count chosen by setup_datagridview; the cells are
            // then cleared so rows reused from an earlier, larger list show no stale text.
            dgv.RowCount = v_count;
            v_height += row_height * v_count;
            if (v_count > r_max)
            {
                v_height = dgv.ColumnHeadersHeight + row_height * r_max;
                dgv.ScrollBars = ScrollBars.Vertical; 
            }
            else
            {
                dgv.ScrollBars = ScrollBars.None;    
            }
            dgv.Height = v_height + 2;
            for (int r = 0; r < dgv.RowCount; r++)
            {
                for (int c = 0; c < dgv.ColumnCount; c++) dgv[c, r].Value = "";
            }
            dgv.ClearSelection();
        }
        /*-----------------------------------------------------------*/

       public static int adjust_form_size_by_dgv(Form f,ref int max_width, ref int max_height, 
                            DataGridView dgv, int max_row, int MENU_H)
        {
            // Form width follows max_width plus 9 pixels, never below MIN_FORM_WIDTH; height is
            // the grid's bottom edge plus menu bar, title bar and 4 pixels. max_height is written
            // back through ref and also returned.
            int t = dgv.Top ;
            dgv.Top = t;             
            // max_width is only replaced when this grid reaches past it, so across several calls
            // it keeps the larger value.
            if (max_width < dgv.Left + dgv.Width)
            {
                max_width = dgv.Width;
            }
            f.Width = max_width + 9;
            if (f.Width < class_control_constant.MIN_FORM_WIDTH)
            {
                f.Width = class_control_constant.MIN_FORM_WIDTH;
            }
            // Height is not accumulated: it always reflects the bottom of this grid.
            max_height = dgv.Top + dgv.Height;
            f.Height = max_height + class_control_constant.MENU_BAR_H 
                + class_control_constant.TITLE_BAR_H + 
                4;
           
            return (max_height);
        }
        /// <summary>
        /// Tall-list variant that does not change the form width and caps the height to the screen.
        /// The form is first stretched via set_form_max and the grid's Top restored afterwards; the
        /// height is then the grid's bottom plus menu bar, title bar and 4 pixels, cut down to
        /// SCR_R_H minus the form's Top minus 6.
        /// </summary>
        public static int adjust_form_size_by_dgv_var(Form f, ref int max_width, ref int max_height,
                     DataGridView dgv, int max_row, int MENU_H)
        {
            int t = dgv.Top;
            set_form_max(f);
            dgv.Top = t;             
            if (max_width < dgv.Left + dgv.Width)
            {
                max_width = dgv.Width;
            }
            max_height = dgv.Top + dgv.Height;
            f.Height = max_height + class_control_constant.MENU_BAR_H
                + class_control_constant.TITLE_BAR_H+
                4;

            // Example: with SCR_R_H 1000 and the form at Top 100, any height above 894 pixels is
            // cut to 894.
            int t1 = class_control_constant.SCR_R_H -f.Top-6;
            if (f.Height > t1)
            {
                f.Height = t1;
            }
           
            return (max_height);
        }


        /*---------------------------------------------------*/
        public static void setup_dgv_align(DataGridView dgv, int row_count, 
            DataGridViewContentAlignment[] alig, int acount)
        {
            // Sets each of the first row_count rows to ROW_HEIGHT and gives column j of every row
            // the alignment alig[j]; row_count and acount must not exceed the grid's rows and
            // columns or the length of alig.
            for (int i = 0; i < row_count; i++)
            {
                dgv.Rows[i].Height = class_dgv.ROW_HEIGHT;
                for (int j = 0; j < acount; j++)
                {
                    dgv[j, i].Style.Alignment = alig[j];
                }
            }
        }
        /*---------------------------------------------------*/
        public static System.Drawing.Color get_lab_color()
        {
            // Always black; the static field is overwritten on each call, so a value set elsewhere
            // does not survive.
            lab_color = Color.Black;
            return (lab_color);
        }
        /*---メッセージ専用---- */
        public static int adjust_form_size_by_dgv_msg(Form f, ref int max_width,
                                            ref int max_height,
                      DataGridView dgv, int max_row, int MENU_H)
        {
           // Sizes the form exactly as adjust_form_size_by_dgv does, then adds FORM_H_MENU_OFFSET
           // to its height, the same offset setup_control_msg gives the panel; the returned height
           // excludes that addition.
           int t =
               adjust_form_size_by_dgv(f,ref max_width,ref max_height,
                    dgv, max_row,
                    MENU_H);
           f.Height += class_control_constant.FORM_H_MENU_OFFSET;
           return (t);
        }
        /// <summary>
        /// Stacks labels vertically: the label goes LAB_T_OFFSET below NEXT_TOP at the fixed left
        /// offset, and NEXT_TOP advances by LAB_HEIGHT. Starting from 100, two calls place labels
        /// at 100 + LAB_T_OFFSET and 100 + LAB_HEIGHT + LAB_T_OFFSET.
        /// </summary>
        public static void set_label_pos_update_NEXT_TOP(Label lab,ref int NEXT_TOP)
        {
            lab.Top = NEXT_TOP + class_control_constant.LAB_T_OFFSET;
            lab.Left = class_control_constant.LAB_X_OFFSET;
            lab.Visible = true;
            NEXT_TOP = NEXT_TOP + class_control_constant.LAB_HEIGHT;

        }
        /// <summary>
        /// Rebuilds a message form's control tree: the form gets a fixed border, the panel fills it
        /// with auto-scroll, and the main grid, plus an optional response grid and label, go inside
        /// the panel. Both control collections are cleared first, so anything added to the form or
        /// panel earlier is detached. dgvRsp and labRsp may be null; when given they start hidden.
        /// </summary>
        public static void setup_control_msg(Form f, MenuStrip menu, Panel pnl, 
                                    DataGridView dgv, DataGridView dgvRsp, Label labRsp)
        {
            f.FormBorderStyle = FormBorderStyle.FixedSingle;
            pnl.BorderStyle = BorderStyle.None;
            dgv.BorderStyle = BorderStyle.None;
            menu.BackColor = class_control_constant.MENU_COLOR;
            pnl.Dock = DockStyle.Fill;
            pnl.AutoScroll = true;
            f.Controls.Clear();
            // The fill panel is added before the menu; WinForms docks controls in reverse z-order,
            // so the menu strip claims its edge first and the panel fills the remaining space.
            f.Controls.Add(pnl);
            f.Controls.Add(menu);
            pnl.Controls.Clear();
            pnl.Controls.Add(dgv);
            pnl.Top = class_control_constant.FORM_H_MENU_OFFSET;
            if (dgvRsp != null)
            {
                // Row templates apply to rows created afterwards, so rows added later by raising
                // RowCount get ROW_HEIGHT.
                dgvRsp.RowTemplate.Height = ROW_HEIGHT;
                dgvRsp.Visible = false;
                pnl.Controls.Add(dgvRsp);
            }
            if (labRsp != null)
            {
                labRsp.Visible = false;
                pnl.Controls.Add(labRsp);
            }
            dgv.Left = 0;
            dgv.RowTemplate.Height = ROW_HEIGHT;
        }
        /*---------------------------------------------------*/
        public static void set_rsp_close_menu(ContextMenuStrip cms, EventHandler handler)
        {
            // Adds one item whose text ends in (&C), making C its access key, and runs handler
            // when it is chosen.
            cms.Items.Add("応答ﾒｯｾｰｼﾞ履歴一覧表を閉じる(&C)", null, handler);
        }
        /*---------------------------------------------------*/
        public static void set_search_menu(ContextMenuStrip cms,
                         EventHandler handlerS, EventHandler handlerF,EventHandler handlerB)
        {
            // Adds a single search item with access key S, wired to handlerS.
            cms.Items.Add("検索(&S)", null, handlerS);
        }
        /// <summary>
        /// Overload adding a single search item with access key F that runs handler.
        /// </summary>
        public static void set_search_menu(ContextMenuStrip cms,
                        EventHandler handler)
        {
            cms.Items.Add("検索(&F)", null, handler);
        }
        /*---------------------------------------------------*/
        public static void show_dgv_ack_columns(DataGridView dgv, int row_height, int row_count,
                        int hist_count, string[] list1, string[] list2)
        {
            // Fills a numbered two-column history list: column 0 gets the 1-based row number,
            // columns 1 and 2 the matching entries of list1 and list2, both centered. With
            // hist_count 0 only cell (0,0) gets "---" and the loop stops after the first row.
            // list1 and list2 need at least row_count entries, and row_count must be at least 1
            // because cell (0,0) is selected at the end.
            dgv.RowCount = row_count;
            for (int i = 0; i < row_count; i++)
            {
                dgv.Rows[i].Height = row_height;
                dgv[0, 0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                if (hist_count == 0)
                {
                    dgv[0, 0].Value = "---";
                    break;
                }
                else
                {
                    // Each row's first cell is deselected as it is filled, so only (0,0) is left
                    // selected once the loop finishes.
                    dgv[0, i].Value = (i + 1).ToString();
                    dgv[0, i].Selected = false;
                    dgv[1, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgv[1, i].Value = list1[i];
                    dgv[2, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgv[2, i].Value = list2[i];
                }
            }
            dgv[0, 0].Selected = true;

        }
        /*---------------------------------------------------*/
        public static void show_dgv_ack_columns_ID(DataGridView dgv, int row_height, int row_count, 
                        int hist_count, string[] list1, string[] list2)
        {
            // Same fill as show_dgv_ack_columns except that column 2 is left-aligned.
            dgv.RowCount = row_count;
            for (int i = 0; i < row_count; i++)
            {
                dgv.Rows[i].Height = row_height;
                dgv[0, 0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                if (hist_count == 0)
                {
                    dgv[0, 0].Value = "---";
                    break;
                }
                else
                {
                    dgv[0, i].Value = (i + 1).ToString();
                    dgv[0, i].Selected = false;
                    dgv[1, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgv[1, i].Value = list1[i];
                    dgv[2, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    dgv[2, i].Value = list2[i];
                }
            }
            dgv[0, 0].Selected = true;
        }
        /*---------------------------------------------------*/
        public static void show_dgv_3_columns(DataGridView dgv, int row_height, int row_count,
                        int hist_count, string[] list1, string[] list2, string[] list3)
        {
            // Three-column form of the same fill: row number, then list1 and list2 centered and
            // list3 left-aligned, with every row set to ROW_HEIGHT; hist_count 0 shows only "---"
            // in the first row.
            dgv.RowCount = row_count;
            for (int i = 0; i < row_count; i++)
            {
                dgv.Rows[i].Height = ROW_HEIGHT;
                dgv[0, 0].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                if (hist_count == 0)
                {
                    dgv[0, 0].Value = "---";
                    break;
                }
                else
                {
                    dgv[0, i].Value = (i + 1).ToString();
                    dgv[0, i].Selected = false;
                    dgv[1, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgv[1, i].Value = list1[i];
                    dgv[2, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dgv[2, i].Value = list2[i];
                    dgv[3, i].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                    dgv[3, i].Value = list3[i];
                }
            }
            dgv[0, 0].Selected = true;
        }
        /*---------------------------------------------------*/
        public static void show_dgv_4_columns(DataGridView dgv, int row_height,
           int row_count, int hist_count, string[] list1, string[] list2, 
               string[] list3, string[] list4)
        {
            // Fills row numbers and four list columns without touching alignment, so the columns
            // keep what setup_dgv_align or the column defaults set; a zero hist_count leaves just
            // "---" in cell (0,0). Each list needs row_count entries.
            dgv.RowCount = row_count;
            for (int i = 0; i < row_count; i++)
            {
                dgv.Rows[i].Height = ROW_HEIGHT;
                if (hist_count == 0)
                {
                    dgv[0, 0].Value = "---";
                    break;
                }
                else
                {
                    dgv[0, i].Value = (i + 1).ToString();
                    dgv[0, i].Selected = false;
                    dgv[1, i].Value = list1[i];
                    dgv[2, i].Value = list2[i];
                    dgv[3, i].Value = list3[i];
                    dgv[4, i].Value = list4[i];
                }
            }
            dgv[0, 0].Selected = true;
        }
        /*---------------------------------------------------*/
        public static void show_dgv_5_columns(DataGridView dgv, int row_height,
            int row_count, int hist_count, string[] list1,
            string[] list2, string[] list3, string[] list4, string[] list5)
        {
            // Five-list version of show_dgv_4_columns that also writes list5 into column 5, so the
            // grid needs at least six columns.
            dgv.RowCount = row_count;
            for (int i = 0; i < row_count; i++)
            {
                dgv.Rows[i].Height = ROW_HEIGHT; 
                if (hist_count == 0)
                {
                    dgv[0, 0].Value = "---";
                    break;
                }
                else
                {
                    dgv[0, i].Value = (i + 1).ToString();
                    dgv[0, i].Selected = false;
                    dgv[1, i].Value = list1[i];
                    dgv[2, i].Value = list2[i];
                    dgv[3, i].Value = list3[i];
                    dgv[4, i].Value = list4[i];
                    dgv[5, i].Value = list5[i];
                }
            }
            dgv[0, 0].Selected = true;
        }
        /*---------------------------------------------------*/
        public static void pnl_scroll_top(Panel pnl)
        {
            // Docks the panel to fill its parent and enables auto-scroll before the scroll
            // position is reset.
            pnl.Dock = DockStyle.Fill;
            Point max_point = new Point();
            pnl.AutoScroll = true;
            max_point = pnl.AutoScrollPosition; // Make client origine visible 
            // AutoScrollPosition reads back negative offsets, so the X value is negated before it
            // is written back; the vertical value is passed as read.
            pnl.AutoScrollPosition = new Point(-pnl.AutoScrollPosition.X,
                                                     pnl.AutoScrollPosition.Y);
        }
        /*---------------------------------------------------*/
        public static void pnl_scroll_set(Panel pnl, int t)
        {
            // Scrolls so that y position t appears LAB_Y_OFFSET + 20 pixels below the panel's top
            // edge; e.g. t 500 with LAB_Y_OFFSET 10 scrolls to 470.
            pnl.AutoScrollPosition = new Point(0, t - class_control_constant.LAB_Y_OFFSET - 20);
        }
        /*---------------------------------------------------*/
        public static void set_cur_postion(DataGridView dgv, int direction, int last_row)
        {
            // direction 1 selects the first row's first cell; any other value selects column 0 of
            // last_row and sets the first displayed row to the grid's last row, bringing the end
            // of the list into view.
            dgv.ClearSelection();
            if (direction == 1)
            {
                dgv[0, 0].Selected = true;
            }
            else
            {
                dgv[0, last_row].Selected = true;
                dgv.FirstDisplayedScrollingRowIndex = dgv.RowCount - 1;
            }
        }
        //*-----------------------------------------------------*/
        static public int confirm_Y_N(string msg)
        {
            // Returns 0 when the user answers Yes and 1 otherwise, so callers test for 0 rather
            // than a boolean.
            if (MessageBox.Show(msg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                return (0);
            }
            else return (1);
        }

        //*-----------------------------------------------------*/
        public static void set_form_max(Form f)
        {
            // Oversized height that adjust_form_size_by_dgv_var sets before computing and capping
            // the real height.
            f.Height = 20000;
        }
        //*-----------------------------------------------------*/
        public static void show_html(string path)
        {
            // Reports a missing file in a message box and starts nothing; otherwise launches
            // ie_program with the path wrapped in double quotes so a path containing spaces stays
            // one argument.
            if (!File.Exists(path))
            {
                MessageBox.Show("!! "+path+" ﾌｧｲﾙが見つかりませんでした。");
            }
            else
            {
                /*----IE起動,html画面表示-----*/
                string html_path;
                /*---絶対ﾊﾟｽネーム-- */
                html_path = path;

                Process p = new Process();
                p.StartInfo.FileName = ie_program;
                p.StartInfo.Arguments = "\"" + html_path + "\"";
                p.Start();
            }
        }
        //*-----------------------------------------------------*/
        public static void show_csv(string path)
        {
            // Same pattern as show_html, opening the file with excel_program instead.
            if (!File.Exists(path))
            {
                MessageBox.Show("!! " + path + " ﾌｧｲﾙが見つかりませんでした。");
            }
            else
            {
                string csv_path;
                /*---絶対ﾊﾟｽネーム*/
                csv_path = path;

                Process p = new Process();
                p.StartInfo.FileName = excel_program;
                p.StartInfo.Arguments = "\"" + csv_path + "\"";
                p.Start();
            }
        }
        //*-----------------------------------------------------*/
        public static System.Drawing.Color get_title_color(int hx, int index)
        {
            // Picks a header color from the range of hx and from index. Below 100: hx 1 with index
            // 0 gives col_SV, otherwise index 0, 1 and anything else give col_info, col_info_sub1
            // and col_info_sub2. 100–199 and 200–299 choose among three EQ or H colors the same
            // way, 300–399 and 400–499 return one color each, and 500–599 split index 0 from any
            // other. For example hx 150, index 1 yields col_EQ_ind; hx 600 or more returns
            // Color.Empty.
            System.Drawing.Color col = new Color();
            if (hx < 100)
            {
                if (hx == 1 && index == 0)
                {
                    col = col_SV;
                    /*--ﾊﾟﾗﾒｰﾀ変更情報確認--*/
                }
                else
                {
                    if (index == 0) 
                    {
                        col = col_info; /*基本情報*/
                    }
                    else if (index == 1) 
                    {
                        col = col_info_sub1; /*SV情報*/
                    }
                    else
                    {
                        col = col_info_sub2; /*IFO情報*/
                    }
                }
            }
            else if (hx < 200)
            {
                if (index == 0) 
                    col = col_EQ_req; 
                else if (index == 1) col = col_EQ_ind; else col = col_EQ_sub1;
            }
            else if (hx < 300)
            {
                if (index == 0) col = col_H_req; else if (index == 1) col = col_H_ind; else col = col_H_sub1;
            }
            else if (hx < 400)
            {
                col = col_H_rsp;
            }
            else if (hx < 500)
            {
                col = col_EQ_rsp;
            }
            else if (hx < 600)
            {
                if (index == 0) col = col_chg_info; else col = col_chg_ind_info;
            }
            return (col);
        }
        //*-----------------------------------------------------*/
        public static string check_a_string(string s)
        {
            // Wraps a value whose first character sorts between "0" and "9" in angle brackets,
            // e.g. "12AB" becomes "<12AB>" while "AB12" is returned unchanged; an empty string is
            // returned as is, so Substring is never called on it.
            if (s == "") return (s);
            string a = s.Substring(0, 1);
            if (a.CompareTo("0") >= 0 && a.CompareTo("9") <= 0)
            {
                s = "<" + s + ">";
            }
            return (s);
        }
        //*-----------------------------------------------------*/
        public static void set_ValueType(DataGridView dgv,int col,int row,string fmt, string s)
        {
            // Acts only for format "A": a non-empty value beginning with a digit sets that cell's
            // ValueType to string.
            if (fmt != "A") return;
            if (s == "") return;
            string a = s.Substring(0, 1);
            if (a.CompareTo("0") >= 0 && a.CompareTo("9") <= 0)
            {
                dgv[col, row].ValueType = typeof(string);
            }
        }
        //*-----------------------------------------------------*/
        public static void set_ValueType(DataGridView dgv, int col, int row, int fmt, string s)
        {
            // Integer-format overload with the same digit test, acting only when fmt is 16.
            if (fmt != 16) return;
            if (s == "") return;
            string a = s.Substring(0, 1);
            if (a.CompareTo("0") >= 0 && a.CompareTo("9") <= 0)
            {
                dgv[col, row].ValueType = typeof(string);
            }
        }
        //*-----------------------------------------------------*/
        public static void update_dgv_cell_selection(DataGridView dgv,string id, 
                                  ref int cur_row, int col_pos)
        {
            /* 現在の選択をクリアー */
            for (int i = 0; i < dgv.RowCount; i++)
            {
                // All first-column selections are cleared before the search, so only the match
                // ends up selected.
                dgv[0, i].Selected = false;
            }
            for (int i = 0; i < dgv.RowCount; i++)
            {
                // The first row whose col_pos cell text equals id becomes selected and its index
                // goes into cur_row; every cell in that column must hold a value, since
                // Value.ToString is called on each.
                if (dgv[col_pos, i].Value.ToString() == id)
                {
                    dgv[0, cur_row].Selected = false;
                    dgv[0, i].Selected = true;
                    cur_row = i;
                    return;
                }
            }
            // No match: the current cell and selection return to (0,0) and cur_row is reset to 0.
            dgv.CurrentCell = dgv[0, 0];
            dgv[0, 0].Selected = true;
            cur_row = 0;
        }

    }
}
