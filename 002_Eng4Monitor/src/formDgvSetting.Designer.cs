namespace PrinoRix
{
    partial class formDgvSetting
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRowCount = new System.Windows.Forms.ComboBox();
            this.cbCellHeight = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.btnColor = new System.Windows.Forms.Button();
            this.txtColor = new System.Windows.Forms.TextBox();
            this.btnFColor = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "表の表示行数";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(129, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "セルの高さ(Pixel)";
            // 
            // cbRowCount
            // 
            this.cbRowCount.FormattingEnabled = true;
            this.cbRowCount.Location = new System.Drawing.Point(28, 34);
            this.cbRowCount.Name = "cbRowCount";
            this.cbRowCount.Size = new System.Drawing.Size(58, 20);
            this.cbRowCount.TabIndex = 2;
            // 
            // cbCellHeight
            // 
            this.cbCellHeight.FormattingEnabled = true;
            this.cbCellHeight.Location = new System.Drawing.Point(143, 34);
            this.cbCellHeight.Name = "cbCellHeight";
            this.cbCellHeight.Size = new System.Drawing.Size(58, 20);
            this.cbCellHeight.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(78, 151);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(41, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "設定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(182, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "選択行の色";
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(131, 79);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(86, 23);
            this.btnColor.TabIndex = 7;
            this.btnColor.Text = "背景色参照";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtColor
            // 
            this.txtColor.Location = new System.Drawing.Point(26, 94);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(64, 19);
            this.txtColor.TabIndex = 8;
            this.txtColor.Text = "Color";
            this.txtColor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnFColor
            // 
            this.btnFColor.Location = new System.Drawing.Point(131, 108);
            this.btnFColor.Name = "btnFColor";
            this.btnFColor.Size = new System.Drawing.Size(86, 23);
            this.btnFColor.TabIndex = 9;
            this.btnFColor.Text = "文字色参照";
            this.btnFColor.UseVisualStyleBackColor = true;
            this.btnFColor.Click += new System.EventHandler(this.btnFColor_Click);
            // 
            // formDgvSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 177);
            this.Controls.Add(this.btnFColor);
            this.Controls.Add(this.txtColor);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbCellHeight);
            this.Controls.Add(this.cbRowCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "formDgvSetting";
            this.Text = "表の設定";
            this.Load += new System.EventHandler(this.formDgvSetting_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formDgvSetting_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbRowCount;
        private System.Windows.Forms.ComboBox cbCellHeight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.TextBox txtColor;
        private System.Windows.Forms.Button btnFColor;
    }
}
