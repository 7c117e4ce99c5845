using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LowestBackOddsWithCutoff
{
    /// <summary>
    /// Dialog for the number of selections, the odds range the lowest price must lie in and joint
    /// prices. The plug-in sets the public fields before ShowDialog and reads them after OK.
    /// </summary>
    public class LowestBackOddsWithCutoffConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public int MaxSelections;
        public double MinOdds;
        public double MaxOdds;
        public bool ReturnJoint;

        private System.ComponentModel.IContainer components;
        private CheckBox chkReturnJoint;
        private Button btnSave;
        private Button btnCancel;
        private ComboBox cbMaxSelections;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtMinOdds;
        private TextBox txtMaxOdds;

        public LowestBackOddsWithCutoffConfig()
        {
            InitializeComponent();
        }

        private void LowestBackOddsWithCutoffConfig_Load(object sender, EventArgs e)
        {
            // LoadConfig reads the public fields and PluginParams when the form loads. The caller
            // must set them before ShowDialog, because later changes do not reach the controls.
            LoadConfig();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Items are "1" to "10", so index 0 maps to 1; unreadable odds give the defaults.
            MaxSelections = cbMaxSelections.SelectedIndex + 1;
            // Nothing here orders MinOdds against MaxOdds, so a minimum above the maximum is kept
            // as typed.
            MinOdds = Utils.GetDouble(txtMinOdds.Text.Trim(), 1.01);
            MaxOdds = Utils.GetDouble(txtMaxOdds.Text.Trim(), 1000.0);
            ReturnJoint = chkReturnJoint.Checked;
        }

        #region Private methods
        /// <summary>
        /// When PluginParams decodes to four fields, the public fields are overwritten before the
        /// dialog shows. After Cancel they therefore hold the decoded values, not the caller's.
        /// </summary>
        private void LoadConfig()
        {
            // Four fields as Initialise reads them; otherwise the plug-in's values stay.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length == 4)
            {
                MaxSelections = Utils.GetInt(p[0].Trim(), 1);
                MinOdds = Utils.GetDouble(p[1].Trim(), 1.01);
                MaxOdds = Utils.GetDouble(p[2].Trim(), 1000.0);
                ReturnJoint = Utils.GetBoolean(p[3].Trim(), false);
            }

            // An index outside the item list throws, so MaxSelections is kept to 1..10.
            cbMaxSelections.SelectedIndex = Math.Max(1, Math.Min(10, MaxSelections)) - 1;
            // F2 keeps two decimals. A stored value with more decimals is shown rounded, and Save
            // then writes the rounded value back.
            txtMinOdds.Text = MinOdds.ToString("F2");
            txtMaxOdds.Text = MaxOdds.ToString("F2");
            chkReturnJoint.Checked = ReturnJoint;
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
        /// Through AcceptButton and CancelButton, Enter presses Save and Escape presses Cancel, and
        /// each button closes the dialog through its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkReturnJoint = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbMaxSelections = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMinOdds = new System.Windows.Forms.TextBox();
            this.txtMaxOdds = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "No. of selections:";
            // 
            // cbMaxSelections
            // 
            this.cbMaxSelections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.cbMaxSelections.Location = new System.Drawing.Point(120, 6);
            this.cbMaxSelections.Name = "cbMaxSelections";
            this.cbMaxSelections.Size = new System.Drawing.Size(45, 21);
            this.cbMaxSelections.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 36);
            this.label2.Name = "label2";
            this.label2.Text = "Min lowest odds:";
            // 
            // txtMinOdds
            // 
            this.txtMinOdds.Location = new System.Drawing.Point(120, 33);
            this.txtMinOdds.Name = "txtMinOdds";
            this.txtMinOdds.Size = new System.Drawing.Size(60, 20);
            this.txtMinOdds.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 62);
            this.label3.Name = "label3";
            this.label3.Text = "Max lowest odds:";
            // 
            // txtMaxOdds
            // 
            this.txtMaxOdds.Location = new System.Drawing.Point(120, 59);
            this.txtMaxOdds.Name = "txtMaxOdds";
            this.txtMaxOdds.Size = new System.Drawing.Size(60, 20);
            this.txtMaxOdds.TabIndex = 2;
            // 
            // chkReturnJoint
            // 
            this.chkReturnJoint.AutoSize = true;
            this.chkReturnJoint.Location = new System.Drawing.Point(15, 87);
            this.chkReturnJoint.Name = "chkReturnJoint";
            this.chkReturnJoint.TabIndex = 3;
            this.chkReturnJoint.Text = "Return selections with joint odds";
            this.chkReturnJoint.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(125, 117);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(15, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LowestBackOddsWithCutoffConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(216, 152);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbMaxSelections);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMinOdds);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMaxOdds);
            this.Controls.Add(this.chkReturnJoint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LowestBackOddsWithCutoffConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lowest Back Odds With Cutoff";
            this.Load += new System.EventHandler(this.LowestBackOddsWithCutoffConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
