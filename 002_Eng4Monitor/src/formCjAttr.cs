/*
 * Shows the attributes of one CJ object, identified by h_id, in a Windows Forms window. On load,
 * when hist_index is 10, it fetches the object through DshCj and fills a one-row summary grid.
 * Structured attributes show "参照" in that row, and scalar ones show their value. It then stacks a
 * label and detail grid under the summary for each attribute kind that has a show helper, growing
 * the form as it goes. The File menu exports the visible grids to one HTML file or to several CSV
 * files, both through setup_dgv_list, which collects those grids and their names in display order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using ZalvaLin;

namespace PrinoRix
{
    public class formCjAttr : Form
    {
        /// <summary>
        /// Owner form: Load registers this window in its form list and FormClosing removes it, so
        /// this field must be set before the form is shown.
        /// </summary>
        public formMain fm;
        public int kind = 0;
        /// <summary>
        /// Optional opener; on close its f_cj_attr reference is cleared so it no longer points at
        /// this closed window.
        /// </summary>
        public formCommon f_caller = null;

        /// <summary>
        /// A value of 10 means current data: the title has no history part, and only then are data
        /// loaded and grids built. Any other value leaves the form with only a title that includes
        /// hist_date.
        /// </summary>
        public int hist_index = 0;
        public string hist_date = "";
        public string dt = "";

        /// <summary>
        /// Object ID used in the title and handed to DshCj for loading; the summary grid's ID cell
        /// comes from cj_class.cjid instead.
        /// </summary>
        public string h_id = "";
        /// <summary>
        /// Summary-row cell texts filled by setup_attr_string; each stays "" when the object has no
        /// such attribute.
        /// </summary>
        public string h_carin = "";
        public string h_prjob = "";
        public string h_dcp = "";
        public string h_mobs = "";
        public string h_mos = "";
        public string h_pevent = "";
        public string h_pcs = "";
        public string h_pom = "";
        public string h_psl = "";
        public string h_sm = "";

        private const int OFF_X = 108;

        private const int EN_ObjID = 0;
        private const int EN_CarrierInputSpec = 1;
        private const int EN_CurrentPRJob = 2;
        private const int EN_DataCollectionPlan = 3;
        private const int EN_MtrlOutByStatus = 4;
        private const int EN_MtrlOutSpec = 5;
        private const int EN_PauseEvent = 6;
        private const int EN_ProcessingCtrlSpec = 7;
        private const int EN_ProcessingOrderMgmt = 8;
        private const int EN_PRJobStatusList = 9;
        private const int EN_StartMethod = 10;
        private const int EN_State = 11;

        private const int N_CLM = 12;

        /// <summary>
        /// Column indexes into the summary grid, where column 0 holds the row number. header, alig
        /// and clm_size must each keep N_CLM (12) entries in this same column order.
        /// </summary>
        private const int CLM_ID = 1;
        private const int CLM_CARIN = 2;
        private const int CLM_PRJOB = 3;
        private const int CLM_DCPLAN = 4;
        private const int CLM_MTRLOUTST = 5;
        private const int CLM_MTRLOUTSPEC = 6;
        private const int CLM_PEVENT = 7;
        private const int CLM_PCSPEC = 8;
        private const int CLM_PCORDER = 9;
        private const int CLM_PRJOBSTA = 10;
        private const int CLM_STMETHOD = 11;

        private string[] header = { "番号", "ID", "CarInSpec", "CurPRJob", "DataCollectPlan",
            "MtrlOutSt", "MtrlOutSpec", "PauseEvent", "ProcCtrlSpec", "ProcOrderMgmt",
            "PRJobSta", "StartMethod"};

        private DataGridViewContentAlignment[] alig = {
                DataGridViewContentAlignment.MiddleCenter,  // 番号
                DataGridViewContentAlignment.MiddleLeft,    // ID 
                DataGridViewContentAlignment.MiddleCenter,  // CarInSpec
                DataGridViewContentAlignment.MiddleCenter,  // CurPRJob
                DataGridViewContentAlignment.MiddleCenter,  // DataCollectPlan
                DataGridViewContentAlignment.MiddleCenter,  // MtrlOutSt
                DataGridViewContentAlignment.MiddleCenter,  // MtrlOutSpec
                DataGridViewContentAlignment.MiddleCenter,  // PauseEvent
                DataGridViewContentAlignment.MiddleCenter,  // ProcCtrlSpec
                DataGridViewContentAlignment.MiddleCenter,  // ProcOrderMgmt
                DataGridViewContentAlignment.MiddleCenter,  // PRJobSta
                DataGridViewContentAlignment.MiddleCenter};  // StartMethod

        /// <summary>
        /// Per-column widths handed to class_dgv for sizing the summary grid.
        /// </summary>
        private int[] clm_size = { 5, 12, 8, 12, 12, 10, 10, 15, 10, 11, 9, 9 };

        private ZalvaLin.DshCj cj_class = null;
        /// <summary>
        /// Number of visible rows the summary grid is sized for; make_main_dgv sets it to 1.
        /// </summary>
        private int v_count = 0;

        private Color HBG_CL, DBG_CL, DBG_CL_DEFAULT;

        /// <summary>
        /// Y coordinate where the next attribute section starts. Load sets it just below the
        /// summary grid, and every section placed by attr_proc moves it down.
        /// </summary>
        private int next_top = 0;
        /// <summary>
        /// Section layout: labels sit at x = LAB_LEFT, a grid starts LAB_DH below its label, and
        /// H_OFFSET separates one section from the next.
        /// </summary>
        private int LAB_LEFT = 4;
        private int LAB_DH = 2;
        private int H_OFFSET = 4;

        /// <summary>
        /// Form size recorded right after the summary grid is laid out, before any detail section
        /// enlarges the form.
        /// </summary>
        private int cur_width = 0;
        private int cur_height = 0;

        /// <summary>
        /// Eight slots, one for the summary grid and one for each of the seven detail grids.
        /// setup_dgv_list fills only as many leading entries as there are visible grids, and
        /// name_list holds the matching export names.
        /// </summary>
        private DataGridView[] dgv_list = new DataGridView[8];
        private String[] name_list = new String[8];

        private System.ComponentModel.IContainer components = null;

        private DataGridView dgv;
        private DataGridView dgvCIS;
        private Label labCIS;
        private DataGridView dgvPRJ;
        private Label labPRJ;
        private DataGridView dgvMOBS;
        private Label labMOBS;
        private Label labMOS;
        private DataGridView dgvMOS;
        private Label labPEV;
        private DataGridView dgvPEV;
        private Label labPCS;
        private DataGridView dgvPCS;
        private Label labPSL;
        private DataGridView dgvPSL;
        private System.Windows.Forms.Timer timer_A;
        private MenuStrip menuMain;
        private ToolStripMenuItem menuItemFile;
        private ToolStripMenuItem menuHtml;
        private ToolStripMenuItem menuCsvFile;
        private ToolStripMenuItem 終了XToolStripMenuItem;


        public formCjAttr()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. set_color must run before make_main_dgv, because setup_grid uses
        /// those colors. cj_class.get must run before it too, because setup_attr_string reads
        /// attr_list. next_top can only be computed once the summary grid has its final size.
        /// </summary>
        private void formCjAttr_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);

            if (hist_index == 10)
            {
                this.Text = "CJ属性一覧表 CJID = " + h_id;
            }
            else
            {
                this.Text = "CJ属性一覧表 CJID = " + h_id + " (更新履歴表示 " + hist_date + ")";
            }

            fm.add_form_list(this);

            set_color();

            if (hist_index == 10)
            {
                cj_class = new ZalvaLin.DshCj(h_id);
                cj_class.get(h_id);
                make_main_dgv();
                next_top = dgv.Top + dgv.Height + 4;

                attr_proc();
            }
        }

        /// <summary>
        /// Deregisters from fm and detaches from the caller so that neither keeps a reference to a
        /// closed form.
        /// </summary>
        private void formCjAttr_FormClosing(object sender, FormClosingEventArgs e)
        {
            fm.del_form_list(0, this);

            if (f_caller != null) f_caller.f_cj_attr = null;
        }

        // 属性情報の処理
        private void attr_proc()
        {
            int n_attr;

            n_attr = cj_class.attr_count;

            int xx;

            for (int ii = 0; ii < n_attr; ii++)
            {
                switch (cj_class.attr_list[ii].attr_index)
                {
                    case DshCj.ATTR_CarrierInputSpec:
                        class_cj_CIS_show cis_c = new class_cj_CIS_show();
                        cis_c.set_CarInSpec(dgvCIS, labCIS, cj_class, ii);
                        
                        labCIS.Left = LAB_LEFT;
                        labCIS.Top = next_top;
                        dgvCIS.Top = labCIS.Top + labCIS.Height + LAB_DH;
                        next_top = dgvCIS.Top + dgvCIS.Height + H_OFFSET;
                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;
                        break;
                    case DshCj.ATTR_CurrentPRJob:
                        class_cj_PRJ_show prj_c = new class_cj_PRJ_show();
                        prj_c.set_CurrentPrJob(dgvPRJ, labPRJ, cj_class, ii);

                        labPRJ.Left = LAB_LEFT;
                        labPRJ.Top = next_top;
                        dgvPRJ.Top = labPRJ.Top + labPRJ.Height + LAB_DH;
                        next_top = dgvPRJ.Top + dgvPRJ.Height + H_OFFSET;
                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;
                        break;
                    // DataCollectionPlan, ProcessingOrderMgmt and StartMethod get no detail
                    // section; their values appear only in the summary row.
                    case DshCj.ATTR_DataCollectionPlan:
                        break;
                    case DshCj.ATTR_MtrlOutByStatus:
                        class_cj_MOBS_show mobs_c = new class_cj_MOBS_show();
                        mobs_c.set_MtrlOutStatus(dgvMOBS, labMOBS, cj_class, ii);

                        labMOBS.Left = LAB_LEFT;
                        labMOBS.Top = next_top;
                        dgvMOBS.Top = labMOBS.Top + labMOBS.Height + LAB_DH;
                        next_top = dgvMOBS.Top + dgvMOBS.Height + H_OFFSET;
                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;

                        // Only the MtrlOutByStatus and MtrlOutSpec sections can widen the form,
                        // and only when the grid plus margins is wider than the current width.
                        xx = dgvMOBS.Width + class_control_constant.DGV_FORM_OFFSET + 10;
                        if (xx > this.Width)
                        {
                            this.Width = xx;
                        }
                        break;
                    case DshCj.ATTR_MtrlOutSpec:
                        class_cj_MOS_show mos_c = new class_cj_MOS_show();
                        mos_c.set_MtrlOutSpec(dgvMOS, labMOS, cj_class, ii);

                        labMOS.Left = LAB_LEFT;
                        labMOS.Top = next_top;
                        dgvMOS.Top = labMOS.Top + labMOS.Height + LAB_DH;
                        next_top = dgvMOS.Top + dgvMOS.Height + H_OFFSET;
                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;

                        xx = dgvMOS.Width + class_control_constant.DGV_FORM_OFFSET + 10;
                        if (xx > this.Width)
                        {
                            this.Width = xx;
                        }
                        break;
                    case DshCj.ATTR_PauseEvent:
                        // A pause-event attribute with no entries places no section and leaves
                        // next_top unchanged.
                        if (cj_class.attr_list[ii].pause_event.count <= 0) break;

                        class_cj_PEV_show pev_c = new class_cj_PEV_show();
                        pev_c.set_PauseEvent(dgvPEV, labPEV, cj_class, ii);

                        labPEV.Left = LAB_LEFT;
                        labPEV.Top = next_top;
                        dgvPEV.Top = labPEV.Top + labPEV.Height + LAB_DH;
                        next_top = dgvPEV.Top + dgvPEV.Height + H_OFFSET;

                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;

                        break;
                    case DshCj.ATTR_ProcessingCtrlSpec:
                        class_cj_PCS_show pcs_c = new class_cj_PCS_show();
                        pcs_c.set_ProcessingCtrlSpec(dgvPCS, labPCS, cj_class, ii);

                        labPCS.Left = LAB_LEFT;
                        labPCS.Top = next_top;
                        dgvPCS.Top = labPCS.Top + labPCS.Height + LAB_DH;
                        next_top = dgvPCS.Top + dgvPCS.Height + H_OFFSET;
                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;
                        break;
                    case DshCj.ATTR_ProcessingOrderMgmt:
                        break;
                    case DshCj.ATTR_PRJobStatusList:
                        class_cj_PSL_show psl_c = new class_cj_PSL_show();
                        psl_c.set_PRJobStatusList(dgvPSL, labPSL, cj_class, ii);

                        labPSL.Left = LAB_LEFT;
                        labPSL.Top = next_top;
                        dgvPSL.Top = labPSL.Top + labPSL.Height + LAB_DH;
                        next_top = dgvPSL.Top + dgvPSL.Height + H_OFFSET;
                        this.Height = next_top + 10 + class_control_constant.FORM_H_MENU_OFFSET;
                        break;
                    case DshCj.ATTR_StartMethod:
                        break;
                    case DshCj.ATTR_ObjID:
                    case DshCj.ATTR_State:
                    default:
                        break;
                }
            }
        }


        // ヘッダー
        private void make_main_dgv()
        {
            v_count = 1;
            setup_attr_string();
            class_dgv.setup_dgv_width(dgv, N_CLM, clm_size, v_count, class_dgv.DEFAULT_ROWS);
            setup_grid(dgv, N_CLM, v_count, 1, header, clm_size, alig);
            dgv.Location = new Point(4, 29);
            this.Width = dgv.Left + dgv.Width + class_control_constant.DGV_FORM_OFFSET + 10;
            this.Height = dgv.Top + dgv.Height + 28;
            show_list(dgv);

            cur_width = this.Width;
            cur_height = this.Height;
        }

        /// <summary>
        /// Maps each attribute to its summary cell text. If an attribute kind occurs more than once
        /// in attr_list, the last occurrence wins.
        /// </summary>
        private void setup_attr_string()
        {
            int n_attr;

            n_attr = cj_class.attr_count;
            for (int ii = 0; ii < n_attr; ii++)
            {
                switch (cj_class.attr_list[ii].attr_index)
                {
                    case DshCj.ATTR_CarrierInputSpec:
                        h_carin = "参照";
                        break;
                    case DshCj.ATTR_CurrentPRJob:
                        h_prjob = "参照";
                        break;
                    case DshCj.ATTR_DataCollectionPlan:
                        h_dcp = cj_class.attr_list[ii].str_data;
                        break;
                    case DshCj.ATTR_MtrlOutByStatus:
                        h_mobs = "参照";
                        break;
                    case DshCj.ATTR_MtrlOutSpec:
                        h_mos = "参照";
                        break;
                    case DshCj.ATTR_PauseEvent:
                        h_pevent = "参照";
                        break;
                    case DshCj.ATTR_ProcessingCtrlSpec:
                        h_pcs = "参照";
                        break;
                    case DshCj.ATTR_ProcessingOrderMgmt:
                        h_pom = cj_class.attr_list[ii].num_data.ToString();
                        break;
                    case DshCj.ATTR_PRJobStatusList:
                        h_psl = "参照";
                        break;
                    case DshCj.ATTR_StartMethod:
                        h_sm = cj_class.attr_list[ii].num_data.ToString();
                        break;
                    case DshCj.ATTR_ObjID:
                    case DshCj.ATTR_State:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Fills row 0 of the given grid from the h_ fields and cj_class.cjid, using the CLM_
        /// indexes for placement.
        /// </summary>
        private void show_list(DataGridView dgv)
        {
            dgv.RowCount = 1;
            class_dgv.setup_dgv_align(dgv, 1, alig, N_CLM);

            dgv.Rows[0].Height = class_dgv.ROW_HEIGHT;

            dgv[0, 0].Value = "1";
            dgv[0, 0].Selected = false;
            dgv[CLM_ID, 0].Value = cj_class.cjid;
            dgv[CLM_CARIN, 0].Value = h_carin;
            dgv[CLM_PRJOB, 0].Value = h_prjob;
            dgv[CLM_DCPLAN, 0].Value = h_dcp;
            dgv[CLM_MTRLOUTST, 0].Value = h_mobs;
            dgv[CLM_MTRLOUTSPEC, 0].Value = h_mos;
            dgv[CLM_PEVENT, 0].Value = h_pevent;
            dgv[CLM_PCSPEC, 0].Value = h_pcs;
            dgv[CLM_PCORDER, 0].Value = h_pom;
            dgv[CLM_PRJOBSTA, 0].Value = h_psl;
            dgv[CLM_STMETHOD, 0].Value = h_sm;
            dgv[0, 0].Selected = true;
        }


        /// <summary>
        /// Sets a gray header background and a white default cell background, which setup_grid
        /// hands to class_dgv.
        /// </summary>
        private void set_color()
        {
            int r, g, b;

            r = 192;
            g = 192;
            b = 192;
            this.HBG_CL = Color.FromArgb(r, g, b);

            r = 252;
            g = 252;
            b = 0;
            this.DBG_CL = Color.FromArgb(r, g, b);

            r = 255;
            g = 255;
            b = 255;
            this.DBG_CL_DEFAULT = Color.FromArgb(r, g, b);
        }

        // グリッドの設定
        private void setup_grid(DataGridView dgv, int c_count, int v_count, int r_count,
            String[] header, int[] clm_size, DataGridViewContentAlignment[] alig)
        {
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            class_dgv.setup_datagridview(dgv, c_count, r_count, 8, class_dgv.ROW_HEIGHT,
                false, clm_size, header, alig, HBG_CL, DBG_CL_DEFAULT);

            class_dgv.setup_dgv_height(dgv, v_count, r_count, class_dgv.ROW_HEIGHT);
        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Collects the visible grids in fixed order: summary first, then CIS, PRJ, MOBS, MOS, PEV,
        /// PCS and PSL. It returns how many it found. Slots past that count keep whatever an
        /// earlier call stored, so callers must use only the first n entries.
        /// </summary>
        private int setup_dgv_list()
        {

            Color cref, cref2;
            cref = dgv.Columns[1].HeaderCell.Style.BackColor;
            if (dgvCIS.Columns.Count > 1) cref2 = dgvCIS.Columns[1].HeaderCell.Style.BackColor;

            int ii = 0;

            if (dgv.Visible)
            {
                dgv_list[ii] = dgv;
                name_list[ii++] = "CJInfo";
            }

            if (dgvCIS.Visible)
            {
                dgv_list[ii] = dgvCIS;
                name_list[ii++] = "CarrierInputSpec";
            }

            if (dgvPRJ.Visible)
            {
                dgv_list[ii] = dgvPRJ;
                name_list[ii++] = "CurrentPRJob";
            }
            if (dgvMOBS.Visible)
            {
                dgv_list[ii] = dgvMOBS;
                name_list[ii++] = "MtrlOutByStatus";
            }
            if (dgvMOS.Visible)
            {
                dgv_list[ii] = dgvMOS;
                name_list[ii++] = "MtrlOutSpec";
            }
            if (dgvPEV.Visible)
            {
                dgv_list[ii] = dgvPEV;
                name_list[ii++] = "PauseEvent";
            }
            if (dgvPCS.Visible)
            {
                dgv_list[ii] = dgvPCS;
                name_list[ii++] = "ProcessingCtrlSpec";
            }
            if (dgvPSL.Visible)
            {
                dgv_list[ii] = dgvPSL;
                name_list[ii++] = "PRJobStatusList";
            }

            cref = dgv_list[0].Columns[1].HeaderCell.Style.BackColor;
            cref = dgv.Columns[1].HeaderCell.Style.BackColor;

            String sss;
            sss = dgv_list[0][1, 0].Value.ToString();
            return ii;
        }

        /// <summary>
        /// Writes every collected grid into one HTML file named after the summary row's ID cell,
        /// e.g. ID "ABC" gives "ABC_detail.html", with name_list supplying the section titles.
        /// </summary>
        private void menuHtml_Click(object sender, EventArgs e)
        {

            int n;

            n = setup_dgv_list();
            String fn = dgv[1, 0].Value.ToString();

            fn = fn + "_detail.html";
            class_dgv_file.make_htm_file_multi(dgv_list, n, fn, "CJ属性情報", name_list);
        }

        /// <summary>
        /// Writes one CSV per collected grid, named ID_name.csv, e.g. "ABC_CJInfo.csv" and then
        /// "ABC_CarrierInputSpec.csv". The first grid goes through save_dgv_file with flag 1, and a
        /// negative result from it stops the export before any other file is written. The remaining
        /// grids go through dgv_out with flag 0.
        /// </summary>
        private void menuCsvFile_Click(object sender, EventArgs e)
        {

            int n;

            n = setup_dgv_list();
            String fn = dgv[1, 0].Value.ToString();

            int f_val = 0;

            for (int ii = 0; ii < n; ii++)
            {

                fn = dgv[1, 0].Value.ToString() + "_" + name_list[ii] + ".csv";
                if (ii == 0)
                {
                    if (class_dgv_file.save_dgv_file(dgv_list[ii], fn, 1) < 0) return;
                }
                else
                {
                    f_val = class_dgv_file.dgv_out(dgv_list[ii], fn, 0);
                }

            }
        }

        /// <summary>
        /// Disposes the designer container, which owns timer_A, and then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menu, the summary grid and seven label/grid pairs. Every detail grid and
        /// label starts hidden; attr_proc later rewrites the Top of each one it places, and the
        /// labels' Left as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvCIS = new System.Windows.Forms.DataGridView();
            this.labCIS = new System.Windows.Forms.Label();
            this.dgvPRJ = new System.Windows.Forms.DataGridView();
            this.labPRJ = new System.Windows.Forms.Label();
            this.dgvMOBS = new System.Windows.Forms.DataGridView();
            this.labMOBS = new System.Windows.Forms.Label();
            this.labMOS = new System.Windows.Forms.Label();
            this.dgvMOS = new System.Windows.Forms.DataGridView();
            this.labPEV = new System.Windows.Forms.Label();
            this.dgvPEV = new System.Windows.Forms.DataGridView();
            this.labPCS = new System.Windows.Forms.Label();
            this.dgvPCS = new System.Windows.Forms.DataGridView();
            this.labPSL = new System.Windows.Forms.Label();
            this.dgvPSL = new System.Windows.Forms.DataGridView();
            this.timer_A = new System.Windows.Forms.Timer(this.components);
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCsvFile = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCIS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPRJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPEV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPCS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPSL)).BeginInit();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeight = 18;
            this.dgv.Location = new System.Drawing.Point(5, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 21;
            this.dgv.Size = new System.Drawing.Size(84, 111);
            this.dgv.TabIndex = 14;
            // 
            // dgvCIS
            // 
            this.dgvCIS.ColumnHeadersHeight = 18;
            this.dgvCIS.Location = new System.Drawing.Point(95, 0);
            this.dgvCIS.Name = "dgvCIS";
            this.dgvCIS.RowHeadersVisible = false;
            this.dgvCIS.RowTemplate.Height = 21;
            this.dgvCIS.Size = new System.Drawing.Size(84, 111);
            this.dgvCIS.TabIndex = 15;
            this.dgvCIS.Visible = false;
            // 
            // labCIS
            // 
            this.labCIS.AutoSize = true;
            this.labCIS.Location = new System.Drawing.Point(110, 135);
            this.labCIS.Name = "labCIS";
            this.labCIS.Size = new System.Drawing.Size(38, 12);
            this.labCIS.TabIndex = 16;
            this.labCIS.Text = "labCIS";
            this.labCIS.Visible = false;
            // 
            // dgvPRJ
            // 
            this.dgvPRJ.ColumnHeadersHeight = 18;
            this.dgvPRJ.Location = new System.Drawing.Point(185, 0);
            this.dgvPRJ.Name = "dgvPRJ";
            this.dgvPRJ.RowHeadersVisible = false;
            this.dgvPRJ.RowTemplate.Height = 21;
            this.dgvPRJ.Size = new System.Drawing.Size(84, 111);
            this.dgvPRJ.TabIndex = 17;
            this.dgvPRJ.Visible = false;
            // 
            // labPRJ
            // 
            this.labPRJ.AutoSize = true;
            this.labPRJ.Location = new System.Drawing.Point(215, 135);
            this.labPRJ.Name = "labPRJ";
            this.labPRJ.Size = new System.Drawing.Size(42, 12);
            this.labPRJ.TabIndex = 18;
            this.labPRJ.Text = "labPRJ";
            this.labPRJ.Visible = false;
            // 
            // dgvMOBS
            // 
            this.dgvMOBS.ColumnHeadersHeight = 18;
            this.dgvMOBS.Location = new System.Drawing.Point(275, 0);
            this.dgvMOBS.Name = "dgvMOBS";
            this.dgvMOBS.RowHeadersVisible = false;
            this.dgvMOBS.RowTemplate.Height = 21;
            this.dgvMOBS.Size = new System.Drawing.Size(84, 111);
            this.dgvMOBS.TabIndex = 19;
            this.dgvMOBS.Visible = false;
            // 
            // labMOBS
            // 
            this.labMOBS.AutoSize = true;
            this.labMOBS.Location = new System.Drawing.Point(303, 135);
            this.labMOBS.Name = "labMOBS";
            this.labMOBS.Size = new System.Drawing.Size(52, 12);
            this.labMOBS.TabIndex = 20;
            this.labMOBS.Text = "labMOBS";
            this.labMOBS.Visible = false;
            // 
            // labMOS
            // 
            this.labMOS.AutoSize = true;
            this.labMOS.Location = new System.Drawing.Point(393, 135);
            this.labMOS.Name = "labMOS";
            this.labMOS.Size = new System.Drawing.Size(44, 12);
            this.labMOS.TabIndex = 22;
            this.labMOS.Text = "labMOS";
            this.labMOS.Visible = false;
            // 
            // dgvMOS
            // 
            this.dgvMOS.ColumnHeadersHeight = 18;
            this.dgvMOS.Location = new System.Drawing.Point(365, 0);
            this.dgvMOS.Name = "dgvMOS";
            this.dgvMOS.RowHeadersVisible = false;
            this.dgvMOS.RowTemplate.Height = 21;
            this.dgvMOS.Size = new System.Drawing.Size(84, 111);
            this.dgvMOS.TabIndex = 21;
            this.dgvMOS.Visible = false;
            // 
            // labPEV
            // 
            this.labPEV.AutoSize = true;
            this.labPEV.Location = new System.Drawing.Point(483, 135);
            this.labPEV.Name = "labPEV";
            this.labPEV.Size = new System.Drawing.Size(42, 12);
            this.labPEV.TabIndex = 24;
            this.labPEV.Text = "labPEV";
            this.labPEV.Visible = false;
            // 
            // dgvPEV
            // 
            this.dgvPEV.ColumnHeadersHeight = 18;
            this.dgvPEV.Location = new System.Drawing.Point(455, 0);
            this.dgvPEV.Name = "dgvPEV";
            this.dgvPEV.RowHeadersVisible = false;
            this.dgvPEV.RowTemplate.Height = 21;
            this.dgvPEV.Size = new System.Drawing.Size(84, 111);
            this.dgvPEV.TabIndex = 23;
            this.dgvPEV.Visible = false;
            // 
            // labPCS
            // 
            this.labPCS.AutoSize = true;
            this.labPCS.Location = new System.Drawing.Point(573, 135);
            this.labPCS.Name = "labPCS";
            this.labPCS.Size = new System.Drawing.Size(42, 12);
            this.labPCS.TabIndex = 26;
            this.labPCS.Text = "labPCS";
            this.labPCS.Visible = false;
            // 
            // dgvPCS
            // 
            this.dgvPCS.ColumnHeadersHeight = 18;
            this.dgvPCS.Location = new System.Drawing.Point(545, 0);
            this.dgvPCS.Name = "dgvPCS";
            this.dgvPCS.RowHeadersVisible = false;
            this.dgvPCS.RowTemplate.Height = 21;
            this.dgvPCS.Size = new System.Drawing.Size(84, 111);
            this.dgvPCS.TabIndex = 25;
            this.dgvPCS.Visible = false;
            // 
            // labPSL
            // 
            this.labPSL.AutoSize = true;
            this.labPSL.Location = new System.Drawing.Point(663, 135);
            this.labPSL.Name = "labPSL";
            this.labPSL.Size = new System.Drawing.Size(40, 12);
            this.labPSL.TabIndex = 28;
            this.labPSL.Text = "labPSL";
            this.labPSL.Visible = false;
            // 
            // dgvPSL
            // 
            this.dgvPSL.ColumnHeadersHeight = 18;
            this.dgvPSL.Location = new System.Drawing.Point(635, 0);
            this.dgvPSL.Name = "dgvPSL";
            this.dgvPSL.RowHeadersVisible = false;
            this.dgvPSL.RowTemplate.Height = 21;
            this.dgvPSL.Size = new System.Drawing.Size(84, 111);
            this.dgvPSL.TabIndex = 27;
            this.dgvPSL.Visible = false;
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(762, 24);
            this.menuMain.TabIndex = 29;
            this.menuMain.Text = "&f ﾌｧｲﾙ";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHtml,
            this.menuCsvFile,
            this.終了XToolStripMenuItem});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(60, 20);
            this.menuItemFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // menuHtml
            // 
            this.menuHtml.Name = "menuHtml";
            this.menuHtml.Size = new System.Drawing.Size(168, 22);
            this.menuHtml.Text = "HTMLﾌｧｲﾙ出力(&H)";
            this.menuHtml.Click += new System.EventHandler(this.menuHtml_Click);
            // 
            // menuCsvFile
            // 
            this.menuCsvFile.Name = "menuCsvFile";
            this.menuCsvFile.Size = new System.Drawing.Size(168, 22);
            this.menuCsvFile.Text = "CSVﾌｧｲﾙ出力(&C)";
            this.menuCsvFile.Click += new System.EventHandler(this.menuCsvFile_Click);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // formCjAttr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 273);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.labPSL);
            this.Controls.Add(this.dgvPSL);
            this.Controls.Add(this.labPCS);
            this.Controls.Add(this.dgvPCS);
            this.Controls.Add(this.labPEV);
            this.Controls.Add(this.dgvPEV);
            this.Controls.Add(this.labMOS);
            this.Controls.Add(this.dgvMOS);
            this.Controls.Add(this.labMOBS);
            this.Controls.Add(this.dgvMOBS);
            this.Controls.Add(this.labPRJ);
            this.Controls.Add(this.dgvPRJ);
            this.Controls.Add(this.labCIS);
            this.Controls.Add(this.dgvCIS);
            this.Controls.Add(this.dgv);
            this.Name = "formCjAttr";
            this.Text = "formCjAttr";
            this.Load += new System.EventHandler(this.formCjAttr_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formCjAttr_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCIS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPRJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPEV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPCS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPSL)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
