/*
 * Edits the plugin's authorisation key, market and tipster list in a modal dialog. The caller sets
 * TabName, PluginParams and the three value fields before ShowDialog. On load, LoadConfig decodes
 * PluginParams, overwriting those fields when the string parses, and UpdateUI copies them into the
 * controls. Save copies the controls back into AuthCode, Market and Tipsters, joining the tipster
 * lines with ':', and its OK result tells the caller to read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

using MIVEFEN.Utils;

namespace LoadSelectionsFromRPNaps
{
    public class LoadSelectionsFromRPNapsConfig : Form
    {
        #region Data Members

        private IContainer components;
        private Label label1;
        private TextBox txtTipsters;
        private Button btnCancel;
        private Button btnSave;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Panel panPrivate;
        private TextBox txtAuthCode;
        private Label label7;
        private Label label6;

        /// <summary>
        /// Tipster names split from the stored ':'-joined text; UpdateUI shows one name per line.
        /// </summary>
        private List<string> _TipsterList = new List<string>();
        public string TabName;
        public string PluginParams;

        /// <summary>
        /// Read by the caller after OK; an empty key box is returned as "[]".
        /// </summary>
        public string AuthCode;
        public string Market;
        public string Tipsters;
        private ComboBox cbMarket;
        private Label label8;

        #endregion

        #region Ctor

        public LoadSelectionsFromRPNapsConfig()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Event Handlers

        private void LoadSelectionsFromRPNapsConfig_Load(object sender, EventArgs e)
        {           
            LoadConfig();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The "[]" placeholder keeps the first stored field non-blank, so the parser's field
            // checks still accept a configuration with no key.
            AuthCode = (txtAuthCode.Text == string.Empty ? "[]" : txtAuthCode.Text);
            // The combo text is taken as typed, so values other than WIN or PLACE can be stored.
            Market = cbMarket.Text;
            Tipsters = GetTipsters(":");
        }
        private string GetTipsters(string separator)
        {
            string strTips = string.Empty;
            // Example: the lines "Tipster A" and "Tipster B" become "Tipster A:Tipster B", and a
            // blank line adds an empty name between colons.
            for (int i = 0; i < txtTipsters.Lines.Length; i++)
            {
                strTips = string.Format("{0}{1}{2}", strTips, (i == 0 ? "" : separator), txtTipsters.Lines[i]);
            }

            return strTips;
        }

        #endregion

        #region Private Methods

        private void UpdateUI()
        {
            txtAuthCode.Text = AuthCode;
            cbMarket.Text = Market;

            // The first name replaces any existing text and the rest are appended on new lines; an
            // empty list leaves the box unchanged.
            for (int i = 0; i < _TipsterList.Count; i++)
            {
                if (i == 0)
                {
                    txtTipsters.Text = _TipsterList[i];
                }
                else
                {
                    txtTipsters.AppendText(Environment.NewLine + _TipsterList[i]);
                }
            }
        }
        private void LoadConfig()
        {
            // Follows the same parsing rules as the plugin's Initialise. When neither layout
            // matches, the preset fields are kept but _TipsterList stays empty, so no tipsters are
            // shown.
            string[] sParams = PluginParams.EDCode(false).Split('|');
            if (sParams.Length >= 3 && sParams[0].Trim() != string.Empty)
            {
                AuthCode = sParams[0].Trim();
                if (AuthCode == "[]")
                {
                    AuthCode = string.Empty;
                }

                Market = sParams[1].Trim();
                Tipsters = sParams[2].Trim();
                string[] sTipsters = Tipsters.Split(':');
                _TipsterList = new List<string>(sTipsters);
            }
			else if (sParams.Length >= 2 && sParams[0].Trim() != string.Empty)
            {
                //Backwards compatable - previous version had AuthCode and Tipster only
                AuthCode = sParams[0].Trim();
                if (AuthCode == "[]")
                {
                    AuthCode = string.Empty;
                }

                Market = "WIN";
                Tipsters = sParams[1].Trim();
                string[] sTipsters = Tipsters.Split(':');
                _TipsterList = new List<string>(sTipsters);
            }

            UpdateUI();
        }

        #endregion

        #region Input Validation

        private void txtTipsURL_Validating(object sender, CancelEventArgs e)
        {
            // The trimmed text must match the pattern in full: Regex.Match returns the first
            // match, and comparing its value to the input rejects partial matches. A mismatch
            // turns the text red and cancels validation, which keeps focus in the box.
            string sTipsURL = txtTipsters.Text.Trim();
            Match m = Regex.Match(sTipsURL, @"^(ht|f)tp(s?)\:\/\/[0-9a-zA-Z]([-.\w]*[0-9a-zA-Z])*(:(0-9)*)*(\/?)([a-zA-Z0-9\-\.\?\,\'\/\\\+&amp;%\$#_]*)?$", RegexOptions.IgnoreCase);
            if (sTipsURL != m.Value)
            {
                txtTipsters.ForeColor = Color.Red;
                e.Cancel = true;
            }
            else
            {
                txtTipsters.ForeColor = Color.Black;
                e.Cancel = false;
            }
        }

        #endregion
        
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Save carries DialogResult.OK and Cancel carries DialogResult.Cancel, so either one
        /// closes the modal dialog. btnSave_Click runs before ShowDialog returns, and the Load
        /// handler is wired near the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtTipsters = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panPrivate = new System.Windows.Forms.Panel();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbMarket = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panPrivate.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipsters:";
            // 
            // txtTipsters
            // 
            this.txtTipsters.Location = new System.Drawing.Point(56, 39);
            this.txtTipsters.Multiline = true;
            this.txtTipsters.Name = "txtTipsters";
            this.txtTipsters.Size = new System.Drawing.Size(296, 187);
            this.txtTipsters.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(358, 37);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(358, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 229);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Enter required tipsters (one per line).";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(53, 242);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(265, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Tipsters must be exactly as specified in the Naps table.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(53, 261);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "For example:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(53, 274);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Weekender John Sample";
            // 
            // panPrivate
            // 
            this.panPrivate.BackColor = System.Drawing.Color.MistyRose;
            this.panPrivate.Controls.Add(this.txtAuthCode);
            this.panPrivate.Controls.Add(this.label7);
            this.panPrivate.Controls.Add(this.label6);
            this.panPrivate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPrivate.Location = new System.Drawing.Point(0, 296);
            this.panPrivate.Name = "panPrivate";
            this.panPrivate.Size = new System.Drawing.Size(441, 66);
            this.panPrivate.TabIndex = 11;
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(101, 34);
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.Size = new System.Drawing.Size(328, 20);
            this.txtAuthCode.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(92, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Authorisation Key:";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.LightCoral;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(417, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "PRIVATE PLUG-IN";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbMarket
            // 
            this.cbMarket.FormattingEnabled = true;
            this.cbMarket.Items.AddRange(new object[] {
            "WIN",
            "PLACE"});
            this.cbMarket.Location = new System.Drawing.Point(56, 10);
            this.cbMarket.Name = "cbMarket";
            this.cbMarket.Size = new System.Drawing.Size(89, 21);
            this.cbMarket.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Market:";
            // 
            // LoadSelectionsFromRPNapsConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 362);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbMarket);
            this.Controls.Add(this.panPrivate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtTipsters);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadSelectionsFromRPNapsConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LoadSelectionsFromRPNaps Config";
            this.Load += new System.EventHandler(this.LoadSelectionsFromRPNapsConfig_Load);
            this.panPrivate.ResumeLayout(false);
            this.panPrivate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
