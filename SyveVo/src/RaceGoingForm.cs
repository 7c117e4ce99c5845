/*
 * Lets the user choose UK race goings by moving entries from GlobalModule.ukRaceGoing between an
 * Available list and a Selected list. The caller sets UKRaceGoing before the form loads. The load
 * handler splits the goings between the two lists according to that value. The four transfer
 * buttons move entries between the lists, and Save writes the choice back into UKRaceGoing. Only
 * the UK/IRE tab is enabled and wired to handlers.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace SyveVo
{
	public class RaceGoingForm : XtraForm
	{
		/// <summary>
		/// Pipe-delimited lowercase goings such as "|firm|good|", or "|ALL|". On load, null or
		/// "|ALL|" puts every going in Selected.
		/// </summary>
		public string UKRaceGoing;
		private IContainer components = null;
		private SimpleButton btnCancel;
		private SimpleButton btnSave;
		private XtraTabControl xtraTabControl1;
		private XtraTabPage tpUK;
		private ListBoxControl listUKAvailable;
		private SimpleButton btnUKAdd;
		private ListBoxControl listUKSelected;
		private SimpleButton btnUKAddAll;
		private SimpleButton btnUKRemoveAll;
		private LabelControl labelControl2;
		private SimpleButton btnUKRemove;
		private LabelControl labelControl1;
		private XtraTabPage tpUSA;
		private ListBoxControl listUSAvailable;
		private SimpleButton btnUSAdd;
		private ListBoxControl listUSSelected;
		private SimpleButton btnUSAddAll;
		private SimpleButton btnUSRemoveAll;
		private LabelControl labelControl3;
		private SimpleButton btnUSRemove;
		private LabelControl labelControl4;
		private XtraTabPage tpRSA;
		private ListBoxControl listRSAAvailable;
		private SimpleButton btnRSAAdd;
		private ListBoxControl listRSASelected;
		private SimpleButton btnRSAAddAll;
		private SimpleButton btnRSARemoveAll;
		private LabelControl labelControl7;
		private SimpleButton btnRSARemove;
		private LabelControl labelControl8;
		private XtraTabPage tpAUS;
		private ListBoxControl listAUSAvailable;
		private SimpleButton btnAUSAdd;
		private ListBoxControl listAUSSelected;
		private SimpleButton btnAUSAddAll;
		private SimpleButton btnAUSRemoveAll;
		private LabelControl labelControl5;
		private SimpleButton btnAUSRemove;
		private LabelControl labelControl6;
		private XtraTabPage tpUAE;
		private ListBoxControl listUAEAvailable;
		private SimpleButton btnUAEAdd;
		private ListBoxControl listUAESelected;
		private SimpleButton btnUAEAddAll;
		private SimpleButton btnUAERemoveAll;
		private LabelControl labelControl9;
		private SimpleButton btnUAERemove;
		private LabelControl labelControl10;

		public RaceGoingForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clearing both lists first keeps a repeated load from adding entries twice.
		/// </summary>
		private void RaceGoingForm_Load(object sender, EventArgs e)
		{
			listUKAvailable.Items.Clear();
			listUKSelected.Items.Clear();
			LoadUKRaceGoing();
		}

		/// <summary>
		/// Copies first, then removes from Available in a second pass, so SelectedItems is not
		/// changed while it is being read. The FindStringExact checks skip entries that are already
		/// present.
		/// </summary>
		private void btnUKAdd_Click(object sender, EventArgs e)
		{
			if (listUKAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUKAvailable.SelectedItems.Count; i++)
				{
					if (listUKSelected.FindStringExact(listUKAvailable.SelectedItems[i].ToString()) == -1)
					{
						listUKSelected.Items.Add(listUKAvailable.SelectedItems[i]);
					}
				}
				for (int j = 0; j < listUKSelected.Items.Count; j++)
				{
					if (listUKAvailable.FindStringExact(listUKSelected.Items[j].ToString()) >= 0)
					{
						listUKAvailable.Items.Remove(listUKSelected.Items[j]);
					}
				}
			}
		}

		/// <summary>
		/// Available is cleared only after every entry has been copied into Selected.
		/// </summary>
		private void btnUKAddAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < listUKAvailable.Items.Count; i++)
			{
				if (listUKSelected.FindStringExact(listUKAvailable.Items[i].ToString()) == -1)
				{
					listUKSelected.Items.Add(listUKAvailable.Items[i]);
				}
			}
			listUKAvailable.Items.Clear();
		}

		/// <summary>
		/// Mirrors btnUKAdd_Click in the other direction: copy, then remove from Selected whatever
		/// Available now holds.
		/// </summary>
		private void btnUKRemove_Click(object sender, EventArgs e)
		{
			if (listUKSelected.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUKSelected.SelectedItems.Count; i++)
				{
					if (listUKAvailable.FindStringExact(listUKSelected.SelectedItems[i].ToString()) == -1)
					{
						listUKAvailable.Items.Add(listUKSelected.SelectedItems[i]);
					}
				}
				for (int j = 0; j < listUKAvailable.Items.Count; j++)
				{
					if (listUKSelected.FindStringExact(listUKAvailable.Items[j].ToString()) >= 0)
					{
						listUKSelected.Items.Remove(listUKAvailable.Items[j]);
					}
				}
			}
		}

		private void btnUKRemoveAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < listUKSelected.Items.Count; i++)
			{
				if (listUKAvailable.FindStringExact(listUKSelected.Items[i].ToString()) == -1)
				{
					listUKAvailable.Items.Add(listUKSelected.Items[i]);
				}
			}
			listUKSelected.Items.Clear();
		}

		/// <summary>
		/// An empty Available list saves "|ALL|" rather than listing every going. Otherwise the
		/// text comes from the Selected list's ascending order. For example, Selected = Good, Firm
		/// gives "|firm|good|". Each name is taken from GlobalModule in lowercase, whatever its
		/// list text.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			int num = 0;
			string text = string.Empty;
			if (listUKAvailable.Items.Count == 0)
			{
				UKRaceGoing = "|ALL|";
			}
			else
			{
				text = "";
				for (int i = 0; i < listUKSelected.Items.Count; i++)
				{
					num = GetGoingIndex(listUKSelected.Items[i].ToString());
					if (num >= 0)
					{
						text = $"{text}|{GlobalModule.ukRaceGoing[num].ToLower()}";
					}
				}
				// When no selected entry maps to a known going, UKRaceGoing is "|", which selects
				// no going.
				UKRaceGoing = $"{text}|";
			}
			Close();
		}

		/// <summary>
		/// Case-insensitive linear search that stops at the first match. Returns -1 when no entry
		/// matches.
		/// </summary>
		private int GetGoingIndex(string going)
		{
			int result = -1;
			for (int i = 0; result == -1 && i < GlobalModule.ukRaceGoing.Count; i++)
			{
				if (!(GlobalModule.ukRaceGoing[i].ToLower() != going.ToLower()))
				{
					result = i;
				}
			}
			return result;
		}

		private void LoadUKRaceGoing()
		{
			for (int i = 0; i < GlobalModule.ukRaceGoing.Count; i++)
			{
				// The surrounding pipes make a going match only whole entries, so "|good|" is not
				// found inside "|good to soft|".
				string value = $"|{GlobalModule.ukRaceGoing[i].ToLower()}|";
				if (UKRaceGoing == null || UKRaceGoing.Contains("|ALL|") || UKRaceGoing.Contains(value))
				{
					listUKSelected.Items.Add(GlobalModule.ukRaceGoing[i]);
				}
				else
				{
					listUKAvailable.Items.Add(GlobalModule.ukRaceGoing[i]);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Save is the AcceptButton and Cancel is the CancelButton with DialogResult.Cancel. Cancel
		/// closes without touching UKRaceGoing. All lists are multi-select and sorted ascending.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyveVo.RaceGoingForm));
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			btnSave = new DevExpress.XtraEditors.SimpleButton();
			xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			tpUK = new DevExpress.XtraTab.XtraTabPage();
			listUKAvailable = new DevExpress.XtraEditors.ListBoxControl();
			btnUKAdd = new DevExpress.XtraEditors.SimpleButton();
			listUKSelected = new DevExpress.XtraEditors.ListBoxControl();
			btnUKAddAll = new DevExpress.XtraEditors.SimpleButton();
			btnUKRemoveAll = new DevExpress.XtraEditors.SimpleButton();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			btnUKRemove = new DevExpress.XtraEditors.SimpleButton();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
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
			((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
			((System.Windows.Forms.Control)xtraTabControl1).SuspendLayout();
			((System.Windows.Forms.Control)tpUK).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)listUKAvailable).BeginInit();
			((System.ComponentModel.ISupportInitialize)listUKSelected).BeginInit();
			((System.Windows.Forms.Control)tpUSA).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)listUSAvailable).BeginInit();
			((System.ComponentModel.ISupportInitialize)listUSSelected).BeginInit();
			((System.Windows.Forms.Control)tpRSA).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)listRSAAvailable).BeginInit();
			((System.ComponentModel.ISupportInitialize)listRSASelected).BeginInit();
			((System.Windows.Forms.Control)tpAUS).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)listAUSAvailable).BeginInit();
			((System.ComponentModel.ISupportInitialize)listAUSSelected).BeginInit();
			((System.Windows.Forms.Control)tpUAE).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)listUAEAvailable).BeginInit();
			((System.ComponentModel.ISupportInitialize)listUAESelected).BeginInit();
			((System.Windows.Forms.Control)this).SuspendLayout();
			((DevExpress.XtraEditors.BaseButton)btnCancel).DialogResult = System.Windows.Forms.DialogResult.Cancel;
			((System.Windows.Forms.Control)btnCancel).Location = new System.Drawing.Point(389, 59);
			((System.Windows.Forms.Control)btnCancel).Name = "btnCancel";
			((System.Windows.Forms.Control)btnCancel).Size = new System.Drawing.Size(75, 23);
			((System.Windows.Forms.Control)btnCancel).TabIndex = 14;
			((System.Windows.Forms.Control)btnCancel).Text = "Cancel";
			((DevExpress.XtraEditors.BaseButton)btnSave).DialogResult = System.Windows.Forms.DialogResult.OK;
			((System.Windows.Forms.Control)btnSave).Location = new System.Drawing.Point(389, 30);
			((System.Windows.Forms.Control)btnSave).Name = "btnSave";
			((System.Windows.Forms.Control)btnSave).Size = new System.Drawing.Size(75, 23);
			((System.Windows.Forms.Control)btnSave).TabIndex = 13;
			((System.Windows.Forms.Control)btnSave).Text = "Save";
			((System.Windows.Forms.Control)btnSave).Click += new System.EventHandler(btnSave_Click);
			((System.Windows.Forms.Control)xtraTabControl1).Location = new System.Drawing.Point(8, 8);
			((System.Windows.Forms.Control)xtraTabControl1).Name = "xtraTabControl1";
			xtraTabControl1.SelectedTabPage = tpUK;
			((System.Windows.Forms.Control)xtraTabControl1).Size = new System.Drawing.Size(375, 285);
			((System.Windows.Forms.Control)xtraTabControl1).TabIndex = 12;
			xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[5]
			{
				tpUK,
				tpUSA,
				tpRSA,
				tpAUS,
				tpUAE
			});
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)listUKAvailable);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)btnUKAdd);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)listUKSelected);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)btnUKAddAll);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)btnUKRemoveAll);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)labelControl2);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)btnUKRemove);
			((System.Windows.Forms.Control)tpUK).Controls.Add((System.Windows.Forms.Control)labelControl1);
			((System.Windows.Forms.Control)tpUK).Name = "tpUK";
			((DevExpress.XtraTab.XtraTabPage)tpUK).Size = new System.Drawing.Size(369, 257);
			((System.Windows.Forms.Control)tpUK).Text = "UK/IRE";
			((DevExpress.XtraEditors.BaseStyleControl)listUKAvailable).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listUKAvailable).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listUKAvailable).Location = new System.Drawing.Point(10, 25);
			((System.Windows.Forms.Control)listUKAvailable).Name = "listUKAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)listUKAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listUKAvailable).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listUKAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listUKAvailable).TabIndex = 0;
			((System.Windows.Forms.Control)btnUKAdd).Location = new System.Drawing.Point(169, 76);
			((System.Windows.Forms.Control)btnUKAdd).Name = "btnUKAdd";
			((System.Windows.Forms.Control)btnUKAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUKAdd).TabIndex = 1;
			((System.Windows.Forms.Control)btnUKAdd).Text = ">";
			((System.Windows.Forms.Control)btnUKAdd).Click += new System.EventHandler(btnUKAdd_Click);
			((DevExpress.XtraEditors.BaseStyleControl)listUKSelected).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listUKSelected).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listUKSelected).Location = new System.Drawing.Point(210, 25);
			((System.Windows.Forms.Control)listUKSelected).Name = "listUKSelected";
			((DevExpress.XtraEditors.BaseListBoxControl)listUKSelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listUKSelected).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listUKSelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listUKSelected).TabIndex = 5;
			((System.Windows.Forms.Control)btnUKAddAll).Location = new System.Drawing.Point(169, 105);
			((System.Windows.Forms.Control)btnUKAddAll).Name = "btnUKAddAll";
			((System.Windows.Forms.Control)btnUKAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUKAddAll).TabIndex = 2;
			((System.Windows.Forms.Control)btnUKAddAll).Text = ">>";
			((System.Windows.Forms.Control)btnUKAddAll).Click += new System.EventHandler(btnUKAddAll_Click);
			((System.Windows.Forms.Control)btnUKRemoveAll).Location = new System.Drawing.Point(169, 152);
			((System.Windows.Forms.Control)btnUKRemoveAll).Name = "btnUKRemoveAll";
			((System.Windows.Forms.Control)btnUKRemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUKRemoveAll).TabIndex = 3;
			((System.Windows.Forms.Control)btnUKRemoveAll).Text = "<<";
			((System.Windows.Forms.Control)btnUKRemoveAll).Click += new System.EventHandler(btnUKRemoveAll_Click);
			((DevExpress.XtraEditors.LabelControl)labelControl2).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl2).Location = new System.Drawing.Point(210, 10);
			((System.Windows.Forms.Control)labelControl2).Name = "labelControl2";
			((System.Windows.Forms.Control)labelControl2).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)labelControl2).TabIndex = 7;
			((System.Windows.Forms.Control)labelControl2).Text = "Selected:";
			((System.Windows.Forms.Control)btnUKRemove).Location = new System.Drawing.Point(169, 181);
			((System.Windows.Forms.Control)btnUKRemove).Name = "btnUKRemove";
			((System.Windows.Forms.Control)btnUKRemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUKRemove).TabIndex = 4;
			((System.Windows.Forms.Control)btnUKRemove).Text = "<";
			((System.Windows.Forms.Control)btnUKRemove).Click += new System.EventHandler(btnUKRemove_Click);
			((DevExpress.XtraEditors.LabelControl)labelControl1).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl1).Location = new System.Drawing.Point(10, 10);
			((System.Windows.Forms.Control)labelControl1).Name = "labelControl1";
			((System.Windows.Forms.Control)labelControl1).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)labelControl1).TabIndex = 6;
			((System.Windows.Forms.Control)labelControl1).Text = "Available:";
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)listUSAvailable);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)btnUSAdd);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)listUSSelected);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)btnUSAddAll);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)btnUSRemoveAll);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)labelControl3);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)btnUSRemove);
			((System.Windows.Forms.Control)tpUSA).Controls.Add((System.Windows.Forms.Control)labelControl4);
			((System.Windows.Forms.Control)tpUSA).Name = "tpUSA";
			((DevExpress.XtraTab.XtraTabPage)tpUSA).PageEnabled = false;
			((DevExpress.XtraTab.XtraTabPage)tpUSA).Size = new System.Drawing.Size(369, 257);
			((System.Windows.Forms.Control)tpUSA).Text = "USA";
			((DevExpress.XtraEditors.BaseStyleControl)listUSAvailable).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listUSAvailable).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listUSAvailable).Location = new System.Drawing.Point(10, 25);
			((System.Windows.Forms.Control)listUSAvailable).Name = "listUSAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)listUSAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listUSAvailable).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listUSAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listUSAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)btnUSAdd).Location = new System.Drawing.Point(169, 76);
			((System.Windows.Forms.Control)btnUSAdd).Name = "btnUSAdd";
			((System.Windows.Forms.Control)btnUSAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUSAdd).TabIndex = 9;
			((System.Windows.Forms.Control)btnUSAdd).Text = ">";
			((DevExpress.XtraEditors.BaseStyleControl)listUSSelected).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listUSSelected).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listUSSelected).Location = new System.Drawing.Point(210, 25);
			((System.Windows.Forms.Control)listUSSelected).Name = "listUSSelected";
			((DevExpress.XtraEditors.BaseListBoxControl)listUSSelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listUSSelected).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listUSSelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listUSSelected).TabIndex = 13;
			((System.Windows.Forms.Control)btnUSAddAll).Location = new System.Drawing.Point(169, 105);
			((System.Windows.Forms.Control)btnUSAddAll).Name = "btnUSAddAll";
			((System.Windows.Forms.Control)btnUSAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUSAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)btnUSAddAll).Text = ">>";
			((System.Windows.Forms.Control)btnUSRemoveAll).Location = new System.Drawing.Point(169, 152);
			((System.Windows.Forms.Control)btnUSRemoveAll).Name = "btnUSRemoveAll";
			((System.Windows.Forms.Control)btnUSRemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUSRemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)btnUSRemoveAll).Text = "<<";
			((DevExpress.XtraEditors.LabelControl)labelControl3).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl3).Location = new System.Drawing.Point(210, 10);
			((System.Windows.Forms.Control)labelControl3).Name = "labelControl3";
			((System.Windows.Forms.Control)labelControl3).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)labelControl3).TabIndex = 16;
			((System.Windows.Forms.Control)labelControl3).Text = "Selected:";
			((System.Windows.Forms.Control)btnUSRemove).Location = new System.Drawing.Point(169, 181);
			((System.Windows.Forms.Control)btnUSRemove).Name = "btnUSRemove";
			((System.Windows.Forms.Control)btnUSRemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUSRemove).TabIndex = 12;
			((System.Windows.Forms.Control)btnUSRemove).Text = "<";
			((DevExpress.XtraEditors.LabelControl)labelControl4).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl4).Location = new System.Drawing.Point(10, 10);
			((System.Windows.Forms.Control)labelControl4).Name = "labelControl4";
			((System.Windows.Forms.Control)labelControl4).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)labelControl4).TabIndex = 14;
			((System.Windows.Forms.Control)labelControl4).Text = "Available:";
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)listRSAAvailable);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)btnRSAAdd);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)listRSASelected);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)btnRSAAddAll);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)btnRSARemoveAll);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)labelControl7);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)btnRSARemove);
			((System.Windows.Forms.Control)tpRSA).Controls.Add((System.Windows.Forms.Control)labelControl8);
			((System.Windows.Forms.Control)tpRSA).Name = "tpRSA";
			((DevExpress.XtraTab.XtraTabPage)tpRSA).PageEnabled = false;
			((DevExpress.XtraTab.XtraTabPage)tpRSA).Size = new System.Drawing.Size(369, 257);
			((System.Windows.Forms.Control)tpRSA).Text = "RSA";
			((DevExpress.XtraEditors.BaseStyleControl)listRSAAvailable).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listRSAAvailable).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listRSAAvailable).Location = new System.Drawing.Point(10, 25);
			((System.Windows.Forms.Control)listRSAAvailable).Name = "listRSAAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)listRSAAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listRSAAvailable).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listRSAAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listRSAAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)btnRSAAdd).Location = new System.Drawing.Point(169, 76);
			((System.Windows.Forms.Control)btnRSAAdd).Name = "btnRSAAdd";
			((System.Windows.Forms.Control)btnRSAAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnRSAAdd).TabIndex = 9;
			((System.Windows.Forms.Control)btnRSAAdd).Text = ">";
			((DevExpress.XtraEditors.BaseStyleControl)listRSASelected).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listRSASelected).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listRSASelected).Location = new System.Drawing.Point(210, 25);
			((System.Windows.Forms.Control)listRSASelected).Name = "listRSASelected";
			((DevExpress.XtraEditors.BaseListBoxControl)listRSASelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listRSASelected).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listRSASelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listRSASelected).TabIndex = 13;
			((System.Windows.Forms.Control)btnRSAAddAll).Location = new System.Drawing.Point(169, 105);
			((System.Windows.Forms.Control)btnRSAAddAll).Name = "btnRSAAddAll";
			((System.Windows.Forms.Control)btnRSAAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnRSAAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)btnRSAAddAll).Text = ">>";
			((System.Windows.Forms.Control)btnRSARemoveAll).Location = new System.Drawing.Point(169, 152);
			((System.Windows.Forms.Control)btnRSARemoveAll).Name = "btnRSARemoveAll";
			((System.Windows.Forms.Control)btnRSARemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnRSARemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)btnRSARemoveAll).Text = "<<";
			((DevExpress.XtraEditors.LabelControl)labelControl7).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl7).Location = new System.Drawing.Point(210, 10);
			((System.Windows.Forms.Control)labelControl7).Name = "labelControl7";
			((System.Windows.Forms.Control)labelControl7).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)labelControl7).TabIndex = 15;
			((System.Windows.Forms.Control)labelControl7).Text = "Selected:";
			((System.Windows.Forms.Control)btnRSARemove).Location = new System.Drawing.Point(169, 181);
			((System.Windows.Forms.Control)btnRSARemove).Name = "btnRSARemove";
			((System.Windows.Forms.Control)btnRSARemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnRSARemove).TabIndex = 12;
			((System.Windows.Forms.Control)btnRSARemove).Text = "<";
			((DevExpress.XtraEditors.LabelControl)labelControl8).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl8).Location = new System.Drawing.Point(10, 10);
			((System.Windows.Forms.Control)labelControl8).Name = "labelControl8";
			((System.Windows.Forms.Control)labelControl8).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)labelControl8).TabIndex = 14;
			((System.Windows.Forms.Control)labelControl8).Text = "Available:";
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)listAUSAvailable);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)btnAUSAdd);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)listAUSSelected);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)btnAUSAddAll);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)btnAUSRemoveAll);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)labelControl5);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)btnAUSRemove);
			((System.Windows.Forms.Control)tpAUS).Controls.Add((System.Windows.Forms.Control)labelControl6);
			((System.Windows.Forms.Control)tpAUS).Name = "tpAUS";
			((DevExpress.XtraTab.XtraTabPage)tpAUS).PageEnabled = false;
			((DevExpress.XtraTab.XtraTabPage)tpAUS).Size = new System.Drawing.Size(369, 257);
			((System.Windows.Forms.Control)tpAUS).Text = "AUS/NZ";
			((DevExpress.XtraEditors.BaseStyleControl)listAUSAvailable).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listAUSAvailable).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listAUSAvailable).Location = new System.Drawing.Point(10, 25);
			((System.Windows.Forms.Control)listAUSAvailable).Name = "listAUSAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)listAUSAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listAUSAvailable).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listAUSAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listAUSAvailable).TabIndex = 18;
			((System.Windows.Forms.Control)btnAUSAdd).Location = new System.Drawing.Point(169, 76);
			((System.Windows.Forms.Control)btnAUSAdd).Name = "btnAUSAdd";
			((System.Windows.Forms.Control)btnAUSAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnAUSAdd).TabIndex = 19;
			((System.Windows.Forms.Control)btnAUSAdd).Text = ">";
			((DevExpress.XtraEditors.BaseStyleControl)listAUSSelected).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listAUSSelected).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listAUSSelected).Location = new System.Drawing.Point(210, 25);
			((System.Windows.Forms.Control)listAUSSelected).Name = "listAUSSelected";
			((DevExpress.XtraEditors.BaseListBoxControl)listAUSSelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listAUSSelected).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listAUSSelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listAUSSelected).TabIndex = 23;
			((System.Windows.Forms.Control)btnAUSAddAll).Location = new System.Drawing.Point(169, 105);
			((System.Windows.Forms.Control)btnAUSAddAll).Name = "btnAUSAddAll";
			((System.Windows.Forms.Control)btnAUSAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnAUSAddAll).TabIndex = 20;
			((System.Windows.Forms.Control)btnAUSAddAll).Text = ">>";
			((System.Windows.Forms.Control)btnAUSRemoveAll).Location = new System.Drawing.Point(169, 152);
			((System.Windows.Forms.Control)btnAUSRemoveAll).Name = "btnAUSRemoveAll";
			((System.Windows.Forms.Control)btnAUSRemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnAUSRemoveAll).TabIndex = 21;
			((System.Windows.Forms.Control)btnAUSRemoveAll).Text = "<<";
			((DevExpress.XtraEditors.LabelControl)labelControl5).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl5).Location = new System.Drawing.Point(210, 10);
			((System.Windows.Forms.Control)labelControl5).Name = "labelControl5";
			((System.Windows.Forms.Control)labelControl5).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)labelControl5).TabIndex = 26;
			((System.Windows.Forms.Control)labelControl5).Text = "Selected:";
			((System.Windows.Forms.Control)btnAUSRemove).Location = new System.Drawing.Point(169, 181);
			((System.Windows.Forms.Control)btnAUSRemove).Name = "btnAUSRemove";
			((System.Windows.Forms.Control)btnAUSRemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnAUSRemove).TabIndex = 22;
			((System.Windows.Forms.Control)btnAUSRemove).Text = "<";
			((DevExpress.XtraEditors.LabelControl)labelControl6).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl6).Location = new System.Drawing.Point(10, 10);
			((System.Windows.Forms.Control)labelControl6).Name = "labelControl6";
			((System.Windows.Forms.Control)labelControl6).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)labelControl6).TabIndex = 24;
			((System.Windows.Forms.Control)labelControl6).Text = "Available:";
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)listUAEAvailable);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)btnUAEAdd);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)listUAESelected);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)btnUAEAddAll);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)btnUAERemoveAll);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)labelControl9);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)btnUAERemove);
			((System.Windows.Forms.Control)tpUAE).Controls.Add((System.Windows.Forms.Control)labelControl10);
			((System.Windows.Forms.Control)tpUAE).Name = "tpUAE";
			((DevExpress.XtraTab.XtraTabPage)tpUAE).PageEnabled = false;
			((DevExpress.XtraTab.XtraTabPage)tpUAE).Size = new System.Drawing.Size(369, 257);
			((System.Windows.Forms.Control)tpUAE).Text = "UAE";
			((DevExpress.XtraEditors.BaseStyleControl)listUAEAvailable).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listUAEAvailable).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listUAEAvailable).Location = new System.Drawing.Point(10, 25);
			((System.Windows.Forms.Control)listUAEAvailable).Name = "listUAEAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)listUAEAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listUAEAvailable).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listUAEAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listUAEAvailable).TabIndex = 27;
			((System.Windows.Forms.Control)btnUAEAdd).Location = new System.Drawing.Point(169, 76);
			((System.Windows.Forms.Control)btnUAEAdd).Name = "btnUAEAdd";
			((System.Windows.Forms.Control)btnUAEAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUAEAdd).TabIndex = 28;
			((System.Windows.Forms.Control)btnUAEAdd).Text = ">";
			((DevExpress.XtraEditors.BaseStyleControl)listUAESelected).Appearance.BackColor = System.Drawing.Color.FromArgb(-64);
			((DevExpress.XtraEditors.BaseStyleControl)listUAESelected).Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)listUAESelected).Location = new System.Drawing.Point(210, 25);
			((System.Windows.Forms.Control)listUAESelected).Name = "listUAESelected";
			((DevExpress.XtraEditors.BaseListBoxControl)listUAESelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)listUAESelected).Size = new System.Drawing.Size(153, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)listUAESelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)listUAESelected).TabIndex = 32;
			((System.Windows.Forms.Control)btnUAEAddAll).Location = new System.Drawing.Point(169, 105);
			((System.Windows.Forms.Control)btnUAEAddAll).Name = "btnUAEAddAll";
			((System.Windows.Forms.Control)btnUAEAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUAEAddAll).TabIndex = 29;
			((System.Windows.Forms.Control)btnUAEAddAll).Text = ">>";
			((System.Windows.Forms.Control)btnUAERemoveAll).Location = new System.Drawing.Point(169, 152);
			((System.Windows.Forms.Control)btnUAERemoveAll).Name = "btnUAERemoveAll";
			((System.Windows.Forms.Control)btnUAERemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUAERemoveAll).TabIndex = 30;
			((System.Windows.Forms.Control)btnUAERemoveAll).Text = "<<";
			((DevExpress.XtraEditors.LabelControl)labelControl9).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl9).Location = new System.Drawing.Point(210, 10);
			((System.Windows.Forms.Control)labelControl9).Name = "labelControl9";
			((System.Windows.Forms.Control)labelControl9).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)labelControl9).TabIndex = 34;
			((System.Windows.Forms.Control)labelControl9).Text = "Selected:";
			((System.Windows.Forms.Control)btnUAERemove).Location = new System.Drawing.Point(169, 181);
			((System.Windows.Forms.Control)btnUAERemove).Name = "btnUAERemove";
			((System.Windows.Forms.Control)btnUAERemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)btnUAERemove).TabIndex = 31;
			((System.Windows.Forms.Control)btnUAERemove).Text = "<";
			((DevExpress.XtraEditors.LabelControl)labelControl10).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)labelControl10).Location = new System.Drawing.Point(10, 10);
			((System.Windows.Forms.Control)labelControl10).Name = "labelControl10";
			((System.Windows.Forms.Control)labelControl10).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)labelControl10).TabIndex = 33;
			((System.Windows.Forms.Control)labelControl10).Text = "Available:";
			((System.Windows.Forms.Form)this).AcceptButton = (System.Windows.Forms.IButtonControl)(object)btnSave;
			((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.Windows.Forms.Control)this).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Form)this).CancelButton = (System.Windows.Forms.IButtonControl)(object)btnCancel;
			((DevExpress.XtraEditors.XtraForm)this).ClientSize = new System.Drawing.Size(474, 297);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)btnCancel);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)btnSave);
			((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)xtraTabControl1);
			((System.Windows.Forms.Form)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			((System.Windows.Forms.Form)this).Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			((System.Windows.Forms.Form)this).MaximizeBox = false;
			((System.Windows.Forms.Form)this).MinimizeBox = false;
			((System.Windows.Forms.Control)this).Name = "RaceGoingForm";
			((System.Windows.Forms.Control)this).Text = "Configure Race Going";
			((System.Windows.Forms.Form)this).Load += new System.EventHandler(RaceGoingForm_Load);
			((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
			((System.Windows.Forms.Control)xtraTabControl1).ResumeLayout(false);
			((System.Windows.Forms.Control)tpUK).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)listUKAvailable).EndInit();
			((System.ComponentModel.ISupportInitialize)listUKSelected).EndInit();
			((System.Windows.Forms.Control)tpUSA).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)listUSAvailable).EndInit();
			((System.ComponentModel.ISupportInitialize)listUSSelected).EndInit();
			((System.Windows.Forms.Control)tpRSA).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)listRSAAvailable).EndInit();
			((System.ComponentModel.ISupportInitialize)listRSASelected).EndInit();
			((System.Windows.Forms.Control)tpAUS).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)listAUSAvailable).EndInit();
			((System.ComponentModel.ISupportInitialize)listAUSSelected).EndInit();
			((System.Windows.Forms.Control)tpUAE).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)listUAEAvailable).EndInit();
			((System.ComponentModel.ISupportInitialize)listUAESelected).EndInit();
			((System.Windows.Forms.Control)this).ResumeLayout(false);
		}
	}
}
