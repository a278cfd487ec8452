/*
 * Password setup dialog: btnOK_Click validates the first box with check_password, requires the
 * confirmation box to match, then writes the encode result and the PASS_DWORD marker under SUB_KEY
 * in the current user's registry through class_registry. check_password and encode are public and
 * static so that formPassCk can run a typed password through the same rules and transform and
 * compare it with the stored pair. Both sides must keep the same rules and transform, or
 * previously stored passwords stop matching.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;


namespace PrinoRix
{
    // ==================================================================
    // ﾊﾟｽﾜｰﾄﾞの設定
    // 入力されたﾊﾟｽﾜｰﾄﾞを class_password で変換し、ﾚｼﾞｽﾄﾘ
    // (HKEY_CURRENT_USER\Software\Dalrevio\Eng4Monitor) に保存する。
    // 起動時の認証(check_password_joker, formPassCk)はこの値と照合する。
    // ==================================================================
    public partial class formPass : Form
    {
        /// <summary>
        /// formPassCk opens this same key to read the stored string and DWORD back.
        /// </summary>
        public const string SUB_KEY = "Software\\Dalrevio\\Eng4Monitor";
        /// <summary>
        /// Stored next to the encoded string; formPassCk accepts a password only when the stored
        /// DWORD equals this value as well.
        /// </summary>
        public const uint PASS_DWORD = 111999;
        /// <summary>
        /// Valid lengths are MIN_PASS_LEN..MAX_PASS_LEN inclusive; the text boxes' MaxLength of 12
        /// matches the upper bound.
        /// </summary>
        public const int MIN_PASS_LEN = 4;
        public const int MAX_PASS_LEN = 12;     // class_password の変換表の文字数

        public formPass()
        {
            InitializeComponent();
        }
        // ==================================================================
        private void formPass_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string pass = txtPass.Text;
            // Checked before check_password so an empty box gets its own message instead of the
            // too-short one.
            if (pass == "")
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞを入力してください。");
                return;
            }
            // The first failing rule wins: length short, then length long, then character type.
            int err = check_password(pass);
            if (err == class_password.ERR_LENGTH_SHORT)
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞは" + MIN_PASS_LEN.ToString() + "文字以上で入力してください。");
                return;
            }
            if (err == class_password.ERR_LENGTH_LONG)
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞは" + MAX_PASS_LEN.ToString() + "文字以内で入力してください。");
                return;
            }
            if (err == class_password.ERR_CHAR)
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞは英数字で入力してください。");
                return;
            }
            // Ordinal string comparison, made only after the first box passes every rule.
            if (pass != txtPass2.Text)
            {
                MessageBox.Show("確認用ﾊﾟｽﾜｰﾄﾞが一致しません。");
                return;
            }

            RegistryKey rk = null;
            // A non-zero return means the key could not be created; nothing is written and the
            // dialog stays open for another try.
            if (class_registry.CreateSubkey(SUB_KEY, ref rk) != 0)
            {
                MessageBox.Show("ﾊﾟｽﾜｰﾄﾞを保存できませんでした。");
                return;
            }
            // The string and the DWORD are written to the same key, which is closed only after
            // both writes.
            class_registry.SetValue(rk, encode(pass));
            class_registry.SetValue(rk, PASS_DWORD);
            class_registry.Close(rk);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // ﾊﾟｽﾜｰﾄﾞの文字数と文字種(英数字)の確認
        public static int check_password(string pass)
        {
            // Length counts UTF-16 chars and is checked before characters, e.g. "ab!" (3) gives
            // ERR_LENGTH_SHORT, not ERR_CHAR, and 13 characters give ERR_LENGTH_LONG.
            if (pass.Length < MIN_PASS_LEN) return class_password.ERR_LENGTH_SHORT;
            if (pass.Length > MAX_PASS_LEN) return class_password.ERR_LENGTH_LONG;

            class_password cp = new class_password();
            for (int i = 0; i < pass.Length; i++)
            {
                // Stops at the first character ck_an rejects; 0 is returned only when every
                // character passed.
                if (cp.ck_an(pass[i]) != 0) return class_password.ERR_CHAR;
            }
            return 0;
        }

        // ﾚｼﾞｽﾄﾘに保存する形へ変換(check_password_joker と同じ変換)
        public static string encode(string pass)
        {
            // The output buffer has the same byte count as the UTF-8 input and encode_password is
            // given that count; the bytes it fills are decoded back as UTF-8 to form the stored
            // string.
            byte[] ln1 = Encoding.UTF8.GetBytes(pass);
            byte[] ln2 = new byte[ln1.Length];

            class_password cp = new class_password();
            cp.encode_password(ln1, ln2, ln1.Length);
            return Encoding.UTF8.GetString(ln2);
        }
    }
    // ==================================================================
}
