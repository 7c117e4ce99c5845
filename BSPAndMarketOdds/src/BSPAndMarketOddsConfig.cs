/*
 * Edits the plugin settings in a modal dialog. The caller sets the public fields and PluginParams,
 * shows the form, and reads the fields back after Save. On Load, LoadConfig re-parses PluginParams
 * if it has six fields and writes the values into the controls as two-decimal text. Save's Click
 * handler copies the controls back into the fields before ShowDialog returns OK. The Validating
 * handler rounds each odds box and keeps focus there while its text is negative or unparseable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace BSPAndMarketOdds
{
    public class BSPAndMarketOddsConfig : Form
    {
        public string TabName;
        /// <summary>
        /// Read only by LoadConfig on Load.
        /// </summary>
        public string PluginParams;

        public bool CheckBSPOdds = true;
        public double MinBSPOdds;
        public double MaxBSPOdds;
        public bool CheckMarketOdds = true;
        public double MinMarketOdds;
        public double MaxMarketOdds;

        public BSPAndMarketOddsConfig()
        {
            InitializeComponent();
        }

        private void BSPAndMarketOddsConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        #region Button handlers
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Runs before ShowDialog returns OK, so the caller sees these values. Text that won't
            // parse becomes 0, which the plugin treats as no bound.
            CheckBSPOdds   = chkBSP.Checked;
            MinBSPOdds     = GetDouble(txtMinBSPOdds.Text, 0);
            MaxBSPOdds     = GetDouble(txtMaxBSPOdds.Text, 0);

            CheckMarketOdds= chkMarket.Checked;
            MinMarketOdds  = GetDouble(txtMinMarketOdds.Text, 0);
            MaxMarketOdds  = GetDouble(txtMaxMarketOdds.Text, 0);
        }

        private double GetDouble(string input, double defaultValue)
        {
            double value = defaultValue;
            // TryParse sets value to 0 when it fails, so defaultValue is returned explicitly. For
            // example, "abc" gives 0 and "2.50" gives 2.5.
            if (!double.TryParse(input, out value))
            {
                return defaultValue;
            }
            
            return value;
        }
        #endregion

        private void LoadConfig()
        {
            // Any other count, including the four-field format, keeps the values the caller
            // assigned.
            var values = Utils.EDCode(PluginParams, false).Split('|');
            if (values.Length == 6)
            {
                // Flag text that isn't a bool falls back to true, the same as the field defaults.
                try {CheckBSPOdds = Convert.ToBoolean(values[0]);}
                catch {CheckBSPOdds = true;}
                MinBSPOdds = GetDouble(values[1].Trim(), 0);
                MaxBSPOdds = GetDouble(values[2].Trim(), 0);

                try {CheckMarketOdds = Convert.ToBoolean(values[3]);}
                catch {CheckMarketOdds = true;}
                MinMarketOdds = GetDouble(values[4].Trim(), 0);
                MaxMarketOdds = GetDouble(values[5].Trim(), 0);
            }

            // CheckedChanged fires only when the value differs from the designer's initial true,
            // and that is the only way a group box gets disabled.
            chkBSP.Checked = CheckBSPOdds;
            txtMinBSPOdds.Text = MinBSPOdds.ToString("F2");
            txtMaxBSPOdds.Text = MaxBSPOdds.ToString("F2");

            chkMarket.Checked = CheckMarketOdds;
            txtMinMarketOdds.Text = MinMarketOdds.ToString("F2");
            txtMaxMarketOdds.Text = MaxMarketOdds.ToString("F2");
        }

        #region Event handlers
        private void Odds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double dOdds = Convert.ToDouble(((TextBox)sender).Text);
                // Rounds to two places away from zero, so 2.345 becomes 2.35 and is shown as
                // "2.35".
                dOdds = Math.Round(dOdds, 2, MidpointRounding.AwayFromZero);
                
                if(dOdds < 0)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = dOdds.ToString("F2");
                    ((TextBox)sender).ForeColor = Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                ((TextBox)sender).ForeColor = Color.Red;
                e.Cancel = true;
            }
        }

        private void chkPlace_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to chkMarket. Disabling the group only greys the boxes and leaves their values
            // to be saved.
            grpMarket.Enabled = chkMarket.Checked;
        }

        private void chkWin_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to chkBSP. Its state becomes CheckBSPOdds on Save.
            grpBSP.Enabled = chkBSP.Checked;
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components;
        private Label label1;
        private Label label2;
        private TextBox txtMinBSPOdds;
        private TextBox txtMaxBSPOdds;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox grpBSP;
        private GroupBox grpMarket;
        private TextBox txtMaxMarketOdds;
        private Label label3;
        private Label label4;
        private TextBox txtMinMarketOdds;
        private CheckBox chkBSP;
        private CheckBox chkMarket;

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
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtMinBSPOdds = new TextBox();
            this.txtMaxBSPOdds = new TextBox();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.grpBSP = new GroupBox();
            this.grpMarket = new GroupBox();
            this.txtMaxMarketOdds = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtMinMarketOdds = new TextBox();
            this.chkBSP = new CheckBox();
            this.chkMarket = new CheckBox();
            this.grpBSP.SuspendLayout();
            this.grpMarket.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new Size(27, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Min:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(127, 31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Max:";
            // 
            // txtMinBSPOdds
            // 
            this.txtMinBSPOdds.Location = new Point(41, 28);
            this.txtMinBSPOdds.Name = "txtMinBSPOdds";
            this.txtMinBSPOdds.Size = new Size(70, 20);
            this.txtMinBSPOdds.TabIndex = 2;
            this.txtMinBSPOdds.Validating += new CancelEventHandler(this.Odds_Validating);
            // 
            // txtMaxBSPOdds
            // 
            this.txtMaxBSPOdds.Location = new Point(159, 28);
            this.txtMaxBSPOdds.Name = "txtMaxBSPOdds";
            this.txtMaxBSPOdds.Size = new Size(70, 20);
            this.txtMaxBSPOdds.TabIndex = 3;
            this.txtMaxBSPOdds.Validating += new CancelEventHandler(this.Odds_Validating);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(12, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.Location = new Point(182, 194);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // grpBSP
            // 
            this.grpBSP.Controls.Add(this.txtMaxBSPOdds);
            this.grpBSP.Controls.Add(this.label1);
            this.grpBSP.Controls.Add(this.label2);
            this.grpBSP.Controls.Add(this.txtMinBSPOdds);
            this.grpBSP.Location = new Point(12, 35);
            this.grpBSP.Name = "grpBSP";
            this.grpBSP.Size = new Size(245, 63);
            this.grpBSP.TabIndex = 20;
            this.grpBSP.TabStop = false;
            this.grpBSP.Text = "BSP Odds";
            // 
            // grpMarket
            // 
            this.grpMarket.Controls.Add(this.txtMaxMarketOdds);
            this.grpMarket.Controls.Add(this.label3);
            this.grpMarket.Controls.Add(this.label4);
            this.grpMarket.Controls.Add(this.txtMinMarketOdds);
            this.grpMarket.Location = new Point(12, 123);
            this.grpMarket.Name = "grpMarket";
            this.grpMarket.Size = new Size(245, 63);
            this.grpMarket.TabIndex = 21;
            this.grpMarket.TabStop = false;
            this.grpMarket.Text = "Market Odds";
            // 
            // txtMaxMarketOdds
            // 
            this.txtMaxMarketOdds.Location = new Point(159, 28);
            this.txtMaxMarketOdds.Name = "txtMaxMarketOdds";
            this.txtMaxMarketOdds.Size = new Size(70, 20);
            this.txtMaxMarketOdds.TabIndex = 3;
            this.txtMaxMarketOdds.Validating += new CancelEventHandler(this.Odds_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(27, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Min:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(127, 31);
            this.label4.Name = "label4";
            this.label4.Size = new Size(30, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Max:";
            // 
            // txtMinMarketOdds
            // 
            this.txtMinMarketOdds.Location = new Point(41, 28);
            this.txtMinMarketOdds.Name = "txtMinMarketOdds";
            this.txtMinMarketOdds.Size = new Size(70, 20);
            this.txtMinMarketOdds.TabIndex = 2;
            this.txtMinMarketOdds.Validating += new CancelEventHandler(this.Odds_Validating);
            // 
            // chkBSP
            // 
            this.chkBSP.AutoSize = true;
            this.chkBSP.Checked = true;
            this.chkBSP.CheckState = CheckState.Checked;
            this.chkBSP.Location = new Point(12, 15);
            this.chkBSP.Name = "chkBSP";
            this.chkBSP.Size = new Size(107, 17);
            this.chkBSP.TabIndex = 22;
            this.chkBSP.Text = "Check BSP odds";
            this.chkBSP.UseVisualStyleBackColor = true;
            this.chkBSP.CheckedChanged += new EventHandler(this.chkWin_CheckedChanged);
            // 
            // chkMarket
            // 
            this.chkMarket.AutoSize = true;
            this.chkMarket.Checked = true;
            this.chkMarket.CheckState = CheckState.Checked;
            this.chkMarket.Location = new Point(12, 103);
            this.chkMarket.Name = "chkMarket";
            this.chkMarket.Size = new Size(118, 17);
            this.chkMarket.TabIndex = 23;
            this.chkMarket.Text = "Check market odds";
            this.chkMarket.UseVisualStyleBackColor = true;
            this.chkMarket.CheckedChanged += new EventHandler(this.chkPlace_CheckedChanged);
            // 
            // BSPAndMarketOddsConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(269, 228);
            this.Controls.Add(this.chkMarket);
            this.Controls.Add(this.chkBSP);
            this.Controls.Add(this.grpMarket);
            this.Controls.Add(this.grpBSP);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BSPAndMarketOddsConfig";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "BSP and Market Odds";
            this.Load += new EventHandler(this.BSPAndMarketOddsConfig_Load);
            this.grpBSP.ResumeLayout(false);
            this.grpBSP.PerformLayout();
            this.grpMarket.ResumeLayout(false);
            this.grpMarket.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
