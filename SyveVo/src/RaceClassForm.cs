/*
 * Shows a dialog where the user moves UK race classes between an Available and a Selected list,
 * and saves the choice as a pipe-delimited code string in UKRaceClasses. UKRaceClasses is read on
 * Load, so it has to be set before the form is shown. Load sorts each entry of
 * GlobalModule.ukRaceClasses into one list or the other by looking for "|code|" in that string.
 * The four arrow handlers then move display names between the lists, and Save turns the Selected
 * names back into codes through the same lookup. The lists hold display keys while the string
 * holds the mapped values, so GlobalModule.ukRaceClasses has to stay the same between load and
 * save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace SyveVo
{
	public class RaceClassForm : XtraForm
	{
		/// <summary>
		/// Holds pipe-delimited codes such as "|A|B|", or a string containing "|ALL|"; a null value
		/// on Load selects every class. Only Save writes it.
		/// </summary>
		public string UKRaceClasses;

		private System.ComponentModel.IContainer components;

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
        private XtraTabControl xtraTabControl2;
        private XtraTabPage xtraTabPage1;
        private ListBoxControl listBoxControl1;
        private SimpleButton simpleButton1;
        private ListBoxControl listBoxControl2;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private LabelControl labelControl11;
        private SimpleButton simpleButton4;
        private LabelControl labelControl12;
        private XtraTabPage xtraTabPage2;
        private ListBoxControl listBoxControl3;
        private SimpleButton simpleButton5;
        private ListBoxControl listBoxControl4;
        private SimpleButton simpleButton6;
        private SimpleButton simpleButton7;
        private LabelControl labelControl13;
        private SimpleButton simpleButton8;
        private LabelControl labelControl14;
        private XtraTabPage xtraTabPage3;
        private ListBoxControl listBoxControl5;
        private SimpleButton simpleButton9;
        private ListBoxControl listBoxControl6;
        private SimpleButton simpleButton10;
        private SimpleButton simpleButton11;
        private LabelControl labelControl15;
        private SimpleButton simpleButton12;
        private LabelControl labelControl16;
        private XtraTabPage xtraTabPage4;
        private ListBoxControl listBoxControl7;
        private SimpleButton simpleButton13;
        private ListBoxControl listBoxControl8;
        private SimpleButton simpleButton14;
        private SimpleButton simpleButton15;
        private LabelControl labelControl17;
        private SimpleButton simpleButton16;
        private LabelControl labelControl18;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;

		public RaceClassForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both lists are cleared before refilling, so calling Load again never leaves duplicate
		/// rows.
		/// </summary>
		private void RaceClassForm_Load(object sender, EventArgs e)
		{
			listUKAvailable.Items.Clear();
			listUKSelected.Items.Clear();
			LoadUKRaceClasses();
		}

		/// <summary>
		/// Copies each highlighted Available item whose text is not yet in Selected. A second pass
		/// then removes from Available every item whose text now appears in Selected. Matching uses
		/// exact display text, so a repeated name is moved only once.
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
				for (int i = 0; i < listUKSelected.Items.Count; i++)
				{
					if (listUKAvailable.FindStringExact(listUKSelected.Items[i].ToString()) >= 0)
					{
						listUKAvailable.Items.Remove((listUKSelected.Items[i]));
					}
				}
			}
		}

		/// <summary>
		/// Copies every Available name that Selected lacks, then empties Available; Save reads an
		/// empty Available as "|ALL|".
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
		/// Mirrors the add handler: it copies highlighted Selected items back to Available, then
		/// strips from Selected every name now found in Available.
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
				for (int i = 0; i < listUKAvailable.Items.Count; i++)
				{
					if (listUKSelected.FindStringExact(listUKAvailable.Items[i].ToString()) >= 0)
					{
						listUKSelected.Items.Remove((listUKAvailable.Items[i]));
					}
				}
			}
		}

		/// <summary>
		/// Moves every Selected name back to Available, skipping names Available already holds,
		/// then empties Selected.
		/// </summary>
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
		/// An empty Available list is stored as the "|ALL|" marker instead of a code list, so any
		/// class added to GlobalModule.ukRaceClasses later also loads as selected. If no selected
		/// item maps to a code, UKRaceClasses is "|", which selects no class. Cancel never reaches
		/// this handler, so it leaves UKRaceClasses untouched.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			int num = 0;
			string text = string.Empty;
			if (listUKAvailable.Items.Count == 0)
			{
				UKRaceClasses = "|ALL|";
			}
			else
			{
				text = string.Empty;
				// Both lists sort ascending, so the codes follow the alphabetical order of the
				// display names. For example, if the Selected names map to A then B, text goes ""
				// to "|A" to "|A|B", and the final line gives "|A|B|". A name that is no longer a
				// key in GlobalModule.ukRaceClasses is dropped.
				for (int i = 0; i < listUKSelected.Items.Count; i++)
				{
					num = GlobalModule.ukRaceClasses.IndexOfKey(listUKSelected.Items[i]);
					if (num >= 0)
					{
						text = string.Format("{0}|{1}", text, Convert.ToString(GlobalModule.ukRaceClasses.GetByIndex(num)));
					}
				}
				UKRaceClasses = $"{text}|";
			}
			Close();
		}

		/// <summary>
		/// Puts each class key in Selected when UKRaceClasses is null, holds "|ALL|", or contains
		/// the class's code wrapped in pipes; otherwise the key goes in Available.
		/// </summary>
		private void LoadUKRaceClasses()
		{
			string b;
			for (int i = 0; i < GlobalModule.ukRaceClasses.Count; i++)
			{
				// Wrapping the code in pipes keeps a short code from matching inside a longer one:
				// "|A|" is not found in "|AB|".
				b = $"|{Convert.ToString(GlobalModule.ukRaceClasses.GetByIndex(i))}|";
				if (UKRaceClasses == null || UKRaceClasses.Contains("|ALL|") || UKRaceClasses.Contains(b))
				{
					listUKSelected.Items.Add(GlobalModule.ukRaceClasses.GetKey(i));
				}
				else
				{
					listUKAvailable.Items.Add(GlobalModule.ukRaceClasses.GetKey(i));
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
		/// Handlers are attached only to the UK page's four arrow buttons, to Save and to the
		/// form's Load event. The other country pages on the shown tab control are created with
		/// PageEnabled false. Save is the AcceptButton, so Enter runs btnSave_Click, and its
		/// DialogResult is OK.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaceClassForm));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tpUK = new DevExpress.XtraTab.XtraTabPage();
            this.listUKAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUKAdd = new DevExpress.XtraEditors.SimpleButton();
            this.listUKSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUKAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUKRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnUKRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tpUSA = new DevExpress.XtraTab.XtraTabPage();
            this.listUSAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUSAdd = new DevExpress.XtraEditors.SimpleButton();
            this.listUSSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUSAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUSRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnUSRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tpRSA = new DevExpress.XtraTab.XtraTabPage();
            this.listRSAAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnRSAAdd = new DevExpress.XtraEditors.SimpleButton();
            this.listRSASelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnRSAAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnRSARemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnRSARemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.tpAUS = new DevExpress.XtraTab.XtraTabPage();
            this.listAUSAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAUSAdd = new DevExpress.XtraEditors.SimpleButton();
            this.listAUSSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAUSAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAUSRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btnAUSRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.tpUAE = new DevExpress.XtraTab.XtraTabPage();
            this.listUAEAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUAEAdd = new DevExpress.XtraEditors.SimpleButton();
            this.listUAESelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUAEAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUAERemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btnUAERemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControl2 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.listBoxControl3 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControl4 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton7 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton8 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.listBoxControl5 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton9 = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControl6 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton10 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton11 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton12 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.listBoxControl7 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton13 = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControl8 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton14 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton15 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton16 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tpUK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).BeginInit();
            this.tpUSA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUSAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUSSelected)).BeginInit();
            this.tpRSA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listRSAAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listRSASelected)).BeginInit();
            this.tpAUS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).BeginInit();
            this.tpUAE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUAEAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUAESelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl2)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl4)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl6)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl8)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(8, 8);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tpUK;
            this.xtraTabControl1.Size = new System.Drawing.Size(375, 285);
            this.xtraTabControl1.TabIndex = 9;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpUK,
            this.tpUSA,
            this.tpRSA,
            this.tpAUS,
            this.tpUAE});
            // 
            // tpUK
            // 
            this.tpUK.Controls.Add(this.listUKAvailable);
            this.tpUK.Controls.Add(this.btnUKAdd);
            this.tpUK.Controls.Add(this.listUKSelected);
            this.tpUK.Controls.Add(this.btnUKAddAll);
            this.tpUK.Controls.Add(this.btnUKRemoveAll);
            this.tpUK.Controls.Add(this.labelControl2);
            this.tpUK.Controls.Add(this.btnUKRemove);
            this.tpUK.Controls.Add(this.labelControl1);
            this.tpUK.Name = "tpUK";
            this.tpUK.Size = new System.Drawing.Size(369, 257);
            this.tpUK.Text = "UK/IRE";
            // 
            // listUKAvailable
            // 
            this.listUKAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUKAvailable.Appearance.Options.UseBackColor = true;
            this.listUKAvailable.Location = new System.Drawing.Point(10, 25);
            this.listUKAvailable.Name = "listUKAvailable";
            this.listUKAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUKAvailable.Size = new System.Drawing.Size(153, 227);
            this.listUKAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUKAvailable.TabIndex = 0;
            // 
            // btnUKAdd
            // 
            this.btnUKAdd.Location = new System.Drawing.Point(169, 76);
            this.btnUKAdd.Name = "btnUKAdd";
            this.btnUKAdd.Size = new System.Drawing.Size(35, 23);
            this.btnUKAdd.TabIndex = 1;
            this.btnUKAdd.Text = ">";
            this.btnUKAdd.Click += new System.EventHandler(this.btnUKAdd_Click);
            // 
            // listUKSelected
            // 
            this.listUKSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUKSelected.Appearance.Options.UseBackColor = true;
            this.listUKSelected.Location = new System.Drawing.Point(210, 25);
            this.listUKSelected.Name = "listUKSelected";
            this.listUKSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUKSelected.Size = new System.Drawing.Size(153, 227);
            this.listUKSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUKSelected.TabIndex = 5;
            // 
            // btnUKAddAll
            // 
            this.btnUKAddAll.Location = new System.Drawing.Point(169, 105);
            this.btnUKAddAll.Name = "btnUKAddAll";
            this.btnUKAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnUKAddAll.TabIndex = 2;
            this.btnUKAddAll.Text = ">>";
            this.btnUKAddAll.Click += new System.EventHandler(this.btnUKAddAll_Click);
            // 
            // btnUKRemoveAll
            // 
            this.btnUKRemoveAll.Location = new System.Drawing.Point(169, 152);
            this.btnUKRemoveAll.Name = "btnUKRemoveAll";
            this.btnUKRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnUKRemoveAll.TabIndex = 3;
            this.btnUKRemoveAll.Text = "<<";
            this.btnUKRemoveAll.Click += new System.EventHandler(this.btnUKRemoveAll_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(210, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(45, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Selected:";
            // 
            // btnUKRemove
            // 
            this.btnUKRemove.Location = new System.Drawing.Point(169, 181);
            this.btnUKRemove.Name = "btnUKRemove";
            this.btnUKRemove.Size = new System.Drawing.Size(35, 23);
            this.btnUKRemove.TabIndex = 4;
            this.btnUKRemove.Text = "<";
            this.btnUKRemove.Click += new System.EventHandler(this.btnUKRemove_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new System.Drawing.Point(10, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(47, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Available:";
            // 
            // tpUSA
            // 
            this.tpUSA.Controls.Add(this.listUSAvailable);
            this.tpUSA.Controls.Add(this.btnUSAdd);
            this.tpUSA.Controls.Add(this.listUSSelected);
            this.tpUSA.Controls.Add(this.btnUSAddAll);
            this.tpUSA.Controls.Add(this.btnUSRemoveAll);
            this.tpUSA.Controls.Add(this.labelControl3);
            this.tpUSA.Controls.Add(this.btnUSRemove);
            this.tpUSA.Controls.Add(this.labelControl4);
            this.tpUSA.Name = "tpUSA";
            this.tpUSA.PageEnabled = false;
            this.tpUSA.Size = new System.Drawing.Size(369, 257);
            this.tpUSA.Text = "USA";
            // 
            // listUSAvailable
            // 
            this.listUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUSAvailable.Appearance.Options.UseBackColor = true;
            this.listUSAvailable.Location = new System.Drawing.Point(10, 25);
            this.listUSAvailable.Name = "listUSAvailable";
            this.listUSAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUSAvailable.Size = new System.Drawing.Size(153, 227);
            this.listUSAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUSAvailable.TabIndex = 8;
            // 
            // btnUSAdd
            // 
            this.btnUSAdd.Location = new System.Drawing.Point(169, 76);
            this.btnUSAdd.Name = "btnUSAdd";
            this.btnUSAdd.Size = new System.Drawing.Size(35, 23);
            this.btnUSAdd.TabIndex = 9;
            this.btnUSAdd.Text = ">";
            // 
            // listUSSelected
            // 
            this.listUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUSSelected.Appearance.Options.UseBackColor = true;
            this.listUSSelected.Location = new System.Drawing.Point(210, 25);
            this.listUSSelected.Name = "listUSSelected";
            this.listUSSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUSSelected.Size = new System.Drawing.Size(153, 227);
            this.listUSSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUSSelected.TabIndex = 13;
            // 
            // btnUSAddAll
            // 
            this.btnUSAddAll.Location = new System.Drawing.Point(169, 105);
            this.btnUSAddAll.Name = "btnUSAddAll";
            this.btnUSAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnUSAddAll.TabIndex = 10;
            this.btnUSAddAll.Text = ">>";
            // 
            // btnUSRemoveAll
            // 
            this.btnUSRemoveAll.Location = new System.Drawing.Point(169, 152);
            this.btnUSRemoveAll.Name = "btnUSRemoveAll";
            this.btnUSRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnUSRemoveAll.TabIndex = 11;
            this.btnUSRemoveAll.Text = "<<";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.Location = new System.Drawing.Point(210, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(45, 13);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "Selected:";
            // 
            // btnUSRemove
            // 
            this.btnUSRemove.Location = new System.Drawing.Point(169, 181);
            this.btnUSRemove.Name = "btnUSRemove";
            this.btnUSRemove.Size = new System.Drawing.Size(35, 23);
            this.btnUSRemove.TabIndex = 12;
            this.btnUSRemove.Text = "<";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl4.Location = new System.Drawing.Point(10, 10);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Available:";
            // 
            // tpRSA
            // 
            this.tpRSA.Controls.Add(this.listRSAAvailable);
            this.tpRSA.Controls.Add(this.btnRSAAdd);
            this.tpRSA.Controls.Add(this.listRSASelected);
            this.tpRSA.Controls.Add(this.btnRSAAddAll);
            this.tpRSA.Controls.Add(this.btnRSARemoveAll);
            this.tpRSA.Controls.Add(this.labelControl7);
            this.tpRSA.Controls.Add(this.btnRSARemove);
            this.tpRSA.Controls.Add(this.labelControl8);
            this.tpRSA.Name = "tpRSA";
            this.tpRSA.PageEnabled = false;
            this.tpRSA.Size = new System.Drawing.Size(369, 257);
            this.tpRSA.Text = "RSA";
            // 
            // listRSAAvailable
            // 
            this.listRSAAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listRSAAvailable.Appearance.Options.UseBackColor = true;
            this.listRSAAvailable.Location = new System.Drawing.Point(10, 25);
            this.listRSAAvailable.Name = "listRSAAvailable";
            this.listRSAAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listRSAAvailable.Size = new System.Drawing.Size(153, 227);
            this.listRSAAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listRSAAvailable.TabIndex = 8;
            // 
            // btnRSAAdd
            // 
            this.btnRSAAdd.Location = new System.Drawing.Point(169, 76);
            this.btnRSAAdd.Name = "btnRSAAdd";
            this.btnRSAAdd.Size = new System.Drawing.Size(35, 23);
            this.btnRSAAdd.TabIndex = 9;
            this.btnRSAAdd.Text = ">";
            // 
            // listRSASelected
            // 
            this.listRSASelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listRSASelected.Appearance.Options.UseBackColor = true;
            this.listRSASelected.Location = new System.Drawing.Point(210, 25);
            this.listRSASelected.Name = "listRSASelected";
            this.listRSASelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listRSASelected.Size = new System.Drawing.Size(153, 227);
            this.listRSASelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listRSASelected.TabIndex = 13;
            // 
            // btnRSAAddAll
            // 
            this.btnRSAAddAll.Location = new System.Drawing.Point(169, 105);
            this.btnRSAAddAll.Name = "btnRSAAddAll";
            this.btnRSAAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnRSAAddAll.TabIndex = 10;
            this.btnRSAAddAll.Text = ">>";
            // 
            // btnRSARemoveAll
            // 
            this.btnRSARemoveAll.Location = new System.Drawing.Point(169, 152);
            this.btnRSARemoveAll.Name = "btnRSARemoveAll";
            this.btnRSARemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnRSARemoveAll.TabIndex = 11;
            this.btnRSARemoveAll.Text = "<<";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl7.Location = new System.Drawing.Point(210, 10);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(45, 13);
            this.labelControl7.TabIndex = 15;
            this.labelControl7.Text = "Selected:";
            // 
            // btnRSARemove
            // 
            this.btnRSARemove.Location = new System.Drawing.Point(169, 181);
            this.btnRSARemove.Name = "btnRSARemove";
            this.btnRSARemove.Size = new System.Drawing.Size(35, 23);
            this.btnRSARemove.TabIndex = 12;
            this.btnRSARemove.Text = "<";
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl8.Location = new System.Drawing.Point(10, 10);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(47, 13);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "Available:";
            // 
            // tpAUS
            // 
            this.tpAUS.Controls.Add(this.listAUSAvailable);
            this.tpAUS.Controls.Add(this.btnAUSAdd);
            this.tpAUS.Controls.Add(this.listAUSSelected);
            this.tpAUS.Controls.Add(this.btnAUSAddAll);
            this.tpAUS.Controls.Add(this.btnAUSRemoveAll);
            this.tpAUS.Controls.Add(this.labelControl5);
            this.tpAUS.Controls.Add(this.btnAUSRemove);
            this.tpAUS.Controls.Add(this.labelControl6);
            this.tpAUS.Name = "tpAUS";
            this.tpAUS.PageEnabled = false;
            this.tpAUS.Size = new System.Drawing.Size(369, 257);
            this.tpAUS.Text = "AUS/NZ";
            // 
            // listAUSAvailable
            // 
            this.listAUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listAUSAvailable.Appearance.Options.UseBackColor = true;
            this.listAUSAvailable.Location = new System.Drawing.Point(10, 25);
            this.listAUSAvailable.Name = "listAUSAvailable";
            this.listAUSAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAUSAvailable.Size = new System.Drawing.Size(153, 227);
            this.listAUSAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listAUSAvailable.TabIndex = 18;
            // 
            // btnAUSAdd
            // 
            this.btnAUSAdd.Location = new System.Drawing.Point(169, 76);
            this.btnAUSAdd.Name = "btnAUSAdd";
            this.btnAUSAdd.Size = new System.Drawing.Size(35, 23);
            this.btnAUSAdd.TabIndex = 19;
            this.btnAUSAdd.Text = ">";
            // 
            // listAUSSelected
            // 
            this.listAUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listAUSSelected.Appearance.Options.UseBackColor = true;
            this.listAUSSelected.Location = new System.Drawing.Point(210, 25);
            this.listAUSSelected.Name = "listAUSSelected";
            this.listAUSSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAUSSelected.Size = new System.Drawing.Size(153, 227);
            this.listAUSSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listAUSSelected.TabIndex = 23;
            // 
            // btnAUSAddAll
            // 
            this.btnAUSAddAll.Location = new System.Drawing.Point(169, 105);
            this.btnAUSAddAll.Name = "btnAUSAddAll";
            this.btnAUSAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnAUSAddAll.TabIndex = 20;
            this.btnAUSAddAll.Text = ">>";
            // 
            // btnAUSRemoveAll
            // 
            this.btnAUSRemoveAll.Location = new System.Drawing.Point(169, 152);
            this.btnAUSRemoveAll.Name = "btnAUSRemoveAll";
            this.btnAUSRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnAUSRemoveAll.TabIndex = 21;
            this.btnAUSRemoveAll.Text = "<<";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl5.Location = new System.Drawing.Point(210, 10);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(45, 13);
            this.labelControl5.TabIndex = 26;
            this.labelControl5.Text = "Selected:";
            // 
            // btnAUSRemove
            // 
            this.btnAUSRemove.Location = new System.Drawing.Point(169, 181);
            this.btnAUSRemove.Name = "btnAUSRemove";
            this.btnAUSRemove.Size = new System.Drawing.Size(35, 23);
            this.btnAUSRemove.TabIndex = 22;
            this.btnAUSRemove.Text = "<";
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl6.Location = new System.Drawing.Point(10, 10);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(47, 13);
            this.labelControl6.TabIndex = 24;
            this.labelControl6.Text = "Available:";
            // 
            // tpUAE
            // 
            this.tpUAE.Controls.Add(this.listUAEAvailable);
            this.tpUAE.Controls.Add(this.btnUAEAdd);
            this.tpUAE.Controls.Add(this.listUAESelected);
            this.tpUAE.Controls.Add(this.btnUAEAddAll);
            this.tpUAE.Controls.Add(this.btnUAERemoveAll);
            this.tpUAE.Controls.Add(this.labelControl9);
            this.tpUAE.Controls.Add(this.btnUAERemove);
            this.tpUAE.Controls.Add(this.labelControl10);
            this.tpUAE.Name = "tpUAE";
            this.tpUAE.PageEnabled = false;
            this.tpUAE.Size = new System.Drawing.Size(369, 257);
            this.tpUAE.Text = "UAE";
            // 
            // listUAEAvailable
            // 
            this.listUAEAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUAEAvailable.Appearance.Options.UseBackColor = true;
            this.listUAEAvailable.Location = new System.Drawing.Point(10, 25);
            this.listUAEAvailable.Name = "listUAEAvailable";
            this.listUAEAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUAEAvailable.Size = new System.Drawing.Size(153, 227);
            this.listUAEAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUAEAvailable.TabIndex = 27;
            // 
            // btnUAEAdd
            // 
            this.btnUAEAdd.Location = new System.Drawing.Point(169, 76);
            this.btnUAEAdd.Name = "btnUAEAdd";
            this.btnUAEAdd.Size = new System.Drawing.Size(35, 23);
            this.btnUAEAdd.TabIndex = 28;
            this.btnUAEAdd.Text = ">";
            // 
            // listUAESelected
            // 
            this.listUAESelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUAESelected.Appearance.Options.UseBackColor = true;
            this.listUAESelected.Location = new System.Drawing.Point(210, 25);
            this.listUAESelected.Name = "listUAESelected";
            this.listUAESelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUAESelected.Size = new System.Drawing.Size(153, 227);
            this.listUAESelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUAESelected.TabIndex = 32;
            // 
            // btnUAEAddAll
            // 
            this.btnUAEAddAll.Location = new System.Drawing.Point(169, 105);
            this.btnUAEAddAll.Name = "btnUAEAddAll";
            this.btnUAEAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnUAEAddAll.TabIndex = 29;
            this.btnUAEAddAll.Text = ">>";
            // 
            // btnUAERemoveAll
            // 
            this.btnUAERemoveAll.Location = new System.Drawing.Point(169, 152);
            this.btnUAERemoveAll.Name = "btnUAERemoveAll";
            this.btnUAERemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnUAERemoveAll.TabIndex = 30;
            this.btnUAERemoveAll.Text = "<<";
            // 
            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl9.Location = new System.Drawing.Point(210, 10);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(45, 13);
            this.labelControl9.TabIndex = 34;
            this.labelControl9.Text = "Selected:";
            // 
            // btnUAERemove
            // 
            this.btnUAERemove.Location = new System.Drawing.Point(169, 181);
            this.btnUAERemove.Name = "btnUAERemove";
            this.btnUAERemove.Size = new System.Drawing.Size(35, 23);
            this.btnUAERemove.TabIndex = 31;
            this.btnUAERemove.Text = "<";
            // 
            // labelControl10
            // 
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl10.Location = new System.Drawing.Point(10, 10);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(47, 13);
            this.labelControl10.TabIndex = 33;
            this.labelControl10.Text = "Available:";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Location = new System.Drawing.Point(8, 8);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl2.Size = new System.Drawing.Size(375, 285);
            this.xtraTabControl2.TabIndex = 8;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.listBoxControl1);
            this.xtraTabPage1.Controls.Add(this.simpleButton1);
            this.xtraTabPage1.Controls.Add(this.listBoxControl2);
            this.xtraTabPage1.Controls.Add(this.simpleButton2);
            this.xtraTabPage1.Controls.Add(this.simpleButton3);
            this.xtraTabPage1.Controls.Add(this.labelControl11);
            this.xtraTabPage1.Controls.Add(this.simpleButton4);
            this.xtraTabPage1.Controls.Add(this.labelControl12);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(369, 279);
            this.xtraTabPage1.Text = "UK/IRE";
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl1.Appearance.Options.UseBackColor = true;
            this.listBoxControl1.Location = new System.Drawing.Point(10, 25);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl1.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl1.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(169, 76);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(35, 23);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = ">";
            // 
            // listBoxControl2
            // 
            this.listBoxControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl2.Appearance.Options.UseBackColor = true;
            this.listBoxControl2.Location = new System.Drawing.Point(210, 25);
            this.listBoxControl2.Name = "listBoxControl2";
            this.listBoxControl2.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl2.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl2.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl2.TabIndex = 5;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(169, 105);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(35, 23);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = ">>";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(169, 152);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(35, 23);
            this.simpleButton3.TabIndex = 3;
            this.simpleButton3.Text = "<<";
            // 
            // labelControl11
            // 
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl11.Location = new System.Drawing.Point(210, 10);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(45, 13);
            this.labelControl11.TabIndex = 7;
            this.labelControl11.Text = "Selected:";
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(169, 181);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(35, 23);
            this.simpleButton4.TabIndex = 4;
            this.simpleButton4.Text = "<";
            // 
            // labelControl12
            // 
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl12.Location = new System.Drawing.Point(10, 10);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(47, 13);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "Available:";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.listBoxControl3);
            this.xtraTabPage2.Controls.Add(this.simpleButton5);
            this.xtraTabPage2.Controls.Add(this.listBoxControl4);
            this.xtraTabPage2.Controls.Add(this.simpleButton6);
            this.xtraTabPage2.Controls.Add(this.simpleButton7);
            this.xtraTabPage2.Controls.Add(this.labelControl13);
            this.xtraTabPage2.Controls.Add(this.simpleButton8);
            this.xtraTabPage2.Controls.Add(this.labelControl14);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(369, 257);
            this.xtraTabPage2.Text = "USA";
            // 
            // listBoxControl3
            // 
            this.listBoxControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl3.Appearance.Options.UseBackColor = true;
            this.listBoxControl3.Location = new System.Drawing.Point(10, 25);
            this.listBoxControl3.Name = "listBoxControl3";
            this.listBoxControl3.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl3.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl3.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl3.TabIndex = 8;
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(169, 76);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(35, 23);
            this.simpleButton5.TabIndex = 9;
            this.simpleButton5.Text = ">";
            // 
            // listBoxControl4
            // 
            this.listBoxControl4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl4.Appearance.Options.UseBackColor = true;
            this.listBoxControl4.Location = new System.Drawing.Point(210, 25);
            this.listBoxControl4.Name = "listBoxControl4";
            this.listBoxControl4.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl4.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl4.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl4.TabIndex = 13;
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(169, 105);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(35, 23);
            this.simpleButton6.TabIndex = 10;
            this.simpleButton6.Text = ">>";
            // 
            // simpleButton7
            // 
            this.simpleButton7.Location = new System.Drawing.Point(169, 152);
            this.simpleButton7.Name = "simpleButton7";
            this.simpleButton7.Size = new System.Drawing.Size(35, 23);
            this.simpleButton7.TabIndex = 11;
            this.simpleButton7.Text = "<<";
            // 
            // labelControl13
            // 
            this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl13.Location = new System.Drawing.Point(210, 10);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(45, 13);
            this.labelControl13.TabIndex = 16;
            this.labelControl13.Text = "Selected:";
            // 
            // simpleButton8
            // 
            this.simpleButton8.Location = new System.Drawing.Point(169, 181);
            this.simpleButton8.Name = "simpleButton8";
            this.simpleButton8.Size = new System.Drawing.Size(35, 23);
            this.simpleButton8.TabIndex = 12;
            this.simpleButton8.Text = "<";
            // 
            // labelControl14
            // 
            this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl14.Location = new System.Drawing.Point(10, 10);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(47, 13);
            this.labelControl14.TabIndex = 14;
            this.labelControl14.Text = "Available:";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.listBoxControl5);
            this.xtraTabPage3.Controls.Add(this.simpleButton9);
            this.xtraTabPage3.Controls.Add(this.listBoxControl6);
            this.xtraTabPage3.Controls.Add(this.simpleButton10);
            this.xtraTabPage3.Controls.Add(this.simpleButton11);
            this.xtraTabPage3.Controls.Add(this.labelControl15);
            this.xtraTabPage3.Controls.Add(this.simpleButton12);
            this.xtraTabPage3.Controls.Add(this.labelControl16);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(369, 257);
            this.xtraTabPage3.Text = "RSA";
            // 
            // listBoxControl5
            // 
            this.listBoxControl5.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl5.Appearance.Options.UseBackColor = true;
            this.listBoxControl5.Location = new System.Drawing.Point(10, 25);
            this.listBoxControl5.Name = "listBoxControl5";
            this.listBoxControl5.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl5.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl5.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl5.TabIndex = 8;
            // 
            // simpleButton9
            // 
            this.simpleButton9.Location = new System.Drawing.Point(169, 76);
            this.simpleButton9.Name = "simpleButton9";
            this.simpleButton9.Size = new System.Drawing.Size(35, 23);
            this.simpleButton9.TabIndex = 9;
            this.simpleButton9.Text = ">";
            // 
            // listBoxControl6
            // 
            this.listBoxControl6.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl6.Appearance.Options.UseBackColor = true;
            this.listBoxControl6.Location = new System.Drawing.Point(210, 25);
            this.listBoxControl6.Name = "listBoxControl6";
            this.listBoxControl6.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl6.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl6.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl6.TabIndex = 13;
            // 
            // simpleButton10
            // 
            this.simpleButton10.Location = new System.Drawing.Point(169, 105);
            this.simpleButton10.Name = "simpleButton10";
            this.simpleButton10.Size = new System.Drawing.Size(35, 23);
            this.simpleButton10.TabIndex = 10;
            this.simpleButton10.Text = ">>";
            // 
            // simpleButton11
            // 
            this.simpleButton11.Location = new System.Drawing.Point(169, 152);
            this.simpleButton11.Name = "simpleButton11";
            this.simpleButton11.Size = new System.Drawing.Size(35, 23);
            this.simpleButton11.TabIndex = 11;
            this.simpleButton11.Text = "<<";
            // 
            // labelControl15
            // 
            this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl15.Location = new System.Drawing.Point(210, 10);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(45, 13);
            this.labelControl15.TabIndex = 15;
            this.labelControl15.Text = "Selected:";
            // 
            // simpleButton12
            // 
            this.simpleButton12.Location = new System.Drawing.Point(169, 181);
            this.simpleButton12.Name = "simpleButton12";
            this.simpleButton12.Size = new System.Drawing.Size(35, 23);
            this.simpleButton12.TabIndex = 12;
            this.simpleButton12.Text = "<";
            // 
            // labelControl16
            // 
            this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl16.Location = new System.Drawing.Point(10, 10);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(47, 13);
            this.labelControl16.TabIndex = 14;
            this.labelControl16.Text = "Available:";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.listBoxControl7);
            this.xtraTabPage4.Controls.Add(this.simpleButton13);
            this.xtraTabPage4.Controls.Add(this.listBoxControl8);
            this.xtraTabPage4.Controls.Add(this.simpleButton14);
            this.xtraTabPage4.Controls.Add(this.simpleButton15);
            this.xtraTabPage4.Controls.Add(this.labelControl17);
            this.xtraTabPage4.Controls.Add(this.simpleButton16);
            this.xtraTabPage4.Controls.Add(this.labelControl18);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(369, 257);
            this.xtraTabPage4.Text = "AUS/NZ";
            // 
            // listBoxControl7
            // 
            this.listBoxControl7.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl7.Appearance.Options.UseBackColor = true;
            this.listBoxControl7.Location = new System.Drawing.Point(10, 25);
            this.listBoxControl7.Name = "listBoxControl7";
            this.listBoxControl7.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl7.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl7.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl7.TabIndex = 18;
            // 
            // simpleButton13
            // 
            this.simpleButton13.Location = new System.Drawing.Point(169, 76);
            this.simpleButton13.Name = "simpleButton13";
            this.simpleButton13.Size = new System.Drawing.Size(35, 23);
            this.simpleButton13.TabIndex = 19;
            this.simpleButton13.Text = ">";
            // 
            // listBoxControl8
            // 
            this.listBoxControl8.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listBoxControl8.Appearance.Options.UseBackColor = true;
            this.listBoxControl8.Location = new System.Drawing.Point(210, 25);
            this.listBoxControl8.Name = "listBoxControl8";
            this.listBoxControl8.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxControl8.Size = new System.Drawing.Size(153, 227);
            this.listBoxControl8.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listBoxControl8.TabIndex = 23;
            // 
            // simpleButton14
            // 
            this.simpleButton14.Location = new System.Drawing.Point(169, 105);
            this.simpleButton14.Name = "simpleButton14";
            this.simpleButton14.Size = new System.Drawing.Size(35, 23);
            this.simpleButton14.TabIndex = 20;
            this.simpleButton14.Text = ">>";
            // 
            // simpleButton15
            // 
            this.simpleButton15.Location = new System.Drawing.Point(169, 152);
            this.simpleButton15.Name = "simpleButton15";
            this.simpleButton15.Size = new System.Drawing.Size(35, 23);
            this.simpleButton15.TabIndex = 21;
            this.simpleButton15.Text = "<<";
            // 
            // labelControl17
            // 
            this.labelControl17.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl17.Location = new System.Drawing.Point(210, 10);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(45, 13);
            this.labelControl17.TabIndex = 26;
            this.labelControl17.Text = "Selected:";
            // 
            // simpleButton16
            // 
            this.simpleButton16.Location = new System.Drawing.Point(169, 181);
            this.simpleButton16.Name = "simpleButton16";
            this.simpleButton16.Size = new System.Drawing.Size(35, 23);
            this.simpleButton16.TabIndex = 22;
            this.simpleButton16.Text = "<";
            // 
            // labelControl18
            // 
            this.labelControl18.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl18.Location = new System.Drawing.Point(10, 10);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(47, 13);
            this.labelControl18.TabIndex = 24;
            this.labelControl18.Text = "Available:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(389, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(389, 30);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // RaceClassForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(474, 297);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RaceClassForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure race classes";
            this.Load += new System.EventHandler(this.RaceClassForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tpUK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).EndInit();
            this.tpUSA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listUSAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUSSelected)).EndInit();
            this.tpRSA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listRSAAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listRSASelected)).EndInit();
            this.tpAUS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).EndInit();
            this.tpUAE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listUAEAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUAESelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl2)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl4)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl6)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl8)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
