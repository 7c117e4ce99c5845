using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LargestPctVolMover
{
    /// <summary>
    /// The caller sets PluginParams before ShowDialog and reads the public fields after OK. On
    /// load, the fields are re-read from PluginParams.
    /// </summary>
    public class LargestPctVolMoverConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public int MaxSelections;
        public bool ReturnJoint;
        public int Direction;

        private System.ComponentModel.IContainer components;
        private CheckBox chkReturnJoint;
        private Button btnSave;
        private Button btnCancel;
        private ComboBox cbMaxSelections;
        private Label label1;
        private GroupBox groupBox1;
        private RadioButton rbLargest;
        private RadioButton rbSmallest;

        public LargestPctVolMoverConfig()
        {
            InitializeComponent();
        }

        private void LargestPctVolMoverConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// The combo is a drop-down list and LoadConfig always selects an item, so SelectedIndex is
        /// 0 to 9 and MaxSelections 1 to 10.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Items are "1" to "10", so index 0 maps to 1.
            MaxSelections = cbMaxSelections.SelectedIndex + 1;
            ReturnJoint = chkReturnJoint.Checked;
            // Direction 0 puts the largest movement first, 1 the smallest.
            Direction = rbSmallest.Checked ? 1 : 0;
        }

        #region Private methods
        private void LoadConfig()
        {
            string[] p = Utils.EDCode(PluginParams, false).Split('|');

            // Three fields as Initialise reads them; otherwise the plug-in's values stay.
            if (p.Length == 3)
            {
                MaxSelections = Utils.GetInt(p[0].Trim(), 1);
                ReturnJoint = Utils.GetBoolean(p[1].Trim(), false);
                // Direction keeps any integer read here, and every nonzero value is treated as
                // Smallest.
                Direction = Utils.GetInt(p[2].Trim(), 0);
            }

            // An index outside the item list throws, so MaxSelections is kept to 1..10.
            cbMaxSelections.SelectedIndex = Math.Max(1, Math.Min(10, MaxSelections)) - 1;
            chkReturnJoint.Checked = ReturnJoint;
            // For example, a stored Direction of 2 shows as Smallest and is saved back as 1.
            rbLargest.Checked = (Direction == 0);
            rbSmallest.Checked = (Direction != 0);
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
            this.rbLargest = new System.Windows.Forms.RadioButton();
            this.rbSmallest = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkReturnJoint
            // 
            this.chkReturnJoint.AutoSize = true;
            this.chkReturnJoint.Location = new System.Drawing.Point(15, 31);
            this.chkReturnJoint.Name = "chkReturnJoint";
            this.chkReturnJoint.TabIndex = 14;
            this.chkReturnJoint.Text = "Return selections with joint movement";
            this.chkReturnJoint.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(133, 111);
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
            this.cbMaxSelections.Location = new System.Drawing.Point(110, 6);
            this.cbMaxSelections.Name = "cbMaxSelections";
            this.cbMaxSelections.Size = new System.Drawing.Size(45, 21);
            this.cbMaxSelections.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 10;
            this.label1.Text = "No. of selections:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbSmallest);
            this.groupBox1.Controls.Add(this.rbLargest);
            this.groupBox1.Location = new System.Drawing.Point(15, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(193, 47);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "% volume movement";
            // 
            // rbLargest
            // 
            this.rbLargest.AutoSize = true;
            this.rbLargest.Checked = true;
            this.rbLargest.Location = new System.Drawing.Point(6, 19);
            this.rbLargest.Name = "rbLargest";
            this.rbLargest.TabIndex = 0;
            this.rbLargest.TabStop = true;
            this.rbLargest.Text = "Largest";
            this.rbLargest.UseVisualStyleBackColor = true;
            // 
            // rbSmallest
            // 
            this.rbSmallest.AutoSize = true;
            this.rbSmallest.Location = new System.Drawing.Point(97, 19);
            this.rbSmallest.Name = "rbSmallest";
            this.rbSmallest.TabIndex = 1;
            this.rbSmallest.Text = "Smallest";
            this.rbSmallest.UseVisualStyleBackColor = true;
            // 
            // LargestPctVolMoverConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(224, 146);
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
            this.Name = "LargestPctVolMoverConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Largest % Volume Mover";
            this.Load += new System.EventHandler(this.LargestPctVolMoverConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
