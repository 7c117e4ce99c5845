using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LoadSelectionsFromURL
{
    /// <summary>
    /// Dialog for the tips address and how its lines are read. The plug-in sets the public fields
    /// before ShowDialog and reads them after OK.
    /// </summary>
    public class LoadSelectionsFromURLConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public string TipsURL;
        public bool ShortData;
        public bool AdjustTimes;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private TextBox txtTipsURL;
        private CheckBox chkShortData;
        private CheckBox chkAdjustTimes;

        public LoadSelectionsFromURLConfig()
        {
            InitializeComponent();
        }

        private void LoadSelectionsFromURLConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the form with OK after this handler runs, so the
            // fields hold the edited, trimmed values when ShowDialog returns.
            TipsURL = txtTipsURL.Text.Trim();
            ShortData = chkShortData.Checked;
            AdjustTimes = chkAdjustTimes.Checked;
        }

        #region Private methods
        private void LoadConfig()
        {
            // "url|shortData|adjustTimes" as Initialise reads it; with fewer than two fields
            // or a blank URL the plug-in's values stay.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length >= 2 && p[0].Trim() != string.Empty)
            {
                TipsURL = p[0].Trim();
                ShortData = Utils.GetBoolean(p[1].Trim(), false);
                AdjustTimes = p.Length > 2 && Utils.GetBoolean(p[2].Trim(), false);
            }

            // LoadConfig overwrites the public fields on load, so even after Cancel they hold the
            // parsed values rather than what the plug-in set. A null TipsURL shows as an empty
            // box.
            txtTipsURL.Text = TipsURL;
            chkShortData.Checked = ShortData;
            chkAdjustTimes.Checked = AdjustTimes;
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
            this.txtTipsURL = new System.Windows.Forms.TextBox();
            this.chkShortData = new System.Windows.Forms.CheckBox();
            this.chkAdjustTimes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Tips URL:";
            // 
            // txtTipsURL
            // 
            this.txtTipsURL.Location = new System.Drawing.Point(75, 12);
            this.txtTipsURL.Name = "txtTipsURL";
            this.txtTipsURL.Size = new System.Drawing.Size(360, 20);
            this.txtTipsURL.TabIndex = 0;
            // 
            // chkShortData
            // 
            this.chkShortData.AutoSize = true;
            this.chkShortData.Location = new System.Drawing.Point(15, 40);
            this.chkShortData.Name = "chkShortData";
            this.chkShortData.TabIndex = 1;
            this.chkShortData.Text = "Short format (date time;course, horse)";
            this.chkShortData.UseVisualStyleBackColor = true;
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
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(360, 92);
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
            this.btnCancel.Location = new System.Drawing.Point(15, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LoadSelectionsFromURLConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 127);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTipsURL);
            this.Controls.Add(this.chkShortData);
            this.Controls.Add(this.chkAdjustTimes);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadSelectionsFromURLConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Selections From URL";
            this.Load += new System.EventHandler(this.LoadSelectionsFromURLConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
