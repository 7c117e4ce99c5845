using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Shown, not modal, while MainForm_Load builds the system tabs; the caller disposes of it when
    /// they are ready. It has no buttons and stays on top.
    /// </summary>
    public class LoadingSystems : XtraForm
    {
        private LabelControl labMessage;
        private ProgressBar pbLoading;

        public LoadingSystems()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labMessage = new LabelControl();
            this.pbLoading = new ProgressBar();
            this.SuspendLayout();

            this.labMessage.Appearance.Font = new Font("Tahoma", 12F);
            this.labMessage.Location = new Point(12, 20);
            this.labMessage.Text = "Loading systems...";

            this.pbLoading.Location = new Point(12, 56);
            this.pbLoading.Size = new Size(296, 18);
            this.pbLoading.Style = ProgressBarStyle.Marquee;

            this.ClientSize = new Size(320, 90);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.labMessage, this.pbLoading });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "LoadingSystems";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
