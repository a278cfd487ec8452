/*
 * Shows the ProcessingCtrlSpec entries of one DshCj attribute in a grid, placing each spec's
 * control rules and output rules side by side. A spec occupies as many rows as the longer of its
 * two rule lists. The total row count is therefore the sum of those maxima, and rowIndex marks the
 * row where the current spec starts. Rule values become text through DshLib.DshPtrToFmtDataString,
 * using each rule's value, format and size.
 */
namespace PrinoRix
{
    using ZalvaLin;
    using System.Drawing;
    using System.Windows.Forms;
    internal class class_cj_PCS_show
    {
        public int attr_order = 0;
        private Color DBG_CL_DEFAULT = class_dgv.col_cj_attr_data;
        private Color CL_DEFAULT = class_dgv.col_cj_attr_header;
        private string[] header = new string[] { "番号", "PRJID", "ATTR_NAME", "ATTR VALUE", "STATUS", "VALUES" };
        private DataGridViewContentAlignment[] alig;
        /// <summary>
        /// Fixed at six columns; header, alig and clm_size each have six entries in the same order.
        /// </summary>
        private int N_CLM = 6;
        private int CLM_ID = 1;
        private int CLM_ANAME = 2;
        private int CLM_AVALUE = 3;
        private int CLM_STATUS = 4;
        private int CLM_OVALUE = 5;
        private int[] clm_size = new int[] { 5, 0x18, 12, 30, 8, 30 };
        private int v_count = 0;
        private int row_count = 0;

        /// <summary>
        /// Builds the alignment table: the number and STATUS columns are centred, and the id, name
        /// and value columns are left-aligned.
        /// </summary>
        public class_cj_PCS_show()
        {
            DataGridViewContentAlignment[] alignmentArray1 = new DataGridViewContentAlignment[6];
            alignmentArray1[0] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[1] = DataGridViewContentAlignment.MiddleLeft;
            alignmentArray1[2] = DataGridViewContentAlignment.MiddleLeft;
            alignmentArray1[3] = DataGridViewContentAlignment.MiddleLeft;
            alignmentArray1[4] = DataGridViewContentAlignment.MiddleCenter;
            alignmentArray1[5] = DataGridViewContentAlignment.MiddleLeft;
            this.alig = alignmentArray1;
        }

        public void set_ProcessingCtrlSpec(DataGridView dgv, Label lab, DshCj cj_class, int index)
        {
            int prPS_count;
            int num2;
            class_cj_PCS_show show;
            int count;
            int num4;
            int num5;
            int num = 0;
            int num7 = 0;
            int num8 = 0;
            int num9 = 0;
            lab.Text = "ProcessingCtrlSpec";
            num = index;
            prPS_count = cj_class.attr_list[num].proc_count;
            // Adds up max(control count, output count) over all specs. Example: specs with (2
            // control, 3 output) and (4, 1) rules give num9 = 3 + 4 = 7 rows.
            for (num2 = 0; num2 < cj_class.attr_list[num].proc_count; num2++)
            {
                num7 = cj_class.attr_list[num].proc_control_spec[num2].control_rule_list.count;
                num8 = cj_class.attr_list[num].proc_control_spec[num2].output_rule_list.count;
                if (num7 <= num8)
                {
                    num9 += num8;
                }
                else
                {
                    num9 += num7;
                }
            }
            show = this;
            int num10 = show.v_count = num9;
            show.row_count = num10;
            // The grid is sized and configured from num9 before any cell is written.
            class_dgv.setup_dgv_width(dgv, this.N_CLM, this.clm_size, this.v_count, class_dgv.DEFAULT_ROWS);
            class_dgv.setup_datagridview(dgv, this.N_CLM, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, this.clm_size, this.header, this.alig, this.CL_DEFAULT, this.DBG_CL_DEFAULT);
            class_dgv.setup_dgv_height(dgv, this.row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            class_dgv.setup_dgv_align(dgv, this.row_count, this.alig, this.N_CLM);
            // First row of the current spec: control rule j lands on rowIndex + j and output rule
            // k on rowIndex + k.
            int rowIndex = 0;
            num4 = 0;
            num5 = 0;
            for (num2 = 0; num2 < num9; num2++)
            {
                dgv[0, num2].Value = (num2 + 1).ToString();
                dgv[this.CLM_ID, num2].Value = cj_class.attr_list[num].proc_control_spec[num2].prjobid;
                count = cj_class.attr_list[num].proc_control_spec[num2].control_rule_list.count;
                for (int j = 0; j < count; j++)
                {
                    dgv[this.CLM_ANAME, rowIndex + j].Value = cj_class.attr_list[num].proc_control_spec[num2].control_rule_list.control_list[j].name;
                    num4 = cj_class.attr_list[num].proc_control_spec[num2].control_rule_list.control_list[j].format;
                    num5 = cj_class.attr_list[num].proc_control_spec[num2].control_rule_list.control_list[j].size;
                    // The rule's format and size tell DshPtrToFmtDataString how to read the value
                    // pointer.
                    dgv[this.CLM_AVALUE, rowIndex + j].Value = DshLib.DshPtrToFmtDataString(cj_class.attr_list[num].proc_control_spec[num2].control_rule_list.control_list[j].value, num4, num5);
                }
                int num3 = cj_class.attr_list[num].proc_control_spec[num2].output_rule_list.count;
                for (int k = 0; k < num3; k++)
                {
                    // The output status is stored as its numeric text in CLM_STATUS.
                    dgv[this.CLM_STATUS, rowIndex + k].Value = cj_class.attr_list[num].proc_control_spec[num2].output_rule_list.output_list[k].status.ToString();
                    num4 = cj_class.attr_list[num].proc_control_spec[num2].output_rule_list.output_list[k].format;
                    num5 = cj_class.attr_list[num].proc_control_spec[num2].output_rule_list.output_list[k].size;
                    dgv[this.CLM_OVALUE, rowIndex + k].Value = DshLib.DshPtrToFmtDataString(cj_class.attr_list[num].proc_control_spec[num2].output_rule_list.output_list[k].value, num4, num5);
                }
                // Advances past the longer list. With 2 control rules and 3 output rules, the
                // third row shows only the output columns, and the next spec starts 3 rows later.
                if (count > num3)
                {
                    rowIndex += count;
                }
                else
                {
                    rowIndex += num3;
                }
            }
            lab.Visible = true;
            dgv.Visible = true;
        }
    }
}
