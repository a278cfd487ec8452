namespace PrinoRix
  {
  public partial class formShortMsg
    {

    #region Windows Form Designer generated code

    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }
    public string msg = "";
    public int delay_time = 2000;

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.labMsg = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // labMsg
      // 
      this.labMsg.AutoSize = true;
      this.labMsg.Location = new System.Drawing.Point(33, 9);
      this.labMsg.Name = "labMsg";
      this.labMsg.Size = new System.Drawing.Size(20, 12);
      this.labMsg.TabIndex = 0;
      this.labMsg.Text = "l   ";
      // 
      // formShortMsg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.ClientSize = new System.Drawing.Size(307, 26);
      this.ControlBox = false;
      this.Controls.Add(this.labMsg);
      this.Name = "formShortMsg";
      this.Load += new System.EventHandler(this.formShortMsg_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

      }

    #endregion

    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Label labMsg;
    #endregion
    }
  }
