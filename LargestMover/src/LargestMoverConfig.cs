/*
 * Settings dialog for the plugin's three values: how many selections to keep, whether tied
 * movements are also returned, and whether ranking uses steamer or drifter movement. The caller
 * fills TabName and PluginParams before ShowDialog. On Load the form decodes PluginParams and
 * fills the controls. Save copies the control states into the public fields, which the caller
 * reads once ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LargestMover
{
    public class LargestMoverConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public int MaxSelections;
        public bool ReturnJoint;
        public bool DrifterCalc;

        private System.ComponentModel.IContainer components;
        private CheckBox chkReturnJoint;
        private Button btnSave;
        private Button btnCancel;
        private ComboBox cbMaxSelections;
        private Label label1;
        private GroupBox groupBox1;
        private RadioButton rbDrifter;
        private RadioButton rbSteamer;

        public LargestMoverConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the form's Load event, so the controls are filled from PluginParams before the
        /// dialog is first shown.
        /// </summary>
        private void LowestLayOddsConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The list holds "1" to "10" in order, so the index of the entered text plus one is
            // its value. For example, "3" sits at index 2 and gives 3, while text not in the list
            // gives -1 and so 0.
            MaxSelections = cbMaxSelections.FindStringExact(cbMaxSelections.Text.Trim()) + 1;
            ReturnJoint = chkReturnJoint.Checked;
            // Only the drifter button is read, because the two buttons share one group box and
            // steamer is simply the other case.
            DrifterCalc = rbDrifter.Checked;
        }

        #region Private methods
        /// <summary>
        /// Decodes and splits PluginParams the same way as LargestMover.Initialise. A field that
        /// fails to parse falls back to its default on its own, and a string without exactly three
        /// fields resets all three.
        /// </summary>
        private void LoadConfig()
        {
            string[] pluginParams = Utils.EDCode(PluginParams, false).Split('|');

            if (pluginParams.Length == 3)
            {
                try
                {
                    MaxSelections = Convert.ToInt32(pluginParams[0].Trim());
                }
                catch
                {
                    MaxSelections = 1;
                }

                try
                {
                    ReturnJoint= Convert.ToBoolean(pluginParams[1].Trim());
                }
                catch
                {
                    ReturnJoint = false;
                }

                try
                {
                    DrifterCalc = Convert.ToBoolean(pluginParams[2].Trim());
                }
                catch
                {
                    DrifterCalc = false;
                }
            }
            else
            {
                MaxSelections = 1;
                ReturnJoint = false;
                DrifterCalc = false;
            }

            // Index is MaxSelections minus one, matching the 1..10 items added in
            // InitializeComponent.
            cbMaxSelections.SelectedIndex = MaxSelections - 1;
            chkReturnJoint.Checked = ReturnJoint;
            rbSteamer.Checked = !DrifterCalc;
            rbDrifter.Checked = DrifterCalc;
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
            this.chkReturnJoint = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbMaxSelections = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbSteamer = new System.Windows.Forms.RadioButton();
            this.rbDrifter = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkReturnJoint
            // 
            this.chkReturnJoint.AutoSize = true;
            this.chkReturnJoint.Location = new System.Drawing.Point(15, 31);
            this.chkReturnJoint.Name = "chkReturnJoint";
            this.chkReturnJoint.Size = new System.Drawing.Size(178, 17);
            this.chkReturnJoint.TabIndex = 14;
            this.chkReturnJoint.Text = "Return selections with joint odds";
            this.chkReturnJoint.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(113, 111);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(15, 111);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbMaxSelections
            // 
            this.cbMaxSelections.FormattingEnabled = true;
            this.cbMaxSelections.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cbMaxSelections.Location = new System.Drawing.Point(102, 6);
            this.cbMaxSelections.Name = "cbMaxSelections";
            this.cbMaxSelections.Size = new System.Drawing.Size(37, 21);
            this.cbMaxSelections.TabIndex = 11;
            this.cbMaxSelections.Text = "1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "No. of selections:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbDrifter);
            this.groupBox1.Controls.Add(this.rbSteamer);
            this.groupBox1.Location = new System.Drawing.Point(15, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(173, 47);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calculation";
            // 
            // rbSteamer
            // 
            this.rbSteamer.AutoSize = true;
            this.rbSteamer.Checked = true;
            this.rbSteamer.Location = new System.Drawing.Point(6, 19);
            this.rbSteamer.Name = "rbSteamer";
            this.rbSteamer.Size = new System.Drawing.Size(64, 17);
            this.rbSteamer.TabIndex = 0;
            this.rbSteamer.TabStop = true;
            this.rbSteamer.Text = "Steamer";
            this.rbSteamer.UseVisualStyleBackColor = true;
            // 
            // rbDrifter
            // 
            this.rbDrifter.AutoSize = true;
            this.rbDrifter.Location = new System.Drawing.Point(87, 19);
            this.rbDrifter.Name = "rbDrifter";
            this.rbDrifter.Size = new System.Drawing.Size(53, 17);
            this.rbDrifter.TabIndex = 1;
            this.rbDrifter.TabStop = true;
            this.rbDrifter.Text = "Drifter";
            this.rbDrifter.UseVisualStyleBackColor = true;
            // 
            // LargestMoverConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(204, 146);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkReturnJoint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbMaxSelections);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LargestMoverConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LargestMoverConfig";
            this.Load += new System.EventHandler(this.LowestLayOddsConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
