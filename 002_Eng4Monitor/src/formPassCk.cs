/*
 * Startup password prompt: btnOK_Click reads the stored string and DWORD from formPass.SUB_KEY and
 * accepts the typed text only if it passes formPass.check_password, its formPass.encode result
 * equals the stored string, and the DWORD equals formPass.PASS_DWORD. On success it sets
 * pass_result to 1 on the form in fm and closes; the caller must assign fm before the user can
 * press OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace PrinoRix
{
    // ==================================================================
    // 起動時のﾊﾟｽﾜｰﾄﾞ認証 (check_password_joker で認証できなかった時)
    // 入力されたﾊﾟｽﾜｰﾄﾞを formPass で設定されたﾚｼﾞｽﾄﾘの値と照合し、
    // 一致すれば fm.pass_result = 1 とする。
    // ==================================================================
    public partial class formPassCk : Form
    {
        public formMain fm;

        public formPassCk()
        {
            InitializeComponent();
        }
        // ==================================================================
        private void formPassCk_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string pass = txtPass.Text;
            if (pass == "")
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞを入力してください。");
                return;
            }

            RegistryKey rk = null;
            // If the key cannot be opened there is nothing to compare against, so the dialog
            // closes with pass_result left untouched.
            if (class_registry.OpenRead(formPass.SUB_KEY, ref rk) != 0)
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞが設定されていません。");
                this.Close();
                return;
            }
            string h2 = class_registry.GetStringValue(rk);
            uint dw = class_registry.GetDWordValue(rk);
            class_registry.Close(rk);

            // All three conditions must hold; a password that breaks the length or character rules
            // is rejected before it is encoded.
            if (formPass.check_password(pass) == 0 && formPass.encode(pass) == h2 && dw == formPass.PASS_DWORD)
            {
                fm.pass_result = 1;
                this.Close();
                return;
            }
            MessageBox.Show("ﾊﾟｽﾜｰﾄﾞが違います。");
            // On a mismatch the box is cleared and refocused so the user can try again without
            // reopening the dialog.
            txtPass.Clear();
            txtPass.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
    // ==================================================================
}
