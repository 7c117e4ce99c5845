/*
 * Collects a username and email for new-user registration; Next stays disabled until both boxes
 * hold text, then passes the trimmed values to Utils.CheckAuthentication and closes the form,
 * while Cancel or Escape dismisses it with DialogResult.Cancel.
 */
namespace SyveVo
{
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class NewUserForm : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labUsername;
        private TextEdit txtUsername;
        private LabelControl labelControl3;
        private TextEdit txtEmail;
        private SimpleButton btnNext;
        private SimpleButton btnCancel;

        public NewUserForm()
        {
            this.InitializeComponent();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Whitespace is trimmed here, but the enable check tests untrimmed text, so input of
            // spaces alone still reaches this call as empty strings.
            SyveVo.Utils.CheckAuthentication(this.txtUsername.Text.Trim(), this.txtEmail.Text.Trim());
            base.Close();
        }

        private void Input_TextChanged(object sender, EventArgs e)
        {
            // Wired to both text boxes' EditValueChanged, so either edit re-evaluates both fields.
            if ((this.txtUsername.Text == string.Empty) || (this.txtEmail.Text == string.Empty))
            {
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container may be null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewUserForm));
            this.pictureBox1 = new PictureBox();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labUsername = new LabelControl();
            this.txtUsername = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.txtEmail = new TextEdit();
            this.btnNext = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.txtUsername.Properties).BeginInit();
            ((ISupportInitialize)this.txtEmail.Properties).BeginInit();
            base.SuspendLayout();

            // ---- pictureBox1 (Welcome logo) ----
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(131, 131);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;

            // ---- labelControl1 "Welcome to SyveVo" ----
            this.labelControl1.Appearance.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Location = new Point(154, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(222, 19);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Welcome to SyveVo";

            // ---- labelControl2 body text ----
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl2.Location = new Point(154, 46);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(403, 266);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = resources.GetString("labelControl2.Text");

            // ---- labUsername ----
            this.labUsername.AutoSizeMode = LabelAutoSizeMode.None;
            this.labUsername.Location = new Point(154, 317);
            this.labUsername.Name = "labUsername";
            this.labUsername.Size = new Size(52, 13);
            this.labUsername.TabIndex = 3;
            this.labUsername.Text = "Username:";

            // ---- txtUsername ----
            this.txtUsername.Location = new Point(212, 314);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Properties.Appearance.BackColor = Color.FromArgb(0xff, 0xff, 0xc0);
            this.txtUsername.Properties.Appearance.Options.UseBackColor = true;
            this.txtUsername.Size = new Size(345, 20);
            this.txtUsername.TabIndex = 4;
            this.txtUsername.EditValueChanged += new EventHandler(this.Input_TextChanged);

            // ---- labelControl3 ----
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl3.Location = new Point(154, 336);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(52, 13);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Email:";

            // ---- txtEmail ----
            this.txtEmail.Location = new Point(212, 333);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.Appearance.BackColor = Color.FromArgb(0xff, 0xff, 0xc0);
            this.txtEmail.Properties.Appearance.Options.UseBackColor = true;
            this.txtEmail.Size = new Size(345, 20);
            this.txtEmail.TabIndex = 6;
            this.txtEmail.EditValueChanged += new EventHandler(this.Input_TextChanged);

            // ---- btnNext (disabled until both inputs filled) ----
            this.btnNext.Enabled = false;
            this.btnNext.Location = new Point(482, 358);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "Next >>";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            // ---- btnCancel ----
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(401, 358);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";

            // ---- form ----
            base.AcceptButton = this.btnNext;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(569, 390);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnNext);
            base.Controls.Add(this.txtEmail);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.txtUsername);
            base.Controls.Add(this.labUsername);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.labelControl1);
            base.Controls.Add(this.pictureBox1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "NewUserForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New User Registration";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.txtUsername.Properties).EndInit();
            ((ISupportInitialize)this.txtEmail.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
