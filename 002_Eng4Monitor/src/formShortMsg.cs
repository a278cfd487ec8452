/*
 * Shows a small notice that closes itself. The caller sets msg and delay_time before showing the
 * form, Load copies them into the label and the timer and places the form at 300,300, and the
 * first timer tick closes it.
 */
using System;
using System.Windows.Forms;

namespace PrinoRix
  {
  public partial class formShortMsg : Form
    {
    public formShortMsg()
      {
      InitializeComponent();
      }
    //-------------------------------------------------
    private void formShortMsg_Load(object sender, EventArgs e)
      {
      this.ControlBox = false;
      this.Text = "";
      this.Top = 300;
      this.Left = 300;
	    timer1.Interval=delay_time;
      labMsg.Text = msg;
      timer1.Enabled = true;
      }
    //--------------------------------------------------
    private void timer1_Tick(object sender, EventArgs e)
      {
      Close();
      }
    //--------------------------------------------------
    }
  }
