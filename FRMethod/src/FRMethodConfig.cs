using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace FRMethod
{
    /// <summary>
    /// Dialog for the favourite's odds range and the field size up to which the 2nd favourites are
    /// backed too. The plug-in sets the public fields before ShowDialog and reads them after OK.
    /// </summary>
    public class FRMethodConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public double MinOdds;
        public double MaxOdds;
        public double MaxRunners;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtMinOdds;
        private TextBox txtMaxOdds;
        private NumericUpDown spinMaxRunners;

        public FRMethodConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load runs when ShowDialog shows the form, after the plug-in has set the public fields,
        /// so LoadConfig sees their values.
        /// </summary>
        private void FRMethodConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Unreadable odds fall back to the plug-in's defaults of 1.6 and 4.6.
            MinOdds = Utils.GetDouble(txtMinOdds.Text.Trim(), 1.6);
            MaxOdds = Utils.GetDouble(txtMaxOdds.Text.Trim(), 4.6);
            // The spinner's own limits keep this between 1 and 50, so a saved field size never
            // leaves that range.
            MaxRunners = (double)spinMaxRunners.Value;
        }

        #region Private methods
        private void LoadConfig()
        {
            // Parameters with fewer than three fields leave the plug-in's values in place.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length >= 3)
            {
                MinOdds = Utils.GetDouble(p[0].Trim(), 1.6);
                MaxOdds = Utils.GetDouble(p[1].Trim(), 4.6);
                // Read as a whole number with a default of 10, the same as the spinner's initial
                // value.
                MaxRunners = Utils.GetInt(p[2].Trim(), 10);
            }

            // For example, 1.6 is shown as "1.60".
            txtMinOdds.Text = MinOdds.ToString("F2");
            txtMaxOdds.Text = MaxOdds.ToString("F2");
            // NumericUpDown throws outside its 1..50 limits.
            spinMaxRunners.Value = (decimal)Math.Max(1, Math.Min(50, MaxRunners));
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
            this.label3 = new System.Windows.Forms.Label();
            this.txtMinOdds = new System.Windows.Forms.TextBox();
            this.txtMaxOdds = new System.Windows.Forms.TextBox();
            this.spinMaxRunners = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxRunners)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Min fav odds:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Max fav odds:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Back 1st/2nd favs up to runners:";
            // 
            // txtMinOdds
            // 
            this.txtMinOdds.Location = new System.Drawing.Point(180, 12);
            this.txtMinOdds.Name = "txtMinOdds";
            this.txtMinOdds.Size = new System.Drawing.Size(60, 20);
            this.txtMinOdds.TabIndex = 0;
            // 
            // txtMaxOdds
            // 
            this.txtMaxOdds.Location = new System.Drawing.Point(180, 38);
            this.txtMaxOdds.Name = "txtMaxOdds";
            this.txtMaxOdds.Size = new System.Drawing.Size(60, 20);
            this.txtMaxOdds.TabIndex = 1;
            // 
            // spinMaxRunners
            // 
            this.spinMaxRunners.Location = new System.Drawing.Point(180, 64);
            this.spinMaxRunners.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMaxRunners.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaxRunners.Name = "spinMaxRunners";
            this.spinMaxRunners.Size = new System.Drawing.Size(60, 20);
            this.spinMaxRunners.TabIndex = 2;
            this.spinMaxRunners.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(165, 100);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(15, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FRMethodConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 135);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMinOdds);
            this.Controls.Add(this.txtMaxOdds);
            this.Controls.Add(this.spinMaxRunners);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRMethodConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FR Method";
            this.Load += new System.EventHandler(this.FRMethodConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxRunners)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
