using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Renames the tab whose title the caller puts in GlobalModule.ActiveTab; OK writes the new
    /// title back there. The title names the tab's log and settings files and is stored between
    /// pipes in the link lists, so an empty title, a pipe or a character a file name cannot hold
    /// is refused.
    /// </summary>
    public class RenameTab : XtraForm
    {
        private LabelControl labName;
        private TextEdit txtName;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public RenameTab()
        {
            InitializeComponent();
            txtName.Text = GlobalModule.ActiveTab;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();

            if (name == string.Empty || name.IndexOf('|') >= 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Please enter a tab name without | or characters a file name cannot hold.", GlobalModule.programName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            GlobalModule.ActiveTab = name;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labName = new LabelControl();
            this.txtName = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.labName.Location = new Point(12, 15);
            this.labName.Text = "Tab name:";
            this.txtName.Location = new Point(80, 12);
            this.txtName.Size = new Size(240, 20);
            this.txtName.TabIndex = 0;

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
            this.Controls.AddRange(new Control[] { this.labName, this.txtName, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameTab";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Rename Tab";
            this.ResumeLayout(false);
        }
    }
}
