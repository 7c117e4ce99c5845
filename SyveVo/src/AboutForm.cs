using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// The Help menu's About box: the program name and version.
    /// </summary>
    public class AboutForm : XtraForm
    {
        private LabelControl labMessage;
        private SimpleButton btnOK;

        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK is both accept and cancel button, so Enter and Esc both close the box.
        /// </summary>
        private void InitializeComponent()
        {
            this.labMessage = new LabelControl();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();

            this.labMessage.Location = new Point(12, 12);
            this.labMessage.Text = string.Format("{0}\r\n\r\nVersion {1}", GlobalModule.programName, GlobalModule.programVersion);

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
            this.Name = "AboutForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
