using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Tells the user this version is below the mandated one; the caller ends the program when it closes.
    /// </summary>
    public class MandatedUpdate : XtraForm
    {
        private LabelControl labMessage;
        /// <summary>
        /// OK is both AcceptButton and CancelButton, so Enter and Escape both close the dialog with
        /// OK.
        /// </summary>
        private SimpleButton btnOK;

        public MandatedUpdate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labMessage = new LabelControl();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();

            this.labMessage.Location = new Point(12, 12);
            this.labMessage.Text = string.Format("An update is required to {0}.\r\n\r\nVersion {1} is installed; version {2} or later is needed.\r\n\r\nPlease start TBELauncher to update, then start {0} again.", GlobalModule.programName, GlobalModule.programVersion, GlobalModule.V_Mandated);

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
            this.Name = "MandatedUpdate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Update Required";
            this.ResumeLayout(false);
        }
    }
}
