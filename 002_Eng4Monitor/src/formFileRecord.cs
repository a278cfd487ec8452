/*
 * A dialog that edits class_hist.MAX_COUNT. On load it shows the current value. OK checks that the
 * input is present, numeric and within 10 to 10000, then stores the value and calls the main form
 * to save it before closing. Any rejection shows a message and leaves the dialog open with nothing
 * changed.
 */
using System;
using System.Windows.Forms;


namespace PrinoRix
{
    // ==================================================================
    // 履歴保存ﾚｺｰﾄﾞ数の設定 (class_hist.MAX_COUNT, max_rec_size.txt)
    // ==================================================================
    public partial class formFileRecord : Form
    {
        private const int MIN_REC_SIZE = 10;        // read_max_rec_size と同じ範囲
        private const int MAX_REC_SIZE = 10000;

        public formFileRecord()
        {
            InitializeComponent();
        }
        // ==================================================================
        private void formFileRecord_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
            txtMaxRecord.Text = class_hist.MAX_COUNT.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int size;
            if (txtMaxRecord.Text == "")
            {
                MessageBox.Show("ﾚｺｰﾄﾞ数を入力してください。");
                return;
            }
            if (!int.TryParse(txtMaxRecord.Text, out size))
            {
                MessageBox.Show("ﾚｺｰﾄﾞ数は数値で入力してください。");
                return;
            }
            // Both limits are inclusive, so 10 and 10000 are accepted and 9 is rejected.
            if (size < MIN_REC_SIZE || size > MAX_REC_SIZE)
            {
                MessageBox.Show("ﾚｺｰﾄﾞ数は" + MIN_REC_SIZE.ToString() + "～" + MAX_REC_SIZE.ToString() + "の範囲で入力してください。");
                return;
            }
            // The value is set before saving, so save_max_rec_size writes the new count.
            class_hist.MAX_COUNT = size;
            formMain.fm.save_max_rec_size();
            // The dialog closes only after every check passes.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
    // ==================================================================
}
