/*
 * Lists every car known to a DshCar instance in a grid and then resizes the host form to fit the
 * grid. Each slot of a car gets its own row, and a car without slots gets a single row.
 * show_car_list first calls get_id_list, which fills id_list and name_list and loads each car once
 * to add up row_count. show_list then loads each car a second time to fill the cells, so the two
 * passes share id_list, car_count, row_count and the one reused car_class object. Column layout is
 * built only on the first call, guarded by init_flag, while the grid height is recomputed on every
 * call.
 */
namespace PrinoRix
{
    using ZalvaLin;
    using System.Drawing;
    using System.Windows.Forms;
    internal class class_car_show
    {
        /// <summary>
        /// Background colour handed to setup_datagridview for the data cells.
        /// </summary>
        private static Color DBG_CL_DEFAULT = Color.FromArgb(0xff, 0xff, 0xff);
        /// <summary>
        /// Grid column count: header, alig and clm_size each hold 15 entries in the same column
        /// order. The CLM_ constants name those positions, but show_list writes its cells by
        /// literal index.
        /// </summary>
        private const int N_CLM = 15;
        private const int CLM_ID = 1;
        private const int CLM_STATE = 2;
        private const int CLM_CAPACITY = 3;
        private const int CLM_USAGE = 4;
        private const int CLM_MAPST = 5;
        private const int CLM_IDST = 6;
        private const int CLM_ACCST = 7;
        private const int CLM_LOC = 8;
        private const int CLM_ORDER = 9;
        private const int CLM_SLOTID = 10;
        private const int CLM_SL_ST = 11;
        private const int CLM_MID = 12;
        private const int CLM_SUBSTID = 13;
        private const int CLM_SUBLOC = 14;
        private int id_count = 0;
        private int row_count = 0;
        private string[] id_list;
        private string[] name_list;
        private int car_count;
        private DshCar car_class = new DshCar();
        private string[] header = new string[] { "番号", "CARID", "STATE", "CAPACITY", "USAGE", "MAP_ST", "ID_ST", "ACC_ST", "LOC", "順位", "SLOTID", "SL_ST", "MID", "SUBSTID", "SUBTLOC" };
        private DataGridViewContentAlignment[] alig = new DataGridViewContentAlignment[] { 
            DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, 
            DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleCenter }
        ;
        /// <summary>
        /// Per-column widths passed to class_dgv in header order; the unit is decided inside
        /// class_dgv.
        /// </summary>
        private int[] clm_size = new int[] { 5, 12, 6, 10, 8, 6, 6, 6, 10, 5, 6, 5, 6, 8, 8 };
        /// <summary>
        /// Set to 1 after the first column setup, so later refreshes keep the existing columns and
        /// only resize rows.
        /// </summary>
        private int init_flag = 0;
        private class_hist h_class = new class_hist();

        /// <summary>
        /// Shows the same list without a label and throws away the form size that show_car_list
        /// reports back.
        /// </summary>
        public void show_car_hist(Form f, DataGridView dgv, int hx)
        {
            int max_width = 0;
            int max_height = 0;
            Label lab = null;
            string lab_txt = "";
            this.show_car_list(f, dgv, lab, lab_txt, hx, ref max_width, ref max_height);
        }

        public void show_car_list(Form f, DataGridView dgv, Label lab, string lab_txt, int hx, ref int max_width, ref int max_height)
        {
            int num = 0;
            this.id_count = 0;
            Color title_color = Color.White;
            // The header colour depends on hx, the value the caller passes in.
            title_color = class_dgv.get_title_color(hx, 0);
            this.id_count = this.get_id_list();
            // With no cars, one row is reserved and later shown as the "---" placeholder instead
            // of calling show_list.
            if (this.id_count <= 0)
            {
                this.id_count = this.row_count = 1;
                num = 1;
            }
            dgv.Left = 0;
            dgv.Top = 0;
            if (this.init_flag == 0)
            {
                // The width is computed from id_count of the first call only, because every later
                // call skips this block.
                class_dgv.setup_dgv_width(dgv, 15, this.clm_size, this.id_count, class_dgv.DEFAULT_ROWS);
                class_dgv.setup_datagridview(dgv, 15, class_dgv.DEFAULT_ROWS, 8, class_dgv.ROW_HEIGHT, false, this.clm_size, this.header, this.alig, title_color, DBG_CL_DEFAULT);
                this.init_flag = 1;
            }
            // Height follows row_count, so a car with many slots takes one row per slot.
            class_dgv.setup_dgv_height(dgv, this.row_count, class_dgv.DEFAULT_ROWS, class_dgv.ROW_HEIGHT);
            if (num != 0)
            {
                dgv[0, 0].Value = "---";
            }
            else
            {
                this.show_list(dgv, this.id_count);
            }
            // max_width and max_height are passed by ref so the caller gets back the size the form
            // was adjusted to.
            class_dgv.adjust_form_size_by_dgv(f, ref max_width, ref max_height, dgv, class_dgv.DEFAULT_ROWS, class_control_constant.FORM_H_MENU_OFFSET);
            dgv.Visible = true;
        }

        /// <summary>
        /// Returns the count reported by DshCar.get_id_list, while car_count keeps the id_count
        /// read beforehand, and the arrays are sized from car_count. As a side effect it sets
        /// row_count to the sum over all cars of max(slot_count, 1). Example: car A with 3 slots
        /// and car B with none give row_count 4.
        /// </summary>
        private int get_id_list()
        {
            this.id_count = this.car_count = this.car_class.id_count;
            this.id_list = new string[this.car_count];
            this.name_list = new string[this.car_count];
            int id_count = this.car_class.get_id_list(this.id_list, this.name_list, this.car_count);
            if (this.car_count == 0)
            {
                this.row_count = 1;
            }
            else
            {
                this.row_count = 0;
                for (int i = 0; i < this.car_count; i++)
                {
                    // Each car is selected by id, loaded with get and released with Dispose before
                    // the next one, so a single car_class object serves every car.
                    this.car_class.id = this.id_list[i];
                    this.car_class.get();
                    if (this.car_class.slot_count > 0)
                    {
                        this.row_count += this.car_class.slot_count;
                    }
                    else
                    {
                        this.row_count++;
                    }
                    this.car_class.Dispose();
                }
            }
            return id_count;
        }

        /// <summary>
        /// Walks the cars with num2 as the next free row. Columns 0 to 8 are written only on a
        /// car's first row, and columns 9 to 14 once per slot. With the example above, car A fills
        /// rows 0 to 2 with "1" on row 0 only, and car B fills row 3 with "2".
        /// </summary>
        private void show_list(DataGridView dgv, int id_count)
        {
            dgv.RowCount = this.row_count;
            class_dgv.setup_dgv_align(dgv, this.row_count, this.alig, N_CLM);
            if (this.car_count == 0)
            {
                dgv.Rows[0].Height = class_dgv.ROW_HEIGHT;
                dgv[0, 0].Value = "---";
            }
            else
            {
                int num2 = 0;
                for (int i = 0; i < this.car_count; i++)
                {
                    dgv.Rows[num2].Height = class_dgv.ROW_HEIGHT;
                    // The number shown is the car's 1-based position, not the row's position.
                    dgv[0, num2].Value = (i + 1).ToString();
                    // Selection is cleared while filling; row 0 is selected again after the loop.
                    dgv[0, num2].Selected = false;
                    this.car_class.id = this.id_list[i];
                    this.car_class.get();
                    dgv[1, num2].Value = this.id_list[i];
                    dgv[2, num2].Value = this.car_class.state.ToString();
                    dgv[3, num2].Value = this.car_class.capacity.ToString();
                    dgv[4, num2].Value = this.car_class.usage;
                    dgv[5, num2].Value = this.car_class.map_status.ToString();
                    dgv[6, num2].Value = this.car_class.id_status.ToString();
                    dgv[7, num2].Value = this.car_class.acc_status.ToString();
                    dgv[8, num2].Value = this.car_class.location;
                    if (this.car_class.slot_count > 0)
                    {
                        for (int j = 0; j < this.car_class.slot_count; j++)
                        {
                            // Column 9 gets the 0-based slot index.
                            dgv[9, num2].Value = j.ToString();
                            dgv[10, num2].Value = this.car_class.slot_list[j].id.ToString();
                            dgv[11, num2].Value = this.car_class.slot_list[j].state.ToString();
                            dgv[12, num2].Value = this.car_class.slot_list[j].mid;
                            dgv[13, num2].Value = this.car_class.slot_list[j].substid;
                            dgv[14, num2].Value = this.car_class.slot_list[j].location;
                            num2++;
                        }
                    }
                    else
                    {
                        // A car without slots still takes one row, and its slot columns 9 to 14
                        // are not written.
                        num2++;
                    }
                    this.car_class.Dispose();
                }
                dgv[0, 0].Selected = true;
            }
        }
    }
}
