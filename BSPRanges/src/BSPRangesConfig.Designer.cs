namespace BSPRanges
{
    partial class BSPRangesConfig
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtMin1 = new System.Windows.Forms.TextBox();
            this.chkFav1 = new System.Windows.Forms.CheckBox();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkFav2 = new System.Windows.Forms.CheckBox();
            this.txtMin2 = new System.Windows.Forms.TextBox();
            this.txtMax2 = new System.Windows.Forms.TextBox();
            this.chkFav3 = new System.Windows.Forms.CheckBox();
            this.txtMin3 = new System.Windows.Forms.TextBox();
            this.txtMax3 = new System.Windows.Forms.TextBox();
            this.chkFav4 = new System.Windows.Forms.CheckBox();
            this.txtMin4 = new System.Windows.Forms.TextBox();
            this.txtMax4 = new System.Windows.Forms.TextBox();
            this.chkFav5 = new System.Windows.Forms.CheckBox();
            this.txtMin5 = new System.Windows.Forms.TextBox();
            this.txtMax5 = new System.Windows.Forms.TextBox();
            this.txtMax10 = new System.Windows.Forms.TextBox();
            this.txtMin10 = new System.Windows.Forms.TextBox();
            this.chkFav10 = new System.Windows.Forms.CheckBox();
            this.txtMax9 = new System.Windows.Forms.TextBox();
            this.txtMin9 = new System.Windows.Forms.TextBox();
            this.chkFav9 = new System.Windows.Forms.CheckBox();
            this.txtMax8 = new System.Windows.Forms.TextBox();
            this.txtMin8 = new System.Windows.Forms.TextBox();
            this.chkFav8 = new System.Windows.Forms.CheckBox();
            this.txtMax7 = new System.Windows.Forms.TextBox();
            this.txtMin7 = new System.Windows.Forms.TextBox();
            this.chkFav7 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMax6 = new System.Windows.Forms.TextBox();
            this.chkFav6 = new System.Windows.Forms.CheckBox();
            this.txtMin6 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 129);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(338, 129);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 31;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtMin1
            // 
            this.txtMin1.Enabled = false;
            this.txtMin1.Location = new System.Drawing.Point(84, 17);
            this.txtMin1.Name = "txtMin1";
            this.txtMin1.Size = new System.Drawing.Size(55, 20);
            this.txtMin1.TabIndex = 2;
            this.txtMin1.Text = "1.01";
            this.txtMin1.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav1
            // 
            this.chkFav1.AutoSize = true;
            this.chkFav1.Location = new System.Drawing.Point(12, 19);
            this.chkFav1.Name = "chkFav1";
            this.chkFav1.Size = new System.Drawing.Size(61, 17);
            this.chkFav1.TabIndex = 1;
            this.chkFav1.Text = "1st Fav";
            this.chkFav1.UseVisualStyleBackColor = true;
            this.chkFav1.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMax1
            // 
            this.txtMax1.Enabled = false;
            this.txtMax1.Location = new System.Drawing.Point(145, 17);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.Size = new System.Drawing.Size(55, 20);
            this.txtMax1.TabIndex = 3;
            this.txtMax1.Text = "1000.00";
            this.txtMax1.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(81, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Min";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(142, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Max";
            // 
            // chkFav2
            // 
            this.chkFav2.AutoSize = true;
            this.chkFav2.Location = new System.Drawing.Point(12, 38);
            this.chkFav2.Name = "chkFav2";
            this.chkFav2.Size = new System.Drawing.Size(65, 17);
            this.chkFav2.TabIndex = 4;
            this.chkFav2.Text = "2nd Fav";
            this.chkFav2.UseVisualStyleBackColor = true;
            this.chkFav2.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMin2
            // 
            this.txtMin2.Enabled = false;
            this.txtMin2.Location = new System.Drawing.Point(84, 36);
            this.txtMin2.Name = "txtMin2";
            this.txtMin2.Size = new System.Drawing.Size(55, 20);
            this.txtMin2.TabIndex = 5;
            this.txtMin2.Text = "1.01";
            this.txtMin2.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMax2
            // 
            this.txtMax2.Enabled = false;
            this.txtMax2.Location = new System.Drawing.Point(145, 36);
            this.txtMax2.Name = "txtMax2";
            this.txtMax2.Size = new System.Drawing.Size(55, 20);
            this.txtMax2.TabIndex = 6;
            this.txtMax2.Text = "1000.00";
            this.txtMax2.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav3
            // 
            this.chkFav3.AutoSize = true;
            this.chkFav3.Location = new System.Drawing.Point(12, 57);
            this.chkFav3.Name = "chkFav3";
            this.chkFav3.Size = new System.Drawing.Size(62, 17);
            this.chkFav3.TabIndex = 7;
            this.chkFav3.Text = "3rd Fav";
            this.chkFav3.UseVisualStyleBackColor = true;
            this.chkFav3.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMin3
            // 
            this.txtMin3.Enabled = false;
            this.txtMin3.Location = new System.Drawing.Point(84, 55);
            this.txtMin3.Name = "txtMin3";
            this.txtMin3.Size = new System.Drawing.Size(55, 20);
            this.txtMin3.TabIndex = 8;
            this.txtMin3.Text = "1.01";
            this.txtMin3.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMax3
            // 
            this.txtMax3.Enabled = false;
            this.txtMax3.Location = new System.Drawing.Point(145, 55);
            this.txtMax3.Name = "txtMax3";
            this.txtMax3.Size = new System.Drawing.Size(55, 20);
            this.txtMax3.TabIndex = 9;
            this.txtMax3.Text = "1000.00";
            this.txtMax3.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav4
            // 
            this.chkFav4.AutoSize = true;
            this.chkFav4.Location = new System.Drawing.Point(12, 76);
            this.chkFav4.Name = "chkFav4";
            this.chkFav4.Size = new System.Drawing.Size(62, 17);
            this.chkFav4.TabIndex = 10;
            this.chkFav4.Text = "4th Fav";
            this.chkFav4.UseVisualStyleBackColor = true;
            this.chkFav4.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMin4
            // 
            this.txtMin4.Enabled = false;
            this.txtMin4.Location = new System.Drawing.Point(84, 74);
            this.txtMin4.Name = "txtMin4";
            this.txtMin4.Size = new System.Drawing.Size(55, 20);
            this.txtMin4.TabIndex = 11;
            this.txtMin4.Text = "1.01";
            this.txtMin4.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMax4
            // 
            this.txtMax4.Enabled = false;
            this.txtMax4.Location = new System.Drawing.Point(145, 74);
            this.txtMax4.Name = "txtMax4";
            this.txtMax4.Size = new System.Drawing.Size(55, 20);
            this.txtMax4.TabIndex = 12;
            this.txtMax4.Text = "1000.00";
            this.txtMax4.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav5
            // 
            this.chkFav5.AutoSize = true;
            this.chkFav5.Location = new System.Drawing.Point(12, 95);
            this.chkFav5.Name = "chkFav5";
            this.chkFav5.Size = new System.Drawing.Size(62, 17);
            this.chkFav5.TabIndex = 13;
            this.chkFav5.Text = "5th Fav";
            this.chkFav5.UseVisualStyleBackColor = true;
            this.chkFav5.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMin5
            // 
            this.txtMin5.Enabled = false;
            this.txtMin5.Location = new System.Drawing.Point(84, 93);
            this.txtMin5.Name = "txtMin5";
            this.txtMin5.Size = new System.Drawing.Size(55, 20);
            this.txtMin5.TabIndex = 14;
            this.txtMin5.Text = "1.01";
            this.txtMin5.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMax5
            // 
            this.txtMax5.Enabled = false;
            this.txtMax5.Location = new System.Drawing.Point(145, 93);
            this.txtMax5.Name = "txtMax5";
            this.txtMax5.Size = new System.Drawing.Size(55, 20);
            this.txtMax5.TabIndex = 15;
            this.txtMax5.Text = "1000.00";
            this.txtMax5.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMax10
            // 
            this.txtMax10.Enabled = false;
            this.txtMax10.Location = new System.Drawing.Point(358, 93);
            this.txtMax10.Name = "txtMax10";
            this.txtMax10.Size = new System.Drawing.Size(55, 20);
            this.txtMax10.TabIndex = 30;
            this.txtMax10.Text = "1000.00";
            this.txtMax10.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMin10
            // 
            this.txtMin10.Enabled = false;
            this.txtMin10.Location = new System.Drawing.Point(297, 93);
            this.txtMin10.Name = "txtMin10";
            this.txtMin10.Size = new System.Drawing.Size(55, 20);
            this.txtMin10.TabIndex = 29;
            this.txtMin10.Text = "1.01";
            this.txtMin10.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav10
            // 
            this.chkFav10.AutoSize = true;
            this.chkFav10.Location = new System.Drawing.Point(225, 95);
            this.chkFav10.Name = "chkFav10";
            this.chkFav10.Size = new System.Drawing.Size(68, 17);
            this.chkFav10.TabIndex = 28;
            this.chkFav10.Text = "10th Fav";
            this.chkFav10.UseVisualStyleBackColor = true;
            this.chkFav10.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMax9
            // 
            this.txtMax9.Enabled = false;
            this.txtMax9.Location = new System.Drawing.Point(358, 74);
            this.txtMax9.Name = "txtMax9";
            this.txtMax9.Size = new System.Drawing.Size(55, 20);
            this.txtMax9.TabIndex = 27;
            this.txtMax9.Text = "1000.00";
            this.txtMax9.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMin9
            // 
            this.txtMin9.Enabled = false;
            this.txtMin9.Location = new System.Drawing.Point(297, 74);
            this.txtMin9.Name = "txtMin9";
            this.txtMin9.Size = new System.Drawing.Size(55, 20);
            this.txtMin9.TabIndex = 26;
            this.txtMin9.Text = "1.01";
            this.txtMin9.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav9
            // 
            this.chkFav9.AutoSize = true;
            this.chkFav9.Location = new System.Drawing.Point(225, 76);
            this.chkFav9.Name = "chkFav9";
            this.chkFav9.Size = new System.Drawing.Size(62, 17);
            this.chkFav9.TabIndex = 25;
            this.chkFav9.Text = "9th Fav";
            this.chkFav9.UseVisualStyleBackColor = true;
            this.chkFav9.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMax8
            // 
            this.txtMax8.Enabled = false;
            this.txtMax8.Location = new System.Drawing.Point(358, 55);
            this.txtMax8.Name = "txtMax8";
            this.txtMax8.Size = new System.Drawing.Size(55, 20);
            this.txtMax8.TabIndex = 24;
            this.txtMax8.Text = "1000.00";
            this.txtMax8.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMin8
            // 
            this.txtMin8.Enabled = false;
            this.txtMin8.Location = new System.Drawing.Point(297, 55);
            this.txtMin8.Name = "txtMin8";
            this.txtMin8.Size = new System.Drawing.Size(55, 20);
            this.txtMin8.TabIndex = 23;
            this.txtMin8.Text = "1.01";
            this.txtMin8.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav8
            // 
            this.chkFav8.AutoSize = true;
            this.chkFav8.Location = new System.Drawing.Point(225, 57);
            this.chkFav8.Name = "chkFav8";
            this.chkFav8.Size = new System.Drawing.Size(62, 17);
            this.chkFav8.TabIndex = 22;
            this.chkFav8.Text = "8th Fav";
            this.chkFav8.UseVisualStyleBackColor = true;
            this.chkFav8.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMax7
            // 
            this.txtMax7.Enabled = false;
            this.txtMax7.Location = new System.Drawing.Point(358, 36);
            this.txtMax7.Name = "txtMax7";
            this.txtMax7.Size = new System.Drawing.Size(55, 20);
            this.txtMax7.TabIndex = 21;
            this.txtMax7.Text = "1000.00";
            this.txtMax7.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // txtMin7
            // 
            this.txtMin7.Enabled = false;
            this.txtMin7.Location = new System.Drawing.Point(297, 36);
            this.txtMin7.Name = "txtMin7";
            this.txtMin7.Size = new System.Drawing.Size(55, 20);
            this.txtMin7.TabIndex = 20;
            this.txtMin7.Text = "1.01";
            this.txtMin7.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav7
            // 
            this.chkFav7.AutoSize = true;
            this.chkFav7.Location = new System.Drawing.Point(225, 38);
            this.chkFav7.Name = "chkFav7";
            this.chkFav7.Size = new System.Drawing.Size(62, 17);
            this.chkFav7.TabIndex = 19;
            this.chkFav7.Text = "7th Fav";
            this.chkFav7.UseVisualStyleBackColor = true;
            this.chkFav7.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(355, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Max";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(294, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Min";
            // 
            // txtMax6
            // 
            this.txtMax6.Enabled = false;
            this.txtMax6.Location = new System.Drawing.Point(358, 17);
            this.txtMax6.Name = "txtMax6";
            this.txtMax6.Size = new System.Drawing.Size(55, 20);
            this.txtMax6.TabIndex = 18;
            this.txtMax6.Text = "1000.00";
            this.txtMax6.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // chkFav6
            // 
            this.chkFav6.AutoSize = true;
            this.chkFav6.Location = new System.Drawing.Point(225, 19);
            this.chkFav6.Name = "chkFav6";
            this.chkFav6.Size = new System.Drawing.Size(62, 17);
            this.chkFav6.TabIndex = 16;
            this.chkFav6.Text = "6th Fav";
            this.chkFav6.UseVisualStyleBackColor = true;
            this.chkFav6.CheckedChanged += new System.EventHandler(this.Check_CheckedChanged);
            // 
            // txtMin6
            // 
            this.txtMin6.Enabled = false;
            this.txtMin6.Location = new System.Drawing.Point(297, 17);
            this.txtMin6.Name = "txtMin6";
            this.txtMin6.Size = new System.Drawing.Size(55, 20);
            this.txtMin6.TabIndex = 17;
            this.txtMin6.Text = "1.01";
            this.txtMin6.Validating += new System.ComponentModel.CancelEventHandler(this.Odds_Validating);
            // 
            // BSPRangesConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(425, 162);
            this.Controls.Add(this.txtMax10);
            this.Controls.Add(this.txtMin10);
            this.Controls.Add(this.chkFav10);
            this.Controls.Add(this.txtMax9);
            this.Controls.Add(this.txtMin9);
            this.Controls.Add(this.chkFav9);
            this.Controls.Add(this.txtMax8);
            this.Controls.Add(this.txtMin8);
            this.Controls.Add(this.chkFav8);
            this.Controls.Add(this.txtMax7);
            this.Controls.Add(this.txtMin7);
            this.Controls.Add(this.chkFav7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMax6);
            this.Controls.Add(this.chkFav6);
            this.Controls.Add(this.txtMin6);
            this.Controls.Add(this.txtMax5);
            this.Controls.Add(this.txtMin5);
            this.Controls.Add(this.chkFav5);
            this.Controls.Add(this.txtMax4);
            this.Controls.Add(this.txtMin4);
            this.Controls.Add(this.chkFav4);
            this.Controls.Add(this.txtMax3);
            this.Controls.Add(this.txtMin3);
            this.Controls.Add(this.chkFav3);
            this.Controls.Add(this.txtMax2);
            this.Controls.Add(this.txtMin2);
            this.Controls.Add(this.chkFav2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMax1);
            this.Controls.Add(this.chkFav1);
            this.Controls.Add(this.txtMin1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BSPRangesConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BSP Ranges";
            this.Load += new System.EventHandler(this.BSPRangesConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtMin1;
        private System.Windows.Forms.CheckBox chkFav1;
        private System.Windows.Forms.TextBox txtMax1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkFav2;
        private System.Windows.Forms.TextBox txtMin2;
        private System.Windows.Forms.TextBox txtMax2;
        private System.Windows.Forms.CheckBox chkFav3;
        private System.Windows.Forms.TextBox txtMin3;
        private System.Windows.Forms.TextBox txtMax3;
        private System.Windows.Forms.CheckBox chkFav4;
        private System.Windows.Forms.TextBox txtMin4;
        private System.Windows.Forms.TextBox txtMax4;
        private System.Windows.Forms.CheckBox chkFav5;
        private System.Windows.Forms.TextBox txtMin5;
        private System.Windows.Forms.TextBox txtMax5;
        private System.Windows.Forms.TextBox txtMax10;
        private System.Windows.Forms.TextBox txtMin10;
        private System.Windows.Forms.CheckBox chkFav10;
        private System.Windows.Forms.TextBox txtMax9;
        private System.Windows.Forms.TextBox txtMin9;
        private System.Windows.Forms.CheckBox chkFav9;
        private System.Windows.Forms.TextBox txtMax8;
        private System.Windows.Forms.TextBox txtMin8;
        private System.Windows.Forms.CheckBox chkFav8;
        private System.Windows.Forms.TextBox txtMax7;
        private System.Windows.Forms.TextBox txtMin7;
        private System.Windows.Forms.CheckBox chkFav7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMax6;
        private System.Windows.Forms.CheckBox chkFav6;
        private System.Windows.Forms.TextBox txtMin6;
    }
}
