using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Takes the activation code for the Betfair application key. OK sends it to
    /// TheAPI.ActivateToken, except the holder code 0000-0000-0000, which is kept without
    /// activating, as MainForm_Load does; an accepted code goes into GlobalModule.ActivationCode
    /// and closes with OK. A refused code keeps the form open. Cancel returns Cancel.
    /// </summary>
    public class Activation : XtraForm
    {
        private LabelControl labCode;
        private TextEdit txtCode;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public Activation()
        {
            InitializeComponent();
            txtCode.Text = GlobalModule.ActivationCode;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string code = txtCode.Text.Trim();
            // The holder code is accepted as is and is never sent to ActivateToken.
            bool valid = (code == @"0000-0000-0000");

            // An empty box skips the API and is refused below.
            if (!valid && code != string.Empty)
            {
                try
                {
                    // An exception from the API counts as a refusal: valid stays false and the
                    // warning is shown.
                    valid = GlobalModule.TheAPI.ActivateToken(code);
                }
                catch (Exception ex)
                {
                    Utils.LogException("ActivateToken failed", ex);
                }
            }

            if (valid)
            {
                GlobalModule.ActivationCode = code;
                // btnOK sets no DialogResult, so only an accepted code closes the form.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("The activation code was not accepted.\n\nPlease check the code and try again.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.labCode = new LabelControl();
            this.txtCode = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.labCode.Location = new Point(12, 15);
            this.labCode.Text = "Activation code:";
            this.txtCode.Location = new Point(110, 12);
            this.txtCode.Size = new Size(210, 20);
            this.txtCode.TabIndex = 0;

            this.btnOK.Location = new Point(164, 44);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Activate";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 44);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 79);
            this.Controls.AddRange(new Control[] { this.labCode, this.txtCode, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Activation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Activation";
            this.ResumeLayout(false);
        }
    }
}
