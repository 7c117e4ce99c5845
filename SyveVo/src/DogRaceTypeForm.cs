/*
 * Lets the user split the keys of two global sorted lists, one for UK and one for AUS dog race
 * types, between an Available and a Selected list box on two tab pages. The caller may set
 * UKRaceTypes and AUSRaceTypes before showing the form. On Load, each key whose value appears in
 * that pipe-delimited string starts on the Selected side, as does every key when the string holds
 * "|ALL|". The arrow buttons move keys between the boxes. Save turns the Selected keys back into
 * their values, writes both strings and sets ReturnCode to OK before closing.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyveVo
{
	public class DogRaceTypeForm : XtraForm
	{
		/// <summary>
		/// Pipe-delimited UK race type values, such as "|3|5|", or "|ALL|" for every type. Load
		/// reads it and Save rewrites it, and a null value on Load is treated as "|ALL|".
		/// </summary>
		public string UKRaceTypes = null;
		/// <summary>
		/// Same format and handling as UKRaceTypes, for the AUS list.
		/// </summary>
		public string AUSRaceTypes = null;

		/// <summary>
		/// Stays Cancel unless Save runs, so closing the form any other way leaves Cancel here for
		/// the caller.
		/// </summary>
		public DialogResult ReturnCode = DialogResult.Cancel;
		private IContainer components;
        private ListBoxControl listUKAvailable;
        private SimpleButton btnUKAdd;
        private SimpleButton btnUKAddAll;
        private SimpleButton btnUKRemoveAll;
        private SimpleButton btnUKRemove;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private SimpleButton btnSave;
        private ListBoxControl listUKSelected;
        private SimpleButton btnCancel;
        private DevExpress.XtraTab.XtraTabControl tabDistance;
        private DevExpress.XtraTab.XtraTabPage tpUK;
        private DevExpress.XtraTab.XtraTabPage tpAUS;
        private LabelControl labelControl3;
        private ListBoxControl listAUSAvailable;
        private ListBoxControl listAUSSelected;
        private SimpleButton btnAUSAdd;
        private SimpleButton btnAUSAddAll;
        private LabelControl labelControl4;
        private SimpleButton btnAUSRemoveAll;
        private SimpleButton btnAUSRemove;

		public DogRaceTypeForm()
		{
			InitializeComponent();
		}
        private void DogRaceTypeForm_Load(object sender, EventArgs e)
        {
            // Every box starts empty before the load methods sort each key into exactly one box of
            // its tab.
            listUKAvailable.Items.Clear();
            listUKSelected.Items.Clear();
            listAUSAvailable.Items.Clear();
            listAUSSelected.Items.Clear();

            LoadUKRaceTypes();
            LoadAUSRaceTypes();
        }

        /// <summary>
        /// Moves the highlighted Available keys to Selected. Items are compared by their string
        /// form, so a key already in Selected is not added twice. Removal from Available happens in
        /// a second pass over Selected, which leaves SelectedItems unchanged while the first loop
        /// reads it.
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
                        listUKAvailable.Items.Remove(listUKSelected.Items[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Copies every Available key that is not already in Selected, then empties Available. An
        /// empty Available box is what Save treats as "|ALL|".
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
        /// Mirror of btnUKAdd_Click: highlighted Selected keys go back to Available, then a second
        /// pass drops from Selected every key now found in Available.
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
                        listUKSelected.Items.Remove(listUKAvailable.Items[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Returns all Selected keys to Available and empties Selected. Save then writes "|" for
        /// UK, unless Available is also empty.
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
        /// AUS counterpart of btnUKAdd_Click, with the same two-pass move.
        /// </summary>
        private void btnAUSAdd_Click(object sender, EventArgs e)
        {
            if (listAUSAvailable.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listAUSAvailable.SelectedItems.Count; i++)
                {
                    if (listAUSSelected.FindStringExact(listAUSAvailable.SelectedItems[i].ToString()) == -1)
                    {
                        listAUSSelected.Items.Add(listAUSAvailable.SelectedItems[i]);
                    }
                }
                for (int i = 0; i < listAUSSelected.Items.Count; i++)
                {
                    if (listAUSAvailable.FindStringExact(listAUSSelected.Items[i].ToString()) >= 0)
                    {
                        listAUSAvailable.Items.Remove(listAUSSelected.Items[i]);
                    }
                }
            }
        }
        /// <summary>
        /// AUS counterpart of btnUKAddAll_Click.
        /// </summary>
        private void btnAUSAddAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listAUSAvailable.Items.Count; i++)
            {
                if (listAUSSelected.FindStringExact(listAUSAvailable.Items[i].ToString()) == -1)
                {
                    listAUSSelected.Items.Add(listAUSAvailable.Items[i]);
                }
            }
            listAUSAvailable.Items.Clear();
        }
        /// <summary>
        /// AUS counterpart of btnUKRemove_Click.
        /// </summary>
        private void btnAUSRemove_Click(object sender, EventArgs e)
        {
            if (listAUSSelected.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listAUSSelected.SelectedItems.Count; i++)
                {
                    if (listAUSAvailable.FindStringExact(listAUSSelected.SelectedItems[i].ToString()) == -1)
                    {
                        listAUSAvailable.Items.Add(listAUSSelected.SelectedItems[i]);
                    }
                }
                for (int i = 0; i < listAUSAvailable.Items.Count; i++)
                {
                    if (listAUSSelected.FindStringExact(listAUSAvailable.Items[i].ToString()) >= 0)
                    {
                        listAUSSelected.Items.Remove(listAUSAvailable.Items[i]);
                    }
                }
            }
        }
        /// <summary>
        /// AUS counterpart of btnUKRemoveAll_Click.
        /// </summary>
        private void btnAUSRemoveAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listAUSSelected.Items.Count; i++)
            {
                if (listAUSAvailable.FindStringExact(listAUSSelected.Items[i].ToString()) == -1)
                {
                    listAUSAvailable.Items.Add(listAUSSelected.Items[i]);
                }
            }
            listAUSSelected.Items.Clear();
        }
        /// <summary>
        /// An empty Available box means every key was chosen and yields "|ALL|". Otherwise each
        /// Selected key is looked up with IndexOfKey and its value is appended after a pipe.
        /// Example: Selected keys whose values are 3 and 5 give "|3", then "|3|5", and the final
        /// format adds the closing pipe to make "|3|5|". Keys missing from the global list are
        /// skipped.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int index = 0;
            string strTypes = string.Empty;

            if (listUKAvailable.Items.Count == 0)
            {
                UKRaceTypes = "|ALL|";
            }
            else
            {
                for (int i = 0; i < listUKSelected.Items.Count; i++)
                {
                    index = GlobalModule.ukDogRaceTypes.IndexOfKey(listUKSelected.Items[i]);
                    if (index >= 0)
                    {
                        strTypes = string.Format("{0}|{1}", strTypes, Convert.ToString(GlobalModule.ukDogRaceTypes.GetByIndex(index)));
                    }
                }
                // If no selected item matches a key, UKRaceTypes is saved as "|", which selects
                // no type.
                UKRaceTypes = string.Format("{0}|", strTypes);
            }
            if (listAUSAvailable.Items.Count == 0)
            {
                AUSRaceTypes = "|ALL|";
            }
            else
            {
                // strTypes may still hold the UK result here, so it is reset before the AUS values
                // are appended.
                strTypes = string.Empty;
                for (int i = 0; i < listAUSSelected.Items.Count; i++)
                {
                    index = GlobalModule.ausDogRaceTypes.IndexOfKey(listAUSSelected.Items[i]);
                    if (index >= 0)
                    {
                        strTypes = string.Format("{0}|{1}", strTypes, Convert.ToString(GlobalModule.ausDogRaceTypes.GetByIndex(index)));
                    }
                }
                AUSRaceTypes = string.Format("{0}|", strTypes);
            }
            // ReturnCode is set before Close so the caller sees OK once the form is gone.
            ReturnCode = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Creates an empty global list if none exists, so the lookups in Save never meet null.
        /// Each value is wrapped as "|value|" before the Contains test, so value 3 matches "|3|5|"
        /// but not "|13|".
        /// </summary>
        private void LoadUKRaceTypes()
        {
            if (GlobalModule.ukDogRaceTypes == null)
            { GlobalModule.ukDogRaceTypes = new SortedList(); }
            if (UKRaceTypes == null)
            { UKRaceTypes = "|ALL|"; }

            for (int i = 0; i < GlobalModule.ukDogRaceTypes.Count; i++)
            {
                string type = string.Format("|{0}|", Convert.ToString(GlobalModule.ukDogRaceTypes.GetByIndex(i)));
                if ((UKRaceTypes.Contains("|ALL|")) || (UKRaceTypes.Contains(type)))
                {
                    // The boxes show the key; the value is used only in the stored string.
                    listUKSelected.Items.Add(GlobalModule.ukDogRaceTypes.GetKey(i));
                }
                else
                {
                    listUKAvailable.Items.Add(GlobalModule.ukDogRaceTypes.GetKey(i));
                }
            }
        }
        /// <summary>
        /// AUS counterpart of LoadUKRaceTypes, using AUSRaceTypes and the global AUS list.
        /// </summary>
        private void LoadAUSRaceTypes()
        {
            if (GlobalModule.ausDogRaceTypes == null)
            { GlobalModule.ausDogRaceTypes = new SortedList(); }
            if (AUSRaceTypes == null)
            { AUSRaceTypes = "|ALL|"; }

            for (int i = 0; i < GlobalModule.ausDogRaceTypes.Count; i++)
            {
                string type = string.Format("|{0}|", Convert.ToString(GlobalModule.ausDogRaceTypes.GetByIndex(i)));
                if ((AUSRaceTypes.Contains("|ALL|")) || (AUSRaceTypes.Contains(type)))
                {
                    listAUSSelected.Items.Add(GlobalModule.ausDogRaceTypes.GetKey(i));
                }
                else
                {
                    listAUSAvailable.Items.Add(GlobalModule.ausDogRaceTypes.GetKey(i));
                }
            }
        }
        /// <summary>
        /// btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// raises this same click. This handler only resets ReturnCode.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ReturnCode = DialogResult.Cancel;
        }
        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Both tabs share one geometry, every list box sorts ascending and allows Shift or Ctrl
		/// multi-selection, and Load is wired to DogRaceTypeForm_Load here.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DogRaceTypeForm));
            this.listUKAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUKAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnUKAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUKRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUKRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.listUKSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabDistance = new DevExpress.XtraTab.XtraTabControl();
            this.tpUK = new DevExpress.XtraTab.XtraTabPage();
            this.tpAUS = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.listAUSAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.listAUSSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAUSAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnAUSAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnAUSRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAUSRemove = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDistance)).BeginInit();
            this.tabDistance.SuspendLayout();
            this.tpUK.SuspendLayout();
            this.tpAUS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // listUKAvailable
            // 
            this.listUKAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUKAvailable.Appearance.Options.UseBackColor = true;
            this.listUKAvailable.Location = new System.Drawing.Point(9, 21);
            this.listUKAvailable.Name = "listUKAvailable";
            this.listUKAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUKAvailable.Size = new System.Drawing.Size(68, 227);
            this.listUKAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUKAvailable.TabIndex = 0;
            // 
            // btnUKAdd
            // 
            this.btnUKAdd.Location = new System.Drawing.Point(83, 72);
            this.btnUKAdd.Name = "btnUKAdd";
            this.btnUKAdd.Size = new System.Drawing.Size(35, 23);
            this.btnUKAdd.TabIndex = 1;
            this.btnUKAdd.Text = ">";
            this.btnUKAdd.Click += new System.EventHandler(this.btnUKAdd_Click);
            // 
            // btnUKAddAll
            // 
            this.btnUKAddAll.Location = new System.Drawing.Point(83, 101);
            this.btnUKAddAll.Name = "btnUKAddAll";
            this.btnUKAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnUKAddAll.TabIndex = 2;
            this.btnUKAddAll.Text = ">>";
            this.btnUKAddAll.Click += new System.EventHandler(this.btnUKAddAll_Click);
            // 
            // btnUKRemoveAll
            // 
            this.btnUKRemoveAll.Location = new System.Drawing.Point(83, 148);
            this.btnUKRemoveAll.Name = "btnUKRemoveAll";
            this.btnUKRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnUKRemoveAll.TabIndex = 3;
            this.btnUKRemoveAll.Text = "<<";
            this.btnUKRemoveAll.Click += new System.EventHandler(this.btnUKRemoveAll_Click);
            // 
            // btnUKRemove
            // 
            this.btnUKRemove.Location = new System.Drawing.Point(83, 177);
            this.btnUKRemove.Name = "btnUKRemove";
            this.btnUKRemove.Size = new System.Drawing.Size(35, 23);
            this.btnUKRemove.TabIndex = 4;
            this.btnUKRemove.Text = "<";
            this.btnUKRemove.Click += new System.EventHandler(this.btnUKRemove_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new System.Drawing.Point(9, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(47, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Available:";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(124, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(45, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Selected:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(224, 35);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // listUKSelected
            // 
            this.listUKSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUKSelected.Appearance.Options.UseBackColor = true;
            this.listUKSelected.Location = new System.Drawing.Point(124, 21);
            this.listUKSelected.Name = "listUKSelected";
            this.listUKSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUKSelected.Size = new System.Drawing.Size(68, 227);
            this.listUKSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUKSelected.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabDistance
            // 
            this.tabDistance.Location = new System.Drawing.Point(12, 12);
            this.tabDistance.Name = "tabDistance";
            this.tabDistance.SelectedTabPage = this.tpUK;
            this.tabDistance.Size = new System.Drawing.Size(206, 284);
            this.tabDistance.TabIndex = 8;
            this.tabDistance.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpUK,
            this.tpAUS});
            // 
            // tpUK
            // 
            this.tpUK.Controls.Add(this.labelControl1);
            this.tpUK.Controls.Add(this.listUKAvailable);
            this.tpUK.Controls.Add(this.listUKSelected);
            this.tpUK.Controls.Add(this.btnUKAdd);
            this.tpUK.Controls.Add(this.btnUKAddAll);
            this.tpUK.Controls.Add(this.labelControl2);
            this.tpUK.Controls.Add(this.btnUKRemoveAll);
            this.tpUK.Controls.Add(this.btnUKRemove);
            this.tpUK.Name = "tpUK";
            this.tpUK.Size = new System.Drawing.Size(200, 256);
            this.tpUK.Text = "UK";
            // 
            // tpAUS
            // 
            this.tpAUS.Controls.Add(this.labelControl3);
            this.tpAUS.Controls.Add(this.listAUSAvailable);
            this.tpAUS.Controls.Add(this.listAUSSelected);
            this.tpAUS.Controls.Add(this.btnAUSAdd);
            this.tpAUS.Controls.Add(this.btnAUSAddAll);
            this.tpAUS.Controls.Add(this.labelControl4);
            this.tpAUS.Controls.Add(this.btnAUSRemoveAll);
            this.tpAUS.Controls.Add(this.btnAUSRemove);
            this.tpAUS.Name = "tpAUS";
            this.tpAUS.Size = new System.Drawing.Size(200, 256);
            this.tpAUS.Text = "AUS";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.Location = new System.Drawing.Point(9, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(47, 13);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "Available:";
            // 
            // listAUSAvailable
            // 
            this.listAUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listAUSAvailable.Appearance.Options.UseBackColor = true;
            this.listAUSAvailable.Location = new System.Drawing.Point(9, 21);
            this.listAUSAvailable.Name = "listAUSAvailable";
            this.listAUSAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAUSAvailable.Size = new System.Drawing.Size(68, 227);
            this.listAUSAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listAUSAvailable.TabIndex = 8;
            // 
            // listAUSSelected
            // 
            this.listAUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listAUSSelected.Appearance.Options.UseBackColor = true;
            this.listAUSSelected.Location = new System.Drawing.Point(124, 21);
            this.listAUSSelected.Name = "listAUSSelected";
            this.listAUSSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAUSSelected.Size = new System.Drawing.Size(68, 227);
            this.listAUSSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listAUSSelected.TabIndex = 13;
            // 
            // btnAUSAdd
            // 
            this.btnAUSAdd.Location = new System.Drawing.Point(83, 72);
            this.btnAUSAdd.Name = "btnAUSAdd";
            this.btnAUSAdd.Size = new System.Drawing.Size(35, 23);
            this.btnAUSAdd.TabIndex = 9;
            this.btnAUSAdd.Text = ">";
            this.btnAUSAdd.Click += new System.EventHandler(this.btnAUSAdd_Click);
            // 
            // btnAUSAddAll
            // 
            this.btnAUSAddAll.Location = new System.Drawing.Point(83, 101);
            this.btnAUSAddAll.Name = "btnAUSAddAll";
            this.btnAUSAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnAUSAddAll.TabIndex = 10;
            this.btnAUSAddAll.Text = ">>";
            this.btnAUSAddAll.Click += new System.EventHandler(this.btnAUSAddAll_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl4.Location = new System.Drawing.Point(124, 6);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(45, 13);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "Selected:";
            // 
            // btnAUSRemoveAll
            // 
            this.btnAUSRemoveAll.Location = new System.Drawing.Point(83, 148);
            this.btnAUSRemoveAll.Name = "btnAUSRemoveAll";
            this.btnAUSRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnAUSRemoveAll.TabIndex = 11;
            this.btnAUSRemoveAll.Text = "<<";
            this.btnAUSRemoveAll.Click += new System.EventHandler(this.btnAUSRemoveAll_Click);
            // 
            // btnAUSRemove
            // 
            this.btnAUSRemove.Location = new System.Drawing.Point(83, 177);
            this.btnAUSRemove.Name = "btnAUSRemove";
            this.btnAUSRemove.Size = new System.Drawing.Size(35, 23);
            this.btnAUSRemove.TabIndex = 12;
            this.btnAUSRemove.Text = "<";
            this.btnAUSRemove.Click += new System.EventHandler(this.btnAUSRemove_Click);
            // 
            // DogRaceTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(310, 305);
            this.Controls.Add(this.tabDistance);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DogRaceTypeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure race types";
            this.Load += new System.EventHandler(this.DogRaceTypeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabDistance)).EndInit();
            this.tabDistance.ResumeLayout(false);
            this.tpUK.ResumeLayout(false);
            this.tpAUS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
