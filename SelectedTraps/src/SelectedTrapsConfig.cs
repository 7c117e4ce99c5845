/*
 * A modal dialog that lets the user choose any mix of ten traps, stored as a bitmask in
 * SelectedTraps. The caller sets SelectedTraps before showing the form. Load ticks one checkbox
 * per bit, from 1 for Trap 1 up to 512 for Trap 10. Save rebuilds the integer from the checkboxes
 * and closes with DialogResult.OK, while Cancel closes with DialogResult.Cancel and leaves the
 * value untouched. PluginParams and TabName are not read or written here.
 */
using System;
using System.Windows.Forms;

namespace SelectedTraps
{
    public class SelectedTrapsConfig : System.Windows.Forms.Form
    {
        public string PluginParams;
        public string TabName;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkTrap8;
        private System.Windows.Forms.CheckBox chkTrap7;
        private System.Windows.Forms.CheckBox chkTrap6;
        private System.Windows.Forms.CheckBox chkTrap5;
        private System.Windows.Forms.CheckBox chkTrap4;
        private System.Windows.Forms.CheckBox chkTrap3;
        private System.Windows.Forms.CheckBox chkTrap2;
        private System.Windows.Forms.CheckBox chkTrap1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkTrap9;
        private System.Windows.Forms.CheckBox chkTrap10;
        /// <summary>
        /// Defaults to 1, so only Trap 1 is ticked unless the caller sets a value. Bits above 0x200
        /// are not shown on Load and are dropped on Save.
        /// </summary>
        public int SelectedTraps = 1;
        public SelectedTrapsConfig()
        {
            InitializeComponent();
        }


        private void SelectedTrapsConfig_Load(object sender, System.EventArgs e)
        {
            // Bit n-1 maps to Trap n, so SelectedTraps = 5 (binary 101) ticks Trap 1 and Trap 3.
            // Load runs when the form is first shown, so the value must be set before then.
            chkTrap1.Checked = ((this.SelectedTraps & 0x1) == 0x1);
            chkTrap2.Checked = ((this.SelectedTraps & 0x2) == 0x2);
            chkTrap3.Checked = ((this.SelectedTraps & 0x4) == 0x4);
            chkTrap4.Checked = ((this.SelectedTraps & 0x8) == 0x8);
            chkTrap5.Checked = ((this.SelectedTraps & 0x10) == 0x10);
            chkTrap6.Checked = ((this.SelectedTraps & 0x20) == 0x20);
            chkTrap7.Checked = ((this.SelectedTraps & 0x40) == 0x40);
            chkTrap8.Checked = ((this.SelectedTraps & 0x80) == 0x80);
            chkTrap9.Checked = ((this.SelectedTraps & 0x100) == 0x100);
            chkTrap10.Checked = ((this.SelectedTraps & 0x200) == 0x200);
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Reset first so that unticked boxes clear their bits. Each box adds a distinct power
            // of two, so the sums work like a bitwise OR: ticking Trap 2 and Trap 10 gives 2 + 512
            // = 514.
            this.SelectedTraps = 0;
            if (chkTrap1.Checked)
                this.SelectedTraps += 1;
            if (chkTrap2.Checked)
                this.SelectedTraps += 2;
            if (chkTrap3.Checked)
                this.SelectedTraps += 4;
            if (chkTrap4.Checked)
                this.SelectedTraps += 8;
            if (chkTrap5.Checked)
                this.SelectedTraps += 16;
            if (chkTrap6.Checked)
                this.SelectedTraps += 32;
            if (chkTrap7.Checked)
                this.SelectedTraps += 64;
            if (chkTrap8.Checked)
                this.SelectedTraps += 128;
            if (chkTrap9.Checked)
                this.SelectedTraps += 256;
            if (chkTrap10.Checked)
                this.SelectedTraps += 512;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on an explicit Dispose call, not from
            // the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedTrapsConfig));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkTrap8 = new System.Windows.Forms.CheckBox();
            this.chkTrap7 = new System.Windows.Forms.CheckBox();
            this.chkTrap6 = new System.Windows.Forms.CheckBox();
            this.chkTrap5 = new System.Windows.Forms.CheckBox();
            this.chkTrap4 = new System.Windows.Forms.CheckBox();
            this.chkTrap3 = new System.Windows.Forms.CheckBox();
            this.chkTrap2 = new System.Windows.Forms.CheckBox();
            this.chkTrap1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkTrap9 = new System.Windows.Forms.CheckBox();
            this.chkTrap10 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(255, 80);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(174, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkTrap8
            // 
            this.chkTrap8.AutoSize = true;
            this.chkTrap8.Location = new System.Drawing.Point(141, 55);
            this.chkTrap8.Name = "chkTrap8";
            this.chkTrap8.Size = new System.Drawing.Size(57, 17);
            this.chkTrap8.TabIndex = 32;
            this.chkTrap8.Text = "Trap 8";
            this.chkTrap8.UseVisualStyleBackColor = true;
            // 
            // chkTrap7
            // 
            this.chkTrap7.AutoSize = true;
            this.chkTrap7.Location = new System.Drawing.Point(78, 55);
            this.chkTrap7.Name = "chkTrap7";
            this.chkTrap7.Size = new System.Drawing.Size(57, 17);
            this.chkTrap7.TabIndex = 31;
            this.chkTrap7.Text = "Trap 7";
            this.chkTrap7.UseVisualStyleBackColor = true;
            // 
            // chkTrap6
            // 
            this.chkTrap6.AutoSize = true;
            this.chkTrap6.Location = new System.Drawing.Point(15, 55);
            this.chkTrap6.Name = "chkTrap6";
            this.chkTrap6.Size = new System.Drawing.Size(57, 17);
            this.chkTrap6.TabIndex = 30;
            this.chkTrap6.Text = "Trap 6";
            this.chkTrap6.UseVisualStyleBackColor = true;
            // 
            // chkTrap5
            // 
            this.chkTrap5.AutoSize = true;
            this.chkTrap5.Location = new System.Drawing.Point(267, 32);
            this.chkTrap5.Name = "chkTrap5";
            this.chkTrap5.Size = new System.Drawing.Size(57, 17);
            this.chkTrap5.TabIndex = 29;
            this.chkTrap5.Text = "Trap 5";
            this.chkTrap5.UseVisualStyleBackColor = true;
            // 
            // chkTrap4
            // 
            this.chkTrap4.AutoSize = true;
            this.chkTrap4.Location = new System.Drawing.Point(204, 32);
            this.chkTrap4.Name = "chkTrap4";
            this.chkTrap4.Size = new System.Drawing.Size(57, 17);
            this.chkTrap4.TabIndex = 28;
            this.chkTrap4.Text = "Trap 4";
            this.chkTrap4.UseVisualStyleBackColor = true;
            // 
            // chkTrap3
            // 
            this.chkTrap3.AutoSize = true;
            this.chkTrap3.Location = new System.Drawing.Point(141, 32);
            this.chkTrap3.Name = "chkTrap3";
            this.chkTrap3.Size = new System.Drawing.Size(57, 17);
            this.chkTrap3.TabIndex = 27;
            this.chkTrap3.Text = "Trap 3";
            this.chkTrap3.UseVisualStyleBackColor = true;
            // 
            // chkTrap2
            // 
            this.chkTrap2.AutoSize = true;
            this.chkTrap2.Location = new System.Drawing.Point(78, 32);
            this.chkTrap2.Name = "chkTrap2";
            this.chkTrap2.Size = new System.Drawing.Size(57, 17);
            this.chkTrap2.TabIndex = 26;
            this.chkTrap2.Text = "Trap 2";
            this.chkTrap2.UseVisualStyleBackColor = true;
            // 
            // chkTrap1
            // 
            this.chkTrap1.AutoSize = true;
            this.chkTrap1.Location = new System.Drawing.Point(15, 32);
            this.chkTrap1.Name = "chkTrap1";
            this.chkTrap1.Size = new System.Drawing.Size(57, 17);
            this.chkTrap1.TabIndex = 25;
            this.chkTrap1.Text = "Trap 1";
            this.chkTrap1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Please tick the traps you want to select...";
            // 
            // chkTrap9
            // 
            this.chkTrap9.AutoSize = true;
            this.chkTrap9.Location = new System.Drawing.Point(204, 55);
            this.chkTrap9.Name = "chkTrap9";
            this.chkTrap9.Size = new System.Drawing.Size(57, 17);
            this.chkTrap9.TabIndex = 33;
            this.chkTrap9.Text = "Trap 9";
            this.chkTrap9.UseVisualStyleBackColor = true;
            // 
            // chkTrap10
            // 
            this.chkTrap10.AutoSize = true;
            this.chkTrap10.Location = new System.Drawing.Point(267, 55);
            this.chkTrap10.Name = "chkTrap10";
            this.chkTrap10.Size = new System.Drawing.Size(63, 17);
            this.chkTrap10.TabIndex = 34;
            this.chkTrap10.Text = "Trap 10";
            this.chkTrap10.UseVisualStyleBackColor = true;
            // 
            // SelectedTrapsConfig
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 115);
            this.Controls.Add(this.chkTrap10);
            this.Controls.Add(this.chkTrap9);
            this.Controls.Add(this.chkTrap8);
            this.Controls.Add(this.chkTrap7);
            this.Controls.Add(this.chkTrap6);
            this.Controls.Add(this.chkTrap5);
            this.Controls.Add(this.chkTrap4);
            this.Controls.Add(this.chkTrap3);
            this.Controls.Add(this.chkTrap2);
            this.Controls.Add(this.chkTrap1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectedTrapsConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Trap Numbers";
            this.Load += new System.EventHandler(this.SelectedTrapsConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
