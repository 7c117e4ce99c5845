using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace RaceSelectionsFromFile
{
    /// <summary>
    /// Dialog for the tips file and how its lines are read. The plug-in sets the public fields
    /// before ShowDialog and reads them after OK.
    /// </summary>
    public class RaceSelectionsFromFileConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public string TipsFile;
        public bool ShortFormat;
        public bool AdjustTimes;
        public bool UKTime;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private TextBox txtTipsFile;
        private CheckBox chkShortFormat;
        private CheckBox chkAdjustTimes;
        private CheckBox chkUKTime;

        public RaceSelectionsFromFileConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when ShowDialog first shows the form, so the public fields the caller set are
        /// already in place here.
        /// </summary>
        private void RaceSelectionsFromFileConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Runs before the OK result closes the form. On Cancel this handler is skipped, and
            // the fields keep the values the caller passed in.
            TipsFile = txtTipsFile.Text.Trim();
            ShortFormat = chkShortFormat.Checked;
            AdjustTimes = chkAdjustTimes.Checked;
            UKTime = chkUKTime.Checked;
        }

        #region Private methods
        private void LoadConfig()
        {
            // "file|adjustTimes|shortFormat|ukTime" as Initialise reads it; with fewer than two
            // fields or a blank file name the plug-in's values stay.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length >= 2 && p[0].Trim() != string.Empty)
            {
                TipsFile = p[0].Trim();
                AdjustTimes = Utils.GetBoolean(p[1].Trim(), false);
                // The length test comes first, so a missing third or fourth field gives false
                // instead of an index error.
                ShortFormat = p.Length > 2 && Utils.GetBoolean(p[2].Trim(), false);
                UKTime = p.Length > 3 && Utils.GetBoolean(p[3].Trim(), false);
            }

            txtTipsFile.Text = TipsFile;
            chkShortFormat.Checked = ShortFormat;
            chkAdjustTimes.Checked = AdjustTimes;
            chkUKTime.Checked = UKTime;
        }
        #endregion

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
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTipsFile = new System.Windows.Forms.TextBox();
            this.chkShortFormat = new System.Windows.Forms.CheckBox();
            this.chkAdjustTimes = new System.Windows.Forms.CheckBox();
            this.chkUKTime = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Tips file:";
            // 
            // txtTipsFile
            // 
            this.txtTipsFile.Location = new System.Drawing.Point(75, 12);
            this.txtTipsFile.Name = "txtTipsFile";
            this.txtTipsFile.Size = new System.Drawing.Size(360, 20);
            this.txtTipsFile.TabIndex = 0;
            // 
            // chkShortFormat
            // 
            this.chkShortFormat.AutoSize = true;
            this.chkShortFormat.Location = new System.Drawing.Point(15, 40);
            this.chkShortFormat.Name = "chkShortFormat";
            this.chkShortFormat.TabIndex = 1;
            this.chkShortFormat.Text = "Short format";
            this.chkShortFormat.UseVisualStyleBackColor = true;
            // 
            // chkAdjustTimes
            // 
            this.chkAdjustTimes.AutoSize = true;
            this.chkAdjustTimes.Location = new System.Drawing.Point(15, 63);
            this.chkAdjustTimes.Name = "chkAdjustTimes";
            this.chkAdjustTimes.TabIndex = 2;
            this.chkAdjustTimes.Text = "Adjust times";
            this.chkAdjustTimes.UseVisualStyleBackColor = true;
            // 
            // chkUKTime
            // 
            this.chkUKTime.AutoSize = true;
            this.chkUKTime.Location = new System.Drawing.Point(15, 86);
            this.chkUKTime.Name = "chkUKTime";
            this.chkUKTime.TabIndex = 3;
            this.chkUKTime.Text = "Times are UK time";
            this.chkUKTime.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(360, 115);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(15, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // RaceSelectionsFromFileConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 150);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTipsFile);
            this.Controls.Add(this.chkShortFormat);
            this.Controls.Add(this.chkAdjustTimes);
            this.Controls.Add(this.chkUKTime);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RaceSelectionsFromFileConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Race Selections From File";
            this.Load += new System.EventHandler(this.RaceSelectionsFromFileConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
