using System;
using System.Windows.Forms;

namespace AddRanked {
	public partial class AddRankedConfig {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private CheckBox chkFav1;
		private CheckBox chkFav2;
		private CheckBox chkFav3;
		private CheckBox chkFav4;
		private CheckBox chkFav5;
		private CheckBox chkFav6;
		private CheckBox chkFav7;
		private CheckBox chkFav8;
		private CheckBox chkFav9;
		private CheckBox chkFav10;
		private Button btnSave;
		private Button btnCancel;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) {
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
			this.label1 = new System.Windows.Forms.Label();
			this.chkFav1 = new System.Windows.Forms.CheckBox();
			this.chkFav2 = new System.Windows.Forms.CheckBox();
			this.chkFav3 = new System.Windows.Forms.CheckBox();
			this.chkFav4 = new System.Windows.Forms.CheckBox();
			this.chkFav5 = new System.Windows.Forms.CheckBox();
			this.chkFav6 = new System.Windows.Forms.CheckBox();
			this.chkFav7 = new System.Windows.Forms.CheckBox();
			this.chkFav8 = new System.Windows.Forms.CheckBox();
			this.chkFav9 = new System.Windows.Forms.CheckBox();
			this.chkFav10 = new System.Windows.Forms.CheckBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(158, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please select the required ranks";
			// 
			// chkFav1
			// 
			this.chkFav1.AutoSize = true;
			this.chkFav1.Location = new System.Drawing.Point(15, 36);
			this.chkFav1.Name = "chkFav1";
			this.chkFav1.Size = new System.Drawing.Size(61, 17);
			this.chkFav1.TabIndex = 1;
			this.chkFav1.Text = "1st Fav";
			this.chkFav1.UseVisualStyleBackColor = true;
			// 
			// chkFav2
			// 
			this.chkFav2.AutoSize = true;
			this.chkFav2.Location = new System.Drawing.Point(93, 36);
			this.chkFav2.Name = "chkFav2";
			this.chkFav2.Size = new System.Drawing.Size(65, 17);
			this.chkFav2.TabIndex = 2;
			this.chkFav2.Text = "2nd Fav";
			this.chkFav2.UseVisualStyleBackColor = true;
			// 
			// chkFav3
			// 
			this.chkFav3.AutoSize = true;
			this.chkFav3.Location = new System.Drawing.Point(175, 36);
			this.chkFav3.Name = "chkFav3";
			this.chkFav3.Size = new System.Drawing.Size(62, 17);
			this.chkFav3.TabIndex = 3;
			this.chkFav3.Text = "3rd Fav";
			this.chkFav3.UseVisualStyleBackColor = true;
			// 
			// chkFav4
			// 
			this.chkFav4.AutoSize = true;
			this.chkFav4.Location = new System.Drawing.Point(254, 36);
			this.chkFav4.Name = "chkFav4";
			this.chkFav4.Size = new System.Drawing.Size(62, 17);
			this.chkFav4.TabIndex = 4;
			this.chkFav4.Text = "4th Fav";
			this.chkFav4.UseVisualStyleBackColor = true;
			// 
			// chkFav5
			// 
			this.chkFav5.AutoSize = true;
			this.chkFav5.Location = new System.Drawing.Point(333, 36);
			this.chkFav5.Name = "chkFav5";
			this.chkFav5.Size = new System.Drawing.Size(62, 17);
			this.chkFav5.TabIndex = 5;
			this.chkFav5.Text = "5th Fav";
			this.chkFav5.UseVisualStyleBackColor = true;
			// 
			// chkFav6
			// 
			this.chkFav6.AutoSize = true;
			this.chkFav6.Location = new System.Drawing.Point(15, 59);
			this.chkFav6.Name = "chkFav6";
			this.chkFav6.Size = new System.Drawing.Size(62, 17);
			this.chkFav6.TabIndex = 6;
			this.chkFav6.Text = "6th Fav";
			this.chkFav6.UseVisualStyleBackColor = true;
			// 
			// chkFav7
			// 
			this.chkFav7.AutoSize = true;
			this.chkFav7.Location = new System.Drawing.Point(93, 59);
			this.chkFav7.Name = "chkFav7";
			this.chkFav7.Size = new System.Drawing.Size(62, 17);
			this.chkFav7.TabIndex = 7;
			this.chkFav7.Text = "7th Fav";
			this.chkFav7.UseVisualStyleBackColor = true;
			// 
			// chkFav8
			// 
			this.chkFav8.AutoSize = true;
			this.chkFav8.Location = new System.Drawing.Point(175, 59);
			this.chkFav8.Name = "chkFav8";
			this.chkFav8.Size = new System.Drawing.Size(62, 17);
			this.chkFav8.TabIndex = 8;
			this.chkFav8.Text = "8th Fav";
			this.chkFav8.UseVisualStyleBackColor = true;
			// 
			// chkFav9
			// 
			this.chkFav9.AutoSize = true;
			this.chkFav9.Location = new System.Drawing.Point(254, 59);
			this.chkFav9.Name = "chkFav9";
			this.chkFav9.Size = new System.Drawing.Size(62, 17);
			this.chkFav9.TabIndex = 9;
			this.chkFav9.Text = "9th Fav";
			this.chkFav9.UseVisualStyleBackColor = true;
			// 
			// chkFav10
			// 
			this.chkFav10.AutoSize = true;
			this.chkFav10.Location = new System.Drawing.Point(333, 59);
			this.chkFav10.Name = "chkFav10";
			this.chkFav10.Size = new System.Drawing.Size(68, 17);
			this.chkFav10.TabIndex = 10;
			this.chkFav10.Text = "10th Fav";
			this.chkFav10.UseVisualStyleBackColor = true;
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(320, 105);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 11;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(239, 105);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AddRankedConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(409, 141);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.chkFav10);
			this.Controls.Add(this.chkFav9);
			this.Controls.Add(this.chkFav8);
			this.Controls.Add(this.chkFav7);
			this.Controls.Add(this.chkFav6);
			this.Controls.Add(this.chkFav5);
			this.Controls.Add(this.chkFav4);
			this.Controls.Add(this.chkFav3);
			this.Controls.Add(this.chkFav2);
			this.Controls.Add(this.chkFav1);
			this.Controls.Add(this.label1);
			this.Name = "AddRankedConfig";
			this.Text = "Add Ranked Config";
			this.Load += new System.EventHandler(this.AddRankedConfig_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
