using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Shown, modal, when the PC is suspended; it holds the power event until the user has seen it.
    /// </summary>
    public class HibernationForm : XtraForm
    {
        private LabelControl labMessage;
        private SimpleButton btnOK;

        public HibernationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The single button is both accept and cancel, so Enter and Escape close the form with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.labMessage = new LabelControl();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();

            this.labMessage.Location = new Point(12, 12);
            this.labMessage.Text = string.Format("The PC has been hibernated.\r\n\r\nBets, prices and results were not followed while it was asleep.\r\nCheck the open markets before carrying on with {0}.", GlobalModule.programName);

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(337, 96);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(424, 131);
            this.Controls.AddRange(new Control[] { this.labMessage, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HibernationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hibernation";
            this.ResumeLayout(false);
        }
    }
}
