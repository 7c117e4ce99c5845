using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LoadCYMEMEXSelectionsFromURL
{
    /// <summary>
    /// Dialog for the address the tips are downloaded from. The plug-in sets the public fields
    /// before ShowDialog and reads TipsURL after OK.
    /// </summary>
    public class LoadCYMEMEXSelectionsFromURLConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public string TipsURL;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private TextBox txtTipsURL;

        public LoadCYMEMEXSelectionsFromURLConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads, so PluginParams and TipsURL must be set before ShowDialog.
        /// Setting them afterwards does not change the text box.
        /// </summary>
        private void LoadCYMEMEXSelectionsFromURLConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save's DialogResult is OK, so the form closes after this handler. Cancel leaves
            // TipsURL as LoadConfig set it, which may already be the decoded value.
            TipsURL = txtTipsURL.Text.Trim();
        }

        #region Private methods
        private void LoadConfig()
        {
            // Only the first field, the URL, is stored; a blank one keeps the plug-in's value.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p[0].Trim() != string.Empty)
            {
                TipsURL = p[0].Trim();
            }

            txtTipsURL.Text = TipsURL;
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
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(360, 45);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(15, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LoadCYMEMEXSelectionsFromURLConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 80);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTipsURL);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadCYMEMEXSelectionsFromURLConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Selections From URL";
            this.Load += new System.EventHandler(this.LoadCYMEMEXSelectionsFromURLConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
