namespace PrinoRix
{
    partial class formSearch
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
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxOptCapital = new System.Windows.Forms.CheckBox();
            this.cbxOptForward = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.grDateTime = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOrgString = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbTime = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.cbxOptForwardT = new System.Windows.Forms.CheckBox();
            this.btnNextT = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.grDateTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(4, 23);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(268, 19);
            this.txtSearch.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "検索文字列";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "ｵﾌﾟｼｮﾝ";
            // 
            // cbxOptCapital
            // 
            this.cbxOptCapital.AutoSize = true;
            this.cbxOptCapital.Location = new System.Drawing.Point(52, 48);
            this.cbxOptCapital.Name = "cbxOptCapital";
            this.cbxOptCapital.Size = new System.Drawing.Size(172, 16);
            this.cbxOptCapital.TabIndex = 3;
            this.cbxOptCapital.Text = "大文字と小文字を区別する(&C)";
            this.cbxOptCapital.UseVisualStyleBackColor = true;
            // 
            // cbxOptForward
            // 
            this.cbxOptForward.AutoSize = true;
            this.cbxOptForward.Location = new System.Drawing.Point(52, 70);
            this.cbxOptForward.Name = "cbxOptForward";
            this.cbxOptForward.Size = new System.Drawing.Size(86, 16);
            this.cbxOptForward.TabIndex = 4;
            this.cbxOptForward.Text = "上へ検索(&U)";
            this.cbxOptForward.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(7, 92);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "次を検索(&F)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // grDateTime
            // 
            this.grDateTime.Controls.Add(this.label6);
            this.grDateTime.Controls.Add(this.txtOrgString);
            this.grDateTime.Controls.Add(this.label5);
            this.grDateTime.Controls.Add(this.cbTime);
            this.grDateTime.Controls.Add(this.label4);
            this.grDateTime.Controls.Add(this.txtTime);
            this.grDateTime.Controls.Add(this.cbxOptForwardT);
            this.grDateTime.Controls.Add(this.btnNextT);
            this.grDateTime.Controls.Add(this.label3);
            this.grDateTime.Location = new System.Drawing.Point(4, 130);
            this.grDateTime.Name = "grDateTime";
            this.grDateTime.Size = new System.Drawing.Size(268, 113);
            this.grDateTime.TabIndex = 16;
            this.grDateTime.TabStop = false;
            this.grDateTime.Text = "日付時刻指定の検索";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(154, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "元の検索文字列";
            // 
            // txtOrgString
            // 
            this.txtOrgString.Location = new System.Drawing.Point(129, 87);
            this.txtOrgString.Name = "txtOrgString";
            this.txtOrgString.Size = new System.Drawing.Size(135, 19);
            this.txtOrgString.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(154, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 22;
            this.label5.Text = "検索単位";
            // 
            // cbTime
            // 
            this.cbTime.FormattingEnabled = true;
            this.cbTime.Items.AddRange(new object[] {
            "　月",
            "　日",
            "　時",
            "　分",
            "　秒"});
            this.cbTime.Location = new System.Drawing.Point(156, 36);
            this.cbTime.Name = "cbTime";
            this.cbTime.Size = new System.Drawing.Size(58, 20);
            this.cbTime.TabIndex = 21;
            this.cbTime.SelectedIndexChanged += new System.EventHandler(this.cbTime_Click);
            this.cbTime.Click += new System.EventHandler(this.cbTime_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "ｵﾌﾟｼｮﾝ";
            // 
            // txtTime
            // 
            this.txtTime.Location = new System.Drawing.Point(4, 36);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(134, 19);
            this.txtTime.TabIndex = 19;
            this.txtTime.Text = "2012/02/27 16:07";
            // 
            // cbxOptForwardT
            // 
            this.cbxOptForwardT.AutoSize = true;
            this.cbxOptForwardT.Location = new System.Drawing.Point(52, 61);
            this.cbxOptForwardT.Name = "cbxOptForwardT";
            this.cbxOptForwardT.Size = new System.Drawing.Size(86, 16);
            this.cbxOptForwardT.TabIndex = 18;
            this.cbxOptForwardT.Text = "上へ検索(&U)";
            this.cbxOptForwardT.UseVisualStyleBackColor = true;
            // 
            // btnNextT
            // 
            this.btnNextT.Location = new System.Drawing.Point(6, 83);
            this.btnNextT.Name = "btnNextT";
            this.btnNextT.Size = new System.Drawing.Size(75, 23);
            this.btnNextT.TabIndex = 17;
            this.btnNextT.Text = "次を検索(&N)";
            this.btnNextT.UseVisualStyleBackColor = true;
            this.btnNextT.Click += new System.EventHandler(this.btnNextT_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "検索文字列";
            // 
            // formSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 247);
            this.Controls.Add(this.grDateTime);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.cbxOptForward);
            this.Controls.Add(this.cbxOptCapital);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearch);
            this.MaximizeBox = false;
            this.Name = "formSearch";
            this.Text = "セル検索";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.formSearch_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formSearch_FormClosing);
            this.grDateTime.ResumeLayout(false);
            this.grDateTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbxOptCapital;
        private System.Windows.Forms.CheckBox cbxOptForward;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox grDateTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOrgString;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.CheckBox cbxOptForwardT;
        private System.Windows.Forms.Button btnNextT;
        private System.Windows.Forms.Label label3;
    }
}
