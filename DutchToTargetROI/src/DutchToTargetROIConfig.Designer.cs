namespace DutchToTargetROI
{
    partial class DutchToTargetROIConfig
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DutchToTargetROIConfig));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMaxROI = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMinROI = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaxOdds = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radUp = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.radDown = new System.Windows.Forms.RadioButton();
            this.chkRankByOdds = new System.Windows.Forms.CheckBox();
            this.chkIgnoreFav = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(101, 174);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(8, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtMaxROI
            // 
            this.txtMaxROI.Location = new System.Drawing.Point(90, 29);
            this.txtMaxROI.Name = "txtMaxROI";
            this.txtMaxROI.Size = new System.Drawing.Size(86, 20);
            this.txtMaxROI.TabIndex = 2;
            this.txtMaxROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtROI_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Max dutch ROI:";
            // 
            // txtMinROI
            // 
            this.txtMinROI.Location = new System.Drawing.Point(90, 7);
            this.txtMinROI.Name = "txtMinROI";
            this.txtMinROI.Size = new System.Drawing.Size(86, 20);
            this.txtMinROI.TabIndex = 1;
            this.txtMinROI.Validating += new System.ComponentModel.CancelEventHandler(this.txtROI_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Min dutch ROI:";
            // 
            // txtMaxOdds
            // 
            this.txtMaxOdds.Location = new System.Drawing.Point(90, 51);
            this.txtMaxOdds.Name = "txtMaxOdds";
            this.txtMaxOdds.Size = new System.Drawing.Size(86, 20);
            this.txtMaxOdds.TabIndex = 11;
            this.txtMaxOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtOdds_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Max Odds:";
            // 
            // radUp
            // 
            this.radUp.AutoSize = true;
            this.radUp.Location = new System.Drawing.Point(88, 77);
            this.radUp.Name = "radUp";
            this.radUp.Size = new System.Drawing.Size(92, 17);
            this.radUp.TabIndex = 13;
            this.radUp.TabStop = true;
            this.radUp.Text = "Bottom to Top";
            this.radUp.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Direction:";
            // 
            // radDown
            // 
            this.radDown.AutoSize = true;
            this.radDown.Location = new System.Drawing.Point(88, 96);
            this.radDown.Name = "radDown";
            this.radDown.Size = new System.Drawing.Size(92, 17);
            this.radDown.TabIndex = 15;
            this.radDown.TabStop = true;
            this.radDown.Text = "Top to Bottom";
            this.radDown.UseVisualStyleBackColor = true;
            // 
            // chkRankByOdds
            // 
            this.chkRankByOdds.AutoSize = true;
            this.chkRankByOdds.Location = new System.Drawing.Point(88, 119);
            this.chkRankByOdds.Name = "chkRankByOdds";
            this.chkRankByOdds.Size = new System.Drawing.Size(92, 17);
            this.chkRankByOdds.TabIndex = 16;
            this.chkRankByOdds.Text = "Rank by odds";
            this.chkRankByOdds.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreFav
            // 
            this.chkIgnoreFav.AutoSize = true;
            this.chkIgnoreFav.Location = new System.Drawing.Point(88, 137);
            this.chkIgnoreFav.Name = "chkIgnoreFav";
            this.chkIgnoreFav.Size = new System.Drawing.Size(77, 17);
            this.chkIgnoreFav.TabIndex = 17;
            this.chkIgnoreFav.Text = "Ignore Fav";
            this.chkIgnoreFav.UseVisualStyleBackColor = true;
            // 
            // DutchToTargetROIConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(184, 206);
            this.ControlBox = false;
            this.Controls.Add(this.chkIgnoreFav);
            this.Controls.Add(this.chkRankByOdds);
            this.Controls.Add(this.radDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.radUp);
            this.Controls.Add(this.txtMaxOdds);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMinROI);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtMaxROI);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DutchToTargetROIConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dutch To Target ROI";
            this.Load += new System.EventHandler(this.DutchToTargetROIConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtMaxROI;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMinROI;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMaxOdds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radUp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton radDown;
        private System.Windows.Forms.CheckBox chkRankByOdds;
        private System.Windows.Forms.CheckBox chkIgnoreFav;
    }
}
