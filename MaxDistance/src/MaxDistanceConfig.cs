/*
 * Builds the dialog's controls inside one group box and wires the Load, Save-click and per-textbox
 * Validating handlers that the partner partial class uses to fill and read them; Save and Cancel
 * close the dialog with OK and Cancel results.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MaxDistance {
  partial class MaxDistanceConfig : Form {
    private IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.btnSave = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.txtDistToFav = new System.Windows.Forms.TextBox();
      this.cbDistToFavUnits = new System.Windows.Forms.ComboBox();
      this.cbDistToNextUnits = new System.Windows.Forms.ComboBox();
      this.txtDistToNext = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.cbDistToPrevUnits = new System.Windows.Forms.ComboBox();
      this.txtDistToPrev = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cbDistToSpecificUnits = new System.Windows.Forms.ComboBox();
      this.txtDistToSpecific = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cbSpecificRank = new System.Windows.Forms.ComboBox();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSave
      // 
      this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnSave.Location = new System.Drawing.Point(170, 152);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 10;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(11, 152);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(67, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "To favourite:";
      // 
      // txtDistToFav
      // 
      this.txtDistToFav.Location = new System.Drawing.Point(76, 20);
      this.txtDistToFav.Name = "txtDistToFav";
      this.txtDistToFav.Size = new System.Drawing.Size(87, 20);
      this.txtDistToFav.TabIndex = 1;
      this.txtDistToFav.Text = "0.00";
      this.txtDistToFav.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtDistToFav.Validating += new System.ComponentModel.CancelEventHandler(this.txtDistToFav_Validating);
      // 
      // cbDistToFavUnits
      // 
      this.cbDistToFavUnits.FormattingEnabled = true;
      this.cbDistToFavUnits.Items.AddRange(new object[] {
            "points",
            "ticks"});
      this.cbDistToFavUnits.Location = new System.Drawing.Point(163, 20);
      this.cbDistToFavUnits.Name = "cbDistToFavUnits";
      this.cbDistToFavUnits.Size = new System.Drawing.Size(62, 21);
      this.cbDistToFavUnits.TabIndex = 2;
      this.cbDistToFavUnits.Text = "points";
      // 
      // cbDistToNextUnits
      // 
      this.cbDistToNextUnits.FormattingEnabled = true;
      this.cbDistToNextUnits.Items.AddRange(new object[] {
            "points",
            "ticks"});
      this.cbDistToNextUnits.Location = new System.Drawing.Point(163, 74);
      this.cbDistToNextUnits.Name = "cbDistToNextUnits";
      this.cbDistToNextUnits.Size = new System.Drawing.Size(62, 21);
      this.cbDistToNextUnits.TabIndex = 6;
      this.cbDistToNextUnits.Text = "points";
      // 
      // txtDistToNext
      // 
      this.txtDistToNext.Location = new System.Drawing.Point(76, 74);
      this.txtDistToNext.Name = "txtDistToNext";
      this.txtDistToNext.Size = new System.Drawing.Size(87, 20);
      this.txtDistToNext.TabIndex = 5;
      this.txtDistToNext.Text = "0.00";
      this.txtDistToNext.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtDistToNext.Validating += new System.ComponentModel.CancelEventHandler(this.txtDistToNext_Validating);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 77);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(46, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "To next:";
      // 
      // cbDistToPrevUnits
      // 
      this.cbDistToPrevUnits.FormattingEnabled = true;
      this.cbDistToPrevUnits.Items.AddRange(new object[] {
            "points",
            "ticks"});
      this.cbDistToPrevUnits.Location = new System.Drawing.Point(163, 47);
      this.cbDistToPrevUnits.Name = "cbDistToPrevUnits";
      this.cbDistToPrevUnits.Size = new System.Drawing.Size(62, 21);
      this.cbDistToPrevUnits.TabIndex = 4;
      this.cbDistToPrevUnits.Text = "points";
      // 
      // txtDistToPrev
      // 
      this.txtDistToPrev.Location = new System.Drawing.Point(76, 47);
      this.txtDistToPrev.Name = "txtDistToPrev";
      this.txtDistToPrev.Size = new System.Drawing.Size(87, 20);
      this.txtDistToPrev.TabIndex = 3;
      this.txtDistToPrev.Text = "0.00";
      this.txtDistToPrev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtDistToPrev.Validating += new System.ComponentModel.CancelEventHandler(this.txtDistToPrev_Validating);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 50);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(66, 13);
      this.label3.TabIndex = 8;
      this.label3.Text = "To previous:";
      // 
      // cbDistToSpecificUnits
      // 
      this.cbDistToSpecificUnits.FormattingEnabled = true;
      this.cbDistToSpecificUnits.Items.AddRange(new object[] {
            "points",
            "ticks"});
      this.cbDistToSpecificUnits.Location = new System.Drawing.Point(163, 101);
      this.cbDistToSpecificUnits.Name = "cbDistToSpecificUnits";
      this.cbDistToSpecificUnits.Size = new System.Drawing.Size(62, 21);
      this.cbDistToSpecificUnits.TabIndex = 9;
      this.cbDistToSpecificUnits.Text = "points";
      // 
      // txtDistToSpecific
      // 
      this.txtDistToSpecific.Location = new System.Drawing.Point(112, 101);
      this.txtDistToSpecific.Name = "txtDistToSpecific";
      this.txtDistToSpecific.Size = new System.Drawing.Size(51, 20);
      this.txtDistToSpecific.TabIndex = 8;
      this.txtDistToSpecific.Text = "0.00";
      this.txtDistToSpecific.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtDistToSpecific.Validating += new System.ComponentModel.CancelEventHandler(this.txtDistToSpecific_Validating);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 104);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(62, 13);
      this.label4.TabIndex = 11;
      this.label4.Text = "To specific:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.cbSpecificRank);
      this.groupBox1.Controls.Add(this.cbDistToFavUnits);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.cbDistToSpecificUnits);
      this.groupBox1.Controls.Add(this.txtDistToSpecific);
      this.groupBox1.Controls.Add(this.txtDistToFav);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.cbDistToPrevUnits);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.cbDistToNextUnits);
      this.groupBox1.Controls.Add(this.txtDistToNext);
      this.groupBox1.Controls.Add(this.txtDistToPrev);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Location = new System.Drawing.Point(11, 11);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(234, 134);
      this.groupBox1.TabIndex = 15;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Max Distance";
      // 
      // cbSpecificRank
      // 
      this.cbSpecificRank.FormattingEnabled = true;
      this.cbSpecificRank.Items.AddRange(new object[] {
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
      this.cbSpecificRank.Location = new System.Drawing.Point(76, 101);
      this.cbSpecificRank.Name = "cbSpecificRank";
      this.cbSpecificRank.Size = new System.Drawing.Size(36, 21);
      this.cbSpecificRank.TabIndex = 7;
      this.cbSpecificRank.Text = "1";
      // 
      // MaxDistanceConfig
      // 
      this.AcceptButton = this.btnSave;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(256, 182);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnSave);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MaxDistanceConfig";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Max Distance";
      this.Load += new System.EventHandler(this.MaxDistanceConfig_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Each unit combo lists "points" at index 0 and "ticks" at index 1, the indexes stored in the
    /// unit fields and tested by the Validating handlers.
    /// </summary>
    private Button btnSave;
    private Button btnCancel;
    private Label label1;
    private TextBox txtDistToFav;
    private ComboBox cbDistToFavUnits;
    private ComboBox cbDistToNextUnits;
    private TextBox txtDistToNext;
    private Label label2;
    private ComboBox cbDistToPrevUnits;
    private TextBox txtDistToPrev;
    private Label label3;
    private ComboBox cbDistToSpecificUnits;
    private TextBox txtDistToSpecific;
    private Label label4;
    private GroupBox groupBox1;
    private ComboBox cbSpecificRank;

  }
}
