/*
 * Version dialog: on load it takes the shared icon through formMain.set_icon and copies the title
 * of the main form held in the static formMain.fm into labTitle; OK only closes it.
 */
using System;
using System.Windows.Forms;


namespace PrinoRix
{
    // ==================================================================
    // Version情報
    // ==================================================================
    public partial class formHelp : Form
    {
        public formHelp()
        {
            InitializeComponent();
        }
        // ==================================================================
        private void formHelp_Load(object sender, EventArgs e)
        {
            formMain.set_icon(this);
            // formMain.fm must already be set when this dialog loads, since its Text is read
            // directly.
            labTitle.Text = formMain.fm.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
    // ==================================================================
}
