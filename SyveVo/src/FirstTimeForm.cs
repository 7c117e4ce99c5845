using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Shown on the first run, when no settings file exists, to set up the new configuration the
    /// caller passes in: whether the tabs start inactive (NoAutoActivation, which MainForm_Load
    /// reads for rollover counting). The version is stamped on the configuration when it closes.
    /// </summary>
    public class FirstTimeForm : XtraForm
    {
        /// <summary>
        /// The caller's configuration object, changed in place; the caller reads the choices back
        /// from it.
        /// </summary>
        private SyveVoConfig Config;
        private LabelControl labWelcome;
        private CheckEdit chkNoAutoActivation;
        private SimpleButton btnOK;

        public FirstTimeForm(SyveVoConfig config)
        {
            Config = config;
            InitializeComponent();
            // Shows the value already on the configuration, so OK with no change keeps it.
            chkNoAutoActivation.Checked = config.NoAutoActivation;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs only when OK is clicked. Closing the form any other way leaves the
            // configuration unchanged and unstamped.
            Config.NoAutoActivation = chkNoAutoActivation.Checked;
            Config.Version = GlobalModule.programVersion;
        }

        private void InitializeComponent()
        {
            this.labWelcome = new LabelControl();
            this.chkNoAutoActivation = new CheckEdit();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();

            this.labWelcome.Location = new Point(12, 12);
            this.labWelcome.Text = string.Format("Welcome to {0}.\r\n\r\nNo settings were found, so {0} starts with new settings.\r\nYou will be asked for your TBE account and Betfair login next.", GlobalModule.programName);

            this.chkNoAutoActivation.Location = new Point(12, 76);
            this.chkNoAutoActivation.Properties.Caption = "Start with all tabs inactive";
            this.chkNoAutoActivation.Size = new Size(300, 19);
            this.chkNoAutoActivation.TabIndex = 0;

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(337, 104);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(424, 139);
            this.Controls.AddRange(new Control[] { this.labWelcome, this.chkNoAutoActivation, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstTimeForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "First Time Setup";
            this.ResumeLayout(false);
        }
    }
}
