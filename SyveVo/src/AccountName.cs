using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Asks for the TBE account name. OK stores it, trimmed, in GlobalModule.TBEAccount for the
    /// caller's subscription check (an empty box is refused and the dialog stays open); Cancel leaves it unchanged.
    /// </summary>
    public class AccountName : XtraForm
    {
        private LabelControl labAccount;
        private TextEdit txtAccount;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public AccountName()
        {
            InitializeComponent();
            txtAccount.Text = GlobalModule.TBEAccount;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Text that is only whitespace also counts as empty. Returning without setting
            // DialogResult keeps the dialog open.
            if (txtAccount.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please enter your TBE account.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            GlobalModule.TBEAccount = txtAccount.Text.Trim();
            // btnOK has no DialogResult of its own, so the form closes only here.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labAccount = new LabelControl();
            this.txtAccount = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.labAccount.Location = new Point(12, 15);
            this.labAccount.Text = "TBE account:";
            this.txtAccount.Location = new Point(100, 12);
            this.txtAccount.Size = new Size(220, 20);
            this.txtAccount.TabIndex = 0;

            this.btnOK.Location = new Point(164, 44);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 44);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 79);
            this.Controls.AddRange(new Control[] { this.labAccount, this.txtAccount, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountName";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TBE Account";
            this.ResumeLayout(false);
        }
    }
}
