using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace LoadSelectionsFromFormattedCSV
{
    /// <summary>
    /// Dialog for the tips file, the system name(s) and the layout of its columns. Column numbers
    /// are 1-based, 0 meaning "not present". The plug-in sets TabName, PluginParams, TipsFile and
    /// SystemName before ShowDialog and reads every field after OK.
    /// </summary>
    public class LoadSelectionsFromFormattedCSVConfig : Form
    {
        public string TabName;
        public string PluginParams;
        public string TipsFile;
        public string SystemName;
        /// <summary>
        /// These starting values match the fallbacks LoadConfig passes to GetInt for the same
        /// fields.
        /// </summary>
        public int DateField = 1;
        public int TimeField;
        public int CourseField = 1;
        public int NameField = 2;
        public int UnitsField;
        public int SystemNameField;
        public int DateFormat;
        public int TimeFormat;
        public bool UTC;
        public int HeaderRows;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private TextBox txtTipsFile;
        private TextBox txtSystemName;
        private NumericUpDown spinDateField;
        private NumericUpDown spinTimeField;
        private NumericUpDown spinCourseField;
        private NumericUpDown spinNameField;
        private NumericUpDown spinUnitsField;
        private NumericUpDown spinSystemNameField;
        private NumericUpDown spinHeaderRows;
        private ComboBox cbDateFormat;
        private ComboBox cbTimeFormat;
        private CheckBox chkUTC;

        public LoadSelectionsFromFormattedCSVConfig()
        {
            InitializeComponent();
        }

        private void LoadSelectionsFromFormattedCSVConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
        }

        /// <summary>
        /// btnSave's DialogResult is OK, so this runs before the dialog closes. Cancel never copies
        /// the controls back.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            TipsFile = txtTipsFile.Text.Trim();
            SystemName = txtSystemName.Text.Trim();
            DateField = (int)spinDateField.Value;
            TimeField = (int)spinTimeField.Value;
            CourseField = (int)spinCourseField.Value;
            NameField = (int)spinNameField.Value;
            UnitsField = (int)spinUnitsField.Value;
            SystemNameField = (int)spinSystemNameField.Value;
            // LoadConfig always selects an item and DropDownList allows no blank choice, so these
            // indexes are never -1.
            DateFormat = cbDateFormat.SelectedIndex;
            TimeFormat = cbTimeFormat.SelectedIndex;
            UTC = chkUTC.Checked;
            HeaderRows = (int)spinHeaderRows.Value;
        }

        #region Private methods
        /// <summary>
        /// Runs on Load, so a twelve-field PluginParams overwrites the public fields even if the
        /// user then cancels.
        /// </summary>
        private void LoadConfig()
        {
            // The twelve fields in the order Initialise reads them; any other count keeps the
            // values the plug-in set.
            string[] p = Utils.EDCode(PluginParams, false).Split('|');
            if (p.Length == 12)
            {
                TipsFile = p[0].Trim();
                SystemName = p[1].Trim();
                DateField = Utils.GetInt(p[2].Trim(), 1);
                TimeField = Utils.GetInt(p[3].Trim(), 0);
                CourseField = Utils.GetInt(p[4].Trim(), 1);
                NameField = Utils.GetInt(p[5].Trim(), 2);
                UnitsField = Utils.GetInt(p[6].Trim(), 0);
                SystemNameField = Utils.GetInt(p[7].Trim(), 0);
                DateFormat = Utils.GetInt(p[8].Trim(), 0);
                TimeFormat = Utils.GetInt(p[9].Trim(), 0);
                // Only "Y" or "True" turn UTC on. The comparison is case-sensitive, so "true" or
                // "yes" leave it off.
                UTC = p[10].Trim() == "Y" || p[10].Trim() == bool.TrueString;
                HeaderRows = Utils.GetInt(p[11].Trim(), 0);
            }

            // NumericUpDown and ComboBox throw on values outside their ranges.
            txtTipsFile.Text = TipsFile;
            txtSystemName.Text = SystemName;
            // 50 is each spinner's Maximum. Change the clamp and the Maximum together.
            spinDateField.Value = Math.Max(0, Math.Min(50, DateField));
            spinTimeField.Value = Math.Max(0, Math.Min(50, TimeField));
            spinCourseField.Value = Math.Max(0, Math.Min(50, CourseField));
            // The name spinner's Minimum is 1, so this clamp starts at 1 and a stored 0 shows as
            // 1.
            spinNameField.Value = Math.Max(1, Math.Min(50, NameField));
            spinUnitsField.Value = Math.Max(0, Math.Min(50, UnitsField));
            spinSystemNameField.Value = Math.Max(0, Math.Min(50, SystemNameField));
            // The list has five entries (indexes 0 to 4). Keep this bound in step with the item
            // count.
            cbDateFormat.SelectedIndex = Math.Max(0, Math.Min(4, DateFormat));
            // Any nonzero stored format, negatives included, selects index 1, the 24-hour entry.
            cbTimeFormat.SelectedIndex = (TimeFormat == 0) ? 0 : 1;
            chkUTC.Checked = UTC;
            spinHeaderRows.Value = Math.Max(0, Math.Min(50, HeaderRows));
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
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTipsFile = new System.Windows.Forms.TextBox();
            this.txtSystemName = new System.Windows.Forms.TextBox();
            this.spinDateField = new System.Windows.Forms.NumericUpDown();
            this.spinTimeField = new System.Windows.Forms.NumericUpDown();
            this.spinCourseField = new System.Windows.Forms.NumericUpDown();
            this.spinNameField = new System.Windows.Forms.NumericUpDown();
            this.spinUnitsField = new System.Windows.Forms.NumericUpDown();
            this.spinSystemNameField = new System.Windows.Forms.NumericUpDown();
            this.spinHeaderRows = new System.Windows.Forms.NumericUpDown();
            this.cbDateFormat = new System.Windows.Forms.ComboBox();
            this.cbTimeFormat = new System.Windows.Forms.ComboBox();
            this.chkUTC = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.spinDateField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTimeField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCourseField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNameField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUnitsField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSystemNameField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeaderRows)).BeginInit();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Tips file:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "System name(s):";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Text = "Date column:";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 95);
            this.label4.Name = "label4";
            this.label4.Text = "Time column:";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 121);
            this.label5.Name = "label5";
            this.label5.Text = "Course column:";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 147);
            this.label6.Name = "label6";
            this.label6.Text = "Name column:";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(200, 69);
            this.label7.Name = "label7";
            this.label7.Text = "Units column:";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(200, 95);
            this.label8.Name = "label8";
            this.label8.Text = "System column:";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(200, 121);
            this.label9.Name = "label9";
            this.label9.Text = "Header rows:";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 176);
            this.label10.Name = "label10";
            this.label10.Text = "Date format:";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 203);
            this.label11.Name = "label11";
            this.label11.Text = "Time format:";
            // 
            // txtTipsFile
            // 
            this.txtTipsFile.Location = new System.Drawing.Point(110, 12);
            this.txtTipsFile.Name = "txtTipsFile";
            this.txtTipsFile.Size = new System.Drawing.Size(260, 20);
            this.txtTipsFile.TabIndex = 0;
            // 
            // txtSystemName
            // 
            this.txtSystemName.Location = new System.Drawing.Point(110, 38);
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.Size = new System.Drawing.Size(260, 20);
            this.txtSystemName.TabIndex = 1;
            // 
            // column spinners (0..50, 0 = not present)
            // 
            this.spinDateField.Location = new System.Drawing.Point(110, 66);
            this.spinDateField.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinDateField.Name = "spinDateField";
            this.spinDateField.Size = new System.Drawing.Size(50, 20);
            this.spinDateField.TabIndex = 2;
            this.spinTimeField.Location = new System.Drawing.Point(110, 92);
            this.spinTimeField.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinTimeField.Name = "spinTimeField";
            this.spinTimeField.Size = new System.Drawing.Size(50, 20);
            this.spinTimeField.TabIndex = 3;
            this.spinCourseField.Location = new System.Drawing.Point(110, 118);
            this.spinCourseField.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinCourseField.Name = "spinCourseField";
            this.spinCourseField.Size = new System.Drawing.Size(50, 20);
            this.spinCourseField.TabIndex = 4;
            this.spinNameField.Location = new System.Drawing.Point(110, 144);
            this.spinNameField.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinNameField.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinNameField.Name = "spinNameField";
            this.spinNameField.Size = new System.Drawing.Size(50, 20);
            this.spinNameField.TabIndex = 5;
            this.spinNameField.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.spinUnitsField.Location = new System.Drawing.Point(300, 66);
            this.spinUnitsField.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinUnitsField.Name = "spinUnitsField";
            this.spinUnitsField.Size = new System.Drawing.Size(50, 20);
            this.spinUnitsField.TabIndex = 6;
            this.spinSystemNameField.Location = new System.Drawing.Point(300, 92);
            this.spinSystemNameField.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinSystemNameField.Name = "spinSystemNameField";
            this.spinSystemNameField.Size = new System.Drawing.Size(50, 20);
            this.spinSystemNameField.TabIndex = 7;
            this.spinHeaderRows.Location = new System.Drawing.Point(300, 118);
            this.spinHeaderRows.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.spinHeaderRows.Name = "spinHeaderRows";
            this.spinHeaderRows.Size = new System.Drawing.Size(50, 20);
            this.spinHeaderRows.TabIndex = 8;
            // 
            // cbDateFormat: the index is the format number GetDate reads
            // 
            this.cbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDateFormat.Items.AddRange(new object[] {
            "dd/mm/yyyy",
            "dd/mm/yyyy",
            "mm/dd/yyyy",
            "mm/dd/yyyy",
            "yyyy-mm-dd"});
            this.cbDateFormat.Location = new System.Drawing.Point(110, 173);
            this.cbDateFormat.Name = "cbDateFormat";
            this.cbDateFormat.Size = new System.Drawing.Size(120, 21);
            this.cbDateFormat.TabIndex = 9;
            // 
            // cbTimeFormat: 0 moves hours before 11 to the afternoon, 1 reads the time as it is
            // 
            this.cbTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeFormat.Items.AddRange(new object[] {
            "h:mm (pm)",
            "hh:mm (24 hour)"});
            this.cbTimeFormat.Location = new System.Drawing.Point(110, 200);
            this.cbTimeFormat.Name = "cbTimeFormat";
            this.cbTimeFormat.Size = new System.Drawing.Size(120, 21);
            this.cbTimeFormat.TabIndex = 10;
            // 
            // chkUTC
            // 
            this.chkUTC.AutoSize = true;
            this.chkUTC.Location = new System.Drawing.Point(250, 202);
            this.chkUTC.Name = "chkUTC";
            this.chkUTC.TabIndex = 11;
            this.chkUTC.Text = "Times are UTC";
            this.chkUTC.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(295, 235);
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
            this.btnCancel.Location = new System.Drawing.Point(15, 235);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LoadSelectionsFromFormattedCSVConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 270);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
            this.label7, this.label8, this.label9, this.label10, this.label11,
            this.txtTipsFile, this.txtSystemName,
            this.spinDateField, this.spinTimeField, this.spinCourseField, this.spinNameField,
            this.spinUnitsField, this.spinSystemNameField, this.spinHeaderRows,
            this.cbDateFormat, this.cbTimeFormat, this.chkUTC, this.btnSave, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadSelectionsFromFormattedCSVConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Selections From Formatted CSV";
            this.Load += new System.EventHandler(this.LoadSelectionsFromFormattedCSVConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinDateField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTimeField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCourseField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNameField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinUnitsField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSystemNameField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeaderRows)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
