/*
 * Lets the user choose, for each of five regions (UK, USA, RSA, AUS, UAE), which race types are
 * included by moving names between an Available list and a Selected list on that region's tab. The
 * caller sets the five public race-type strings and GrpGrdNonExplicit before showing the form. The
 * Load handler turns each string into its two lists using the matching GlobalModule name-to-code
 * table. The arrow buttons only move items between a region's two lists. The public fields are
 * written only by Save, which encodes each Selected list as a pipe-delimited code string and
 * closes the form, so Cancel leaves them as they were.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SyveVo
{
	/// <summary>
	/// The five region tabs repeat one pattern: a list pair, four move buttons, a Load method and a
	/// block in Save. A change to one region's behavior usually has to be made in all five copies.
	/// </summary>
	public class RaceTypeForm  : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Each region string is null, "|ALL|", or codes wrapped in pipes such as "|X|Y|". The
		/// codes are the values, not the display keys, of the region's GlobalModule table. Null and
		/// "|ALL|" both load as every type selected.
		/// </summary>
		public string UKRaceTypes;
		public string USARaceTypes;
		public string RSARaceTypes;
		public string AUSRaceTypes;
		public string UAERaceTypes;
		/// <summary>
		/// Copied into chkGrdGrpNonExplicit on Load and read back from it only on Save.
		/// </summary>
		public bool GrpGrdNonExplicit;

		/// <summary>
		/// Released in Dispose when non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ListBoxControl listUKAvailable;
		private DevExpress.XtraEditors.SimpleButton btnUKAdd;
		private DevExpress.XtraEditors.SimpleButton btnUKAddAll;
		private DevExpress.XtraEditors.SimpleButton btnUKRemoveAll;
		private DevExpress.XtraEditors.SimpleButton btnUKRemove;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.ListBoxControl listUKSelected;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		/// <summary>
		/// Holds the five region pages. The Grd/Grp checkbox sits on the UK page only, though its
		/// value is a single form-wide flag.
		/// </summary>
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tpUK;
		private DevExpress.XtraTab.XtraTabPage tpUSA;
		private DevExpress.XtraEditors.ListBoxControl listUSAvailable;
		private DevExpress.XtraEditors.SimpleButton btnUSAdd;
		private DevExpress.XtraEditors.ListBoxControl listUSSelected;
		private DevExpress.XtraEditors.SimpleButton btnUSAddAll;
		private DevExpress.XtraEditors.SimpleButton btnUSRemoveAll;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.SimpleButton btnUSRemove;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraTab.XtraTabPage tpAUS;
		private DevExpress.XtraEditors.ListBoxControl listAUSAvailable;
		private DevExpress.XtraEditors.SimpleButton btnAUSAdd;
		private DevExpress.XtraEditors.ListBoxControl listAUSSelected;
		private DevExpress.XtraEditors.SimpleButton btnAUSAddAll;
		private DevExpress.XtraEditors.SimpleButton btnAUSRemoveAll;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SimpleButton btnAUSRemove;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraTab.XtraTabPage tpRSA;
		private DevExpress.XtraEditors.ListBoxControl listRSAAvailable;
		private DevExpress.XtraEditors.SimpleButton btnRSAAdd;
		private DevExpress.XtraEditors.ListBoxControl listRSASelected;
		private DevExpress.XtraEditors.SimpleButton btnRSAAddAll;
		private DevExpress.XtraEditors.SimpleButton btnRSARemoveAll;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.SimpleButton btnRSARemove;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraTab.XtraTabPage tpUAE;
		private DevExpress.XtraEditors.ListBoxControl listUAEAvailable;
		private DevExpress.XtraEditors.SimpleButton btnUAEAdd;
		private DevExpress.XtraEditors.ListBoxControl listUAESelected;
		private DevExpress.XtraEditors.SimpleButton btnUAEAddAll;
		private DevExpress.XtraEditors.SimpleButton btnUAERemoveAll;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.SimpleButton btnUAERemove;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.CheckEdit chkGrdGrpNonExplicit;
		public RaceTypeForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clears all ten lists before filling them, so the lists reflect only the current field
		/// values and the Load methods never add to leftover items. The fields must be set before
		/// the form is shown, because they are read here.
		/// </summary>
		private void RaceTypeForm_Load(object sender, System.EventArgs e)
		{
			listUKAvailable.Items.Clear();
			listUKSelected.Items.Clear();
			listUSAvailable.Items.Clear();
			listUSSelected.Items.Clear();
			listRSAAvailable.Items.Clear();
			listRSASelected.Items.Clear();
			listAUSAvailable.Items.Clear();
			listAUSSelected.Items.Clear();
			listUAEAvailable.Items.Clear();
			listUAESelected.Items.Clear();
			// Each Load method reads only its own region field and fills only its own list pair,
			// so the order between regions does not matter.
			LoadUKRaceTypes();
			LoadUSARaceTypes();
			LoadRSARaceTypes();
			LoadAUSRaceTypes();
			LoadUAERaceTypes();
			// The checkbox starts from the field, and the field is only updated again in Save.
			chkGrdGrpNonExplicit.Checked = GrpGrdNonExplicit;
		}


		#region Button Clicks

		/// <summary>
		/// Moves the highlighted UK items to Selected in two passes. For example, with Available
		/// {A,B,C} and B highlighted, Selected gains B, then B is removed from Available, leaving
		/// {A,C}.
		/// </summary>
		private void btnUKAdd_Click(object sender, System.EventArgs e)
		{

			// Nothing highlighted means nothing changes.
			if((listUKAvailable.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listUKAvailable.SelectedItems.Count; ctr++)
				{
					// Matching is by exact display text, so an item already in Selected is not
					// added a second time.
					if((listUKSelected.FindStringExact(listUKAvailable.SelectedItems[ctr].ToString()) == -1))
					{
						listUKSelected.Items.Add(listUKAvailable.SelectedItems[ctr]);
					}
				}
				// This pass walks Selected rather than Available.SelectedItems, so removing from
				// Available does not shift the indexes being walked. It also removes any item that
				// somehow sits in both lists.
				for (int ctr = 0; ctr < listUKSelected.Items.Count; ctr++)
				{
					if((listUKAvailable.FindStringExact(listUKSelected.Items[ctr].ToString())>=0))
					{
						listUKAvailable.Items.Remove(listUKSelected.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Copies every Available item not already in Selected, then empties Available. Save treats
		/// an empty Available list as "|ALL|".
		/// </summary>
		private void btnUKAddAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listUKAvailable.Items.Count; ctr++)
			{
				if((listUKSelected.FindStringExact(listUKAvailable.Items[ctr].ToString()) == -1))
				{
					listUKSelected.Items.Add(listUKAvailable.Items[ctr]);
				}
			}
			listUKAvailable.Items.Clear();
		}

		/// <summary>
		/// Mirror of btnUKAdd_Click: it copies the highlighted Selected items back to Available,
		/// then removes from Selected every item whose text now appears in Available.
		/// </summary>
		private void btnUKRemove_Click(object sender, System.EventArgs e)
		{
			if((listUKSelected.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listUKSelected.SelectedItems.Count; ctr++)
				{
					if((listUKAvailable.FindStringExact(listUKSelected.SelectedItems[ctr].ToString()) == -1))
					{
						listUKAvailable.Items.Add(listUKSelected.SelectedItems[ctr]);
					}
				}
				// This pass walks Available while removing only from Selected, so the indexes
				// being walked stay stable.
				for (int ctr = 0; ctr < listUKAvailable.Items.Count; ctr++)
				{
					if((listUKSelected.FindStringExact(listUKAvailable.Items[ctr].ToString())>=0))
					{
						listUKSelected.Items.Remove(listUKAvailable.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Returns every Selected item to Available and clears Selected. Save then stores a string
		/// that holds no codes, not "|ALL|".
		/// </summary>
		private void btnUKRemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listUKSelected.Items.Count; ctr++)
			{
				if((listUKAvailable.FindStringExact(listUKSelected.Items[ctr].ToString()) == -1))
				{
					listUKAvailable.Items.Add(listUKSelected.Items[ctr]);
				}
			}
			listUKSelected.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move as btnUKAdd_Click, applied to the UAE lists.
		/// </summary>
		private void btnUAEAdd_Click(object sender, System.EventArgs e)
		{

			if((listUAEAvailable.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listUAEAvailable.SelectedItems.Count; ctr++)
				{
					if((listUAESelected.FindStringExact(listUAEAvailable.SelectedItems[ctr].ToString()) == -1))
					{
						listUAESelected.Items.Add(listUAEAvailable.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listUAESelected.Items.Count; ctr++)
				{
					if((listUAEAvailable.FindStringExact(listUAESelected.Items[ctr].ToString())>=0))
					{
						listUAEAvailable.Items.Remove(listUAESelected.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKAddAll_Click, applied to the UAE lists.
		/// </summary>
		private void btnUAEAddAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listUAEAvailable.Items.Count; ctr++)
			{
				if((listUAESelected.FindStringExact(listUAEAvailable.Items[ctr].ToString()) == -1))
				{
					listUAESelected.Items.Add(listUAEAvailable.Items[ctr]);
				}
			}
			listUAEAvailable.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move back as btnUKRemove_Click, applied to the UAE lists.
		/// </summary>
		private void btnUAERemove_Click(object sender, System.EventArgs e)
		{
			if((listUAESelected.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listUAESelected.SelectedItems.Count; ctr++)
				{
					if((listUAEAvailable.FindStringExact(listUAESelected.SelectedItems[ctr].ToString()) == -1))
					{
						listUAEAvailable.Items.Add(listUAESelected.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listUAEAvailable.Items.Count; ctr++)
				{
					if((listUAESelected.FindStringExact(listUAEAvailable.Items[ctr].ToString())>=0))
					{
						listUAESelected.Items.Remove(listUAEAvailable.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKRemoveAll_Click, applied to the UAE lists.
		/// </summary>
		private void btnUAERemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listUAESelected.Items.Count; ctr++)
			{
				if((listUAEAvailable.FindStringExact(listUAESelected.Items[ctr].ToString()) == -1))
				{
					listUAEAvailable.Items.Add(listUAESelected.Items[ctr]);
				}
			}
			listUAESelected.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move as btnUKAdd_Click, applied to the USA lists.
		/// </summary>
		private void btnUSAdd_Click(object sender, System.EventArgs e)
		{

			if((listUSAvailable.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listUSAvailable.SelectedItems.Count; ctr++)
				{
					if((listUSSelected.FindStringExact(listUSAvailable.SelectedItems[ctr].ToString()) == -1))
					{
						listUSSelected.Items.Add(listUSAvailable.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listUSSelected.Items.Count; ctr++)
				{
					if((listUSAvailable.FindStringExact(listUSSelected.Items[ctr].ToString())>=0))
					{
						listUSAvailable.Items.Remove(listUSSelected.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKAddAll_Click, applied to the USA lists.
		/// </summary>
		private void btnUSAddAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listUSAvailable.Items.Count; ctr++)
			{
				if((listUSSelected.FindStringExact(listUSAvailable.Items[ctr].ToString()) == -1))
				{
					listUSSelected.Items.Add(listUSAvailable.Items[ctr]);
				}
			}
			listUSAvailable.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move back as btnUKRemove_Click, applied to the USA lists.
		/// </summary>
		private void btnUSRemove_Click(object sender, System.EventArgs e)
		{
			if((listUSSelected.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listUSSelected.SelectedItems.Count; ctr++)
				{
					if((listUSAvailable.FindStringExact(listUSSelected.SelectedItems[ctr].ToString()) == -1))
					{
						listUSAvailable.Items.Add(listUSSelected.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listUSAvailable.Items.Count; ctr++)
				{
					if((listUSSelected.FindStringExact(listUSAvailable.Items[ctr].ToString())>=0))
					{
						listUSSelected.Items.Remove(listUSAvailable.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKRemoveAll_Click, applied to the USA lists.
		/// </summary>
		private void btnUSRemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listUSSelected.Items.Count; ctr++)
			{
				if((listUSAvailable.FindStringExact(listUSSelected.Items[ctr].ToString()) == -1))
				{
					listUSAvailable.Items.Add(listUSSelected.Items[ctr]);
				}
			}
			listUSSelected.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move as btnUKAdd_Click, applied to the RSA lists.
		/// </summary>
		private void btnRSAAdd_Click(object sender, System.EventArgs e)
		{

			if((listRSAAvailable.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listRSAAvailable.SelectedItems.Count; ctr++)
				{
					if((listRSASelected.FindStringExact(listRSAAvailable.SelectedItems[ctr].ToString()) == -1))
					{
						listRSASelected.Items.Add(listRSAAvailable.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listRSASelected.Items.Count; ctr++)
				{
					if((listRSAAvailable.FindStringExact(listRSASelected.Items[ctr].ToString())>=0))
					{
						listRSAAvailable.Items.Remove(listRSASelected.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKAddAll_Click, applied to the RSA lists.
		/// </summary>
		private void btnRSAAddAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listRSAAvailable.Items.Count; ctr++)
			{
				if((listRSASelected.FindStringExact(listRSAAvailable.Items[ctr].ToString()) == -1))
				{
					listRSASelected.Items.Add(listRSAAvailable.Items[ctr]);
				}
			}
			listRSAAvailable.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move back as btnUKRemove_Click, applied to the RSA lists.
		/// </summary>
		private void btnRSARemove_Click(object sender, System.EventArgs e)
		{
			if((listRSASelected.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listRSASelected.SelectedItems.Count; ctr++)
				{
					if((listRSAAvailable.FindStringExact(listRSASelected.SelectedItems[ctr].ToString()) == -1))
					{
						listRSAAvailable.Items.Add(listRSASelected.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listRSAAvailable.Items.Count; ctr++)
				{
					if((listRSASelected.FindStringExact(listRSAAvailable.Items[ctr].ToString())>=0))
					{
						listRSASelected.Items.Remove(listRSAAvailable.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKRemoveAll_Click, applied to the RSA lists.
		/// </summary>
		private void btnRSARemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listRSASelected.Items.Count; ctr++)
			{
				if((listRSAAvailable.FindStringExact(listRSASelected.Items[ctr].ToString()) == -1))
				{
					listRSAAvailable.Items.Add(listRSASelected.Items[ctr]);
				}
			}
			listRSASelected.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move as btnUKAdd_Click, applied to the AUS lists.
		/// </summary>
		private void btnAUSAdd_Click(object sender, System.EventArgs e)
		{

			if((listAUSAvailable.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listAUSAvailable.SelectedItems.Count; ctr++)
				{
					if((listAUSSelected.FindStringExact(listAUSAvailable.SelectedItems[ctr].ToString()) == -1))
					{
						listAUSSelected.Items.Add(listAUSAvailable.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listAUSSelected.Items.Count; ctr++)
				{
					if((listAUSAvailable.FindStringExact(listAUSSelected.Items[ctr].ToString())>=0))
					{
						listAUSAvailable.Items.Remove(listAUSSelected.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKAddAll_Click, applied to the AUS lists.
		/// </summary>
		private void btnAUSAddAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listAUSAvailable.Items.Count; ctr++)
			{
				if((listAUSSelected.FindStringExact(listAUSAvailable.Items[ctr].ToString()) == -1))
				{
					listAUSSelected.Items.Add(listAUSAvailable.Items[ctr]);
				}
			}
			listAUSAvailable.Items.Clear();
		}

		/// <summary>
		/// Same two-pass move back as btnUKRemove_Click, applied to the AUS lists.
		/// </summary>
		private void btnAUSRemove_Click(object sender, System.EventArgs e)
		{
			if((listAUSSelected.SelectedItems.Count > 0))
			{
				for (int ctr = 0; ctr < listAUSSelected.SelectedItems.Count; ctr++)
				{
					if((listAUSAvailable.FindStringExact(listAUSSelected.SelectedItems[ctr].ToString()) == -1))
					{
						listAUSAvailable.Items.Add(listAUSSelected.SelectedItems[ctr]);
					}
				}
				for (int ctr = 0; ctr < listAUSAvailable.Items.Count; ctr++)
				{
					if((listAUSSelected.FindStringExact(listAUSAvailable.Items[ctr].ToString())>=0))
					{
						listAUSSelected.Items.Remove(listAUSAvailable.Items[ctr]);
					}
				}
			}
		}

		/// <summary>
		/// Same as btnUKRemoveAll_Click, applied to the AUS lists.
		/// </summary>
		private void btnAUSRemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int ctr = 0; ctr < listAUSSelected.Items.Count; ctr++)
			{
				if((listAUSAvailable.FindStringExact(listAUSSelected.Items[ctr].ToString()) == -1))
				{
					listAUSAvailable.Items.Add(listAUSSelected.Items[ctr]);
				}
			}
			listAUSSelected.Items.Clear();
		}

		/// <summary>
		/// Encodes each region's Selected list into its field. Each display name is looked up by
		/// key in the region's table, and its value is appended after a pipe. For example, names
		/// mapping to codes X and Y give "" then "|X" then "|X|Y", and the closing pipe makes
		/// "|X|Y|". Names not found in the table (pos -1) are skipped.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// pos and strSelected are reused by all five regions; strSelected is reset at the
			// start of each region's else branch.
			int pos = 0;
			string strSelected = string.Empty;
			// "|ALL|" is chosen when Available is empty, not when Selected is full. A region whose
			// table has no entries also stores "|ALL|".
			if (listUKAvailable.Items.Count == 0)
			{
				UKRaceTypes = "|ALL|";
			}
			else
			{
				strSelected = string.Empty;
				for (int ctr = 0; (ctr < listUKSelected.Items.Count); ctr++)
				{
					pos = GlobalModule.ukRaceTypesFull.IndexOfKey(listUKSelected.Items[ctr]);
					if (pos >= 0)
					{
						strSelected = string.Format("{0}|{1}", strSelected, Convert.ToString(GlobalModule.ukRaceTypesFull.GetByIndex(pos)));
					}
				}
				// Adds the closing pipe so the stored form is "|X|Y|", as the Contains check in
				// LoadUKRaceTypes expects. If no selected item maps to a code, UKRaceTypes is "|",
				// so no race type is selected.
				UKRaceTypes = string.Format("{0}|", strSelected);
			}
			if (listUSAvailable.Items.Count == 0)
			{
				USARaceTypes = "|ALL|";
			}
			else
			{
				strSelected = string.Empty;
				for (int ctr = 0; (ctr < listUSSelected.Items.Count); ctr++)
				{
					pos = GlobalModule.usaRaceTypesFull.IndexOfKey(listUSSelected.Items[ctr]);
					if (pos >= 0)
					{
						strSelected = string.Format("{0}|{1}", strSelected, Convert.ToString(GlobalModule.usaRaceTypesFull.GetByIndex(pos)));
					}
				}
				// Same closing-pipe step as the UK block.
				USARaceTypes = string.Format("{0}|", strSelected);
			}
			if (listRSAAvailable.Items.Count == 0)
			{
				RSARaceTypes = "|ALL|";
			}
			else
			{
				strSelected = string.Empty;
				for (int ctr = 0; (ctr < listRSASelected.Items.Count); ctr++)
				{
					pos = GlobalModule.rsaRaceTypesFull.IndexOfKey(listRSASelected.Items[ctr]);
					if (pos >= 0)
					{
						strSelected = string.Format("{0}|{1}", strSelected, Convert.ToString(GlobalModule.rsaRaceTypesFull.GetByIndex(pos)));
					}
				}
				RSARaceTypes = string.Format("{0}|", strSelected);
			}
			if (listAUSAvailable.Items.Count == 0)
			{
				AUSRaceTypes = "|ALL|";
			}
			else
			{
				strSelected = string.Empty;
				for (int ctr = 0; (ctr < listAUSSelected.Items.Count); ctr++)
				{
					pos = GlobalModule.ausRaceTypesFull.IndexOfKey(listAUSSelected.Items[ctr]);
					if (pos >= 0)
					{
						strSelected = string.Format("{0}|{1}", strSelected, Convert.ToString(GlobalModule.ausRaceTypesFull.GetByIndex(pos)));
					}
				}
				AUSRaceTypes = string.Format("{0}|", strSelected);
			}
			if (listUAEAvailable.Items.Count == 0)
			{
				UAERaceTypes = "|ALL|";
			}
			else
			{
				strSelected = string.Empty;
				for (int ctr = 0; (ctr < listUAESelected.Items.Count); ctr++)
				{
					pos = GlobalModule.uaeRaceTypesFull.IndexOfKey(listUAESelected.Items[ctr]);
					if (pos >= 0)
					{
						strSelected = string.Format("{0}|{1}", strSelected, Convert.ToString(GlobalModule.uaeRaceTypesFull.GetByIndex(pos)));
					}
				}
				UAERaceTypes = string.Format("{0}|", strSelected);
			}
			// The checkbox value is saved only here, together with the strings.
			GrpGrdNonExplicit = chkGrdGrpNonExplicit.Checked;
			// All fields are written before Close, so the caller can read them once the form has
			// closed.
			Close();
		}

		#endregion Button Clicks


		/// <summary>
		/// For each table entry, wraps its code in pipes and tests containment, so a code only
		/// matches as a whole token. For example, code "A" becomes "|A|", which is not found in
		/// "|AB|". Null or "|ALL|" put every entry in Selected, and an empty string puts every
		/// entry in Available. Entries are added by display key, which Save maps back to a code.
		/// </summary>
		private void LoadUKRaceTypes()
		{
			String matchRaceType;

			for (int ctr = 0; (ctr < GlobalModule.ukRaceTypesFull.Count); ctr++)
			{
				// Convert.ToString of the table value gives the code text that Save also writes,
				// so a saved string reloads into the same split.
				matchRaceType = string.Format("|{0}|", Convert.ToString(GlobalModule.ukRaceTypesFull.GetByIndex(ctr)));
				if ((UKRaceTypes == null) || UKRaceTypes.Contains("|ALL|") || UKRaceTypes.Contains(matchRaceType))
				{
					listUKSelected.Items.Add(GlobalModule.ukRaceTypesFull.GetKey(ctr));
				}
				else
				{
					listUKAvailable.Items.Add(GlobalModule.ukRaceTypesFull.GetKey(ctr));
				}
			}
		}

		/// <summary>
		/// Same split as LoadUKRaceTypes, using UAERaceTypes and the UAE table.
		/// </summary>
		private void LoadUAERaceTypes()
		{
			String matchRaceType;

			for (int ctr = 0; (ctr < GlobalModule.uaeRaceTypesFull.Count); ctr++)
			{
				matchRaceType = string.Format("|{0}|", Convert.ToString(GlobalModule.uaeRaceTypesFull.GetByIndex(ctr)));
				if ((UAERaceTypes == null) || UAERaceTypes.Contains("|ALL|") || UAERaceTypes.Contains(matchRaceType))
				{
					listUAESelected.Items.Add(GlobalModule.uaeRaceTypesFull.GetKey(ctr));
				}
				else
				{
					listUAEAvailable.Items.Add(GlobalModule.uaeRaceTypesFull.GetKey(ctr));
				}
			}
		}

		/// <summary>
		/// Same split as LoadUKRaceTypes, using USARaceTypes and the USA table.
		/// </summary>
		private void LoadUSARaceTypes()
		{
			String matchRaceType;

			for (int ctr = 0; (ctr < GlobalModule.usaRaceTypesFull.Count); ctr++)
			{
				matchRaceType = string.Format("|{0}|", Convert.ToString(GlobalModule.usaRaceTypesFull.GetByIndex(ctr)));
				if ((USARaceTypes == null) || USARaceTypes.Contains("|ALL|") || USARaceTypes.Contains(matchRaceType))
				{
					listUSSelected.Items.Add(GlobalModule.usaRaceTypesFull.GetKey(ctr));
				}
				else
				{
					listUSAvailable.Items.Add(GlobalModule.usaRaceTypesFull.GetKey(ctr));
				}
			}
		}

		/// <summary>
		/// Same split as LoadUKRaceTypes, using RSARaceTypes and the RSA table.
		/// </summary>
		private void LoadRSARaceTypes()
		{
			String matchRaceType;

			for (int ctr = 0; (ctr < GlobalModule.rsaRaceTypesFull.Count); ctr++)
			{
				matchRaceType = string.Format("|{0}|", Convert.ToString(GlobalModule.rsaRaceTypesFull.GetByIndex(ctr)));
				if ((RSARaceTypes == null) || RSARaceTypes.Contains("|ALL|") || RSARaceTypes.Contains(matchRaceType))
				{
					listRSASelected.Items.Add(GlobalModule.rsaRaceTypesFull.GetKey(ctr));
				}
				else
				{
					listRSAAvailable.Items.Add(GlobalModule.rsaRaceTypesFull.GetKey(ctr));
				}
			}
		}

		/// <summary>
		/// Same split as LoadUKRaceTypes, using AUSRaceTypes and the AUS table.
		/// </summary>
		private void LoadAUSRaceTypes()
		{
			String matchRaceType;

			for (int ctr = 0; (ctr < GlobalModule.ausRaceTypesFull.Count); ctr++)
			{
				matchRaceType = string.Format("|{0}|", Convert.ToString(GlobalModule.ausRaceTypesFull.GetByIndex(ctr)));
				if ((AUSRaceTypes == null) || AUSRaceTypes.Contains("|ALL|") || AUSRaceTypes.Contains(matchRaceType))
				{
					listAUSSelected.Items.Add(GlobalModule.ausRaceTypesFull.GetKey(ctr));
				}
				else
				{
					listAUSAvailable.Items.Add(GlobalModule.ausRaceTypesFull.GetKey(ctr));
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only when disposing is true. The base call runs
			// in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets up all controls and wires the click handlers and the Load event. Enter triggers
		/// Save through AcceptButton, and Esc triggers Cancel through CancelButton. Every list
		/// allows multi-select and sorts ascending, so the move handlers find items by exact text
		/// rather than by index.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaceTypeForm));
			listUKAvailable = new DevExpress.XtraEditors.ListBoxControl();
			btnUKAdd = new DevExpress.XtraEditors.SimpleButton();
			btnUKAddAll = new DevExpress.XtraEditors.SimpleButton();
			btnUKRemoveAll = new DevExpress.XtraEditors.SimpleButton();
			btnUKRemove = new DevExpress.XtraEditors.SimpleButton();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			btnSave = new DevExpress.XtraEditors.SimpleButton();
			listUKSelected = new DevExpress.XtraEditors.ListBoxControl();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			tpUK = new DevExpress.XtraTab.XtraTabPage();
			chkGrdGrpNonExplicit = new DevExpress.XtraEditors.CheckEdit();
			tpUSA = new DevExpress.XtraTab.XtraTabPage();
			listUSAvailable = new DevExpress.XtraEditors.ListBoxControl();
			btnUSAdd = new DevExpress.XtraEditors.SimpleButton();
			listUSSelected = new DevExpress.XtraEditors.ListBoxControl();
			btnUSAddAll = new DevExpress.XtraEditors.SimpleButton();
			btnUSRemoveAll = new DevExpress.XtraEditors.SimpleButton();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			btnUSRemove = new DevExpress.XtraEditors.SimpleButton();
			labelControl4 = new DevExpress.XtraEditors.LabelControl();
			tpRSA = new DevExpress.XtraTab.XtraTabPage();
			listRSAAvailable = new DevExpress.XtraEditors.ListBoxControl();
			btnRSAAdd = new DevExpress.XtraEditors.SimpleButton();
			listRSASelected = new DevExpress.XtraEditors.ListBoxControl();
			btnRSAAddAll = new DevExpress.XtraEditors.SimpleButton();
			btnRSARemoveAll = new DevExpress.XtraEditors.SimpleButton();
			labelControl7 = new DevExpress.XtraEditors.LabelControl();
			btnRSARemove = new DevExpress.XtraEditors.SimpleButton();
			labelControl8 = new DevExpress.XtraEditors.LabelControl();
			tpAUS = new DevExpress.XtraTab.XtraTabPage();
			listAUSAvailable = new DevExpress.XtraEditors.ListBoxControl();
			btnAUSAdd = new DevExpress.XtraEditors.SimpleButton();
			listAUSSelected = new DevExpress.XtraEditors.ListBoxControl();
			btnAUSAddAll = new DevExpress.XtraEditors.SimpleButton();
			btnAUSRemoveAll = new DevExpress.XtraEditors.SimpleButton();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			btnAUSRemove = new DevExpress.XtraEditors.SimpleButton();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			tpUAE = new DevExpress.XtraTab.XtraTabPage();
			listUAEAvailable = new DevExpress.XtraEditors.ListBoxControl();
			btnUAEAdd = new DevExpress.XtraEditors.SimpleButton();
			listUAESelected = new DevExpress.XtraEditors.ListBoxControl();
			btnUAEAddAll = new DevExpress.XtraEditors.SimpleButton();
			btnUAERemoveAll = new DevExpress.XtraEditors.SimpleButton();
			labelControl9 = new DevExpress.XtraEditors.LabelControl();
			btnUAERemove = new DevExpress.XtraEditors.SimpleButton();
			labelControl10 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(listUKAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(listUKSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
			xtraTabControl1.SuspendLayout();
			tpUK.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(chkGrdGrpNonExplicit.Properties)).BeginInit();
			tpUSA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(listUSAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(listUSSelected)).BeginInit();
			tpRSA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(listRSAAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(listRSASelected)).BeginInit();
			tpAUS.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(listAUSAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(listAUSSelected)).BeginInit();
			tpUAE.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(listUAEAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(listUAESelected)).BeginInit();
			SuspendLayout();
			// 
			// listUKAvailable
			// 
			listUKAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listUKAvailable.Appearance.Options.UseBackColor = true;
			listUKAvailable.Location = new System.Drawing.Point(10, 25);
			listUKAvailable.Name = "listUKAvailable";
			listUKAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listUKAvailable.Size = new System.Drawing.Size(153, 210);
			listUKAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listUKAvailable.TabIndex = 0;
			// 
			// btnUKAdd
			// 
			btnUKAdd.Location = new System.Drawing.Point(169, 76);
			btnUKAdd.Name = "btnUKAdd";
			btnUKAdd.Size = new System.Drawing.Size(35, 23);
			btnUKAdd.TabIndex = 1;
			btnUKAdd.Text = ">";
			btnUKAdd.Click += new System.EventHandler(btnUKAdd_Click);
			// 
			// btnUKAddAll
			// 
			btnUKAddAll.Location = new System.Drawing.Point(169, 105);
			btnUKAddAll.Name = "btnUKAddAll";
			btnUKAddAll.Size = new System.Drawing.Size(35, 23);
			btnUKAddAll.TabIndex = 2;
			btnUKAddAll.Text = ">>";
			btnUKAddAll.Click += new System.EventHandler(btnUKAddAll_Click);
			// 
			// btnUKRemoveAll
			// 
			btnUKRemoveAll.Location = new System.Drawing.Point(169, 152);
			btnUKRemoveAll.Name = "btnUKRemoveAll";
			btnUKRemoveAll.Size = new System.Drawing.Size(35, 23);
			btnUKRemoveAll.TabIndex = 3;
			btnUKRemoveAll.Text = "<<";
			btnUKRemoveAll.Click += new System.EventHandler(btnUKRemoveAll_Click);
			// 
			// btnUKRemove
			// 
			btnUKRemove.Location = new System.Drawing.Point(169, 181);
			btnUKRemove.Name = "btnUKRemove";
			btnUKRemove.Size = new System.Drawing.Size(35, 23);
			btnUKRemove.TabIndex = 4;
			btnUKRemove.Text = "<";
			btnUKRemove.Click += new System.EventHandler(btnUKRemove_Click);
			// 
			// labelControl1
			// 
			labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl1.Location = new System.Drawing.Point(10, 10);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(47, 13);
			labelControl1.TabIndex = 6;
			labelControl1.Text = "Available:";
			// 
			// labelControl2
			// 
			labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl2.Location = new System.Drawing.Point(210, 10);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(45, 13);
			labelControl2.TabIndex = 7;
			labelControl2.Text = "Selected:";
			// 
			// btnSave
			// 
			btnSave.Location = new System.Drawing.Point(389, 28);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(75, 23);
			btnSave.TabIndex = 6;
			btnSave.Text = "Save";
			btnSave.Click += new System.EventHandler(btnSave_Click);
			// 
			// listUKSelected
			// 
			listUKSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listUKSelected.Appearance.Options.UseBackColor = true;
			listUKSelected.Location = new System.Drawing.Point(210, 25);
			listUKSelected.Name = "listUKSelected";
			listUKSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listUKSelected.Size = new System.Drawing.Size(153, 210);
			listUKSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listUKSelected.TabIndex = 5;
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(389, 57);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 7;
			btnCancel.Text = "Cancel";
			// 
			// xtraTabControl1
			// 
			xtraTabControl1.Location = new System.Drawing.Point(8, 8);
			xtraTabControl1.Name = "xtraTabControl1";
			xtraTabControl1.SelectedTabPage = tpUK;
			xtraTabControl1.Size = new System.Drawing.Size(375, 285);
			xtraTabControl1.TabIndex = 8;
			xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tpUK, tpUSA, tpRSA, tpAUS, tpUAE });
			// 
			// tpUK
			// 
			tpUK.Controls.Add(chkGrdGrpNonExplicit);
			tpUK.Controls.Add(listUKAvailable);
			tpUK.Controls.Add(btnUKAdd);
			tpUK.Controls.Add(listUKSelected);
			tpUK.Controls.Add(btnUKAddAll);
			tpUK.Controls.Add(btnUKRemoveAll);
			tpUK.Controls.Add(labelControl2);
			tpUK.Controls.Add(btnUKRemove);
			tpUK.Controls.Add(labelControl1);
			tpUK.Name = "tpUK";
			tpUK.Size = new System.Drawing.Size(373, 256);
			tpUK.Text = "UK/IRE";
			// 
			// chkGrdGrpNonExplicit
			// 
			chkGrdGrpNonExplicit.Location = new System.Drawing.Point(10, 236);
			chkGrdGrpNonExplicit.Name = "chkGrdGrpNonExplicit";
			chkGrdGrpNonExplicit.Properties.Caption = "Treat Grd and Grp races as non-explicit race types";
			chkGrdGrpNonExplicit.Size = new System.Drawing.Size(353, 20);
			chkGrdGrpNonExplicit.TabIndex = 8;
			// 
			// tpUSA
			// 
			tpUSA.Controls.Add(listUSAvailable);
			tpUSA.Controls.Add(btnUSAdd);
			tpUSA.Controls.Add(listUSSelected);
			tpUSA.Controls.Add(btnUSAddAll);
			tpUSA.Controls.Add(btnUSRemoveAll);
			tpUSA.Controls.Add(labelControl3);
			tpUSA.Controls.Add(btnUSRemove);
			tpUSA.Controls.Add(labelControl4);
			tpUSA.Name = "tpUSA";
			tpUSA.Size = new System.Drawing.Size(373, 256);
			tpUSA.Text = "USA";
			// 
			// listUSAvailable
			// 
			listUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listUSAvailable.Appearance.Options.UseBackColor = true;
			listUSAvailable.Location = new System.Drawing.Point(10, 25);
			listUSAvailable.Name = "listUSAvailable";
			listUSAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listUSAvailable.Size = new System.Drawing.Size(153, 227);
			listUSAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listUSAvailable.TabIndex = 8;
			// 
			// btnUSAdd
			// 
			btnUSAdd.Location = new System.Drawing.Point(169, 76);
			btnUSAdd.Name = "btnUSAdd";
			btnUSAdd.Size = new System.Drawing.Size(35, 23);
			btnUSAdd.TabIndex = 9;
			btnUSAdd.Text = ">";
			btnUSAdd.Click += new System.EventHandler(btnUSAdd_Click);
			// 
			// listUSSelected
			// 
			listUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listUSSelected.Appearance.Options.UseBackColor = true;
			listUSSelected.Location = new System.Drawing.Point(210, 25);
			listUSSelected.Name = "listUSSelected";
			listUSSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listUSSelected.Size = new System.Drawing.Size(153, 227);
			listUSSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listUSSelected.TabIndex = 13;
			// 
			// btnUSAddAll
			// 
			btnUSAddAll.Location = new System.Drawing.Point(169, 105);
			btnUSAddAll.Name = "btnUSAddAll";
			btnUSAddAll.Size = new System.Drawing.Size(35, 23);
			btnUSAddAll.TabIndex = 10;
			btnUSAddAll.Text = ">>";
			btnUSAddAll.Click += new System.EventHandler(btnUSAddAll_Click);
			// 
			// btnUSRemoveAll
			// 
			btnUSRemoveAll.Location = new System.Drawing.Point(169, 152);
			btnUSRemoveAll.Name = "btnUSRemoveAll";
			btnUSRemoveAll.Size = new System.Drawing.Size(35, 23);
			btnUSRemoveAll.TabIndex = 11;
			btnUSRemoveAll.Text = "<<";
			btnUSRemoveAll.Click += new System.EventHandler(btnUSRemoveAll_Click);
			// 
			// labelControl3
			// 
			labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl3.Location = new System.Drawing.Point(210, 10);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(45, 13);
			labelControl3.TabIndex = 16;
			labelControl3.Text = "Selected:";
			// 
			// btnUSRemove
			// 
			btnUSRemove.Location = new System.Drawing.Point(169, 181);
			btnUSRemove.Name = "btnUSRemove";
			btnUSRemove.Size = new System.Drawing.Size(35, 23);
			btnUSRemove.TabIndex = 12;
			btnUSRemove.Text = "<";
			btnUSRemove.Click += new System.EventHandler(btnUSRemove_Click);
			// 
			// labelControl4
			// 
			labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl4.Location = new System.Drawing.Point(10, 10);
			labelControl4.Name = "labelControl4";
			labelControl4.Size = new System.Drawing.Size(47, 13);
			labelControl4.TabIndex = 14;
			labelControl4.Text = "Available:";
			// 
			// tpRSA
			// 
			tpRSA.Controls.Add(listRSAAvailable);
			tpRSA.Controls.Add(btnRSAAdd);
			tpRSA.Controls.Add(listRSASelected);
			tpRSA.Controls.Add(btnRSAAddAll);
			tpRSA.Controls.Add(btnRSARemoveAll);
			tpRSA.Controls.Add(labelControl7);
			tpRSA.Controls.Add(btnRSARemove);
			tpRSA.Controls.Add(labelControl8);
			tpRSA.Name = "tpRSA";
			tpRSA.Size = new System.Drawing.Size(373, 256);
			tpRSA.Text = "RSA";
			// 
			// listRSAAvailable
			// 
			listRSAAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listRSAAvailable.Appearance.Options.UseBackColor = true;
			listRSAAvailable.Location = new System.Drawing.Point(10, 25);
			listRSAAvailable.Name = "listRSAAvailable";
			listRSAAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listRSAAvailable.Size = new System.Drawing.Size(153, 227);
			listRSAAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listRSAAvailable.TabIndex = 8;
			// 
			// btnRSAAdd
			// 
			btnRSAAdd.Location = new System.Drawing.Point(169, 76);
			btnRSAAdd.Name = "btnRSAAdd";
			btnRSAAdd.Size = new System.Drawing.Size(35, 23);
			btnRSAAdd.TabIndex = 9;
			btnRSAAdd.Text = ">";
			btnRSAAdd.Click += new System.EventHandler(btnRSAAdd_Click);
			// 
			// listRSASelected
			// 
			listRSASelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listRSASelected.Appearance.Options.UseBackColor = true;
			listRSASelected.Location = new System.Drawing.Point(210, 25);
			listRSASelected.Name = "listRSASelected";
			listRSASelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listRSASelected.Size = new System.Drawing.Size(153, 227);
			listRSASelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listRSASelected.TabIndex = 13;
			// 
			// btnRSAAddAll
			// 
			btnRSAAddAll.Location = new System.Drawing.Point(169, 105);
			btnRSAAddAll.Name = "btnRSAAddAll";
			btnRSAAddAll.Size = new System.Drawing.Size(35, 23);
			btnRSAAddAll.TabIndex = 10;
			btnRSAAddAll.Text = ">>";
			btnRSAAddAll.Click += new System.EventHandler(btnRSAAddAll_Click);
			// 
			// btnRSARemoveAll
			// 
			btnRSARemoveAll.Location = new System.Drawing.Point(169, 152);
			btnRSARemoveAll.Name = "btnRSARemoveAll";
			btnRSARemoveAll.Size = new System.Drawing.Size(35, 23);
			btnRSARemoveAll.TabIndex = 11;
			btnRSARemoveAll.Text = "<<";
			btnRSARemoveAll.Click += new System.EventHandler(btnRSARemoveAll_Click);
			// 
			// labelControl7
			// 
			labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl7.Location = new System.Drawing.Point(210, 10);
			labelControl7.Name = "labelControl7";
			labelControl7.Size = new System.Drawing.Size(45, 13);
			labelControl7.TabIndex = 15;
			labelControl7.Text = "Selected:";
			// 
			// btnRSARemove
			// 
			btnRSARemove.Location = new System.Drawing.Point(169, 181);
			btnRSARemove.Name = "btnRSARemove";
			btnRSARemove.Size = new System.Drawing.Size(35, 23);
			btnRSARemove.TabIndex = 12;
			btnRSARemove.Text = "<";
			btnRSARemove.Click += new System.EventHandler(btnRSARemove_Click);
			// 
			// labelControl8
			// 
			labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl8.Location = new System.Drawing.Point(10, 10);
			labelControl8.Name = "labelControl8";
			labelControl8.Size = new System.Drawing.Size(47, 13);
			labelControl8.TabIndex = 14;
			labelControl8.Text = "Available:";
			// 
			// tpAUS
			// 
			tpAUS.Controls.Add(listAUSAvailable);
			tpAUS.Controls.Add(btnAUSAdd);
			tpAUS.Controls.Add(listAUSSelected);
			tpAUS.Controls.Add(btnAUSAddAll);
			tpAUS.Controls.Add(btnAUSRemoveAll);
			tpAUS.Controls.Add(labelControl5);
			tpAUS.Controls.Add(btnAUSRemove);
			tpAUS.Controls.Add(labelControl6);
			tpAUS.Name = "tpAUS";
			tpAUS.Size = new System.Drawing.Size(373, 256);
			tpAUS.Text = "AUS/NZ";
			// 
			// listAUSAvailable
			// 
			listAUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listAUSAvailable.Appearance.Options.UseBackColor = true;
			listAUSAvailable.Location = new System.Drawing.Point(10, 25);
			listAUSAvailable.Name = "listAUSAvailable";
			listAUSAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listAUSAvailable.Size = new System.Drawing.Size(153, 227);
			listAUSAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listAUSAvailable.TabIndex = 18;
			// 
			// btnAUSAdd
			// 
			btnAUSAdd.Location = new System.Drawing.Point(169, 76);
			btnAUSAdd.Name = "btnAUSAdd";
			btnAUSAdd.Size = new System.Drawing.Size(35, 23);
			btnAUSAdd.TabIndex = 19;
			btnAUSAdd.Text = ">";
			btnAUSAdd.Click += new System.EventHandler(btnAUSAdd_Click);
			// 
			// listAUSSelected
			// 
			listAUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listAUSSelected.Appearance.Options.UseBackColor = true;
			listAUSSelected.Location = new System.Drawing.Point(210, 25);
			listAUSSelected.Name = "listAUSSelected";
			listAUSSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listAUSSelected.Size = new System.Drawing.Size(153, 227);
			listAUSSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listAUSSelected.TabIndex = 23;
			// 
			// btnAUSAddAll
			// 
			btnAUSAddAll.Location = new System.Drawing.Point(169, 105);
			btnAUSAddAll.Name = "btnAUSAddAll";
			btnAUSAddAll.Size = new System.Drawing.Size(35, 23);
			btnAUSAddAll.TabIndex = 20;
			btnAUSAddAll.Text = ">>";
			btnAUSAddAll.Click += new System.EventHandler(btnAUSAddAll_Click);
			// 
			// btnAUSRemoveAll
			// 
			btnAUSRemoveAll.Location = new System.Drawing.Point(169, 152);
			btnAUSRemoveAll.Name = "btnAUSRemoveAll";
			btnAUSRemoveAll.Size = new System.Drawing.Size(35, 23);
			btnAUSRemoveAll.TabIndex = 21;
			btnAUSRemoveAll.Text = "<<";
			btnAUSRemoveAll.Click += new System.EventHandler(btnAUSRemoveAll_Click);
			// 
			// labelControl5
			// 
			labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl5.Location = new System.Drawing.Point(210, 10);
			labelControl5.Name = "labelControl5";
			labelControl5.Size = new System.Drawing.Size(45, 13);
			labelControl5.TabIndex = 26;
			labelControl5.Text = "Selected:";
			// 
			// btnAUSRemove
			// 
			btnAUSRemove.Location = new System.Drawing.Point(169, 181);
			btnAUSRemove.Name = "btnAUSRemove";
			btnAUSRemove.Size = new System.Drawing.Size(35, 23);
			btnAUSRemove.TabIndex = 22;
			btnAUSRemove.Text = "<";
			btnAUSRemove.Click += new System.EventHandler(btnAUSRemove_Click);
			// 
			// labelControl6
			// 
			labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl6.Location = new System.Drawing.Point(10, 10);
			labelControl6.Name = "labelControl6";
			labelControl6.Size = new System.Drawing.Size(47, 13);
			labelControl6.TabIndex = 24;
			labelControl6.Text = "Available:";
			// 
			// tpUAE
			// 
			tpUAE.Controls.Add(listUAEAvailable);
			tpUAE.Controls.Add(btnUAEAdd);
			tpUAE.Controls.Add(listUAESelected);
			tpUAE.Controls.Add(btnUAEAddAll);
			tpUAE.Controls.Add(btnUAERemoveAll);
			tpUAE.Controls.Add(labelControl9);
			tpUAE.Controls.Add(btnUAERemove);
			tpUAE.Controls.Add(labelControl10);
			tpUAE.Name = "tpUAE";
			tpUAE.Size = new System.Drawing.Size(373, 256);
			tpUAE.Text = "UAE";
			// 
			// listUAEAvailable
			// 
			listUAEAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listUAEAvailable.Appearance.Options.UseBackColor = true;
			listUAEAvailable.Location = new System.Drawing.Point(10, 25);
			listUAEAvailable.Name = "listUAEAvailable";
			listUAEAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listUAEAvailable.Size = new System.Drawing.Size(153, 227);
			listUAEAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listUAEAvailable.TabIndex = 27;
			// 
			// btnUAEAdd
			// 
			btnUAEAdd.Location = new System.Drawing.Point(169, 76);
			btnUAEAdd.Name = "btnUAEAdd";
			btnUAEAdd.Size = new System.Drawing.Size(35, 23);
			btnUAEAdd.TabIndex = 28;
			btnUAEAdd.Text = ">";
			btnUAEAdd.Click += new System.EventHandler(btnUAEAdd_Click);
			// 
			// listUAESelected
			// 
			listUAESelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			listUAESelected.Appearance.Options.UseBackColor = true;
			listUAESelected.Location = new System.Drawing.Point(210, 25);
			listUAESelected.Name = "listUAESelected";
			listUAESelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			listUAESelected.Size = new System.Drawing.Size(153, 227);
			listUAESelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			listUAESelected.TabIndex = 32;
			// 
			// btnUAEAddAll
			// 
			btnUAEAddAll.Location = new System.Drawing.Point(169, 105);
			btnUAEAddAll.Name = "btnUAEAddAll";
			btnUAEAddAll.Size = new System.Drawing.Size(35, 23);
			btnUAEAddAll.TabIndex = 29;
			btnUAEAddAll.Text = ">>";
			btnUAEAddAll.Click += new System.EventHandler(btnUAEAddAll_Click);
			// 
			// btnUAERemoveAll
			// 
			btnUAERemoveAll.Location = new System.Drawing.Point(169, 152);
			btnUAERemoveAll.Name = "btnUAERemoveAll";
			btnUAERemoveAll.Size = new System.Drawing.Size(35, 23);
			btnUAERemoveAll.TabIndex = 30;
			btnUAERemoveAll.Text = "<<";
			btnUAERemoveAll.Click += new System.EventHandler(btnUAERemoveAll_Click);
			// 
			// labelControl9
			// 
			labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl9.Location = new System.Drawing.Point(210, 10);
			labelControl9.Name = "labelControl9";
			labelControl9.Size = new System.Drawing.Size(45, 13);
			labelControl9.TabIndex = 34;
			labelControl9.Text = "Selected:";
			// 
			// btnUAERemove
			// 
			btnUAERemove.Location = new System.Drawing.Point(169, 181);
			btnUAERemove.Name = "btnUAERemove";
			btnUAERemove.Size = new System.Drawing.Size(35, 23);
			btnUAERemove.TabIndex = 31;
			btnUAERemove.Text = "<";
			btnUAERemove.Click += new System.EventHandler(btnUAERemove_Click);
			// 
			// labelControl10
			// 
			labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl10.Location = new System.Drawing.Point(10, 10);
			labelControl10.Name = "labelControl10";
			labelControl10.Size = new System.Drawing.Size(47, 13);
			labelControl10.TabIndex = 33;
			labelControl10.Text = "Available:";
			// 
			// RaceTypeForm
			// 
			AcceptButton = btnSave;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(472, 301);
			Controls.Add(xtraTabControl1);
			Controls.Add(btnCancel);
			Controls.Add(btnSave);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RaceTypeForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Configure race types";
			Load += new System.EventHandler(RaceTypeForm_Load);
			((System.ComponentModel.ISupportInitialize)(listUKAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(listUKSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).EndInit();
			xtraTabControl1.ResumeLayout(false);
			tpUK.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(chkGrdGrpNonExplicit.Properties)).EndInit();
			tpUSA.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(listUSAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(listUSSelected)).EndInit();
			tpRSA.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(listRSAAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(listRSASelected)).EndInit();
			tpAUS.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(listAUSAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(listAUSSelected)).EndInit();
			tpUAE.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(listUAEAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(listUAESelected)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
