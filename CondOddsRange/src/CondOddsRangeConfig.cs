using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace CondOddsRange
{
    /// <summary>
    /// Dialog for the odds range used with one, two or three selected runners and the odds type.
    /// The plug-in sets the public fields before ShowDialog and reads them back unless
    /// WasCancelled.
    /// </summary>
    public class CondOddsRangeConfig : Form
    {
        public string TabName;
        /// <summary>
        /// Holds the encoded settings. LoadConfig decodes them on load, and seven fields there
        /// overwrite the odds values set before ShowDialog.
        /// </summary>
        public string PluginParams;
        public double MinOdds1;
        public double MaxOdds1;
        public double MinOdds2;
        public double MaxOdds2;
        public double MinOdds3;
        public double MaxOdds3;
        public int OddsType;
        // Stays true unless Save is pressed, so closing the dialog any other way cancels it.
        public bool WasCancelled = true;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox txtMinOdds1;
        private TextBox txtMaxOdds1;
        private TextBox txtMinOdds2;
        private TextBox txtMaxOdds2;
        private TextBox txtMinOdds3;
        private TextBox txtMaxOdds3;
        private ComboBox cbOddsType;

        public CondOddsRangeConfig()
        {
            InitializeComponent();
        }

        private void CondOddsRangeConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// Save's DialogResult closes the dialog after this handler runs, so the fields below are
        /// set before ShowDialog returns.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Text that does not parse falls back to the same defaults Initialise uses.
            MinOdds1 = Utils.GetDouble(txtMinOdds1.Text.Trim(), 1.01);
            MaxOdds1 = Utils.GetDouble(txtMaxOdds1.Text.Trim(), 1000);
            MinOdds2 = Utils.GetDouble(txtMinOdds2.Text.Trim(), 1.01);
            MaxOdds2 = Utils.GetDouble(txtMaxOdds2.Text.Trim(), 1000);
            MinOdds3 = Utils.GetDouble(txtMinOdds3.Text.Trim(), 1.01);
            MaxOdds3 = Utils.GetDouble(txtMaxOdds3.Text.Trim(), 1000);
            // This is always 0 or 1, because LoadConfig always selects an item and the
            // DropDownList style allows no other entry.
            OddsType = cbOddsType.SelectedIndex;
            WasCancelled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            WasCancelled = true;
        }

        #region Private methods
        private void LoadConfig()
        {
            // Parameters that do not decode to seven fields leave the plug-in's values in place.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length == 7)
            {
                MinOdds1 = Utils.GetDouble(p[0].Trim(), 1.01);
                MaxOdds1 = Utils.GetDouble(p[1].Trim(), 1000);
                MinOdds2 = Utils.GetDouble(p[2].Trim(), 1.01);
                MaxOdds2 = Utils.GetDouble(p[3].Trim(), 1000);
                MinOdds3 = Utils.GetDouble(p[4].Trim(), 1.01);
                MaxOdds3 = Utils.GetDouble(p[5].Trim(), 1000);
                OddsType = Utils.GetInt(p[6].Trim(), 0);
            }

            // F2 shows two decimals, so a value with more is displayed rounded, and pressing Save
            // stores the rounded text.
            txtMinOdds1.Text = MinOdds1.ToString("F2");
            txtMaxOdds1.Text = MaxOdds1.ToString("F2");
            txtMinOdds2.Text = MinOdds2.ToString("F2");
            txtMaxOdds2.Text = MaxOdds2.ToString("F2");
            txtMinOdds3.Text = MinOdds3.ToString("F2");
            txtMaxOdds3.Text = MaxOdds3.ToString("F2");
            // 0 is the Betfair price, 1 the BSP; other values show as Betfair price.
            cbOddsType.SelectedIndex = (OddsType == 1) ? 1 : 0;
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

        /// <summary>
        /// Enter presses Save and Escape presses Cancel. With no control box, those two buttons are
        /// the usual way to close.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMinOdds1 = new System.Windows.Forms.TextBox();
            this.txtMaxOdds1 = new System.Windows.Forms.TextBox();
            this.txtMinOdds2 = new System.Windows.Forms.TextBox();
            this.txtMaxOdds2 = new System.Windows.Forms.TextBox();
            this.txtMinOdds3 = new System.Windows.Forms.TextBox();
            this.txtMaxOdds3 = new System.Windows.Forms.TextBox();
            this.cbOddsType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(110, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Min odds";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 9);
            this.label2.Name = "label2";
            this.label2.Text = "Max odds";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 32);
            this.label3.Name = "label3";
            this.label3.Text = "1 selection:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 58);
            this.label4.Name = "label4";
            this.label4.Text = "2 selections:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 84);
            this.label5.Name = "label5";
            this.label5.Text = "3 selections:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 113);
            this.label6.Name = "label6";
            this.label6.Text = "Odds type:";
            // 
            // txtMinOdds1
            // 
            this.txtMinOdds1.Location = new System.Drawing.Point(110, 29);
            this.txtMinOdds1.Name = "txtMinOdds1";
            this.txtMinOdds1.Size = new System.Drawing.Size(60, 20);
            this.txtMinOdds1.TabIndex = 0;
            // 
            // txtMaxOdds1
            // 
            this.txtMaxOdds1.Location = new System.Drawing.Point(180, 29);
            this.txtMaxOdds1.Name = "txtMaxOdds1";
            this.txtMaxOdds1.Size = new System.Drawing.Size(60, 20);
            this.txtMaxOdds1.TabIndex = 1;
            // 
            // txtMinOdds2
            // 
            this.txtMinOdds2.Location = new System.Drawing.Point(110, 55);
            this.txtMinOdds2.Name = "txtMinOdds2";
            this.txtMinOdds2.Size = new System.Drawing.Size(60, 20);
            this.txtMinOdds2.TabIndex = 2;
            // 
            // txtMaxOdds2
            // 
            this.txtMaxOdds2.Location = new System.Drawing.Point(180, 55);
            this.txtMaxOdds2.Name = "txtMaxOdds2";
            this.txtMaxOdds2.Size = new System.Drawing.Size(60, 20);
            this.txtMaxOdds2.TabIndex = 3;
            // 
            // txtMinOdds3
            // 
            this.txtMinOdds3.Location = new System.Drawing.Point(110, 81);
            this.txtMinOdds3.Name = "txtMinOdds3";
            this.txtMinOdds3.Size = new System.Drawing.Size(60, 20);
            this.txtMinOdds3.TabIndex = 4;
            // 
            // txtMaxOdds3
            // 
            this.txtMaxOdds3.Location = new System.Drawing.Point(180, 81);
            this.txtMaxOdds3.Name = "txtMaxOdds3";
            this.txtMaxOdds3.Size = new System.Drawing.Size(60, 20);
            this.txtMaxOdds3.TabIndex = 5;
            // 
            // cbOddsType
            // 
            this.cbOddsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOddsType.Items.AddRange(new object[] {
            "Betfair price",
            "BSP"});
            this.cbOddsType.Location = new System.Drawing.Point(110, 110);
            this.cbOddsType.Name = "cbOddsType";
            this.cbOddsType.Size = new System.Drawing.Size(130, 21);
            this.cbOddsType.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(165, 145);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(15, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CondOddsRangeConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 180);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtMinOdds1);
            this.Controls.Add(this.txtMaxOdds1);
            this.Controls.Add(this.txtMinOdds2);
            this.Controls.Add(this.txtMaxOdds2);
            this.Controls.Add(this.txtMinOdds3);
            this.Controls.Add(this.txtMaxOdds3);
            this.Controls.Add(this.cbOddsType);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CondOddsRangeConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conditional Odds Range";
            this.Load += new System.EventHandler(this.CondOddsRangeConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
