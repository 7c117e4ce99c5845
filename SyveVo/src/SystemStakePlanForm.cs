/*
 * A dialog that edits a caller-supplied BetParameters in place: whether a virtual bank is used,
 * its starting bank and a fixed level stake. The caller must set betParams before the form loads,
 * because the Load handler reads it straight away. Each text box has a Validating handler that
 * rounds the entry to two decimals and keeps focus while the text is unparseable or not positive.
 * Reset Bank writes the bank at once and sets bankReset. Save writes all three settings and
 * closes. Cancel only closes, so anything Reset Bank already wrote stays in place.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Drawing;

using MIVEFEN.Data;

namespace SyveVo
{
    public class SystemStakePlanForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This is created in the Load handler and played by both validators, so they rely on Load
        /// having run first.
        /// </summary>
        System.Media.SoundPlayer ErrorSound = null;
        /// <summary>
        /// The object is edited directly rather than copied, so the caller sees every change made
        /// by Reset Bank or Save through its own reference.
        /// </summary>
        public BetParameters betParams = null;
        /// <summary>
        /// Only Reset Bank sets this, so after the form closes the caller can tell that a reset
        /// happened even if Save was never pressed.
        /// </summary>
        public bool bankReset = false;
        #region Constructors and Destructors

        public SystemStakePlanForm()
        {
            InitializeComponent();
        }

        #endregion
        #region Event Handlers

        private void SystemStakePlanForm_Load(object sender, EventArgs e)
        {
            if (GlobalModule.ErrorSound != String.Empty)
                ErrorSound = new System.Media.SoundPlayer(GlobalModule.ErrorSound);
            else
                ErrorSound = new System.Media.SoundPlayer(String.Format("{0}/Sounds/error.wav", Application.StartupPath));

            // F2 shows two decimals, for example 500 as "500.00", which matches the text the
            // validators write back.
            chkVirtualBank.Checked = betParams.UseVirtualBank;
            txtInitialBank.Text = betParams.InitialBank.ToString("F2");
            txtLevelStake.Text = betParams.System_Level_DefaultStake.ToString("F2");
        }

        private void btnResetBank_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset the bank?", GlobalModule.programName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                slStatus.Text = "The bank has been reset.";
                slStatus.Visible = true;
                // The starting bank is parsed when the user confirms, and CurrentBank is set equal
                // to it, so the running bank restarts from that amount.
                betParams.InitialBank = Convert.ToDouble(txtInitialBank.Text);
                betParams.CurrentBank = betParams.InitialBank;
                bankReset = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // CurrentBank changes only when the checkbox is toggled. Switching it on seeds
            // CurrentBank from the starting bank, switching it off sets it to 0, and leaving it
            // unchanged keeps the running bank.
            if (betParams.UseVirtualBank != chkVirtualBank.Checked)
            {
                if (chkVirtualBank.Checked == true)
                    betParams.CurrentBank = Convert.ToDouble(txtInitialBank.Text);
                else
                    betParams.CurrentBank = 0;
            }

            // This must come after the toggle check above, which compares the checkbox against the
            // old UseVirtualBank value. Writing it first would make that check always false.
            betParams.UseVirtualBank = chkVirtualBank.Checked;
            betParams.InitialBank = Convert.ToDouble(txtInitialBank.Text);
            betParams.System_Level_DefaultStake = Convert.ToDouble(txtLevelStake.Text);
            Close();
        }

        private void txtInitialBank_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            try
            {
                double bank = Convert.ToDouble(txtInitialBank.Text);
                // Rounding to two places turns 7.126 into 7.13, and 0.004 into 0, which then fails
                // the check below.
                bank = Math.Round(bank, 2, MidpointRounding.AwayFromZero);

                // Zero and negative values are rejected, and e.Cancel = true keeps focus in the
                // box until the entry is corrected.
                if (bank <= 0)
                {
                    ErrorSound.Play();
                    txtInitialBank.ForeColor = Color.Red;
                    slStatus.Text = "Bank must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
                else
                {
                    // Writing the rounded value back means that Save and Reset Bank, which parse
                    // this text again, get exactly the two-decimal figure shown.
                    txtInitialBank.Text = bank.ToString("F2");
                    txtInitialBank.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            }
            catch
            {
                // Empty or non-numeric text makes the conversion throw and ends up here, where it
                // is treated like a non-positive value and gets the same message.
                ErrorSound.Play();
                txtInitialBank.ForeColor = Color.Red;
                slStatus.Text = "Bank must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The stake follows the same rules as the bank: it must be positive, it is rounded to two
        /// decimals and focus is held on failure.
        /// </summary>
        private void txtLevelStake_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double stake = Convert.ToDouble(txtLevelStake.Text);
                stake = Math.Round(stake, 2, MidpointRounding.AwayFromZero);

                if (stake <= 0)
                {
                    ErrorSound.Play();
                    txtLevelStake.ForeColor = Color.Red;
                    slStatus.Text = "Stake must be greater than zero";
                    slStatus.Visible = true;
                    e.Cancel = true;
                }
                else
                {
                    txtLevelStake.Text = stake.ToString("F2");
                    txtLevelStake.ForeColor = Color.Black;
                    slStatus.Text = "";
                    slStatus.Visible = false;
                    e.Cancel = false;
                }
            }
            catch
            {
                ErrorSound.Play();
                txtLevelStake.ForeColor = Color.Red;
                slStatus.Text = "Stake must be greater than zero";
                slStatus.Visible = true;
                e.Cancel = true;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never assigns it, so this branch
            // is skipped and only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStakePlanForm));
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.slStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.gcStaking = new DevExpress.XtraEditors.GroupControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panNonRecovery = new DevExpress.XtraEditors.PanelControl();
            this.gcLevel = new DevExpress.XtraEditors.GroupControl();
            this.txtLevelStake = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.gcVirtualBank = new DevExpress.XtraEditors.GroupControl();
            this.txtInitialBank = new DevExpress.XtraEditors.TextEdit();
            this.btnResetBank = new DevExpress.XtraEditors.SimpleButton();
            this.label15 = new System.Windows.Forms.Label();
            this.chkVirtualBank = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.ssStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcStaking)).BeginInit();
            this.gcStaking.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panNonRecovery)).BeginInit();
            this.panNonRecovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLevel)).BeginInit();
            this.gcLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelStake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVirtualBank)).BeginInit();
            this.gcVirtualBank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialBank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVirtualBank.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slStatus});
            this.ssStatus.Location = new System.Drawing.Point(0, 202);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(300, 22);
            this.ssStatus.SizingGrip = false;
            this.ssStatus.TabIndex = 3;
            this.ssStatus.Text = "statusStrip1";
            // 
            // slStatus
            // 
            this.slStatus.BackColor = System.Drawing.Color.Transparent;
            this.slStatus.Name = "slStatus";
            this.slStatus.Size = new System.Drawing.Size(10, 17);
            this.slStatus.Text = " ";
            // 
            // gcStaking
            // 
            this.gcStaking.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcStaking.AppearanceCaption.Options.UseFont = true;
            this.gcStaking.Controls.Add(this.xtraScrollableControl1);
            this.gcStaking.Location = new System.Drawing.Point(6, 106);
            this.gcStaking.Name = "gcStaking";
            this.gcStaking.Size = new System.Drawing.Size(207, 90);
            this.gcStaking.TabIndex = 29;
            this.gcStaking.Text = "Staking";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.Controls.Add(this.panNonRecovery);
            this.xtraScrollableControl1.Location = new System.Drawing.Point(2, 20);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(203, 69);
            this.xtraScrollableControl1.TabIndex = 1;
            // 
            // panNonRecovery
            // 
            this.panNonRecovery.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panNonRecovery.Controls.Add(this.gcLevel);
            this.panNonRecovery.Dock = System.Windows.Forms.DockStyle.Top;
            this.panNonRecovery.Location = new System.Drawing.Point(0, 0);
            this.panNonRecovery.Name = "panNonRecovery";
            this.panNonRecovery.Size = new System.Drawing.Size(203, 68);
            this.panNonRecovery.TabIndex = 47;
            // 
            // gcLevel
            // 
            this.gcLevel.Controls.Add(this.txtLevelStake);
            this.gcLevel.Controls.Add(this.label1);
            this.gcLevel.Location = new System.Drawing.Point(7, 7);
            this.gcLevel.Name = "gcLevel";
            this.gcLevel.Size = new System.Drawing.Size(172, 53);
            this.gcLevel.TabIndex = 1;
            this.gcLevel.Text = "Level";
            // 
            // txtLevelStake
            // 
            this.txtLevelStake.EditValue = "2.00";
            this.txtLevelStake.Location = new System.Drawing.Point(75, 25);
            this.txtLevelStake.Name = "txtLevelStake";
            this.txtLevelStake.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtLevelStake.Properties.Appearance.Options.UseBackColor = true;
            this.txtLevelStake.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLevelStake.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLevelStake.Size = new System.Drawing.Size(61, 20);
            this.txtLevelStake.TabIndex = 29;
            this.txtLevelStake.Validating += new System.ComponentModel.CancelEventHandler(this.txtLevelStake_Validating);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Fixed stake:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gcVirtualBank
            // 
            this.gcVirtualBank.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcVirtualBank.Appearance.Options.UseBackColor = true;
            this.gcVirtualBank.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gcVirtualBank.AppearanceCaption.Options.UseFont = true;
            this.gcVirtualBank.Controls.Add(this.txtInitialBank);
            this.gcVirtualBank.Controls.Add(this.btnResetBank);
            this.gcVirtualBank.Controls.Add(this.label15);
            this.gcVirtualBank.Controls.Add(this.chkVirtualBank);
            this.gcVirtualBank.Location = new System.Drawing.Point(6, 7);
            this.gcVirtualBank.Name = "gcVirtualBank";
            this.gcVirtualBank.Size = new System.Drawing.Size(207, 93);
            this.gcVirtualBank.TabIndex = 28;
            this.gcVirtualBank.Text = "Virtual Bank";
            // 
            // txtInitialBank
            // 
            this.txtInitialBank.EditValue = "500.00";
            this.txtInitialBank.Location = new System.Drawing.Point(84, 42);
            this.txtInitialBank.Name = "txtInitialBank";
            this.txtInitialBank.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtInitialBank.Properties.Appearance.Options.UseBackColor = true;
            this.txtInitialBank.Properties.Appearance.Options.UseTextOptions = true;
            this.txtInitialBank.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtInitialBank.Size = new System.Drawing.Size(61, 20);
            this.txtInitialBank.TabIndex = 28;
            this.txtInitialBank.Validating += new System.ComponentModel.CancelEventHandler(this.txtInitialBank_Validating);
            // 
            // btnResetBank
            // 
            this.btnResetBank.Location = new System.Drawing.Point(127, 65);
            this.btnResetBank.Name = "btnResetBank";
            this.btnResetBank.Size = new System.Drawing.Size(75, 23);
            this.btnResetBank.TabIndex = 27;
            this.btnResetBank.Text = "Reset Bank";
            this.btnResetBank.Click += new System.EventHandler(this.btnResetBank_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(11, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 13);
            this.label15.TabIndex = 26;
            this.label15.Text = "Starting bank:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkVirtualBank
            // 
            this.chkVirtualBank.Location = new System.Drawing.Point(12, 22);
            this.chkVirtualBank.Name = "chkVirtualBank";
            this.chkVirtualBank.Properties.Caption = "Use virtual bank for this system";
            this.chkVirtualBank.Size = new System.Drawing.Size(176, 19);
            this.chkVirtualBank.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(219, 31);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(219, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 30;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SystemStakePlanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 224);
            this.Controls.Add(this.gcStaking);
            this.Controls.Add(this.gcVirtualBank);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.ssStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemStakePlanForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Stake Plans";
            this.Load += new System.EventHandler(this.SystemStakePlanForm_Load);
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcStaking)).EndInit();
            this.gcStaking.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panNonRecovery)).EndInit();
            this.panNonRecovery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcLevel)).EndInit();
            this.gcLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLevelStake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVirtualBank)).EndInit();
            this.gcVirtualBank.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialBank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVirtualBank.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// InitializeComponent creates and lays out these controls. The handlers read
        /// txtInitialBank, txtLevelStake and chkVirtualBank and report errors through slStatus.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripStatusLabel slStatus;
        private DevExpress.XtraEditors.GroupControl gcStaking;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.GroupControl gcLevel;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.GroupControl gcVirtualBank;
        private DevExpress.XtraEditors.SimpleButton btnResetBank;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.CheckEdit chkVirtualBank;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.PanelControl panNonRecovery;
        private DevExpress.XtraEditors.TextEdit txtInitialBank;
        private DevExpress.XtraEditors.TextEdit txtLevelStake;
    }
}
