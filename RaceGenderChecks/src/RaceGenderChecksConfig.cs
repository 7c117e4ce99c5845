/*
 * Dialog for editing the gender and composition filter settings. The caller sets the public
 * fields, above all PluginParams, before showing it. On Load, LoadConfig decodes PluginParams into
 * the fields, replacing any values set directly, and then copies them into the controls. The Save
 * click copies the controls back into the fields, and the button's OK result lets the caller read
 * them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MIVEFEN.Utils;

namespace RaceGenderChecks
{
	/// <summary>
	/// Configuration dialog for RaceGenderChecks.
	/// </summary>
	public class RaceGenderChecksConfig : Form
	{
		private GroupBox grpRaceGender;
		private GroupBox grpRaceComposition;
		private NumericUpDown spinMaxPctFemale;
		private NumericUpDown spinMinPctFemale;
		private Label label4;
		private Label label5;
		private Label label6;
		private NumericUpDown spinMaxPctMale;
		private NumericUpDown spinMinPctMale;
		private Label label3;
		private Label label2;
		private Label label1;
		private Button btnSave;
		private Button btnCancel;
		private CheckBox chkRaceGender;
		private CheckBox chkRaceComposition;
		private CheckBox chkMixed;
		private CheckBox chkFemaleOnly;
		private CheckBox chkMaleOnly;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		#region Construction / Configuration

		public String TabName;
		/// <summary>
		/// Encoded settings string. LoadConfig decodes it, so it must be assigned before the form
		/// loads.
		/// </summary>
		public String PluginParams;

		// Specific race gender settings
		public Boolean EnableRaceGenderFilter;
		/// <summary>
		/// Bit mask: 1 is male only, 2 is female only and 4 is mixed. For example, 5 ticks the
		/// male-only and mixed boxes.
		/// </summary>
		public Int32 GenderFilter;

		// Specific race composition settings
		public Boolean EnableCompositionFilter;
		/// <summary>
		/// Whole-number percentage bounds, kept in step with the four spin boxes.
		/// </summary>
		public Int32 MinPctMale;
		public Int32 MaxPctMale;
		public Int32 MinPctFemale;
		public Int32 MaxPctFemale;


		public RaceGenderChecksConfig()
        {
			InitializeComponent();
        }


		private void RaceGenderChecksConfig_Load(object sender, EventArgs e)
        {
			LoadConfig();
		}


		/// <summary>
		/// Runs before the dialog closes with OK. Ticking male only and mixed builds GenderFilter =
		/// 1 + 4 = 5.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			EnableRaceGenderFilter = chkRaceGender.Checked;
			GenderFilter = 0;
			GenderFilter += (chkMaleOnly.Checked ? 1 : 0);
			GenderFilter += (chkFemaleOnly.Checked ? 2 : 0);
			GenderFilter += (chkMixed.Checked ? 4 : 0);

			EnableCompositionFilter = chkRaceComposition.Checked;
			// NumericUpDown values are decimals, so they are cast to whole numbers here. The
			// designer sets no Minimum or Maximum, so the default range of 0 to 100 applies.
			MinPctMale = (Int32)spinMinPctMale.Value;
			MaxPctMale = (Int32)spinMaxPctMale.Value;
			MinPctFemale = (Int32)spinMinPctFemale.Value;
			MaxPctFemale = (Int32)spinMaxPctFemale.Value;
		}
		#endregion


		private void LoadConfig()
		{
			// Seven '|'-separated tokens, in order: gender flag, gender mask, composition flag,
			// then min and max male and min and max female percentages. Fewer than seven means
			// both filters are off.
			var tokens = Utils.EDCode(PluginParams, false).Split('|');
			if (tokens.Length < 7)
			{
				// Set to defaults (equates to no filtering)
				EnableRaceGenderFilter = false;
				GenderFilter = 0;

				EnableCompositionFilter = false;
				MinPctMale = 0;
				MaxPctMale = 0;
				MinPctFemale = 0;
				MaxPctFemale = 0;
			}
			else
			{
				// Each token falls back to false or 0 on its own, so one bad token does not reset
				// the others.
				if (!Boolean.TryParse(tokens[0], out EnableRaceGenderFilter))
				{
					EnableRaceGenderFilter = false;
				}

				if (!Int32.TryParse(tokens[1], out GenderFilter))
				{
					GenderFilter = 0;
				}

				if (!Boolean.TryParse(tokens[2], out EnableCompositionFilter))
				{
					EnableCompositionFilter = false;
				}

				if (!Int32.TryParse(tokens[3], out MinPctMale))
				{
					MinPctMale = 0;
				}

				if (!Int32.TryParse(tokens[4], out MaxPctMale))
				{
					MaxPctMale = 0;
				}

				if (!Int32.TryParse(tokens[5], out MinPctFemale))
				{
					MinPctFemale = 0;
				}

				if (!Int32.TryParse(tokens[6], out MaxPctFemale))
				{
					MaxPctFemale = 0;
				}
			}

			chkRaceGender.Checked = EnableRaceGenderFilter;
			grpRaceGender.Enabled = EnableRaceGenderFilter;

			// Boxes are only ever ticked here; a freshly built form starts with all three
			// unticked.
			if ((GenderFilter & 0x01) == 0x01)
			{
				chkMaleOnly.Checked = true;
			}

			if ((GenderFilter & 0x02) == 0x02)
			{
				chkFemaleOnly.Checked = true;
			}

			if ((GenderFilter & 0x04) == 0x04)
			{
				chkMixed.Checked = true;
			}

			chkRaceComposition.Checked = EnableCompositionFilter;
			grpRaceComposition.Enabled = EnableCompositionFilter;
			// A stored value outside the spin box's range makes this assignment throw.
			spinMinPctMale.Value = MinPctMale;
			spinMaxPctMale.Value = MaxPctMale;
			spinMinPctFemale.Value = MinPctFemale;
			spinMaxPctFemale.Value = MaxPctFemale;
		}


		private void chkRaceGender_CheckedChanged(object sender, EventArgs e)
		{
			// The designer starts both group boxes disabled; they follow their enabling checkbox
			// from then on.
			grpRaceGender.Enabled = chkRaceGender.Checked;
		}

		private void chkRaceComposition_CheckedChanged(object sender, EventArgs e)
		{
			grpRaceComposition.Enabled = chkRaceComposition.Checked;
		}


		#region Designer Stuff

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaceGenderChecksConfig));
			this.grpRaceGender = new System.Windows.Forms.GroupBox();
			this.chkMixed = new System.Windows.Forms.CheckBox();
			this.chkFemaleOnly = new System.Windows.Forms.CheckBox();
			this.chkMaleOnly = new System.Windows.Forms.CheckBox();
			this.grpRaceComposition = new System.Windows.Forms.GroupBox();
			this.spinMaxPctFemale = new System.Windows.Forms.NumericUpDown();
			this.spinMinPctFemale = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.spinMaxPctMale = new System.Windows.Forms.NumericUpDown();
			this.spinMinPctMale = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkRaceGender = new System.Windows.Forms.CheckBox();
			this.chkRaceComposition = new System.Windows.Forms.CheckBox();
			this.grpRaceGender.SuspendLayout();
			this.grpRaceComposition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinMaxPctFemale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinPctFemale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMaxPctMale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinPctMale)).BeginInit();
			this.SuspendLayout();
			// 
			// grpRaceGender
			// 
			this.grpRaceGender.Controls.Add(this.chkMixed);
			this.grpRaceGender.Controls.Add(this.chkFemaleOnly);
			this.grpRaceGender.Controls.Add(this.chkMaleOnly);
			this.grpRaceGender.Enabled = false;
			this.grpRaceGender.Location = new System.Drawing.Point(12, 32);
			this.grpRaceGender.Name = "grpRaceGender";
			this.grpRaceGender.Size = new System.Drawing.Size(161, 86);
			this.grpRaceGender.TabIndex = 2;
			this.grpRaceGender.TabStop = false;
			this.grpRaceGender.Text = "Race Genders";
			// 
			// chkMixed
			// 
			this.chkMixed.AutoSize = true;
			this.chkMixed.Location = new System.Drawing.Point(9, 59);
			this.chkMixed.Name = "chkMixed";
			this.chkMixed.Size = new System.Drawing.Size(54, 17);
			this.chkMixed.TabIndex = 2;
			this.chkMixed.Text = "Mixed";
			this.chkMixed.UseVisualStyleBackColor = true;
			// 
			// chkFemaleOnly
			// 
			this.chkFemaleOnly.AutoSize = true;
			this.chkFemaleOnly.Location = new System.Drawing.Point(9, 40);
			this.chkFemaleOnly.Name = "chkFemaleOnly";
			this.chkFemaleOnly.Size = new System.Drawing.Size(82, 17);
			this.chkFemaleOnly.TabIndex = 1;
			this.chkFemaleOnly.Text = "Female only";
			this.chkFemaleOnly.UseVisualStyleBackColor = true;
			// 
			// chkMaleOnly
			// 
			this.chkMaleOnly.AutoSize = true;
			this.chkMaleOnly.Location = new System.Drawing.Point(9, 21);
			this.chkMaleOnly.Name = "chkMaleOnly";
			this.chkMaleOnly.Size = new System.Drawing.Size(71, 17);
			this.chkMaleOnly.TabIndex = 0;
			this.chkMaleOnly.Text = "Male only";
			this.chkMaleOnly.UseVisualStyleBackColor = true;
			// 
			// grpRaceComposition
			// 
			this.grpRaceComposition.Controls.Add(this.spinMaxPctFemale);
			this.grpRaceComposition.Controls.Add(this.spinMinPctFemale);
			this.grpRaceComposition.Controls.Add(this.label4);
			this.grpRaceComposition.Controls.Add(this.label5);
			this.grpRaceComposition.Controls.Add(this.label6);
			this.grpRaceComposition.Controls.Add(this.spinMaxPctMale);
			this.grpRaceComposition.Controls.Add(this.spinMinPctMale);
			this.grpRaceComposition.Controls.Add(this.label3);
			this.grpRaceComposition.Controls.Add(this.label2);
			this.grpRaceComposition.Controls.Add(this.label1);
			this.grpRaceComposition.Enabled = false;
			this.grpRaceComposition.Location = new System.Drawing.Point(191, 32);
			this.grpRaceComposition.Name = "grpRaceComposition";
			this.grpRaceComposition.Size = new System.Drawing.Size(250, 86);
			this.grpRaceComposition.TabIndex = 4;
			this.grpRaceComposition.TabStop = false;
			this.grpRaceComposition.Text = "Race Composition";
			// 
			// spinMaxPctFemale
			// 
			this.spinMaxPctFemale.Location = new System.Drawing.Point(192, 57);
			this.spinMaxPctFemale.Name = "spinMaxPctFemale";
			this.spinMaxPctFemale.Size = new System.Drawing.Size(47, 20);
			this.spinMaxPctFemale.TabIndex = 9;
			// 
			// spinMinPctFemale
			// 
			this.spinMinPctFemale.Location = new System.Drawing.Point(192, 38);
			this.spinMinPctFemale.Name = "spinMinPctFemale";
			this.spinMinPctFemale.Size = new System.Drawing.Size(47, 20);
			this.spinMinPctFemale.TabIndex = 8;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(140, 59);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(49, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Max Pct:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(140, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(46, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Min Pct:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(127, 21);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Female:";
			// 
			// spinMaxPctMale
			// 
			this.spinMaxPctMale.Location = new System.Drawing.Point(71, 57);
			this.spinMaxPctMale.Name = "spinMaxPctMale";
			this.spinMaxPctMale.Size = new System.Drawing.Size(47, 20);
			this.spinMaxPctMale.TabIndex = 4;
			// 
			// spinMinPctMale
			// 
			this.spinMinPctMale.Location = new System.Drawing.Point(71, 38);
			this.spinMinPctMale.Name = "spinMinPctMale";
			this.spinMinPctMale.Size = new System.Drawing.Size(47, 20);
			this.spinMinPctMale.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Max Pct:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Min Pct:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Male:";
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(366, 124);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(285, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkRaceGender
			// 
			this.chkRaceGender.AutoSize = true;
			this.chkRaceGender.Location = new System.Drawing.Point(12, 12);
			this.chkRaceGender.Name = "chkRaceGender";
			this.chkRaceGender.Size = new System.Drawing.Size(157, 17);
			this.chkRaceGender.TabIndex = 1;
			this.chkRaceGender.Text = "Enable race gender checks";
			this.chkRaceGender.UseVisualStyleBackColor = true;
			this.chkRaceGender.CheckedChanged += new System.EventHandler(this.chkRaceGender_CheckedChanged);
			// 
			// chkRaceComposition
			// 
			this.chkRaceComposition.AutoSize = true;
			this.chkRaceComposition.Location = new System.Drawing.Point(191, 12);
			this.chkRaceComposition.Name = "chkRaceComposition";
			this.chkRaceComposition.Size = new System.Drawing.Size(180, 17);
			this.chkRaceComposition.TabIndex = 3;
			this.chkRaceComposition.Text = "Enable race composition checks";
			this.chkRaceComposition.UseVisualStyleBackColor = true;
			this.chkRaceComposition.CheckedChanged += new System.EventHandler(this.chkRaceComposition_CheckedChanged);
			// 
			// RaceGenderChecksConfig
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(456, 159);
			this.Controls.Add(this.chkRaceComposition);
			this.Controls.Add(this.chkRaceGender);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.grpRaceComposition);
			this.Controls.Add(this.grpRaceGender);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RaceGenderChecksConfig";
			this.Text = "Race Gender Checks";
			this.Load += new System.EventHandler(this.RaceGenderChecksConfig_Load);
			this.grpRaceGender.ResumeLayout(false);
			this.grpRaceGender.PerformLayout();
			this.grpRaceComposition.ResumeLayout(false);
			this.grpRaceComposition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinMaxPctFemale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinPctFemale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMaxPctMale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinMinPctMale)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
