namespace TBELauncher
{
	partial class MainForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.labPrompt = new System.Windows.Forms.Label();
			this.btnSupport = new System.Windows.Forms.Button();
			this.labVersion = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// picLogo
			// 
			this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
			this.picLogo.Location = new System.Drawing.Point(0, 0);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(131, 131);
			this.picLogo.TabIndex = 6;
			this.picLogo.TabStop = false;
			// 
			// labPrompt
			// 
			this.labPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labPrompt.Location = new System.Drawing.Point(144, 6);
			this.labPrompt.Name = "labPrompt";
			this.labPrompt.Size = new System.Drawing.Size(235, 92);
			this.labPrompt.TabIndex = 7;
			this.labPrompt.Text = "Checking for updates...";
			this.labPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSupport
			// 
			this.btnSupport.Location = new System.Drawing.Point(259, 104);
			this.btnSupport.Name = "btnSupport";
			this.btnSupport.Size = new System.Drawing.Size(129, 23);
			this.btnSupport.TabIndex = 8;
			this.btnSupport.Text = "TheBetEngine Support";
			this.btnSupport.UseVisualStyleBackColor = true;
			this.btnSupport.Visible = false;
			this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
			// 
			// labVersion
			// 
			this.labVersion.AutoSize = true;
			this.labVersion.Location = new System.Drawing.Point(137, 109);
			this.labVersion.Name = "labVersion";
			this.labVersion.Size = new System.Drawing.Size(35, 13);
			this.labVersion.TabIndex = 9;
			this.labVersion.Text = "label1";
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(392, 131);
			this.ControlBox = false;
			this.Controls.Add(this.labVersion);
			this.Controls.Add(this.btnSupport);
			this.Controls.Add(this.labPrompt);
			this.Controls.Add(this.picLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.Label labPrompt;
		private System.Windows.Forms.Button btnSupport;
		private System.Windows.Forms.Label labVersion;
		private System.Windows.Forms.Timer timer1;
	}
}
