using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LanmeRo
{
    /// <summary>
    /// Dialog for the member's user name and password. The plug-in sets the public fields before
    /// ShowDialog and reads them after OK.
    /// </summary>
    public class LanmeRoConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public string GARRERIAUsername;
        public string GARRERIAPassword;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private Label label2;
        private TextBox txtUsername;
        private TextBox txtPassword;

        public LanmeRoConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load runs after the plug-in has set the public fields, so LoadConfig sees their values.
        /// </summary>
        private void LanmeRoConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// Runs before ShowDialog returns OK, so the plug-in reads the trimmed values. Pressing
        /// Enter triggers it too, through AcceptButton.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            GARRERIAUsername = txtUsername.Text.Trim();
            // Trimmed the same way Initialise trims, so saved and reloaded values match.
            GARRERIAPassword = txtPassword.Text.Trim();
        }

        #region Private methods
        private void LoadConfig()
        {
            // The same "username|password" layout Initialise reads; anything else keeps the
            // plug-in's values.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length == 2)
            {
                GARRERIAUsername = p[0].Trim();
                GARRERIAPassword = p[1].Trim();
            }

            txtUsername.Text = GARRERIAUsername;
            txtPassword.Text = GARRERIAPassword;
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
            this.label2 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Username:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Password:";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(90, 12);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(150, 20);
            this.txtUsername.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(90, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(165, 72);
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
            this.btnCancel.Location = new System.Drawing.Point(15, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LanmeRoConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 107);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LanmeRoConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LanmeRo";
            this.Load += new System.EventHandler(this.LanmeRoConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
