using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// The two-factor Betfair login: the six-digit code from the authenticator goes after the
    /// password, as Betfair expects it. On success sessionID holds the new session token and the
    /// form closes; a failed login (Utils.LoginToBetfair shows why) keeps it open. Cancel leaves
    /// sessionID empty.
    /// </summary>
    public class BFLoginForm : XtraForm
    {
        public string sessionID = string.Empty;

        private LabelControl labUserName;
        private TextEdit txtUserName;
        private LabelControl labPassword;
        private TextEdit txtPassword;
        private LabelControl labCode;
        private TextEdit txtCode;
        private SimpleButton btnLogin;
        private SimpleButton btnCancel;

        public BFLoginForm()
        {
            InitializeComponent();
            txtUserName.Text = GlobalModule.userName;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The password is passed untrimmed. The code is appended with no separator, so "pass"
            // and "123456" go as "pass123456".
            Utils.LoginToBetfair(txtUserName.Text.Trim(), txtPassword.Text + txtCode.Text.Trim(), GlobalModule.betfairServer);
            // The code box is cleared after every attempt, successful or not.
            txtCode.Text = string.Empty;
            // btnLogin has no DialogResult, so the form stays open unless a session token is set.
            if (!string.IsNullOrEmpty(GlobalModule.sessionToken))
            {
                sessionID = GlobalModule.sessionToken;
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.labUserName = new LabelControl();
            this.txtUserName = new TextEdit();
            this.labPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.labCode = new LabelControl();
            this.txtCode = new TextEdit();
            this.btnLogin = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.labUserName.Location = new Point(12, 15);
            this.labUserName.Text = "Betfair username:";
            this.txtUserName.Location = new Point(130, 12);
            this.txtUserName.Size = new Size(190, 20);
            this.txtUserName.TabIndex = 0;

            this.labPassword.Location = new Point(12, 41);
            this.labPassword.Text = "Betfair password:";
            this.txtPassword.Location = new Point(130, 38);
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(190, 20);
            this.txtPassword.TabIndex = 1;

            this.labCode.Location = new Point(12, 67);
            this.labCode.Text = "Authentication code:";
            this.txtCode.Location = new Point(130, 64);
            this.txtCode.Properties.MaxLength = 6;
            this.txtCode.Size = new Size(80, 20);
            this.txtCode.TabIndex = 2;

            this.btnLogin.Location = new Point(164, 96);
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 96);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 131);
            this.Controls.AddRange(new Control[] { this.labUserName, this.txtUserName, this.labPassword, this.txtPassword, this.labCode, this.txtCode, this.btnLogin, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BFLoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Betfair Login";
            this.ResumeLayout(false);
        }
    }
}
