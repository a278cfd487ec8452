/*
 * Shows one stored history record as a set of grids and exports them. On load the form reads the
 * record chosen by hist_index and hist_date under the history lock and splits its fields into the
 * h_ strings. It then copies those fields into a class_cj_hist_attr_show object, which fills the
 * main grid and the seven sub-grids with their labels. The caller must set fm, hist_index and
 * hist_date before the form loads, and the form closes itself if the record cannot be read. The
 * File menu writes the visible grids to one HTML file, or to one CSV file per grid.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace PrinoRix
{
    public partial class formCjHistAttr : Form
    {
	public formMain           fm;
	public formCommon         f_caller = null;
	public formSecsMsg        f_secs_caller = null;

	public int    hist_index = 0;
	public string hist_date = "";
	public string title = "";
	public string dt = "";
	public string operation = "";
	public string h_id = "";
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

	private class_cj_hist_attr_show class_show = null;
	private class_hist h_class = new class_hist();
	/// <summary>
	/// These two arrays are filled in parallel by setup_dgv_list. Their eight slots match the eight
	/// grids, so the packed count never goes past eight.
	/// </summary>
	private DataGridView[] dgv_list = new DataGridView[8];
	private string[] name_list = new string[8];

        public formCjHistAttr()
        {
            InitializeComponent();
        }

        private void formCjHistAttr_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
	    fm.add_form_list(this);

            int ret;
            ret = setup_hist_info();
            if (ret < 0)
            {
                // The return stops the title and grid building, which would otherwise run on
                // fields that were never read.
                Close();
                return;
            }
	    string dstr;
	    // Index 510 is labelled as CJ update history, and its title also shows the operation. Any
	    // other index is labelled as S14F9 receive history.
	    if( hist_index == 510 ){
		dstr = "CJ更新履歴 : ";
	    }
	    else{
		dstr = "S14F9受信履歴 : ";
	    }
	    if( hist_index == 510 ){
		Text = dstr +  "  " + dt +" CJ ID= "+  h_id +"  ｵﾍﾟﾚｰｼｮﾝ = "+  operation;
	    }
	    else{
		Text = dstr +  "  " + dt +" CJ ID= "+  h_id;
	    }

            // class_show exists only from here on, so setup_attr must come before make_main_dgv:
            // the grids are built from the fields copied into it.
            class_show = new class_cj_hist_attr_show();
            setup_attr();
            make_main_dgv();
            Height += 10;
	}

	private void setup_attr()
	{
	    class_show.dt = dt;
	    class_show.h_id = h_id;
	    class_show.h_carin = h_carin;
	    class_show.h_prjob = h_prjob;
	    class_show.h_dcp = h_dcp;
	    class_show.h_mobs = h_mobs;
	    class_show.h_mos = h_mos;
	    class_show.h_pevent = h_pevent;
	    class_show.h_pcs = h_pcs;
	    class_show.h_pom = h_pom;
	    class_show.h_psl = h_psl;
	    class_show.h_sm = h_sm;
	}

        private void formCjHistAttr_FormClosing(object sender, FormClosingEventArgs e)
        {
		fm.del_form_list( 0, this );
	}

        int setup_hist_info()
        {
            int ret;
            int chk_del = 1;
            string[] lv = new string[16];

            h_class.lock_hist("formCjHistAttr.setup_hist_info()");
            ret = h_class.get_hist_data_by_time(hist_index, hist_date, 16, lv);
            h_class.unlock_hist("formCjHistAttr.setup_hist_info()");

            if (ret < 0)
            {
                return (-1);
            }

            int i = 0;
            dt = lv[i++];
            // The record is laid out as dt, then operation (only for index 510), then id, then ten
            // attribute fields. For a "delete" operation only the first three are read, and the
            // attribute strings keep their current values. Example: an index-510 update uses
            // lv[0..12], while another index uses lv[0..11].
            if( hist_index == 510 ){
		operation = lv[i++];
		if( operation == "delete" ) chk_del = 0;
	    }
            h_id = lv[i++];

	    if( chk_del == 1 ){
		    h_carin = lv[i++];
		    h_prjob = lv[i++];
		    h_dcp = lv[i++];
		    h_mobs = lv[i++];
		    h_mos = lv[i++];
		    h_pevent = lv[i++];
		    h_pcs = lv[i++];
		    h_pom = lv[i++];
		    h_psl = lv[i++];
		    h_sm = lv[i++];
	    }

            return (0);
        }

        void make_main_dgv()
        {
            class_show.make_main_dgv( this, dgv );
            class_show.make_CarrierInputSpec_dgv( dgvCIS, labCIS );
            class_show.make_CurrentPRJob_dgv( dgvPRJ, labPRJ );
            class_show.make_MtrlOutByStatus_dgv( dgvMOBS, labMOBS );
            class_show.make_MtrlOutSpec_dgv( dgvMOS, labMOS );
            class_show.make_PauseEvent_dgv( dgvPEV, labPEV );
            class_show.make_ProcessingCtrlSpec_dgv( dgvPCS, labPCS );
            class_show.make_PRJobStatusList_dgv( dgvPSL, labPSL );
        }

        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

	/// <summary>
	/// Packs the visible grids in a fixed order and returns how many it packed. Slots past that
	/// count may still hold entries from an earlier call, so callers use only the returned count.
	/// </summary>
	int setup_dgv_list()
	{
		int index = 0;
		if( dgv.Visible ){
			dgv_list[index] = dgv;
			name_list[index++] = "CJInfo";
		}
		if( dgvCIS.Visible ){
			dgv_list[index] = dgvCIS;
			name_list[index++] = "CarrierInputSpec";
		}
		if( dgvPRJ.Visible ){
			dgv_list[index] = dgvPRJ;
			name_list[index++] = "CurrentPRJob";
		}
		if( dgvMOBS.Visible ){
			dgv_list[index] = dgvMOBS;
			name_list[index++] = "MtrlOutByStatus";
		}
		if( dgvMOS.Visible ){
			dgv_list[index] = dgvMOS;
			name_list[index++] = "MtrlOutSpec";
		}
		if( dgvPEV.Visible ){
			dgv_list[index] = dgvPEV;
			name_list[index++] = "PauseEvent";
		}
		if( dgvPCS.Visible ){
			dgv_list[index] = dgvPCS;
			name_list[index++] = "ProcessingCtrlSpec";
		}
		if( dgvPSL.Visible ){
			dgv_list[index] = dgvPSL;
			name_list[index++] = "PRJobStatusList";
		}

		return index;
	}

        private void menuHtml_Click(object sender, EventArgs e)
	{
		int index = setup_dgv_list();
		// The name is built as the main grid's first-row column 2 value, then "_", then its column
		// 1 date-time converted by mon_hist, then the suffix.
		string dstr = dgv[1,0].Value.ToString();
		dstr = mon_hist.convert_datetime_gdv_to_file( dstr );
		string file = dgv[2,0].Value.ToString()+"_" + dstr + "_detail.html";

		class_dgv_file.make_htm_file_multi( dgv_list, index, file, "CJ属性情報", name_list );
	}

        private void menuCsvFile_Click(object sender, EventArgs e)
	{
		int index = setup_dgv_list();
		string dstr = dgv[1,0].Value.ToString();
		dstr = mon_hist.convert_datetime_gdv_to_file( dstr );
		string file_head = dgv[2,0].Value.ToString();
		for(int n=0; n<index; n++){
			string file = file_head+"_"+dstr+"_"+ name_list[n]+".csv";
			// The first grid is written through save_dgv_file, and a negative result stops the
			// loop, so no later CSV is written. The other grids go through dgv_out, whose results
			// are not checked.
			if( n == 0 ){
				if( class_dgv_file.save_dgv_file(dgv_list[n], file, 1) < 0 ) return;
			}
			else{
				class_dgv_file.dgv_out(dgv_list[n], file, 0);
			}
		}
	}
    }
}
