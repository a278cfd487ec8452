/*
 * Two helpers. One shows the project change history by delegating to class_s16f11_show. The other
 * maps a history index and a numeric ID to the name held by the matching library object.
 */
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class class_prj_chg_show
    {
        /// <summary>
        /// A new class_s16f11_show is created on every call, so none of its instance state carries
        /// over between calls. The no-data flag and max_height are locals discarded afterwards.
        /// </summary>
        public void show_prj_chg_hist(Form f, DataGridView dgv, int hx, string id)
        {
            int no_data_flag = 0;
            int max_height = 0;

            class_s16f11_show prj_chg_core = new class_s16f11_show();

            prj_chg_core.show_chg_hist(f, dgv, null, hx, "", ref max_height, ref no_data_flag, id);


        } 
        //-----------------------------------------------------------
    }


    class class_id_name
    {
        /// <summary>
        /// Indexes 0 to 2 use DshV, 3 uses DshReport, 4 uses DshCE and 5 uses DshAlarm; each object
        /// is disposed once its name is read. Any other index returns an empty string.
        /// </summary>
        public static string get_id_name(int hx, uint id)
        {
            string id_name_str = "";
            switch (hx)
            {
                case 0:
                case 1:
                case 2:
                DshV v_core = new DshV(id);
                id_name_str = v_core.name;
                v_core.Dispose();
                break;
                case 4:
                DshCE ce_core = new DshCE(id);
                id_name_str = ce_core.name;
                ce_core.Dispose();
                break;
                case 3:
                DshReport r_core = new DshReport(id);
                id_name_str = r_core.name;
                r_core.Dispose();
                break;
                case 5:
                DshAlarm a_core = new DshAlarm(id);
                id_name_str = a_core.name;
                a_core.Dispose();
                break;
            }
            return id_name_str;
        }
    }
}
