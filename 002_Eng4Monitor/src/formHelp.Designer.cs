namespace PrinoRix
{
    partial class formHelp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labName = new System.Windows.Forms.Label();
            this.labTitle = new System.Windows.Forms.Label();
            this.labVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.labName.Location = new System.Drawing.Point(21, 19);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(105, 16);
            this.labName.TabIndex = 0;
            this.labName.Text = "Eng4Monitor";
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Location = new System.Drawing.Point(21, 47);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(400, 12);
            this.labTitle.TabIndex = 1;
            this.labTitle.Text = "DSHEng4通信エンジン - 装置情報、通信メッセージ モニタリングプログラム";
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.Location = new System.Drawing.Point(21, 71);
            this.labVersion.Name = "labVersion";
            this.labVersion.Size = new System.Drawing.Size(65, 12);
            this.labVersion.TabIndex = 2;
            this.labVersion.Text = "Version 1.0";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(200, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // formHelp
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(450, 135);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labVersion);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.labName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "formHelp";
            this.Text = "Version情報";
            this.Load += new System.EventHandler(this.formHelp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labVersion;
        private System.Windows.Forms.Button btnOK;
    }
}
