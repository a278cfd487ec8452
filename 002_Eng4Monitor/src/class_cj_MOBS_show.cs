/*
 * Shows the material-out status list of one DshCj attribute in a grid. Each status entry gets one
 * row with its number, status and carrier id, followed by one column per slot. The number of slot
 * columns is the largest slot_count among the entries. Because of that, N_CLM changes on every
 * call, and the slot headers are renamed "S1", "S2" and so on after the generic setup. alig and
 * clm_size hold 33 entries each: the three fixed columns plus room for 30 slot columns.
 */
namespace PrinoRix
{
    using ZalvaLin;
    using System.Drawing;
    using System.Windows.Forms;
    internal class class_cj_MOBS_show
    {
        public int attr_order = 0;
        private Color DBG_CL_DEFAULT = class_dgv.col_cj_attr_data;
        private Color CL_DEFAULT = class_dgv.col_cj_attr_header;
        /// <summary>
        /// set_MtrlOutStatus reassigns this to CLM_SLOT plus the widest slot list; it starts at the
        /// three fixed columns.
        /// </summary>
        private int N_CLM = 3;
        private int CLM_STATUS = 1;
        private int CLM_CID = 2;
        /// <summary>
        /// Index of the first slot column; slot n of an entry goes to column CLM_SLOT + n.
        /// </summary>
        private int CLM_SLOT = 3;
        /// <summary>
        /// Only the first three titles are meaningful, because the slot column titles are
        /// overwritten on each call.
        /// </summary>
        private string[] header = new string[] { "番号", "状態", "ｷｬﾘｱID", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        private DataGridViewContentAlignment[] alig;
        private int[] clm_size = new int[] { 
            5, 6, 0x18, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 
            4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 
            4 }
        ;
        private int v_count = 0;
        private int row_count = 0;

        /// <summary>
        /// Builds the alignment table: the carrier id column (index 2) is left-aligned and every
        /// other column is centred.
        /// </summary>
        public class_cj_MOBS_show()
        {
            DataGridViewContentAlignment[] alignmentArray1 = new DataGridViewContentAlignment[33];
            alignmentArray1[0] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[1] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[2] = DataGridViewContentAlignment.MiddleLeft;
            alignmentArray1[3] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[4] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[5] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[6] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[7] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[8] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[9] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[10] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[11] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[12] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[13] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[14] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[15] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x10] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x11] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x12] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x13] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[20] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x15] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x16] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x17] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x18] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x19] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x1a] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x1b] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x1c] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x1d] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[30] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x1f] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[0x20] = DataGridViewContentAlignment.MiddleCenter;
            this.alig = alignmentArray1;
        }

        /// <summary>
        /// index selects the attribute in cj_class.attr_list. Column count, widths, headers, height
        /// and alignment are all set up again on every call, so the layout always matches the
        /// chosen attribute.
        /// </summary>
        public void set_MtrlOutStatus(DataGridView dgv, Label lab, DshCj cj_class, int index)
        {
            int num;
            int count;
            class_cj_MOBS_show show;
            int num3;
            int num4;
            int num5;
            lab.Text = "MtrlOutStatus";
            num = index;
            count = cj_class.attr_list[num].status_count;
            // Entry 0 seeds the maximum before the loop, so status_count is expected to be at
            // least 1. Example: slot counts 2, 5 and 3 give num3 = 5 and N_CLM = 3 + 5 = 8.
            num3 = cj_class.attr_list[num].mtrl_out_status[0].car_slot.slot_count;
            for (num4 = 1; num4 < count; num4++)
            {
                if (cj_class.attr_list[num].mtrl_out_status[num4].car_slot.slot_count > num3)
                {
                    num3 = cj_class.attr_list[num].mtrl_out_status[num4].car_slot.slot_count;
                }
            }
            this.N_CLM = this.CLM_SLOT + num3;
            show = this;
            // The row count equals the number of status entries, one row each.
            int num7 = show.v_count = count;
            show.row_count = num7;
            // Width and the generic column setup use the N_CLM just computed, so the slot columns
            // exist before their headers are renamed below.
            class_dgv.setup_dgv_width(dgv, this.N_CLM, this.clm_size, this.v_count, class_dgv.DEFAULT_ROWS);
            class_dgv.setup_datagridview(dgv, this.N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, this.clm_size, this.header, this.alig, this.CL_DEFAULT, this.DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgv, this.row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            for (num4 = 0; num4 < num3; num4++)
            {
                // With num3 = 5, the headers of columns 3 to 7 become S1 to S5.
                dgv.Columns[num4 + this.CLM_SLOT].HeaderText = "S" + (num4 + 1).ToString();
            }
            // Alignment is applied after the row count is known, so every row gets the per-column
            // alignment from alig.
            class_dgv.setup_dgv_align(dgv, this.row_count, this.alig, this.N_CLM);
            for (num4 = 0; num4 < count; num4++)
            {
                dgv[0, num4].Value = (num4 + 1).ToString();
                // The status column shows the numeric status as text; the carrier id on the next
                // line is written as stored.
                dgv[this.CLM_STATUS, num4].Value = cj_class.attr_list[num].mtrl_out_status[num4].status.ToString();
                dgv[this.CLM_CID, num4].Value = cj_class.attr_list[num].mtrl_out_status[num4].car_slot.carid;
                // An entry with fewer slots than num3 leaves its trailing slot cells unwritten.
                // For example, an entry with 2 slots in an 8-column grid fills only columns 3 and
                // 4.
                for (num5 = 0; num5 < cj_class.attr_list[num].mtrl_out_status[num4].car_slot.slot_count; num5++)
                {
                    dgv[this.CLM_SLOT + num5, num4].Value = cj_class.attr_list[num].mtrl_out_status[num4].car_slot.slotid_list[num5].ToString();
                }
            }
            // The label and grid are made visible only after every cell has been filled.
            lab.Visible = true;
            dgv.Visible = true;
        }
    }
}
