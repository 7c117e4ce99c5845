/*
 * A modal settings dialog for the plugin. The caller sets PluginParams and the public fields,
 * shows the dialog, and on OK reads MinRank, MaxRank and MinBookValue back. On Load, LoadConfig
 * decodes PluginParams using the same three-field layout as the plugin and fills the two 1–50
 * spinners and the text box, and the Save click copies the controls back into the public fields.
 * The two Validating handlers check a text box's numeric range and colour it red when the value is
 * rejected.
 */
using System;
using MIVEFEN.Utils;

namespace MinBookValue
{
    public class MinBookValueConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// These are exchange fields that the caller sets before ShowDialog and reads after OK.
        /// </summary>
        public string TabName;
        public string PluginParams;
        public int MinRank;
        public int MaxRank;
        public double MinBookValue;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtMinBookValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown spinMinRank;
        private System.Windows.Forms.NumericUpDown spinMaxRank;
        //*********************************************************************************************
        public MinBookValueConfig()
        {
            InitializeComponent();
        }

        //*********************************************************************************************
        private void MinBookValueConfig_Load(object sender, EventArgs e)
        {
            // Load fires when the dialog is first shown, after the caller has set the public
            // fields.
            LoadConfig();
        }

        //*********************************************************************************************
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The spinners already limit both ranks to 1–50, and a MaxRank below MinRank is
                // raised to MinRank, as in Initialise.
                this.MinRank = (int)this.spinMinRank.Value;
                this.MaxRank = (int)this.spinMaxRank.Value;
                this.MinBookValue = Convert.ToDouble(txtMinBookValue.Text);
                if (MaxRank < MinRank) { MaxRank = MinRank; }
            }
            catch 
            {
                // Only unparseable book value text reaches this catch, and it discards the spinner
                // choices too, restoring 1, 50 and 100.
                MinRank = 1;
                MaxRank = 50;
                MinBookValue = 100;
            }
        }

        //*********************************************************************************************
        private void LoadConfig()
        {
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            // If the string does not split into three fields, the values the caller set are shown
            // instead.
            if (p.Length == 3)
            {
                try
                {
                    MinRank       = Convert.ToInt32(p[0].Trim());
                    MaxRank       = Convert.ToInt32(p[1].Trim());
                    MinBookValue  = Convert.ToDouble(p[2].Trim());
                    if(MaxRank<MinRank){MaxRank = MinRank;}
                }
                catch 
                { 
                    MinRank       = 1;
                    MaxRank       = 50;
                    MinBookValue  = 100;
                }
            }

            // Assigning a value outside the spinners' 1–50 range throws
            // ArgumentOutOfRangeException, so both the decoded ranks and the caller's ranks must
            // lie in that range.
            this.spinMinRank.Value = this.MinRank;
            this.spinMaxRank.Value = this.MaxRank;
            this.txtMinBookValue.Text    = MinBookValue.ToString("F2");
        }

        //*********************************************************************************************
        private void txtMaxCombinedOdds_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double Value = Convert.ToDouble(txtMinBookValue.Text);
                // Accepts 0, or a value from 1.01 to 1000 after rounding to two places. For
                // example, 250.456 becomes 250.46 and is rewritten as "250.46", while 1.004 rounds
                // to 1.00 and is rejected.
                Value = Math.Round(Value, 2, MidpointRounding.AwayFromZero);
                if ((Value < 1.01 || Value > 1000) && Value != 0)
                {
                    txtMinBookValue.ForeColor = System.Drawing.Color.Red;
                    // Cancelling the Validating event keeps focus in the box until its text is
                    // valid.
                    e.Cancel = true;
                }
                else
                {
                    txtMinBookValue.Text      = Value.ToString("F2");
                    this.txtMinBookValue.ForeColor = System.Drawing.Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                txtMinBookValue.ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
            }
        }

        //*********************************************************************************************
        private void txtSelections_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Casts the sender to TextBox, so this handler suits only text boxes; it accepts
                // whole numbers from 0 to 50 and rewrites them in plain digit form.
                int n = Convert.ToInt32(((System.Windows.Forms.TextBox)(sender)).Text);
                if (n < 0 || n > 50)
                {
                    ((System.Windows.Forms.TextBox)(sender)).ForeColor = System.Drawing.Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((System.Windows.Forms.TextBox)(sender)).Text = n.ToString("0");
                    ((System.Windows.Forms.TextBox)(sender)).ForeColor = System.Drawing.Color.Black;
                    e.Cancel = false;
                }
            }
            catch
            {
                ((System.Windows.Forms.TextBox)(sender)).ForeColor = System.Drawing.Color.Red;
                e.Cancel = true;
            }
        }

        //*********************************************************************************************
        protected override void Dispose(bool disposing)
        {
            // This is standard designer disposal, and base.Dispose also disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the fixed-size dialog. Save and Cancel carry DialogResult OK and Cancel and are
        /// also the Accept and Cancel buttons, so Enter and Escape close the dialog with those
        /// results. Both spinners run from 1 to 50, starting at 1 and 50, and with ControlBox off
        /// the buttons are the means of closing it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MinBookValueConfig));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMinBookValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.spinMinRank = new System.Windows.Forms.NumericUpDown();
            this.spinMaxRank = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxRank)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(102, 86);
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
            this.btnCancel.Location = new System.Drawing.Point(18, 86);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtMinBookValue
            // 
            this.txtMinBookValue.Location = new System.Drawing.Point(102, 51);
            this.txtMinBookValue.Name = "txtMinBookValue";
            this.txtMinBookValue.Size = new System.Drawing.Size(75, 20);
            this.txtMinBookValue.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Min book value:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Min rank:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Max rank:";
            // 
            // spinMinRank
            // 
            this.spinMinRank.Location = new System.Drawing.Point(102, 13);
            this.spinMinRank.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMinRank.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinRank.Name = "spinMinRank";
            this.spinMinRank.Size = new System.Drawing.Size(44, 20);
            this.spinMinRank.TabIndex = 15;
            this.spinMinRank.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // spinMaxRank
            // 
            this.spinMaxRank.Location = new System.Drawing.Point(102, 32);
            this.spinMaxRank.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMaxRank.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaxRank.Name = "spinMaxRank";
            this.spinMaxRank.Size = new System.Drawing.Size(44, 20);
            this.spinMaxRank.TabIndex = 16;
            this.spinMaxRank.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // MinBookValueConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(194, 123);
            this.ControlBox = false;
            this.Controls.Add(this.spinMaxRank);
            this.Controls.Add(this.spinMinRank);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtMinBookValue);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MinBookValueConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Min Book Value";
            this.Load += new System.EventHandler(this.MinBookValueConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinMinRank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxRank)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
