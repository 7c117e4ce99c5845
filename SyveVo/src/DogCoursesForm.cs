/*
 * Lets the user split each region's dog courses between an Available and a Selected list, and
 * converts that split to and from a 64-bit mask. The caller sets UKCourses and AUSCourses before
 * the form loads. The Load handler decodes each mask bit by bit: it looks up the course whose
 * value in the shared GlobalModule lists equals each power of two, and places that course by
 * whether its bit is set. The arrow buttons move courses between the two lists of a tab, keeping
 * each course in one list only. Save re-encodes the Selected lists into the same fields by summing
 * course values, then closes; Cancel leaves the fields as they were given.
 */
#region

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#endregion

namespace SyveVo
{
    /// <summary>
    ///     Summary description for Courses.
    /// </summary>
    public class DogCoursesForm : XtraForm
    {
        #region Designer generated code

        /// <summary>
        /// Bit mask of UK courses, where each set bit is the value one course has in
        /// GlobalModule.ukDogCourses. The Load handler reads it to fill the lists, and only Save
        /// overwrites it, so a cancelled dialog leaves the value it was given.
        /// </summary>
        public ulong UKCourses;

        // List of all the Australian courses that are NOT set for this market
        public ulong AUSCourses;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The tab control holds one page per region, each with an Available and a Selected list
        /// (sorted ascending, multi-select) and four move buttons; the NZ page is created hidden.
        /// </summary>
        private PanelControl panelControl1;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        private DevExpress.XtraTab.XtraTabControl tabCourse;
        private DevExpress.XtraTab.XtraTabPage tpUK;
        private ListBoxControl listUKSelected;
        private ListBoxControl listUKAvailable;
        private SimpleButton btnUKRemove;
        private SimpleButton btnUKAdd;
        private LabelControl labelControl1;
        private SimpleButton btnUKAddAll;
        private SimpleButton btnUKRemoveAll;
        private LabelControl labelControl2;
        private DevExpress.XtraTab.XtraTabPage tpAUS;
        private ListBoxControl listAUSSelected;
        private ListBoxControl listAUSAvailable;
        private SimpleButton btnAUSRemove;
        private SimpleButton btnAUSAdd;
        private LabelControl labelControl9;
        private SimpleButton btnAUSAddAll;
        private SimpleButton btnAUSRemoveAll;
        private LabelControl labelControl10;
        private DevExpress.XtraTab.XtraTabPage tpNZ;
        private ListBoxControl listNZSelected;
        private ListBoxControl listNZAvailable;
        private SimpleButton btnNZRemove;
        private SimpleButton btnNZAdd;
        private LabelControl labelControl11;
        private SimpleButton btnNZAddAll;
        private SimpleButton btnNZRemoveAll;
        private LabelControl labelControl12;

        public DogCoursesForm()
        {
            // Required designer support.

            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// The lists are cleared before decoding so they hold only what the masks describe,
        /// whatever an earlier showing left in them.
        /// </summary>
        private void DogCoursesForm_Load(object sender, EventArgs e)
        {
            listUKAvailable.Items.Clear();
            listUKSelected.Items.Clear();
            listAUSAvailable.Items.Clear();
            listAUSSelected.Items.Clear();
            listNZAvailable.Items.Clear();
            listNZSelected.Items.Clear();

            // Each loader decodes the field it is passed, so the fields must be set before the
            // form is shown, since Load fires before the first display.
            LoadUKCourses(UKCourses);
            LoadAUSCourses(AUSCourses);
        }

        #region <Save/Cancel Butons>

        private void btnSave_Click(object sender, EventArgs e)
        {
            //On save, simply collate the courses in the "Selected" lists as integers
            //so we can write to the version 4 Bet preferences
            // This is a list of all the UK or Australian courses selected TO EXCLUDE from
            // this market
            var courseIndex = 0;
            ulong aggregateCourses;

            // An empty Available list means every course was selected, so instead of summing, the
            // mask is set to 2^63 - 1 = 9223372036854775807. That value has bits 0 to 62 set and
            // bit 63 clear.
            if (listUKAvailable.Items.Count == 0)
            {
                UKCourses = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                aggregateCourses = 0;
                // Each Selected entry is a course name, and its value is found by name in the
                // SortedList; a name that is not found (index -1) adds nothing.
                for (var i = 0; i < listUKSelected.Items.Count; i++)
                {
                    courseIndex = GlobalModule.ukDogCourses.IndexOfKey(listUKSelected.Items[i]);
                    // Summing acts like OR only while each course value is a distinct single bit
                    // and no name appears twice; the add buttons keep names unique. Example:
                    // selected courses valued 1, 4 and 32 give 37, which has bits 0, 2 and 5 set.
                    if (courseIndex >= 0) aggregateCourses += Convert.ToUInt64(GlobalModule.ukDogCourses.GetByIndex(courseIndex));
                }

                UKCourses = aggregateCourses;
            }

            // Same encoding for the Australian list, against GlobalModule.ausDogCourses.
            if (listAUSAvailable.Items.Count == 0)
            {
                AUSCourses = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                aggregateCourses = 0;
                for (var i = 0; i < listAUSSelected.Items.Count; i++)
                {
                    courseIndex = GlobalModule.ausDogCourses.IndexOfKey(listAUSSelected.Items[i]);

                    if (courseIndex >= 0) aggregateCourses += Convert.ToUInt64(GlobalModule.ausDogCourses.GetByIndex(courseIndex));
                }

                AUSCourses = aggregateCourses;
            }

            // Close is reached only after both fields are written, so both masks are updated
            // together.
            Close();
        }

        #endregion

        #region <UK Courses>

        #region <Add Buttons>

        /// <summary>
        /// Works in two passes. The first copies every highlighted Available item not already in
        /// Selected; the second drops from Available every item Selected now holds. Copying before
        /// removing keeps the highlighted set from changing while it is being read, and the second
        /// pass restores the rule that a course sits in one list only.
        /// </summary>
        private void btnUKAdd_Click(object sender, EventArgs e)
        {
            if (listUKAvailable.SelectedItems.Count > 0)
            {
                for (var i = 0; i < listUKAvailable.SelectedItems.Count; i++)
                    if (listUKSelected.FindStringExact(listUKAvailable.SelectedItems[i].ToString()) == -1)
                        listUKSelected.Items.Add(listUKAvailable.SelectedItems[i]);

                for (var i = 0; i < listUKSelected.Items.Count; i++)
                    if (listUKAvailable.FindStringExact(listUKSelected.Items[i].ToString()) >= 0)
                        listUKAvailable.Items.Remove(listUKSelected.Items[i]);
            }
        }

        /// <summary>
        /// Moves every Available item across in one pass, skipping by name any item already in
        /// Selected, then empties Available, which Save treats as all courses chosen.
        /// </summary>
        private void btnUKAddAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listUKAvailable.Items.Count; i++)
                if (listUKSelected.FindStringExact(listUKAvailable.Items[i].ToString()) == -1)
                    listUKSelected.Items.Add(listUKAvailable.Items[i]);

            listUKAvailable.Items.Clear();
        }

        #endregion

        #region <Remove Buttons>

        /// <summary>
        /// Mirror of the add button: highlighted Selected items are copied back to Available, then
        /// every item now in Available is removed from Selected.
        /// </summary>
        private void btnUKRemove_Click(object sender, EventArgs e)
        {
            if (listUKSelected.SelectedItems.Count > 0)
            {
                for (var i = 0; i < listUKSelected.SelectedItems.Count; i++)
                    if (listUKAvailable.FindStringExact(listUKSelected.SelectedItems[i].ToString()) == -1)
                        listUKAvailable.Items.Add(listUKSelected.SelectedItems[i]);

                for (var i = 0; i < listUKAvailable.Items.Count; i++)
                    if (listUKSelected.FindStringExact(listUKAvailable.Items[i].ToString()) >= 0)
                        listUKSelected.Items.Remove(listUKAvailable.Items[i]);
            }
        }

        /// <summary>
        /// When any course exists, emptying Selected this way makes Save store 0 for the UK mask,
        /// as no course values are summed.
        /// </summary>
        private void btnUKRemoveAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listUKSelected.Items.Count; i++)
                if (listUKAvailable.FindStringExact(listUKSelected.Items[i].ToString()) == -1)
                    listUKAvailable.Items.Add(listUKSelected.Items[i]);

            listUKSelected.Items.Clear();
        }

        #endregion

        #endregion

        #region <Australian Courses>

        #region <Add Buttons>

        /// <summary>
        /// Same two-pass move as the UK tab, on the Australian lists.
        /// </summary>
        private void btnAUSAdd_Click(object sender, EventArgs e)
        {
            if (listAUSAvailable.SelectedItems.Count > 0)
            {
                for (var i = 0; i < listAUSAvailable.SelectedItems.Count; i++)
                    if (listAUSSelected.FindStringExact(listAUSAvailable.SelectedItems[i].ToString()) == -1)
                        listAUSSelected.Items.Add(listAUSAvailable.SelectedItems[i]);

                for (var i = 0; i < listAUSSelected.Items.Count; i++)
                    if (listAUSAvailable.FindStringExact(listAUSSelected.Items[i].ToString()) >= 0)
                        listAUSAvailable.Items.Remove(listAUSSelected.Items[i]);
            }
        }


        /// <summary>
        /// Same as the UK add-all; an emptied Australian Available list makes Save store 2^63 - 1
        /// for AUSCourses.
        /// </summary>
        private void btnAUSAddAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listAUSAvailable.Items.Count; i++)
                if (listAUSSelected.FindStringExact(listAUSAvailable.Items[i].ToString()) == -1)
                    listAUSSelected.Items.Add(listAUSAvailable.Items[i]);

            listAUSAvailable.Items.Clear();
        }

        #endregion

        #region <Remove Buttons>

        private void btnAUSRemove_Click(object sender, EventArgs e)
        {
            if (listAUSSelected.SelectedItems.Count > 0)
            {
                for (var i = 0; i < listAUSSelected.SelectedItems.Count; i++)
                    if (listAUSAvailable.FindStringExact(listAUSSelected.SelectedItems[i].ToString()) == -1)
                        listAUSAvailable.Items.Add(listAUSSelected.SelectedItems[i]);

                for (var i = 0; i < listAUSAvailable.Items.Count; i++)
                    if (listAUSSelected.FindStringExact(listAUSAvailable.Items[i].ToString()) >= 0)
                        listAUSSelected.Items.Remove(listAUSAvailable.Items[i]);
            }
        }

        private void btnAUSRemoveAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listAUSSelected.Items.Count; i++)
                if (listAUSAvailable.FindStringExact(listAUSSelected.Items[i].ToString()) == -1)
                    listAUSAvailable.Items.Add(listAUSSelected.Items[i]);

            listAUSSelected.Items.Clear();
        }

        #endregion

        #endregion

        #region <New Zealand Courses>

        #region <Add Buttons>

        /// <summary>
        /// Same two-pass move as the UK tab, on the NZ lists.
        /// </summary>
        private void btnNZAdd_Click(object sender, EventArgs e)
        {
            if (listNZAvailable.SelectedItems.Count > 0)
            {
                for (var i = 0; i < listNZAvailable.SelectedItems.Count; i++)
                    if (listNZSelected.FindStringExact(listNZAvailable.SelectedItems[i].ToString()) == -1)
                        listNZSelected.Items.Add(listNZAvailable.SelectedItems[i]);

                for (var i = 0; i < listNZSelected.Items.Count; i++)
                    if (listNZAvailable.FindStringExact(listNZSelected.Items[i].ToString()) >= 0)
                        listNZAvailable.Items.Remove(listNZSelected.Items[i]);
            }
        }

        private void btnNZAddAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listNZAvailable.Items.Count; i++)
                if (listNZSelected.FindStringExact(listNZAvailable.Items[i].ToString()) == -1)
                    listNZSelected.Items.Add(listNZAvailable.Items[i]);

            listNZAvailable.Items.Clear();
        }

        #endregion

        #region <Remove Buttons>

        private void btnNZRemove_Click(object sender, EventArgs e)
        {
            if (listNZSelected.SelectedItems.Count > 0)
            {
                for (var i = 0; i < listNZSelected.SelectedItems.Count; i++)
                    if (listNZAvailable.FindStringExact(listNZSelected.SelectedItems[i].ToString()) == -1)
                        listNZAvailable.Items.Add(listNZSelected.SelectedItems[i]);

                for (var i = 0; i < listNZAvailable.Items.Count; i++)
                    if (listNZSelected.FindStringExact(listNZAvailable.Items[i].ToString()) >= 0)
                        listNZSelected.Items.Remove(listNZAvailable.Items[i]);
            }
        }

        private void btnNZRemoveAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listNZSelected.Items.Count; i++)
                if (listNZAvailable.FindStringExact(listNZSelected.Items[i].ToString()) == -1)
                    listNZAvailable.Items.Add(listNZSelected.Items[i]);

            listNZSelected.Items.Clear();
        }

        #endregion

        #endregion

        #region <Private Functions>

        /// <summary>
        /// Reverse lookup from value to name. The SortedList is keyed by name, so its values are
        /// scanned in index order, and the myKey test in the loop condition stops at the first
        /// match. Returns string.Empty when no value equals courseValue, which the loaders treat as
        /// no course for that bit.
        /// </summary>
        private string GetCourseByValue(System.Collections.SortedList courseList, ulong courseValue)
        {
            var myKey = string.Empty;
            for (var i = 0; myKey == string.Empty && i < courseList.Count; i++)
                if (Convert.ToUInt64(courseList.GetByIndex(i)) == courseValue)
                    myKey = (string)courseList.GetKey(i);

            return myKey;
        }

        /// <summary>
        /// Decodes the mask given as a parameter, which hides the field of the same name; each of
        /// the 64 bits costs one linear scan of the course list. Example: a mask of 5 has bits 0
        /// and 2 set, so courses valued 1 and 4 go to Selected and every other course found goes to
        /// Available.
        /// </summary>
        private void LoadUKCourses(ulong UKCourses)
        {
            // Each marketCourse is a power of 2, taking all powers up to 64 (26)
            // into account. The full list of all valid markets is stored as a
            // SortedList which we need to iterate over
            for (var i = 0; i < 64; i++)
            {
                // Math.Pow returns a double, but every power of two up to 2^63 is exact in a
                // double, so the conversion yields the exact bit.
                var selectedValue = Convert.ToUInt64(Math.Pow(2, i)); //convert 2i to ulong
                var courseCode = GetCourseByValue(GlobalModule.ukDogCourses, selectedValue);
                if (!string.IsNullOrEmpty(courseCode))
                {
                    // A nonzero AND means this course's bit is set in the mask.
                    if ((selectedValue & UKCourses) == 0) //bit mask low, course not set for market
                        listUKAvailable.Items.Add(courseCode);
                    else
                        listUKSelected.Items.Add(courseCode);
                }
            }
        }

        /// <summary>
        /// Same decoding as the UK loader, against GlobalModule.ausDogCourses and the Australian
        /// lists.
        /// </summary>
        private void LoadAUSCourses(ulong AUSCourses)
        {
            // Each marketCourse is a power of 2, taking all powers up to 64 (26)
            // into account. The full list of all valid markets is stored as a
            // SortedList which we need to iterate over
            for (var i = 0; i < 64; i++)
            {
                var selectedValue = Convert.ToUInt64(Math.Pow(2, i)); //convert 2i to ulong
                var courseCode = GetCourseByValue(GlobalModule.ausDogCourses, selectedValue);
                if (!string.IsNullOrEmpty(courseCode))
                {
                    if ((selectedValue & AUSCourses) == 0) //bit mask low, course not set for market
                        listAUSAvailable.Items.Add(courseCode);
                    else
                        listAUSSelected.Items.Add(courseCode);
                }
            }
        }


        private void LoadNZCourses(ulong NZCourses)
        {
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the container are disposed only on an explicit Dispose call, not from
            // the finalizer path.
            if (disposing)
                if (components != null)
                    components.Dispose();

            // The base call runs in both cases so the form releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DogCoursesForm));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabCourse = new DevExpress.XtraTab.XtraTabControl();
            this.tpUK = new DevExpress.XtraTab.XtraTabPage();
            this.listUKSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.listUKAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnUKRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnUKAdd = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnUKAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUKRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tpAUS = new DevExpress.XtraTab.XtraTabPage();
            this.listAUSSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.listAUSAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAUSRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAUSAdd = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btnAUSAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAUSRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.tpNZ = new DevExpress.XtraTab.XtraTabPage();
            this.listNZSelected = new DevExpress.XtraEditors.ListBoxControl();
            this.listNZAvailable = new DevExpress.XtraEditors.ListBoxControl();
            this.btnNZRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnNZAdd = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.btnNZAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnNZRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCourse)).BeginInit();
            this.tabCourse.SuspendLayout();
            this.tpUK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).BeginInit();
            this.tpAUS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).BeginInit();
            this.tpNZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listNZSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listNZAvailable)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(313, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(86, 290);
            this.panelControl1.TabIndex = 10;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(5, 25);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(5, 54);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // tabCourse
            // 
            this.tabCourse.Location = new System.Drawing.Point(8, 5);
            this.tabCourse.Name = "tabCourse";
            this.tabCourse.SelectedTabPage = this.tpUK;
            this.tabCourse.Size = new System.Drawing.Size(303, 280);
            this.tabCourse.TabIndex = 11;
            this.tabCourse.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpUK,
            this.tpAUS,
            this.tpNZ});
            // 
            // tpUK
            // 
            this.tpUK.Controls.Add(this.listUKSelected);
            this.tpUK.Controls.Add(this.listUKAvailable);
            this.tpUK.Controls.Add(this.btnUKRemove);
            this.tpUK.Controls.Add(this.btnUKAdd);
            this.tpUK.Controls.Add(this.labelControl1);
            this.tpUK.Controls.Add(this.btnUKAddAll);
            this.tpUK.Controls.Add(this.btnUKRemoveAll);
            this.tpUK.Controls.Add(this.labelControl2);
            this.tpUK.Name = "tpUK";
            this.tpUK.Size = new System.Drawing.Size(301, 257);
            this.tpUK.Text = "UK";
            // 
            // listUKSelected
            // 
            this.listUKSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUKSelected.Appearance.Options.UseBackColor = true;
            this.listUKSelected.Location = new System.Drawing.Point(173, 23);
            this.listUKSelected.Name = "listUKSelected";
            this.listUKSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUKSelected.Size = new System.Drawing.Size(120, 227);
            this.listUKSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUKSelected.TabIndex = 5;
            // 
            // listUKAvailable
            // 
            this.listUKAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listUKAvailable.Appearance.Options.UseBackColor = true;
            this.listUKAvailable.Location = new System.Drawing.Point(7, 23);
            this.listUKAvailable.Name = "listUKAvailable";
            this.listUKAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listUKAvailable.Size = new System.Drawing.Size(120, 227);
            this.listUKAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listUKAvailable.TabIndex = 0;
            // 
            // btnUKRemove
            // 
            this.btnUKRemove.Location = new System.Drawing.Point(132, 179);
            this.btnUKRemove.Name = "btnUKRemove";
            this.btnUKRemove.Size = new System.Drawing.Size(35, 23);
            this.btnUKRemove.TabIndex = 4;
            this.btnUKRemove.Text = "<";
            this.btnUKRemove.Click += new System.EventHandler(this.btnUKRemove_Click);
            // 
            // btnUKAdd
            // 
            this.btnUKAdd.Location = new System.Drawing.Point(132, 74);
            this.btnUKAdd.Name = "btnUKAdd";
            this.btnUKAdd.Size = new System.Drawing.Size(35, 23);
            this.btnUKAdd.TabIndex = 1;
            this.btnUKAdd.Text = ">";
            this.btnUKAdd.Click += new System.EventHandler(this.btnUKAdd_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(7, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(47, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Available:";
            // 
            // btnUKAddAll
            // 
            this.btnUKAddAll.Location = new System.Drawing.Point(132, 103);
            this.btnUKAddAll.Name = "btnUKAddAll";
            this.btnUKAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnUKAddAll.TabIndex = 2;
            this.btnUKAddAll.Text = ">>";
            this.btnUKAddAll.Click += new System.EventHandler(this.btnUKAddAll_Click);
            // 
            // btnUKRemoveAll
            // 
            this.btnUKRemoveAll.Location = new System.Drawing.Point(132, 150);
            this.btnUKRemoveAll.Name = "btnUKRemoveAll";
            this.btnUKRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnUKRemoveAll.TabIndex = 3;
            this.btnUKRemoveAll.Text = "<<";
            this.btnUKRemoveAll.Click += new System.EventHandler(this.btnUKRemoveAll_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(173, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(45, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Selected:";
            // 
            // tpAUS
            // 
            this.tpAUS.Controls.Add(this.listAUSSelected);
            this.tpAUS.Controls.Add(this.listAUSAvailable);
            this.tpAUS.Controls.Add(this.btnAUSRemove);
            this.tpAUS.Controls.Add(this.btnAUSAdd);
            this.tpAUS.Controls.Add(this.labelControl9);
            this.tpAUS.Controls.Add(this.btnAUSAddAll);
            this.tpAUS.Controls.Add(this.btnAUSRemoveAll);
            this.tpAUS.Controls.Add(this.labelControl10);
            this.tpAUS.Name = "tpAUS";
            this.tpAUS.Size = new System.Drawing.Size(301, 257);
            this.tpAUS.Text = "AUS";
            // 
            // listAUSSelected
            // 
            this.listAUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listAUSSelected.Appearance.Options.UseBackColor = true;
            this.listAUSSelected.Location = new System.Drawing.Point(173, 23);
            this.listAUSSelected.Name = "listAUSSelected";
            this.listAUSSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAUSSelected.Size = new System.Drawing.Size(120, 227);
            this.listAUSSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listAUSSelected.TabIndex = 13;
            // 
            // listAUSAvailable
            // 
            this.listAUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listAUSAvailable.Appearance.Options.UseBackColor = true;
            this.listAUSAvailable.Location = new System.Drawing.Point(7, 23);
            this.listAUSAvailable.Name = "listAUSAvailable";
            this.listAUSAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAUSAvailable.Size = new System.Drawing.Size(120, 227);
            this.listAUSAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listAUSAvailable.TabIndex = 8;
            // 
            // btnAUSRemove
            // 
            this.btnAUSRemove.Location = new System.Drawing.Point(132, 179);
            this.btnAUSRemove.Name = "btnAUSRemove";
            this.btnAUSRemove.Size = new System.Drawing.Size(35, 23);
            this.btnAUSRemove.TabIndex = 12;
            this.btnAUSRemove.Text = "<";
            this.btnAUSRemove.Click += new System.EventHandler(this.btnAUSRemove_Click);
            // 
            // btnAUSAdd
            // 
            this.btnAUSAdd.Location = new System.Drawing.Point(132, 74);
            this.btnAUSAdd.Name = "btnAUSAdd";
            this.btnAUSAdd.Size = new System.Drawing.Size(35, 23);
            this.btnAUSAdd.TabIndex = 9;
            this.btnAUSAdd.Text = ">";
            this.btnAUSAdd.Click += new System.EventHandler(this.btnAUSAdd_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl9.Location = new System.Drawing.Point(7, 8);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(47, 13);
            this.labelControl9.TabIndex = 14;
            this.labelControl9.Text = "Available:";
            // 
            // btnAUSAddAll
            // 
            this.btnAUSAddAll.Location = new System.Drawing.Point(132, 103);
            this.btnAUSAddAll.Name = "btnAUSAddAll";
            this.btnAUSAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnAUSAddAll.TabIndex = 10;
            this.btnAUSAddAll.Text = ">>";
            this.btnAUSAddAll.Click += new System.EventHandler(this.btnAUSAddAll_Click);
            // 
            // btnAUSRemoveAll
            // 
            this.btnAUSRemoveAll.Location = new System.Drawing.Point(132, 150);
            this.btnAUSRemoveAll.Name = "btnAUSRemoveAll";
            this.btnAUSRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnAUSRemoveAll.TabIndex = 11;
            this.btnAUSRemoveAll.Text = "<<";
            this.btnAUSRemoveAll.Click += new System.EventHandler(this.btnAUSRemoveAll_Click);
            // 
            // labelControl10
            // 
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl10.Location = new System.Drawing.Point(173, 8);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(45, 13);
            this.labelControl10.TabIndex = 15;
            this.labelControl10.Text = "Selected:";
            // 
            // tpNZ
            // 
            this.tpNZ.Controls.Add(this.listNZSelected);
            this.tpNZ.Controls.Add(this.listNZAvailable);
            this.tpNZ.Controls.Add(this.btnNZRemove);
            this.tpNZ.Controls.Add(this.btnNZAdd);
            this.tpNZ.Controls.Add(this.labelControl11);
            this.tpNZ.Controls.Add(this.btnNZAddAll);
            this.tpNZ.Controls.Add(this.btnNZRemoveAll);
            this.tpNZ.Controls.Add(this.labelControl12);
            this.tpNZ.Name = "tpNZ";
            this.tpNZ.PageVisible = false;
            this.tpNZ.Size = new System.Drawing.Size(301, 257);
            this.tpNZ.Text = "NZ";
            // 
            // listNZSelected
            // 
            this.listNZSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listNZSelected.Appearance.Options.UseBackColor = true;
            this.listNZSelected.Location = new System.Drawing.Point(173, 23);
            this.listNZSelected.Name = "listNZSelected";
            this.listNZSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listNZSelected.Size = new System.Drawing.Size(120, 227);
            this.listNZSelected.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listNZSelected.TabIndex = 13;
            // 
            // listNZAvailable
            // 
            this.listNZAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listNZAvailable.Appearance.Options.UseBackColor = true;
            this.listNZAvailable.Location = new System.Drawing.Point(7, 23);
            this.listNZAvailable.Name = "listNZAvailable";
            this.listNZAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listNZAvailable.Size = new System.Drawing.Size(120, 227);
            this.listNZAvailable.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.listNZAvailable.TabIndex = 8;
            // 
            // btnNZRemove
            // 
            this.btnNZRemove.Location = new System.Drawing.Point(132, 179);
            this.btnNZRemove.Name = "btnNZRemove";
            this.btnNZRemove.Size = new System.Drawing.Size(35, 23);
            this.btnNZRemove.TabIndex = 12;
            this.btnNZRemove.Text = "<";
            this.btnNZRemove.Click += new System.EventHandler(this.btnNZRemove_Click);
            // 
            // btnNZAdd
            // 
            this.btnNZAdd.Location = new System.Drawing.Point(132, 74);
            this.btnNZAdd.Name = "btnNZAdd";
            this.btnNZAdd.Size = new System.Drawing.Size(35, 23);
            this.btnNZAdd.TabIndex = 9;
            this.btnNZAdd.Text = ">";
            this.btnNZAdd.Click += new System.EventHandler(this.btnNZAdd_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl11.Location = new System.Drawing.Point(7, 8);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(47, 13);
            this.labelControl11.TabIndex = 14;
            this.labelControl11.Text = "Available:";
            // 
            // btnNZAddAll
            // 
            this.btnNZAddAll.Location = new System.Drawing.Point(132, 103);
            this.btnNZAddAll.Name = "btnNZAddAll";
            this.btnNZAddAll.Size = new System.Drawing.Size(35, 23);
            this.btnNZAddAll.TabIndex = 10;
            this.btnNZAddAll.Text = ">>";
            this.btnNZAddAll.Click += new System.EventHandler(this.btnNZAddAll_Click);
            // 
            // btnNZRemoveAll
            // 
            this.btnNZRemoveAll.Location = new System.Drawing.Point(132, 150);
            this.btnNZRemoveAll.Name = "btnNZRemoveAll";
            this.btnNZRemoveAll.Size = new System.Drawing.Size(35, 23);
            this.btnNZRemoveAll.TabIndex = 11;
            this.btnNZRemoveAll.Text = "<<";
            this.btnNZRemoveAll.Click += new System.EventHandler(this.btnNZRemoveAll_Click);
            // 
            // labelControl12
            // 
            this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl12.Location = new System.Drawing.Point(173, 8);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(45, 13);
            this.labelControl12.TabIndex = 15;
            this.labelControl12.Text = "Selected:";
            // 
            // DogCoursesForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(399, 290);
            this.Controls.Add(this.tabCourse);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DogCoursesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Courses";
            this.Load += new System.EventHandler(this.DogCoursesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCourse)).EndInit();
            this.tabCourse.ResumeLayout(false);
            this.tpUK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).EndInit();
            this.tpAUS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).EndInit();
            this.tpNZ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listNZSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listNZAvailable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
