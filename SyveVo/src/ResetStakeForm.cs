/*
 * Lets the user choose one of three reset options; each button sets ResetMode to 1, 2 or 3 and
 * closes the dialog with OK. Cancel or closing the dialog leaves ResetMode at 0.
 */
using System;
using System.Windows.Forms;

namespace SyveVo
{
    public partial class ResetStakeForm : DevExpress.XtraEditors.XtraForm
    {
        public int ResetMode { get; set; }

        public ResetStakeForm()
        {
            InitializeComponent();
            ResetMode = 0;
        }

        private void btnResetStake_Click(object sender, EventArgs e)
        {
            ResetMode = 1;
        }

        private void btnResetStakeCount_Click(object sender, EventArgs e)
        {
            ResetMode = 2;
        }

        private void btnResetStakeCountPL_Click(object sender, EventArgs e)
        {
            ResetMode = 3;
        }
    }
}
