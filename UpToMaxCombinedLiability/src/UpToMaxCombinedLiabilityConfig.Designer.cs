namespace UpToMaxCombinedLiability
{
    partial class UpToMaxCombinedLiabilityConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtMaxCombinedLiab;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMinSelections;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMaxSelections;
        private System.Windows.Forms.CheckBox chkUseBSP;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpToMaxCombinedLiabilityConfig));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMaxCombinedLiab = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMinSelections = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMaxSelections = new System.Windows.Forms.TextBox();
            this.chkUseBSP = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(145, 89);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(18, 89);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtMaxCombinedLiab
            // 
            this.txtMaxCombinedLiab.Location = new System.Drawing.Point(128, 31);
            this.txtMaxCombinedLiab.Name = "txtMaxCombinedLiab";
            this.txtMaxCombinedLiab.Size = new System.Drawing.Size(92, 20);
            this.txtMaxCombinedLiab.TabIndex = 7;
            this.txtMaxCombinedLiab.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxCombinedLiab_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Max combined liability:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Selections";
            // 
            // txtMinSelections
            // 
            this.txtMinSelections.Location = new System.Drawing.Point(128, 12);
            this.txtMinSelections.Name = "txtMinSelections";
            this.txtMinSelections.Size = new System.Drawing.Size(31, 20);
            this.txtMinSelections.TabIndex = 1;
            this.txtMinSelections.Validating += new System.ComponentModel.CancelEventHandler(this.txtSelections_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(100, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Min:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(159, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Max:";
            // 
            // txtMaxSelections
            // 
            this.txtMaxSelections.Location = new System.Drawing.Point(189, 12);
            this.txtMaxSelections.Name = "txtMaxSelections";
            this.txtMaxSelections.Size = new System.Drawing.Size(31, 20);
            this.txtMaxSelections.TabIndex = 13;
            this.txtMaxSelections.Validating += new System.ComponentModel.CancelEventHandler(this.txtSelections_Validating);
            // 
            // chkUseBSP
            // 
            this.chkUseBSP.AutoSize = true;
            this.chkUseBSP.Location = new System.Drawing.Point(128, 54);
            this.chkUseBSP.Name = "chkUseBSP";
            this.chkUseBSP.Size = new System.Drawing.Size(73, 17);
            this.chkUseBSP.TabIndex = 15;
            this.chkUseBSP.Text = "BSP odds";
            this.chkUseBSP.UseVisualStyleBackColor = true;
            // 
            // UpToMaxCombinedLiabilityConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(241, 124);
            this.ControlBox = false;
            this.Controls.Add(this.chkUseBSP);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMaxSelections);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtMinSelections);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtMaxCombinedLiab);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpToMaxCombinedLiabilityConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Up To Max Combined Liability";
            this.Load += new System.EventHandler(this.MaxCombinedOddsConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
