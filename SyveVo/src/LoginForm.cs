using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Asks for the TBE account and the Betfair user name and password. Login checks the account's
    /// subscription first (Utils.AuthenticateUser, skipped only behind GlobalModule.bypass); a
    /// refusal closes the form with Cancel, which ends the program. Otherwise it logs in to Betfair
    /// and closes with OK, leaving GlobalModule.userName set on success or empty on failure, so the
    /// caller shows the form again.
    /// </summary>
    public class LoginForm : XtraForm
    {
        private LabelControl labAccount;
        private TextEdit txtAccount;
        private LabelControl labUserName;
        private TextEdit txtUserName;
        private LabelControl labPassword;
        private TextEdit txtPassword;
        private SimpleButton btnLogin;
        private SimpleButton btnCancel;

        public LoginForm()
        {
            InitializeComponent();
            txtAccount.Text = GlobalModule.TBEAccount;
            txtUserName.Text = GlobalModule.userName;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // With bypass set, the account text is neither saved to GlobalModule.TBEAccount nor
            // checked, and only the Betfair login runs.
            if (!GlobalModule.bypass)
            {
                GlobalModule.TBEAccount = txtAccount.Text.Trim();
                // The account is saved before the check, so it is kept even when a true result
                // ends the form with Cancel.
                if (Utils.AuthenticateUser(GlobalModule.TBEAccount, null))
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
            }

            // The user name is trimmed but the password is not, so spaces at either end of a
            // password are sent as typed.
            Utils.LoginToBetfair(txtUserName.Text.Trim(), txtPassword.Text, GlobalModule.betfairServer);
            // The password box is cleared whatever the login outcome, while the user name stays.
            // Setting DialogResult then closes the modal form.
            txtPassword.Text = string.Empty;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labAccount = new LabelControl();
            this.txtAccount = new TextEdit();
            this.labUserName = new LabelControl();
            this.txtUserName = new TextEdit();
            this.labPassword = new LabelControl();
            this.txtPassword = new TextEdit();
            this.btnLogin = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // labAccount
            // 
            this.labAccount.Location = new Point(12, 15);
            this.labAccount.Name = "labAccount";
            this.labAccount.Text = "TBE account:";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new Point(120, 12);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new Size(200, 20);
            this.txtAccount.TabIndex = 0;
            // 
            // labUserName
            // 
            this.labUserName.Location = new Point(12, 41);
            this.labUserName.Name = "labUserName";
            this.labUserName.Text = "Betfair username:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(120, 38);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(200, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // labPassword
            // 
            this.labPassword.Location = new Point(12, 67);
            this.labPassword.Name = "labPassword";
            this.labPassword.Text = "Betfair password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(120, 64);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(200, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(164, 96);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 131);
            this.Controls.Add(this.labAccount);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.labUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.labPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TheBetEngine Login";
            this.ResumeLayout(false);
        }
    }
}
