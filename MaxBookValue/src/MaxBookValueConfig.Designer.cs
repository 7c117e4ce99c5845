namespace MaxBookValue
{
    partial class MaxBookValueConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaxBookValueConfig));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtMaxBookValue = new System.Windows.Forms.TextBox();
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
            // txtMaxBookValue
            // 
            this.txtMaxBookValue.Location = new System.Drawing.Point(102, 51);
            this.txtMaxBookValue.Name = "txtMaxBookValue";
            this.txtMaxBookValue.Size = new System.Drawing.Size(75, 20);
            this.txtMaxBookValue.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Max book value:";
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
            // MaxBookValueConfig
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
            this.Controls.Add(this.txtMaxBookValue);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaxBookValueConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Max Book Value";
            this.Load += new System.EventHandler(this.MaxBookValueConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinMinRank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxRank)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtMaxBookValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown spinMinRank;
        private System.Windows.Forms.NumericUpDown spinMaxRank;
    }
}
