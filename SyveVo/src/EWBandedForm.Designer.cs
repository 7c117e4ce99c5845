namespace SyveVo
{
    partial class EWBandedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TextEdit txtOdds;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkOdds1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtOdds1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtOdds2;
        private DevExpress.XtraEditors.CheckEdit chkOdds2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.RadioGroup rgUseOdds;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtOdds3;
        private DevExpress.XtraEditors.CheckEdit chkOdds3;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtOddsOther;
        private DevExpress.XtraEditors.TextEdit txtWinPct;
        private DevExpress.XtraEditors.TextEdit txtPlacePct;
        private DevExpress.XtraEditors.TextEdit txtWinPct1;
        private DevExpress.XtraEditors.TextEdit txtWinPct2;
        private DevExpress.XtraEditors.TextEdit txtWinPct3;
        private DevExpress.XtraEditors.TextEdit txtWinPctOther;
        private DevExpress.XtraEditors.TextEdit txtPlacePct1;
        private DevExpress.XtraEditors.TextEdit txtPlacePct2;
        private DevExpress.XtraEditors.TextEdit txtPlacePct3;
        private DevExpress.XtraEditors.TextEdit txtPlacePctOther;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EWBandedForm));
            this.txtOdds = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkOdds1 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtOdds1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtOdds2 = new DevExpress.XtraEditors.TextEdit();
            this.chkOdds2 = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.rgUseOdds = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtOdds3 = new DevExpress.XtraEditors.TextEdit();
            this.chkOdds3 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtOddsOther = new DevExpress.XtraEditors.TextEdit();
            this.txtWinPct = new DevExpress.XtraEditors.TextEdit();
            this.txtPlacePct = new DevExpress.XtraEditors.TextEdit();
            this.txtWinPct1 = new DevExpress.XtraEditors.TextEdit();
            this.txtWinPct2 = new DevExpress.XtraEditors.TextEdit();
            this.txtWinPct3 = new DevExpress.XtraEditors.TextEdit();
            this.txtWinPctOther = new DevExpress.XtraEditors.TextEdit();
            this.txtPlacePct1 = new DevExpress.XtraEditors.TextEdit();
            this.txtPlacePct2 = new DevExpress.XtraEditors.TextEdit();
            this.txtPlacePct3 = new DevExpress.XtraEditors.TextEdit();
            this.txtPlacePctOther = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOdds1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOdds2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgUseOdds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOdds3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOddsOther.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPctOther.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePctOther.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOdds
            // 
            this.txtOdds.EditValue = "1.60";
            this.txtOdds.Location = new System.Drawing.Point(52, 63);
            this.txtOdds.Name = "txtOdds";
            this.txtOdds.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtOdds.Properties.Appearance.Options.UseBackColor = true;
            this.txtOdds.Size = new System.Drawing.Size(61, 20);
            this.txtOdds.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(32, 66);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(16, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "<=";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(122, 48);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(18, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Win";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(189, 48);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(25, 13);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Place";
            // 
            // chkOdds1
            // 
            this.chkOdds1.Location = new System.Drawing.Point(8, 89);
            this.chkOdds1.Name = "chkOdds1";
            this.chkOdds1.Properties.Caption = "";
            this.chkOdds1.Size = new System.Drawing.Size(21, 20);
            this.chkOdds1.TabIndex = 5;
            this.chkOdds1.CheckedChanged += new System.EventHandler(this.chkOdds1_CheckedChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(32, 92);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(16, 13);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "<=";
            // 
            // txtOdds1
            // 
            this.txtOdds1.EditValue = "0.00";
            this.txtOdds1.Enabled = false;
            this.txtOdds1.Location = new System.Drawing.Point(52, 89);
            this.txtOdds1.Name = "txtOdds1";
            this.txtOdds1.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtOdds1.Properties.Appearance.Options.UseBackColor = true;
            this.txtOdds1.Size = new System.Drawing.Size(61, 20);
            this.txtOdds1.TabIndex = 6;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(32, 118);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(16, 13);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = "<=";
            // 
            // txtOdds2
            // 
            this.txtOdds2.EditValue = "0.00";
            this.txtOdds2.Enabled = false;
            this.txtOdds2.Location = new System.Drawing.Point(52, 115);
            this.txtOdds2.Name = "txtOdds2";
            this.txtOdds2.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtOdds2.Properties.Appearance.Options.UseBackColor = true;
            this.txtOdds2.Size = new System.Drawing.Size(61, 20);
            this.txtOdds2.TabIndex = 10;
            // 
            // chkOdds2
            // 
            this.chkOdds2.Enabled = false;
            this.chkOdds2.Location = new System.Drawing.Point(8, 115);
            this.chkOdds2.Name = "chkOdds2";
            this.chkOdds2.Properties.Caption = "";
            this.chkOdds2.Size = new System.Drawing.Size(21, 20);
            this.chkOdds2.TabIndex = 9;
            this.chkOdds2.CheckedChanged += new System.EventHandler(this.chkOdds2_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(175, 198);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(94, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(52, 48);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(25, 13);
            this.labelControl6.TabIndex = 18;
            this.labelControl6.Text = "Odds";
            // 
            // rgUseOdds
            // 
            this.rgUseOdds.EditValue = 1;
            this.rgUseOdds.Location = new System.Drawing.Point(79, 12);
            this.rgUseOdds.Name = "rgUseOdds";
            this.rgUseOdds.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgUseOdds.Properties.Appearance.Options.UseBackColor = true;
            this.rgUseOdds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgUseOdds.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Win"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Place")});
            this.rgUseOdds.Size = new System.Drawing.Size(120, 25);
            this.rgUseOdds.TabIndex = 1;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(8, 18);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(65, 13);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "Odds To Use:";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(32, 144);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(16, 13);
            this.labelControl8.TabIndex = 25;
            this.labelControl8.Text = "<=";
            // 
            // txtOdds3
            // 
            this.txtOdds3.EditValue = "0.00";
            this.txtOdds3.Enabled = false;
            this.txtOdds3.Location = new System.Drawing.Point(52, 141);
            this.txtOdds3.Name = "txtOdds3";
            this.txtOdds3.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtOdds3.Properties.Appearance.Options.UseBackColor = true;
            this.txtOdds3.Size = new System.Drawing.Size(61, 20);
            this.txtOdds3.TabIndex = 14;
            // 
            // chkOdds3
            // 
            this.chkOdds3.Enabled = false;
            this.chkOdds3.Location = new System.Drawing.Point(8, 141);
            this.chkOdds3.Name = "chkOdds3";
            this.chkOdds3.Properties.Caption = "";
            this.chkOdds3.Size = new System.Drawing.Size(21, 20);
            this.chkOdds3.TabIndex = 13;
            this.chkOdds3.CheckedChanged += new System.EventHandler(this.chkOdds3_CheckedChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(32, 170);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(16, 13);
            this.labelControl9.TabIndex = 30;
            this.labelControl9.Text = "<=";
            // 
            // txtOddsOther
            // 
            this.txtOddsOther.EditValue = "1000.00";
            this.txtOddsOther.Enabled = false;
            this.txtOddsOther.Location = new System.Drawing.Point(52, 167);
            this.txtOddsOther.Name = "txtOddsOther";
            this.txtOddsOther.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtOddsOther.Properties.Appearance.Options.UseBackColor = true;
            this.txtOddsOther.Size = new System.Drawing.Size(61, 20);
            this.txtOddsOther.TabIndex = 17;
            // 
            // txtWinPct
            // 
            this.txtWinPct.EditValue = "100.00";
            this.txtWinPct.Location = new System.Drawing.Point(122, 63);
            this.txtWinPct.Name = "txtWinPct";
            this.txtWinPct.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtWinPct.Properties.Appearance.Options.UseBackColor = true;
            this.txtWinPct.Size = new System.Drawing.Size(61, 20);
            this.txtWinPct.TabIndex = 3;
            // 
            // txtPlacePct
            // 
            this.txtPlacePct.EditValue = "0.00";
            this.txtPlacePct.Location = new System.Drawing.Point(189, 63);
            this.txtPlacePct.Name = "txtPlacePct";
            this.txtPlacePct.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtPlacePct.Properties.Appearance.Options.UseBackColor = true;
            this.txtPlacePct.Size = new System.Drawing.Size(61, 20);
            this.txtPlacePct.TabIndex = 4;
            // 
            // txtWinPct1
            // 
            this.txtWinPct1.EditValue = "0.00";
            this.txtWinPct1.Location = new System.Drawing.Point(122, 89);
            this.txtWinPct1.Name = "txtWinPct1";
            this.txtWinPct1.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtWinPct1.Properties.Appearance.Options.UseBackColor = true;
            this.txtWinPct1.Size = new System.Drawing.Size(61, 20);
            this.txtWinPct1.TabIndex = 7;
            // 
            // txtWinPct2
            // 
            this.txtWinPct2.EditValue = "0.00";
            this.txtWinPct2.Location = new System.Drawing.Point(122, 115);
            this.txtWinPct2.Name = "txtWinPct2";
            this.txtWinPct2.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtWinPct2.Properties.Appearance.Options.UseBackColor = true;
            this.txtWinPct2.Size = new System.Drawing.Size(61, 20);
            this.txtWinPct2.TabIndex = 11;
            // 
            // txtWinPct3
            // 
            this.txtWinPct3.EditValue = "0.00";
            this.txtWinPct3.Location = new System.Drawing.Point(122, 141);
            this.txtWinPct3.Name = "txtWinPct3";
            this.txtWinPct3.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtWinPct3.Properties.Appearance.Options.UseBackColor = true;
            this.txtWinPct3.Size = new System.Drawing.Size(61, 20);
            this.txtWinPct3.TabIndex = 15;
            // 
            // txtWinPctOther
            // 
            this.txtWinPctOther.EditValue = "25.00";
            this.txtWinPctOther.Location = new System.Drawing.Point(122, 167);
            this.txtWinPctOther.Name = "txtWinPctOther";
            this.txtWinPctOther.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtWinPctOther.Properties.Appearance.Options.UseBackColor = true;
            this.txtWinPctOther.Size = new System.Drawing.Size(61, 20);
            this.txtWinPctOther.TabIndex = 18;
            // 
            // txtPlacePct1
            // 
            this.txtPlacePct1.EditValue = "0.00";
            this.txtPlacePct1.Location = new System.Drawing.Point(189, 89);
            this.txtPlacePct1.Name = "txtPlacePct1";
            this.txtPlacePct1.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtPlacePct1.Properties.Appearance.Options.UseBackColor = true;
            this.txtPlacePct1.Size = new System.Drawing.Size(61, 20);
            this.txtPlacePct1.TabIndex = 8;
            // 
            // txtPlacePct2
            // 
            this.txtPlacePct2.EditValue = "0.00";
            this.txtPlacePct2.Location = new System.Drawing.Point(189, 115);
            this.txtPlacePct2.Name = "txtPlacePct2";
            this.txtPlacePct2.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtPlacePct2.Properties.Appearance.Options.UseBackColor = true;
            this.txtPlacePct2.Size = new System.Drawing.Size(61, 20);
            this.txtPlacePct2.TabIndex = 12;
            // 
            // txtPlacePct3
            // 
            this.txtPlacePct3.EditValue = "0.00";
            this.txtPlacePct3.Location = new System.Drawing.Point(189, 141);
            this.txtPlacePct3.Name = "txtPlacePct3";
            this.txtPlacePct3.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtPlacePct3.Properties.Appearance.Options.UseBackColor = true;
            this.txtPlacePct3.Size = new System.Drawing.Size(61, 20);
            this.txtPlacePct3.TabIndex = 16;
            // 
            // txtPlacePctOther
            // 
            this.txtPlacePctOther.EditValue = "75.00";
            this.txtPlacePctOther.Location = new System.Drawing.Point(189, 167);
            this.txtPlacePctOther.Name = "txtPlacePctOther";
            this.txtPlacePctOther.Properties.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtPlacePctOther.Properties.Appearance.Options.UseBackColor = true;
            this.txtPlacePctOther.Size = new System.Drawing.Size(61, 20);
            this.txtPlacePctOther.TabIndex = 19;
            // 
            // EWBandedForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(258, 232);
            this.Controls.Add(this.txtPlacePctOther);
            this.Controls.Add(this.txtPlacePct3);
            this.Controls.Add(this.txtPlacePct2);
            this.Controls.Add(this.txtPlacePct1);
            this.Controls.Add(this.txtWinPctOther);
            this.Controls.Add(this.txtWinPct3);
            this.Controls.Add(this.txtWinPct2);
            this.Controls.Add(this.txtWinPct1);
            this.Controls.Add(this.txtPlacePct);
            this.Controls.Add(this.txtWinPct);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.txtOddsOther);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.txtOdds3);
            this.Controls.Add(this.chkOdds3);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.rgUseOdds);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtOdds2);
            this.Controls.Add(this.chkOdds2);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtOdds1);
            this.Controls.Add(this.chkOdds1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtOdds);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EWBandedForm";
            this.Text = "EW Bands";
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOdds1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOdds2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgUseOdds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOdds3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOdds3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOddsOther.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPct3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWinPctOther.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePct3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlacePctOther.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
