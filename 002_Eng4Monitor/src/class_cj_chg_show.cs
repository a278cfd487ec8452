/*
 * Shows control-job change history by passing the grid, history index, id and attributes to
 * class_s14f9_show, with no label and with the size outputs discarded.
 */
using System.Windows.Forms;

namespace PrinoRix
{
    class class_cj_chg_show
    {
        public void show_cj_chg_hist(Form f, DataGridView dgv, int hx, string id, class_cj_hist_attr atr_list)
        {
            int max_width = 0;
            int max_height = 0;

            class_s14f9_show cj_show = new class_s14f9_show();
            cj_show.show_s14f9_hist(f, dgv, null, hx, "", ref max_width, ref max_height, id, atr_list);
        }
    }
}
