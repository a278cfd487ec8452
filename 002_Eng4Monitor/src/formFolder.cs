/*
 * A dialog that edits class_control_constant.HISTORY_DIR. On load it shows the current folder. The
 * browse button opens a folder picker, starting from the typed path when that path exists. OK
 * accepts only a non-empty path to an existing folder, assigns it and closes. The form itself
 * writes nothing to disk.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace PrinoRix
{
    // ==================================================================
    // 履歴ﾌｧｲﾙ保存場所の設定 (class_control_constant.HISTORY_DIR)
    // 終了時に dsh_hist_dir.save_hist_dir() で hist_file_dir.txt に保存される。
    // ==================================================================
    public partial class formFolder : Form
    {
        public formFolder()
        {
            InitializeComponent();
        }
        // ==================================================================
        private void formFolder_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
            txtFolder.Text = class_control_constant.HISTORY_DIR;
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            dlgFolder.Description = "履歴ﾌｧｲﾙの保存場所を選択してください。";
            // A path that does not exist is not passed to the picker, which then opens at its
            // default location.
            if (Directory.Exists(txtFolder.Text))
                dlgFolder.SelectedPath = txtFolder.Text;
            if (dlgFolder.ShowDialog() == DialogResult.OK)
            {
                // The text box changes only when the picker returns OK.
                txtFolder.Text = dlgFolder.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string dir = txtFolder.Text;
            if (dir == "")
            {
                MessageBox.Show("保存場所を入力してください。");
                return;
            }
            // A typed path that does not exist is rejected here, so HISTORY_DIR is only ever set
            // to a folder that exists at the moment OK is pressed.
            if (!Directory.Exists(dir))
            {
                MessageBox.Show("!! " + dir + " ﾌｫﾙﾀﾞが見つかりませんでした。");
                return;
            }
            class_control_constant.HISTORY_DIR = dir;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
    // ==================================================================
}
