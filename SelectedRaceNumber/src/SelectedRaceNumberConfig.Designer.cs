namespace SelectedRaceNumber
{
    partial class SelectedRaceNumberConfig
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedRaceNumberConfig));
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkRace1 = new System.Windows.Forms.CheckBox();
            this.chkRace2 = new System.Windows.Forms.CheckBox();
            this.chkRace3 = new System.Windows.Forms.CheckBox();
            this.chkRace4 = new System.Windows.Forms.CheckBox();
            this.chkRace5 = new System.Windows.Forms.CheckBox();
            this.chkRace6 = new System.Windows.Forms.CheckBox();
            this.chkRace7 = new System.Windows.Forms.CheckBox();
            this.chkRace8 = new System.Windows.Forms.CheckBox();
            this.chkRace9 = new System.Windows.Forms.CheckBox();
            this.chkRace10 = new System.Windows.Forms.CheckBox();
            this.chkRace11 = new System.Windows.Forms.CheckBox();
            this.chkRace12 = new System.Windows.Forms.CheckBox();
            this.chkRace13 = new System.Windows.Forms.CheckBox();
            this.chkRace14 = new System.Windows.Forms.CheckBox();
            this.chkRace15 = new System.Windows.Forms.CheckBox();
            this.chkRace16 = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(205, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select the allowable race numbers:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Notes:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(330, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Race numbers are derived from the race description (where possible)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(324, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "If the description does not contain the race number, then races are ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(195, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "numbered from 1 for EACH race course.";
            // 
            // chkRace1
            // 
            this.chkRace1.AutoSize = true;
            this.chkRace1.Location = new System.Drawing.Point(15, 34);
            this.chkRace1.Name = "chkRace1";
            this.chkRace1.Size = new System.Drawing.Size(32, 17);
            this.chkRace1.TabIndex = 6;
            this.chkRace1.Text = "1";
            this.chkRace1.UseVisualStyleBackColor = true;
            // 
            // chkRace2
            // 
            this.chkRace2.AutoSize = true;
            this.chkRace2.Location = new System.Drawing.Point(62, 34);
            this.chkRace2.Name = "chkRace2";
            this.chkRace2.Size = new System.Drawing.Size(32, 17);
            this.chkRace2.TabIndex = 7;
            this.chkRace2.Text = "2";
            this.chkRace2.UseVisualStyleBackColor = true;
            // 
            // chkRace3
            // 
            this.chkRace3.AutoSize = true;
            this.chkRace3.Location = new System.Drawing.Point(109, 34);
            this.chkRace3.Name = "chkRace3";
            this.chkRace3.Size = new System.Drawing.Size(32, 17);
            this.chkRace3.TabIndex = 8;
            this.chkRace3.Text = "3";
            this.chkRace3.UseVisualStyleBackColor = true;
            // 
            // chkRace4
            // 
            this.chkRace4.AutoSize = true;
            this.chkRace4.Location = new System.Drawing.Point(156, 34);
            this.chkRace4.Name = "chkRace4";
            this.chkRace4.Size = new System.Drawing.Size(32, 17);
            this.chkRace4.TabIndex = 9;
            this.chkRace4.Text = "4";
            this.chkRace4.UseVisualStyleBackColor = true;
            // 
            // chkRace5
            // 
            this.chkRace5.AutoSize = true;
            this.chkRace5.Location = new System.Drawing.Point(203, 34);
            this.chkRace5.Name = "chkRace5";
            this.chkRace5.Size = new System.Drawing.Size(32, 17);
            this.chkRace5.TabIndex = 10;
            this.chkRace5.Text = "5";
            this.chkRace5.UseVisualStyleBackColor = true;
            // 
            // chkRace6
            // 
            this.chkRace6.AutoSize = true;
            this.chkRace6.Location = new System.Drawing.Point(250, 34);
            this.chkRace6.Name = "chkRace6";
            this.chkRace6.Size = new System.Drawing.Size(32, 17);
            this.chkRace6.TabIndex = 11;
            this.chkRace6.Text = "6";
            this.chkRace6.UseVisualStyleBackColor = true;
            // 
            // chkRace7
            // 
            this.chkRace7.AutoSize = true;
            this.chkRace7.Location = new System.Drawing.Point(297, 34);
            this.chkRace7.Name = "chkRace7";
            this.chkRace7.Size = new System.Drawing.Size(32, 17);
            this.chkRace7.TabIndex = 12;
            this.chkRace7.Text = "7";
            this.chkRace7.UseVisualStyleBackColor = true;
            // 
            // chkRace8
            // 
            this.chkRace8.AutoSize = true;
            this.chkRace8.Location = new System.Drawing.Point(344, 34);
            this.chkRace8.Name = "chkRace8";
            this.chkRace8.Size = new System.Drawing.Size(32, 17);
            this.chkRace8.TabIndex = 13;
            this.chkRace8.Text = "8";
            this.chkRace8.UseVisualStyleBackColor = true;
            // 
            // chkRace9
            // 
            this.chkRace9.AutoSize = true;
            this.chkRace9.Location = new System.Drawing.Point(15, 57);
            this.chkRace9.Name = "chkRace9";
            this.chkRace9.Size = new System.Drawing.Size(32, 17);
            this.chkRace9.TabIndex = 14;
            this.chkRace9.Text = "9";
            this.chkRace9.UseVisualStyleBackColor = true;
            // 
            // chkRace10
            // 
            this.chkRace10.AutoSize = true;
            this.chkRace10.Location = new System.Drawing.Point(62, 57);
            this.chkRace10.Name = "chkRace10";
            this.chkRace10.Size = new System.Drawing.Size(38, 17);
            this.chkRace10.TabIndex = 15;
            this.chkRace10.Text = "10";
            this.chkRace10.UseVisualStyleBackColor = true;
            // 
            // chkRace11
            // 
            this.chkRace11.AutoSize = true;
            this.chkRace11.Location = new System.Drawing.Point(109, 57);
            this.chkRace11.Name = "chkRace11";
            this.chkRace11.Size = new System.Drawing.Size(38, 17);
            this.chkRace11.TabIndex = 16;
            this.chkRace11.Text = "11";
            this.chkRace11.UseVisualStyleBackColor = true;
            // 
            // chkRace12
            // 
            this.chkRace12.AutoSize = true;
            this.chkRace12.Location = new System.Drawing.Point(156, 57);
            this.chkRace12.Name = "chkRace12";
            this.chkRace12.Size = new System.Drawing.Size(38, 17);
            this.chkRace12.TabIndex = 17;
            this.chkRace12.Text = "12";
            this.chkRace12.UseVisualStyleBackColor = true;
            // 
            // chkRace13
            // 
            this.chkRace13.AutoSize = true;
            this.chkRace13.Location = new System.Drawing.Point(203, 57);
            this.chkRace13.Name = "chkRace13";
            this.chkRace13.Size = new System.Drawing.Size(38, 17);
            this.chkRace13.TabIndex = 18;
            this.chkRace13.Text = "13";
            this.chkRace13.UseVisualStyleBackColor = true;
            // 
            // chkRace14
            // 
            this.chkRace14.AutoSize = true;
            this.chkRace14.Location = new System.Drawing.Point(250, 57);
            this.chkRace14.Name = "chkRace14";
            this.chkRace14.Size = new System.Drawing.Size(38, 17);
            this.chkRace14.TabIndex = 19;
            this.chkRace14.Text = "14";
            this.chkRace14.UseVisualStyleBackColor = true;
            // 
            // chkRace15
            // 
            this.chkRace15.AutoSize = true;
            this.chkRace15.Location = new System.Drawing.Point(297, 57);
            this.chkRace15.Name = "chkRace15";
            this.chkRace15.Size = new System.Drawing.Size(38, 17);
            this.chkRace15.TabIndex = 20;
            this.chkRace15.Text = "15";
            this.chkRace15.UseVisualStyleBackColor = true;
            // 
            // chkRace16
            // 
            this.chkRace16.AutoSize = true;
            this.chkRace16.Location = new System.Drawing.Point(344, 57);
            this.chkRace16.Name = "chkRace16";
            this.chkRace16.Size = new System.Drawing.Size(38, 17);
            this.chkRace16.TabIndex = 21;
            this.chkRace16.Text = "16";
            this.chkRace16.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(302, 161);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(221, 161);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectedRaceNumberConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(391, 193);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkRace16);
            this.Controls.Add(this.chkRace15);
            this.Controls.Add(this.chkRace14);
            this.Controls.Add(this.chkRace13);
            this.Controls.Add(this.chkRace12);
            this.Controls.Add(this.chkRace11);
            this.Controls.Add(this.chkRace10);
            this.Controls.Add(this.chkRace9);
            this.Controls.Add(this.chkRace8);
            this.Controls.Add(this.chkRace7);
            this.Controls.Add(this.chkRace6);
            this.Controls.Add(this.chkRace5);
            this.Controls.Add(this.chkRace4);
            this.Controls.Add(this.chkRace3);
            this.Controls.Add(this.chkRace2);
            this.Controls.Add(this.chkRace1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectedRaceNumberConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Race Numbers";
            this.Load += new System.EventHandler(this.SelectedRaceNumberConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkRace1;
        private System.Windows.Forms.CheckBox chkRace2;
        private System.Windows.Forms.CheckBox chkRace3;
        private System.Windows.Forms.CheckBox chkRace4;
        private System.Windows.Forms.CheckBox chkRace5;
        private System.Windows.Forms.CheckBox chkRace6;
        private System.Windows.Forms.CheckBox chkRace7;
        private System.Windows.Forms.CheckBox chkRace8;
        private System.Windows.Forms.CheckBox chkRace9;
        private System.Windows.Forms.CheckBox chkRace10;
        private System.Windows.Forms.CheckBox chkRace11;
        private System.Windows.Forms.CheckBox chkRace12;
        private System.Windows.Forms.CheckBox chkRace13;
        private System.Windows.Forms.CheckBox chkRace14;
        private System.Windows.Forms.CheckBox chkRace15;
        private System.Windows.Forms.CheckBox chkRace16;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
