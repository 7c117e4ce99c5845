/*
 * Dialog that edits the plugin's selection count range, its maximum combined odds, its combining
 * method and its BSP flag. The caller fills the public fields and PluginParams before ShowDialog.
 * On Load, LoadConfig re-parses PluginParams when it has at least four parts and fills the
 * controls. Save's click handler copies the controls back into the public fields, which the caller
 * reads after OK. Validating handlers keep invalid text from leaving its box: selection counts
 * must be whole numbers from 0 to 50, and max combined odds must be 0 or from 1.01 to 1000.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace UpToMaxCombinedOdds
{
    public class UpToMaxCombinedOddsConfig : Form
    {
        private IContainer components;
        private GroupBox grpOptions;
        private Button btnSave;
        private Button btnCancel;
        private TextBox txtMaxCombinedOdds;
        private Label label1;
        private Label label5;
        private TextBox txtMinSelections;
        private Label label6;
        private Label label7;
        private TextBox txtMaxSelections;

        /// <summary>
        /// These fields are exchanged with the plugin, which sets them before ShowDialog and reads
        /// them back after OK; OddsMethod uses 0 for added, 1 for normalised and 2 for multiplied.
        /// </summary>
        public string TabName = string.Empty;
        public string PluginParams = string.Empty;
        public int MinSelections = 0;
        public int MaxSelections = 0;
        public double MaxOdds = 0;
        public bool UseBSP = false;
        public int OddsMethod = 0;
        private Label label4;
        private RadioButton radioButton2;
        private Label label3;
        private Label label2;
        private RadioButton radioButton1;
        private RadioButton rbNormalOdds;
        private CheckBox chkUseBSP;

        public UpToMaxCombinedOddsConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form first loads, after the caller has set PluginParams.
        /// </summary>
        private void MaxCombinedOddsConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// Runs before the dialog closes with OK, because btnSave's DialogResult is OK; a parse
        /// failure resets every setting to zero or false, and the plugin then saves those values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                this.MinSelections = Convert.ToInt32(this.txtMinSelections.Text);
                this.MaxSelections = Convert.ToInt32(this.txtMaxSelections.Text);
                this.MaxOdds = Convert.ToDouble(this.txtMaxCombinedOdds.Text);
                this.UseBSP = this.chkUseBSP.Checked;
                // The three radio buttons share one group box, so only one of them can be checked
                // and only its assignment applies.
                if (this.rbNormalOdds.Checked)
                {
                    OddsMethod = 0;
                }
                if (this.radioButton1.Checked)
                {
                    OddsMethod = 1;
                }
                if (this.radioButton2.Checked)
                {
                    OddsMethod = 2;
                }
                // Applies the same Min-over-Max correction as the plugin's Initialise, so both
                // paths store a consistent range.
                if (this.MaxSelections < this.MinSelections)
                {
                    this.MaxSelections = this.MinSelections;
                }
            }
            catch
            {
                this.MinSelections = 0;
                this.MaxSelections = 0;
                this.MaxOdds = 0;
                this.OddsMethod = 0;
                this.UseBSP = false;
            }
        }

        private void LoadConfig()
        {
            // Uses the same field order as SaveConfig; with fewer than four parts, the values the
            // caller set on the public fields are shown instead.
            string[] par = Utils.EDCode(this.PluginParams, false).Split('|');
            if (par.Length >= 4)
            {
                try
                {
                    this.MinSelections = Convert.ToInt32(par[0].Trim());
                    this.MaxSelections = Convert.ToInt32(par[1].Trim());
                    this.MaxOdds = Convert.ToDouble(par[2].Trim());
                    this.OddsMethod = Convert.ToInt32(par[3].Trim());
                    
                    if (this.MaxSelections < this.MinSelections)
                    {
                        this.MaxSelections = this.MinSelections;
                    }

                    if (par.Length > 4)
                    {
                        this.UseBSP = Convert.ToBoolean(par[4].Trim());
                    }
                }
                catch
                {
                    this.MaxSelections = 0;
                    this.MaxOdds = 0;
                    this.UseBSP = false;
                    this.OddsMethod = 0;
                }
            }
            this.txtMinSelections.Text = this.MinSelections.ToString("0");
            this.txtMaxSelections.Text = this.MaxSelections.ToString("0");
            // Shows max odds with two decimals, so 7.5 appears as 7.50, matching the validator's
            // format.
            this.txtMaxCombinedOdds.Text = this.MaxOdds.ToString("F2");
            this.chkUseBSP.Checked = this.UseBSP;
            switch (this.OddsMethod)
            {
                case 1:
                    this.radioButton1.Checked = true;
                    break;
                case 2:
                    this.radioButton2.Checked = true;
                    break;
                default:
                    rbNormalOdds.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Rounds to two places before the range check and lets zero through without the check; any
        /// other value outside 1.01 to 1000, or unparsable text, turns the text red and keeps focus
        /// in the box.
        /// </summary>
        private void txtMaxCombinedOdds_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                double temp = Convert.ToDouble(txtMaxCombinedOdds.Text);
                temp = Math.Round(temp, 2, MidpointRounding.AwayFromZero);
                if (temp != 0)
                {
                    if (temp < 1.01 || temp > 1000)
                    {
                        this.txtMaxCombinedOdds.ForeColor = Color.Red;
                        e.Cancel = true;
                        return;
                    }
                }
                this.txtMaxCombinedOdds.Text = temp.ToString("F2");
                this.txtMaxCombinedOdds.ForeColor = Color.Black;
                e.Cancel = false;
            }
            catch
            {
                this.txtMaxCombinedOdds.ForeColor = Color.Red;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shared by both selection boxes through sender; a non-integer or a value outside 0 to 50
        /// turns red and cancels, and a valid value is rewritten without decimals.
        /// </summary>
        private void txtSelections_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int temp = Convert.ToInt32(((TextBox)sender).Text);
                if (temp < 0 || temp > 50)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = temp.ToString("0");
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

        /// <summary>
        /// Releases the designer components when disposing; the plugin calls Dispose after
        /// ShowDialog returns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires Load, Save's click and the Validating handlers, and sets
        /// Save and Cancel as the Enter and Escape buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpToMaxCombinedOddsConfig));
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbNormalOdds = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMaxCombinedOdds = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMinSelections = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMaxSelections = new System.Windows.Forms.TextBox();
            this.chkUseBSP = new System.Windows.Forms.CheckBox();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.label4);
            this.grpOptions.Controls.Add(this.radioButton2);
            this.grpOptions.Controls.Add(this.label3);
            this.grpOptions.Controls.Add(this.label2);
            this.grpOptions.Controls.Add(this.radioButton1);
            this.grpOptions.Controls.Add(this.rbNormalOdds);
            this.grpOptions.Location = new System.Drawing.Point(13, 81);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(199, 135);
            this.grpOptions.TabIndex = 10;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(167, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "sum = (odds1 - 1) x (odds2 - 1) + 1";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(6, 84);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(114, 17);
            this.radioButton2.TabIndex = 8;
            this.radioButton2.Text = "Odds are multiplied";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "sum = (odds1 - 1) + (odds2 - 1) + 1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "sum = odds1 + odds2";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 52);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(121, 17);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.Text = "Odds are normalised";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // rbNormalOdds
            // 
            this.rbNormalOdds.AutoSize = true;
            this.rbNormalOdds.Checked = true;
            this.rbNormalOdds.Location = new System.Drawing.Point(6, 19);
            this.rbNormalOdds.Name = "rbNormalOdds";
            this.rbNormalOdds.Size = new System.Drawing.Size(101, 17);
            this.rbNormalOdds.TabIndex = 4;
            this.rbNormalOdds.TabStop = true;
            this.rbNormalOdds.Text = "Odds are added";
            this.rbNormalOdds.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(137, 226);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtMaxCombinedOdds
            // 
            this.txtMaxCombinedOdds.Location = new System.Drawing.Point(120, 31);
            this.txtMaxCombinedOdds.Name = "txtMaxCombinedOdds";
            this.txtMaxCombinedOdds.Size = new System.Drawing.Size(92, 20);
            this.txtMaxCombinedOdds.TabIndex = 7;
            this.txtMaxCombinedOdds.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxCombinedOdds_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Max combined odds:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Selections";
            // 
            // txtMinSelections
            // 
            this.txtMinSelections.Location = new System.Drawing.Point(120, 12);
            this.txtMinSelections.Name = "txtMinSelections";
            this.txtMinSelections.Size = new System.Drawing.Size(31, 20);
            this.txtMinSelections.TabIndex = 1;
            this.txtMinSelections.Validating += new System.ComponentModel.CancelEventHandler(this.txtSelections_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(93, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Min:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(151, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Max:";
            // 
            // txtMaxSelections
            // 
            this.txtMaxSelections.Location = new System.Drawing.Point(181, 12);
            this.txtMaxSelections.Name = "txtMaxSelections";
            this.txtMaxSelections.Size = new System.Drawing.Size(31, 20);
            this.txtMaxSelections.TabIndex = 13;
            this.txtMaxSelections.Validating += new System.ComponentModel.CancelEventHandler(this.txtSelections_Validating);
            // 
            // chkUseBSP
            // 
            this.chkUseBSP.AutoSize = true;
            this.chkUseBSP.Location = new System.Drawing.Point(120, 54);
            this.chkUseBSP.Name = "chkUseBSP";
            this.chkUseBSP.Size = new System.Drawing.Size(73, 17);
            this.chkUseBSP.TabIndex = 15;
            this.chkUseBSP.Text = "BSP odds";
            this.chkUseBSP.UseVisualStyleBackColor = true;
            // 
            // UpToMaxCombinedOddsConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(225, 261);
            this.ControlBox = false;
            this.Controls.Add(this.chkUseBSP);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMaxSelections);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtMinSelections);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtMaxCombinedOdds);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpToMaxCombinedOddsConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Up To Max Combined Odds";
            this.Load += new System.EventHandler(this.MaxCombinedOddsConfig_Load);
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
