/*
 * Settings dialog for the tables. Two combo boxes pick the visible row count and the cell height
 * from fixed tables, and a color dialog picks the selected-row background and text colors,
 * previewed on txtColor. 設定 writes the choices into the shared class_dgv and
 * class_control_constant values, has formMain save them and closes; ｷｬﾝｾﾙ only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PrinoRix
{
    // ==================================================================
    public partial class formDgvSetting : Form
    {
        /// <summary>
        /// A 0 ends each table. setup_cb stops there, so 0 is never offered as a choice.
        /// </summary>
        int[] row_tab = { 10, 15, 20, 30, 40, 50, 60, 0 };
        int[] height_tab = { 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 0 };
        Color bg_color;
        Color fc_color;
        public formDgvSetting()
        {
            InitializeComponent();
        }
        // ==================================================================
        private void formDgvSetting_Load(object sender, EventArgs e)
        {
            // The preview box shows the current colors. The fields start from the same values, so
            // 設定 keeps them when no new color is picked.
            txtColor.BackColor = class_control_constant.COLOR_SEL_BG;
            txtColor.ForeColor = class_control_constant.COLOR_SEL_FC;
            formMain.set_icon(this);
            setup_cb();
            this.bg_color = class_control_constant.COLOR_SEL_BG;
            fc_color = class_control_constant.COLOR_SEL_FC;
        }

        private void formDgvSetting_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedIndex maps straight into the tables, because setup_cb added the items in
            // table order.
            class_dgv.DEFAULT_ROWS = row_tab[cbRowCount.SelectedIndex];
            class_dgv.ROW_HEIGHT = height_tab[cbCellHeight.SelectedIndex];
            class_control_constant.COLOR_SEL_BG = this.bg_color;
            class_control_constant.COLOR_SEL_FC = this.fc_color;
            formMain.fm.save_dgv_sel_backcolor();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Fills each combo box from its table and preselects the entry equal to the current
        /// setting; if none matches, nothing is selected.
        /// </summary>
        private void setup_cb()
        {
            cbRowCount.Items.Clear();
            for (int ix = 0; row_tab[ix] != 0; ix++)
            {
                cbRowCount.Items.Add(row_tab[ix].ToString());
                if (row_tab[ix] == class_dgv.DEFAULT_ROWS)
                {
                    cbRowCount.SelectedIndex = ix;
                }
            }
            cbCellHeight.Items.Clear();
            for (int ix = 0; height_tab[ix] != 0; ix++)
            {
                cbCellHeight.Items.Add(height_tab[ix].ToString());
                if (height_tab[ix] == class_dgv.ROW_HEIGHT)
                {
                    cbCellHeight.SelectedIndex = ix;
                }
            }
        }

        /// <summary>
        /// The dialog starts from the current color's RGB without its alpha. On OK the shared
        /// COLOR_SEL_BG changes at once, before 設定, and ｷｬﾝｾﾙ does not restore it.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            int red, green, blue;
            red = class_control_constant.COLOR_SEL_BG.R;
            green = class_control_constant.COLOR_SEL_BG.G;
            blue = class_control_constant.COLOR_SEL_BG.B;
            dlgColor.Color = Color.FromArgb(red, green, blue);
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                Color sets = dlgColor.Color;
                class_control_constant.COLOR_SEL_BG = sets;
                txtColor.BackColor = sets;
                this.bg_color = sets;
            }
        }

        /// <summary>
        /// Same steps for the text color, COLOR_SEL_FC, shown as the preview box's foreground.
        /// </summary>
        private void btnFColor_Click(object sender, EventArgs e)
        {
            int red, green, blue;
            red = class_control_constant.COLOR_SEL_FC.R;
            green = class_control_constant.COLOR_SEL_FC.G;
            blue = class_control_constant.COLOR_SEL_FC.B;
            dlgColor.Color = Color.FromArgb(red, green, blue);
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                Color sets = dlgColor.Color;
                class_control_constant.COLOR_SEL_FC = sets;
                txtColor.ForeColor = sets;
                this.fc_color = sets;
            }
        }


    }
    // ==================================================================
}
