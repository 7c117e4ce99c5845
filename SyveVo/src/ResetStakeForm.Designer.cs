namespace SyveVo
{
    partial class ResetStakeForm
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnResetStake = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetStakeCount = new DevExpress.XtraEditors.SimpleButton();
            this.btnResetStakeCountPL = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Do you want to ?";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(280, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "1. Reset the stake only (leaving all limit counts untouched)";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 70);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(348, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "2. Reset the stake and clear all counts (but leave the current profit/loss)";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 99);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(344, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "3. Reset the stake and clear all counts (including the current profit/loss)";
            // 
            // btnResetStake
            // 
            this.btnResetStake.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnResetStake.Location = new System.Drawing.Point(371, 36);
            this.btnResetStake.Name = "btnResetStake";
            this.btnResetStake.Size = new System.Drawing.Size(123, 23);
            this.btnResetStake.TabIndex = 4;
            this.btnResetStake.Text = "Reset Stake";
            this.btnResetStake.Click += new System.EventHandler(this.btnResetStake_Click);
            // 
            // btnResetStakeCount
            // 
            this.btnResetStakeCount.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnResetStakeCount.Location = new System.Drawing.Point(371, 65);
            this.btnResetStakeCount.Name = "btnResetStakeCount";
            this.btnResetStakeCount.Size = new System.Drawing.Size(123, 23);
            this.btnResetStakeCount.TabIndex = 5;
            this.btnResetStakeCount.Text = "Reset Stake/Counts";
            this.btnResetStakeCount.Click += new System.EventHandler(this.btnResetStakeCount_Click);
            // 
            // btnResetStakeCountPL
            // 
            this.btnResetStakeCountPL.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnResetStakeCountPL.Location = new System.Drawing.Point(371, 94);
            this.btnResetStakeCountPL.Name = "btnResetStakeCountPL";
            this.btnResetStakeCountPL.Size = new System.Drawing.Size(123, 23);
            this.btnResetStakeCountPL.TabIndex = 6;
            this.btnResetStakeCountPL.Text = "Reset Stake/Counts/PL";
            this.btnResetStakeCountPL.Click += new System.EventHandler(this.btnResetStakeCountPL_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 138);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // ResetStakeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(506, 172);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnResetStakeCountPL);
            this.Controls.Add(this.btnResetStakeCount);
            this.Controls.Add(this.btnResetStake);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetStakeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reset Stake";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnResetStake;
        private DevExpress.XtraEditors.SimpleButton btnResetStakeCount;
        private DevExpress.XtraEditors.SimpleButton btnResetStakeCountPL;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
