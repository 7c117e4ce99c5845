/*
 * Shows a fixed, topmost "Updating database..." dialog that has no control box.
 */
using System.Windows.Forms;

namespace SyveVo
{
    public partial class UpdatingDB : DevExpress.XtraEditors.XtraForm
    {
        public UpdatingDB()
        {
            InitializeComponent();
        }
    }
}
