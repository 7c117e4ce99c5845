/*
 * Keeps ten favourite-rank checkboxes in step with a bitmask held in Ranks. On load, PluginParams
 * goes through Utils.EDCode, is parsed, and its set bits check the boxes. Save rebuilds Ranks from
 * the boxes.
 */
using System;
using System.Windows.Forms;
using MIVEFEN.Utils;

namespace AddRanked {
	public partial class AddRankedConfig : Form {

		public AddRankedConfig()
		{
			InitializeComponent();
		}

		private void AddRankedConfig_Load(object sender, EventArgs e)
		{
			LoadConfig();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// 1st Fav is bit 0 and 10th Fav is bit 9, so checking 1st and 3rd gives 1 + 4 = 5.
			Ranks = 0;
			if(chkFav1.Checked)
				Ranks = Ranks + 1;
			if(chkFav2.Checked)
				Ranks = Ranks + 2;
			if(chkFav3.Checked)
				Ranks = Ranks + 4;
			if(chkFav4.Checked)
				Ranks = Ranks + 8;
			if(chkFav5.Checked)
				Ranks = Ranks + 16;
			if(chkFav6.Checked)
				Ranks = Ranks + 32;
			if(chkFav7.Checked)
				Ranks = Ranks + 64;
			if(chkFav8.Checked)
				Ranks = Ranks + 128;
			if(chkFav9.Checked)
				Ranks = Ranks + 256;
			if(chkFav10.Checked)
				Ranks = Ranks + 512;
		}

		private void LoadConfig()
		{
			string[] pConfig = Utils.EDCode(PluginParams, false).Split('|');
			// Text containing a '|' splits into several fields, which leaves Ranks at 0 and no box
			// checked.
			if(pConfig.Length == 1) {
				try {
					Ranks = Convert.ToInt32(pConfig[0].Trim());
				}
				catch {
					// Text that is not a valid integer counts as no ranks selected.
					Ranks = 0;
				}
				// Boxes are only checked here, never cleared; 5 checks 1st and 3rd Fav.
				if((Ranks & 1) == 1) {
					chkFav1.Checked = true;
				}
				if((Ranks & 2) == 2) {
					chkFav2.Checked = true;
				}
				if((Ranks & 4) == 4) {
					chkFav3.Checked = true;
				}
				if((Ranks & 8) == 8) {
					chkFav4.Checked = true;
				}
				if((Ranks & 16) == 16) {
					chkFav5.Checked = true;
				}
				if((Ranks & 32) == 32) {
					chkFav6.Checked = true;
				}
				if((Ranks & 64) == 64) {
					chkFav7.Checked = true;
				}
				if((Ranks & 128) == 128) {
					chkFav8.Checked = true;
				}
				if((Ranks & 256) == 256) {
					chkFav9.Checked = true;
				}
				if((Ranks & 512) == 512) {
					chkFav10.Checked = true;
				}
			}
			else {
				Ranks = 0;
			}
		}

		public string TabName;
		public string PluginParams;
		public int Ranks;
	}
}
