/*
 * Dialog that edits the plugin's four runner-count bands. The caller sets PluginParams and the
 * public band fields, then calls ShowDialog. On Load, LoadConfig parses PluginParams again, fills
 * the fields and pushes them into the spin boxes. Save copies the spin-box values back into the
 * fields and clears WasCancelled, Cancel sets it, and either button closes the form, after which
 * the caller reads the fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace CondNumSelections
{
    public class CondNumSelectionsConfig : Form
    {
        public string TabName;
        public string PluginParams;

        public int Min1;
        public int Max1;
        public int NumSelections1;

        public int Min2;
        public int Max2;
        public int NumSelections2;

        public int Min3;
        public int Max3;
        public int NumSelections3;

        public int Min4;
        public int Max4;
        public int NumSelections4;

        /// <summary>
        /// Read by the caller after ShowDialog. False means the public band fields hold the edited
        /// values.
        /// </summary>
        public bool WasCancelled;

        public CondNumSelectionsConfig()
        {
            InitializeComponent();
        }

        private void CondNumSelectionsConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Value is a decimal, but the spin boxes keep NumericUpDown's default of zero decimal
            // places, so the cast to int drops nothing. The selection-count boxes have no explicit
            // range and take the default 0 to 100. A count of 0 makes the plugin drop every
            // selection for races in that band.
            Min1 = (int)numMin1.Value;
            Max1 = (int)numMax1.Value;
            NumSelections1 = (int)numStopAfter1.Value;

            Min2 = (int)numMin2.Value;
            Max2 = (int)numMax2.Value;
            NumSelections2 = (int)numStopAfter2.Value;

            Min3 = (int)numMin3.Value;
            Max3 = (int)numMax3.Value;
            NumSelections3 = (int)numStopAfter3.Value;

            Min4 = (int)numMin4.Value;
            Max4 = (int)numMax4.Value;
            NumSelections4 = (int)numStopAfter4.Value;

            WasCancelled = false;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            WasCancelled = true;
            Close();
        }

        /// <summary>
        /// Handles 12 fields, 9 fields (band 4 pinned to 50 runners keeping 1), or anything else,
        /// which falls back to the built-in defaults. The Min and Max spin boxes accept only 1 to
        /// 50, and assigning a Value outside a NumericUpDown's range throws
        /// ArgumentOutOfRangeException, so stored runner counts must stay within 1 to 50.
        /// </summary>
        private void LoadConfig()
        {
            string[] Params = Utils.EDCode(PluginParams, false).Split(new char[] { '|' });
            if (Params.Length == 12) // Attempt to load 
            {
                Min1 = GetInt(Params[0].Trim(), 1);
                Max1 = GetInt(Params[1].Trim(), 6);
                NumSelections1 = GetInt(Params[2].Trim(), 2);

                Min2 = GetInt(Params[3].Trim(), 7);
                Max2 = GetInt(Params[4].Trim(), 14);
                NumSelections2 = GetInt(Params[5].Trim(), 3);

                Min3 = GetInt(Params[6].Trim(), 15);
                Max3 = GetInt(Params[7].Trim(), 20);
                NumSelections3 = GetInt(Params[8].Trim(), 4);

                Min4 = GetInt(Params[9].Trim(), 21);
                Max4 = GetInt(Params[10].Trim(), 50);
                NumSelections4 = GetInt(Params[11].Trim(), 5);
            }
            else if (Params.Length == 9) // Attempt to load 
            {
                Min1 = Utils.GetInt(Params[0].Trim(), 1);
                Max1 = Utils.GetInt(Params[1].Trim(), 6);
                NumSelections1 = Utils.GetInt(Params[2].Trim(), 2);

                Min2 = Utils.GetInt(Params[3].Trim(), 7);
                Max2 = Utils.GetInt(Params[4].Trim(), 14);
                NumSelections2 = Utils.GetInt(Params[5].Trim(), 3);

                Min3 = Utils.GetInt(Params[6].Trim(), 15);
                Max3 = Utils.GetInt(Params[7].Trim(), 50);
                NumSelections3 = Utils.GetInt(Params[8].Trim(), 4);

                Min4 = 50;
                Max4 = 50;
                NumSelections4 = 1;
            }
            else
            {
                // Fallback for an empty or malformed string. These values match the spin boxes'
                // designer values and the defaults Initialise passes for each field.
                Min1 = 1;
                Max1 = 6;
                NumSelections1 = 2;

                Min2 = 7;
                Max2 = 14;
                NumSelections2 = 3;

                Min3 = 15;
                Max3 = 20;
                NumSelections3 = 4;

                Min4 = 21;
                Max4 = 50;
                NumSelections4 = 5;
            }

            // Update Config Dialog
            numMin1.Value = Min1;
            numMax1.Value = Max1;
            numStopAfter1.Value = NumSelections1;

            numMin2.Value = Min2;
            numMax2.Value = Max2;
            numStopAfter2.Value = NumSelections2;

            numMin3.Value = Min3;
            numMax3.Value = Max3;
            numStopAfter3.Value = NumSelections3;

            numMin4.Value = Min4;
            numMax4.Value = Max4;
            numStopAfter4.Value = NumSelections4;
        }

        private bool IsValidRange(double minOdds, double maxOdds)
        {
            if (minOdds == 0 && maxOdds == 0)
                return true;

            if (minOdds < 1.01 || minOdds > 1000.0)
                return false;

            if (maxOdds < 1.01 || maxOdds > 1000.0)
                return false;

            if (maxOdds < minOdds)
                return false;

            return true;
        }

        private double GetDouble(string input,
                                 double defaultValue)
        {
            double result = defaultValue;

            if (!double.TryParse(input, out result))
                return defaultValue;

            return result;
        }

        // Convert to int if possible otherwise return default
        private int GetInt(string input,
                           int defaultValue)
        {
            // TryParse sets result to 0 on failure, overwriting this initial value, which is why
            // the default is returned explicitly.
            int result = defaultValue;

            if (!int.TryParse(input, out result))
                return defaultValue;

            return result;
        }

        // Numeric value based on odds captured by users -
        private void txtOdds_Validating(object sender,
                                        System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double d = Convert.ToDouble(((TextBox)sender).Text);
                d = Math.Round(d, 2, MidpointRounding.AwayFromZero);

                if (d < 0.00)   // It's ok to have zero as a value
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else if (d >= 0.01 && d < 1.01) // ..other than that, odds cannot be below 1.01
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else if (d > 1000.0)
                {
                    ((TextBox)sender).ForeColor = Color.Red;
                    e.Cancel = true;
                }
                else
                {
                    ((TextBox)sender).Text = d.ToString("F2");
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four rows of Min, Max and selection-count spin boxes, with Min and Max limited
        /// to 1 to 50 and initial values equal to the default bands. The form has no control box,
        /// which leaves Save and Cancel as the on-screen ways to close it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.numMin1 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numMax1 = new System.Windows.Forms.NumericUpDown();
            this.numStopAfter1 = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.numMin2 = new System.Windows.Forms.NumericUpDown();
            this.numMax2 = new System.Windows.Forms.NumericUpDown();
            this.numStopAfter2 = new System.Windows.Forms.NumericUpDown();
            this.numMin3 = new System.Windows.Forms.NumericUpDown();
            this.numMax3 = new System.Windows.Forms.NumericUpDown();
            this.numStopAfter3 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numStopAfter4 = new System.Windows.Forms.NumericUpDown();
            this.numMax4 = new System.Windows.Forms.NumericUpDown();
            this.numMin4 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numMin1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin4)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(15, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(104, 151);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // numMin1
            // 
            this.numMin1.Location = new System.Drawing.Point(15, 38);
            this.numMin1.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMin1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMin1.Name = "numMin1";
            this.numMin1.Size = new System.Drawing.Size(39, 20);
            this.numMin1.TabIndex = 8;
            this.numMin1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.LightGray;
            this.label15.Location = new System.Drawing.Point(12, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(87, 13);
            this.label15.TabIndex = 9;
            this.label15.Text = "RUNNERS";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 25);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "Min";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(57, 25);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(27, 13);
            this.label17.TabIndex = 11;
            this.label17.Text = "Max";
            // 
            // numMax1
            // 
            this.numMax1.Location = new System.Drawing.Point(60, 38);
            this.numMax1.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMax1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMax1.Name = "numMax1";
            this.numMax1.Size = new System.Drawing.Size(39, 20);
            this.numMax1.TabIndex = 12;
            this.numMax1.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // numStopAfter1
            // 
            this.numStopAfter1.Location = new System.Drawing.Point(124, 38);
            this.numStopAfter1.Name = "numStopAfter1";
            this.numStopAfter1.Size = new System.Drawing.Size(39, 20);
            this.numStopAfter1.TabIndex = 13;
            this.numStopAfter1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.LightGray;
            this.label18.Location = new System.Drawing.Point(105, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(74, 13);
            this.label18.TabIndex = 14;
            this.label18.Text = "SELECTIONS";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numMin2
            // 
            this.numMin2.Location = new System.Drawing.Point(15, 63);
            this.numMin2.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMin2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMin2.Name = "numMin2";
            this.numMin2.Size = new System.Drawing.Size(39, 20);
            this.numMin2.TabIndex = 15;
            this.numMin2.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // numMax2
            // 
            this.numMax2.Location = new System.Drawing.Point(60, 63);
            this.numMax2.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMax2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMax2.Name = "numMax2";
            this.numMax2.Size = new System.Drawing.Size(39, 20);
            this.numMax2.TabIndex = 16;
            this.numMax2.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            // 
            // numStopAfter2
            // 
            this.numStopAfter2.Location = new System.Drawing.Point(124, 63);
            this.numStopAfter2.Name = "numStopAfter2";
            this.numStopAfter2.Size = new System.Drawing.Size(39, 20);
            this.numStopAfter2.TabIndex = 17;
            this.numStopAfter2.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numMin3
            // 
            this.numMin3.Location = new System.Drawing.Point(15, 89);
            this.numMin3.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMin3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMin3.Name = "numMin3";
            this.numMin3.Size = new System.Drawing.Size(39, 20);
            this.numMin3.TabIndex = 18;
            this.numMin3.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // numMax3
            // 
            this.numMax3.Location = new System.Drawing.Point(60, 89);
            this.numMax3.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMax3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMax3.Name = "numMax3";
            this.numMax3.Size = new System.Drawing.Size(39, 20);
            this.numMax3.TabIndex = 19;
            this.numMax3.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // numStopAfter3
            // 
            this.numStopAfter3.Location = new System.Drawing.Point(124, 89);
            this.numStopAfter3.Name = "numStopAfter3";
            this.numStopAfter3.Size = new System.Drawing.Size(39, 20);
            this.numStopAfter3.TabIndex = 20;
            this.numStopAfter3.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(121, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Max";
            // 
            // numStopAfter4
            // 
            this.numStopAfter4.Location = new System.Drawing.Point(124, 115);
            this.numStopAfter4.Name = "numStopAfter4";
            this.numStopAfter4.Size = new System.Drawing.Size(39, 20);
            this.numStopAfter4.TabIndex = 24;
            this.numStopAfter4.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numMax4
            // 
            this.numMax4.Location = new System.Drawing.Point(60, 115);
            this.numMax4.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMax4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMax4.Name = "numMax4";
            this.numMax4.Size = new System.Drawing.Size(39, 20);
            this.numMax4.TabIndex = 23;
            this.numMax4.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numMin4
            // 
            this.numMin4.Location = new System.Drawing.Point(15, 115);
            this.numMin4.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMin4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMin4.Name = "numMin4";
            this.numMin4.Size = new System.Drawing.Size(39, 20);
            this.numMin4.TabIndex = 22;
            this.numMin4.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            // 
            // CondNumSelectionsConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 186);
            this.ControlBox = false;
            this.Controls.Add(this.numStopAfter4);
            this.Controls.Add(this.numMax4);
            this.Controls.Add(this.numMin4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numStopAfter3);
            this.Controls.Add(this.numMax3);
            this.Controls.Add(this.numMin3);
            this.Controls.Add(this.numStopAfter2);
            this.Controls.Add(this.numMax2);
            this.Controls.Add(this.numMin2);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.numStopAfter1);
            this.Controls.Add(this.numMax1);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.numMin1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CondNumSelectionsConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conditional No. Of Selections";
            this.Load += new System.EventHandler(this.CondNumSelectionsConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numMin1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopAfter4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnSave;
        private NumericUpDown numMin1;
        private Label label15;
        private Label label16;
        private Label label17;
        private NumericUpDown numMax1;
        private NumericUpDown numStopAfter1;
        private Label label18;
        private NumericUpDown numMin2;
        private NumericUpDown numMax2;
        private NumericUpDown numStopAfter2;
        private NumericUpDown numMin3;
        private NumericUpDown numMax3;
        private NumericUpDown numStopAfter3;
        private Label label1;
        private NumericUpDown numStopAfter4;
        private NumericUpDown numMax4;
        private NumericUpDown numMin4;
    }
}
