using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVEFEN.Utils;
using Newtonsoft.Json;

namespace ProformLive
{
    /// <summary>
    /// Dialog listing the saved systems read from the database, with a tick for each system whose
    /// qualifiers are used. The plug-in sets the public fields before ShowDialog and reads
    /// CurrentSystems and SelectedSystems after OK.
    /// </summary>
    public class ProformLiveConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public string ConnectionString;
        public List<string> CurrentSystems;
        public List<string> SelectedSystems;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private Label label2;
        private TextBox txtConnectionString;
        private CheckedListBox clbSystems;

        public ProformLiveConfig()
        {
            InitializeComponent();
        }

        private void ProformLiveConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Runs before the form closes, since btnSave's DialogResult is OK. Cancel skips it and
            // leaves SelectedSystems as LoadConfig set it.
            SelectedSystems = new List<string>();
            foreach (object item in clbSystems.CheckedItems)
            {
                SelectedSystems.Add(item.ToString());
            }
        }

        #region Private methods
        private void LoadConfig()
        {
            // The first field is the JSON list of selected systems, as Initialise reads it; a
            // blank or unreadable one keeps the plug-in's list.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            // Split always returns at least one element, so p[0] exists even with no '|'.
            if (p[0].Trim() != string.Empty)
            {
                try
                {
                    // The ?? keeps the list when the field is the JSON literal null.
                    SelectedSystems = JsonConvert.DeserializeObject<List<string>>(p[0].Trim()) ?? SelectedSystems;
                }
                catch { }
            }
            // After this both lists are non-null, which the loop below needs.
            if (CurrentSystems == null) CurrentSystems = new List<string>();
            if (SelectedSystems == null) SelectedSystems = new List<string>();

            txtConnectionString.Text = ConnectionString;
            clbSystems.Items.Clear();
            foreach (string system in CurrentSystems)
            {
                // Ticked only on an exact, case-sensitive match. A selected name not in
                // CurrentSystems gets no row, so Save, which rebuilds from the ticks, leaves it
                // out.
                clbSystems.Items.Add(system, SelectedSystems.Contains(system));
            }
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
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.clbSystems = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Database:";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(80, 12);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.ReadOnly = true;
            this.txtConnectionString.Size = new System.Drawing.Size(300, 20);
            this.txtConnectionString.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Systems:";
            // 
            // clbSystems
            // 
            this.clbSystems.CheckOnClick = true;
            this.clbSystems.Location = new System.Drawing.Point(80, 41);
            this.clbSystems.Name = "clbSystems";
            this.clbSystems.Size = new System.Drawing.Size(300, 184);
            this.clbSystems.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(305, 235);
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
            this.btnCancel.Location = new System.Drawing.Point(15, 235);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ProformLiveConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(396, 270);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clbSystems);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProformLiveConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proform Live";
            this.Load += new System.EventHandler(this.ProformLiveConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
