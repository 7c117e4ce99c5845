/*
 * Lets the user pick, on one tab per region, which courses are included, using an Available list
 * and a Selected list on each tab. It passes the choice to and from its caller as ulong bitmask
 * fields. The caller sets the public fields before the form loads. CoursesForm_Load then walks
 * each region's SortedList from GlobalModule: for each index i it finds the course whose value is
 * 2^i and places it in Selected or Available according to bit i of the matching field. The >, >>,
 * < and << buttons only move names between the two lists of a tab. Save rebuilds every field from
 * the Selected lists by summing the values looked up by course name, then closes the form, so the
 * caller reads the fields afterwards.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace SyveVo
{
	/// <summary>
	/// Dialog-style form whose public ulong fields are both its input and its output. Each of the
	/// seven tabs repeats the same layout and the same four move handlers, bound to that tab's
	/// lists.
	/// </summary>
	public class CoursesForm : XtraForm
	{
		/// <summary>
		/// Bitmask for GlobalModule.ukCourses, where bit i stands for the entry whose value is 2^i.
		/// Load reads it and Save overwrites it. Save writes 2^63 - 1 when every course was chosen.
		/// </summary>
		public ulong UKCourses;

		/// <summary>
		/// Bitmask for GlobalModule.ireCourses, with the same bit-per-entry rule as UKCourses.
		/// </summary>
		public ulong IRECourses;

		/// <summary>
		/// USA courses are held in four SortedLists, usaCourses1 to usaCourses4, and each of these
		/// four fields is the mask for one of them. Bit numbering restarts at 0 in each part. Save
		/// picks the part for a course from its first letter.
		/// </summary>
		public ulong USACourses1;

		public ulong USACourses2;

		public ulong USACourses3;

		public ulong USACourses4;

		/// <summary>
		/// Bitmask for GlobalModule.rsaCourses, one bit per entry.
		/// </summary>
		public ulong RSACourses;

		/// <summary>
		/// AUS courses are held in five SortedLists, ausCourses1 to ausCourses5, with one mask
		/// field each. Save assigns a course to a part by its first letter.
		/// </summary>
		public ulong AUSCourses1;

		public ulong AUSCourses2;

		public ulong AUSCourses3;

		public ulong AUSCourses4;

		public ulong AUSCourses5;

		/// <summary>
		/// NZ courses are held in two SortedLists with one mask each. Save splits them at the
		/// letter "n".
		/// </summary>
		public ulong NZCourses1;

		public ulong NZCourses2;

		/// <summary>
		/// Bitmask for GlobalModule.uaeCourses, one bit per entry.
		/// </summary>
		public ulong UAECourses;

		/// <summary>
		/// Disposed together with the form in Dispose when it is not null.
		/// </summary>
		private IContainer components;

		private PanelControl panelControl1;

		private SimpleButton btnSave;

		private SimpleButton btnCancel;

		private XtraTabControl tabCourse;

		private XtraTabPage tpUK;

		private ListBoxControl listUKSelected;

		private ListBoxControl listUKAvailable;

		private SimpleButton btnUKRemove;

		private SimpleButton btnUKAdd;

		private LabelControl labelControl1;

		private SimpleButton btnUKAddAll;

		private SimpleButton btnUKRemoveAll;

		private LabelControl labelControl2;

		private XtraTabPage tpIRE;

		private ListBoxControl listIRESelected;

		private ListBoxControl listIREAvailable;

		private SimpleButton btnIRERemove;

		private SimpleButton btnIREAdd;

		private LabelControl labelControl4;

		private SimpleButton btnIREAddAll;

		private SimpleButton btnIRERemoveAll;

		private LabelControl labelControl3;

		private XtraTabPage tpUSA;

		private ListBoxControl listUSASelected;

		private ListBoxControl listUSAAvailable;

		private SimpleButton btnUSARemove;

		private SimpleButton btnUSAAdd;

		private LabelControl labelControl5;

		private SimpleButton btnUSAAddAll;

		private SimpleButton btnUSARemoveAll;

		private LabelControl labelControl6;

		private XtraTabPage tpRSA;

		private ListBoxControl listRSASelected;

		private ListBoxControl listRSAAvailable;

		private SimpleButton btnRSARemove;

		private SimpleButton btnRSAAdd;

		private LabelControl labelControl7;

		private SimpleButton btnRSAAddAll;

		private SimpleButton btnRSARemoveAll;

		private LabelControl labelControl8;

		private XtraTabPage tpAUS;

		private ListBoxControl listAUSSelected;

		private ListBoxControl listAUSAvailable;

		private SimpleButton btnAUSRemove;

		private SimpleButton btnAUSAdd;

		private LabelControl labelControl9;

		private SimpleButton btnAUSAddAll;

		private SimpleButton btnAUSRemoveAll;

		private LabelControl labelControl10;

		private XtraTabPage tpNZ;

		private ListBoxControl listNZSelected;

		private ListBoxControl listNZAvailable;

		private SimpleButton btnNZRemove;

		private SimpleButton btnNZAdd;

		private LabelControl labelControl11;

		private SimpleButton btnNZAddAll;

		private SimpleButton btnNZRemoveAll;

		private LabelControl labelControl12;

		private XtraTabPage tpUAE;

		private ListBoxControl listUAESelected;

		private ListBoxControl listUAEAvailable;

		private SimpleButton btnUAERemove;

		private SimpleButton btnUAEAdd;

		private LabelControl labelControl13;

		private SimpleButton btnUAEAddAll;

		private SimpleButton btnUAERemoveAll;

		private LabelControl labelControl14;

		public CoursesForm()
		{
			// Only builds the controls. The lists are filled in Load, so the caller can still set
			// the public fields between construction and showing the form.
			InitializeComponent();
		}

		/// <summary>
		/// Fills all fourteen lists from the current field values. It runs on the form's Load
		/// event, which InitializeComponent wires up.
		/// </summary>
		private void CoursesForm_Load(object sender, EventArgs e)
		{
			// Clearing first means that loading the same instance again starts from empty lists
			// instead of appending a second copy of every course.
			listUKAvailable.Items.Clear();
			listUKSelected.Items.Clear();
			listIREAvailable.Items.Clear();
			listIRESelected.Items.Clear();
			listUSAAvailable.Items.Clear();
			listUSASelected.Items.Clear();
			listRSAAvailable.Items.Clear();
			listRSASelected.Items.Clear();
			listAUSAvailable.Items.Clear();
			listAUSSelected.Items.Clear();
			listNZAvailable.Items.Clear();
			listNZSelected.Items.Clear();
			listUAEAvailable.Items.Clear();
			listUAESelected.Items.Clear();
			// Each loader receives the field values as they are at load time. The fields
			// themselves stay unchanged until Save.
			LoadUKCourses(UKCourses);
			LoadIRECourses(IRECourses);
			LoadUSACourses(USACourses1, USACourses2, USACourses3, USACourses4);
			LoadRSACourses(RSACourses);
			LoadAUSCourses(AUSCourses1, AUSCourses2, AUSCourses3, AUSCourses4, AUSCourses5);
			LoadNZCourses(NZCourses1, NZCourses2);
			LoadUAECourses(UAECourses);
		}

		/// <summary>
		/// Rewrites every mask field from the Selected lists, region by region, then closes. For
		/// each region, an empty Available list produces the all-courses value. Otherwise the
		/// result is the sum of the SortedList values of the selected names.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			// Inside checked, an overflowing ulong sum or int step throws OverflowException
			// instead of wrapping around.
			checked
			{
				int num = 0;
				// An empty Available list means every course was moved across, so the mask becomes
				// 2^63 - 1 (bits 0 through 62 set) instead of a sum. On the next load, every
				// course with an index below 63 then lands in Selected.
				if (listUKAvailable.Items.Count == 0)
				{
					UKCourses = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					// Adding acts like a bitwise OR as long as each value is a distinct power of
					// two and each name is in Selected once. The move handlers check
					// FindStringExact before adding. Example: selected values 1 and 4 give 5,
					// which is bits 0 and 2.
					ulong num2 = 0uL;
					for (int i = 0; i < listUKSelected.Items.Count; i++)
					{
						// IndexOfKey returns -1 when the item's text is not a key of the list, and
						// such an item adds nothing to the mask.
						num = GlobalModule.ukCourses.IndexOfKey(listUKSelected.Items[i]);
						if (num >= 0)
						{
							num2 += Convert.ToUInt64(GlobalModule.ukCourses.GetByIndex(num));
						}
					}
					UKCourses = num2;
				}
				if (listIREAvailable.Items.Count == 0)
				{
					IRECourses = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					ulong num3 = 0uL;
					for (int j = 0; j < listIRESelected.Items.Count; j++)
					{
						num = GlobalModule.ireCourses.IndexOfKey(listIRESelected.Items[j]);
						if (num >= 0)
						{
							num3 += Convert.ToUInt64(GlobalModule.ireCourses.GetByIndex(num));
						}
					}
					IRECourses = num3;
				}
				// All four USA parts get the all-courses value together, because one Available
				// list covers every part.
				if (listUSAAvailable.Items.Count == 0)
				{
					USACourses1 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					USACourses2 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					USACourses3 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					USACourses4 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					ulong num4 = 0uL;
					ulong num5 = 0uL;
					ulong num6 = 0uL;
					ulong num7 = 0uL;
					for (int k = 0; k < listUSASelected.Items.Count; k++)
					{
						// Routes by the lowercased first character. Below "e" goes to usaCourses1,
						// below "m" to usaCourses2, below "t" to usaCourses3, and the rest to
						// usaCourses4. Example: "K" becomes "k", which is not below "e" but is
						// below "m", so it is looked up in usaCourses2. These split points must
						// match how the names are divided among the lists, because a name routed
						// to a list that lacks it is skipped. Substring(0, 1) needs at least one
						// character.
						if (listUSASelected.Items[k].ToString().Substring(0, 1).ToLower().CompareTo("e") < 0)
						{
							num = checked(GlobalModule.usaCourses1.IndexOfKey(listUSASelected.Items[k]));
							if (num >= 0)
							{
								num4 += Convert.ToUInt64(GlobalModule.usaCourses1.GetByIndex(num));
							}
						}
						else if (listUSASelected.Items[k].ToString().Substring(0, 1).ToLower().CompareTo("m") < 0)
						{
							num = checked(GlobalModule.usaCourses2.IndexOfKey(listUSASelected.Items[k]));
							if (num >= 0)
							{
								num5 += Convert.ToUInt64(GlobalModule.usaCourses2.GetByIndex(num));
							}
						}
						else if (listUSASelected.Items[k].ToString().Substring(0, 1).ToLower().CompareTo("t") < 0)
						{
							num = checked(GlobalModule.usaCourses3.IndexOfKey(listUSASelected.Items[k]));
							if (num >= 0)
							{
								num6 += Convert.ToUInt64(GlobalModule.usaCourses3.GetByIndex(num));
							}
						}
						else
						{
							num = checked(GlobalModule.usaCourses4.IndexOfKey(listUSASelected.Items[k]));
							if (num >= 0)
							{
								num7 += Convert.ToUInt64(GlobalModule.usaCourses4.GetByIndex(num));
							}
						}
					}
					// All four parts are replaced together, so a part with no selected course
					// becomes 0.
					USACourses1 = num4;
					USACourses2 = num5;
					USACourses3 = num6;
					USACourses4 = num7;
				}
				// Single-list region, handled the same way as UK.
				if (listRSAAvailable.Items.Count == 0)
				{
					RSACourses = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					ulong num8 = 0uL;
					for (int l = 0; l < listRSASelected.Items.Count; l++)
					{
						num = GlobalModule.rsaCourses.IndexOfKey(listRSASelected.Items[l]);
						if (num >= 0)
						{
							num8 += Convert.ToUInt64(GlobalModule.rsaCourses.GetByIndex(num));
						}
					}
					RSACourses = num8;
				}
				if (listAUSAvailable.Items.Count == 0)
				{
					AUSCourses1 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					AUSCourses2 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					AUSCourses3 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					AUSCourses4 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					AUSCourses5 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					ulong num9 = 0uL;
					ulong num10 = 0uL;
					ulong num11 = 0uL;
					ulong num12 = 0uL;
					ulong num13 = 0uL;
					for (int m = 0; m < listAUSSelected.Items.Count; m++)
					{
						// AUS routing by lowercased first letter: below "d" goes to part 1, below
						// "k" to part 2, below "o" to part 3, below "t" to part 4, and the rest to
						// part 5. Example: "m" is not below "d" or "k" but is below "o", so it is
						// looked up in ausCourses3.
						if (listAUSSelected.Items[m].ToString().Substring(0, 1).ToLower().CompareTo("d") < 0)
						{
							num = checked(GlobalModule.ausCourses1.IndexOfKey(listAUSSelected.Items[m]));
							if (num >= 0)
							{
								num9 += Convert.ToUInt64(GlobalModule.ausCourses1.GetByIndex(num));
							}
						}
						else if (listAUSSelected.Items[m].ToString().Substring(0, 1).ToLower().CompareTo("k") < 0)
						{
							num = checked(GlobalModule.ausCourses2.IndexOfKey(listAUSSelected.Items[m]));
							if (num >= 0)
							{
								num10 += Convert.ToUInt64(GlobalModule.ausCourses2.GetByIndex(num));
							}
						}
						else if (listAUSSelected.Items[m].ToString().Substring(0, 1).ToLower().CompareTo("o") < 0)
						{
							num = checked(GlobalModule.ausCourses3.IndexOfKey(listAUSSelected.Items[m]));
							if (num >= 0)
							{
								num11 += Convert.ToUInt64(GlobalModule.ausCourses3.GetByIndex(num));
							}
						}
						else if (listAUSSelected.Items[m].ToString().Substring(0, 1).ToLower().CompareTo("t") < 0)
						{
							num = checked(GlobalModule.ausCourses4.IndexOfKey(listAUSSelected.Items[m]));
							if (num >= 0)
							{
								num12 += Convert.ToUInt64(GlobalModule.ausCourses4.GetByIndex(num));
							}
						}
						else
						{
							num = checked(GlobalModule.ausCourses5.IndexOfKey(listAUSSelected.Items[m]));
							if (num >= 0)
							{
								num13 += Convert.ToUInt64(GlobalModule.ausCourses5.GetByIndex(num));
							}
						}
					}
					// Every AUS part is overwritten, including parts with no selected course,
					// which become 0.
					AUSCourses1 = num9;
					AUSCourses2 = num10;
					AUSCourses3 = num11;
					AUSCourses4 = num12;
					AUSCourses5 = num13;
				}
				if (listNZAvailable.Items.Count == 0)
				{
					NZCourses1 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
					NZCourses2 = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					ulong num14 = 0uL;
					ulong num15 = 0uL;
					for (int n = 0; n < listNZSelected.Items.Count; n++)
					{
						// NZ routing: a first letter below "n" selects nzCourses1, anything else
						// selects nzCourses2. Example: "n" itself compares equal, which is not
						// below zero, so it goes to nzCourses2.
						if (listNZSelected.Items[n].ToString().Substring(0, 1).ToLower().CompareTo("n") < 0)
						{
							num = checked(GlobalModule.nzCourses1.IndexOfKey(listNZSelected.Items[n]));
							if (num >= 0)
							{
								num14 += Convert.ToUInt64(GlobalModule.nzCourses1.GetByIndex(num));
							}
						}
						else
						{
							num = checked(GlobalModule.nzCourses2.IndexOfKey(listNZSelected.Items[n]));
							if (num >= 0)
							{
								num15 += Convert.ToUInt64(GlobalModule.nzCourses2.GetByIndex(num));
							}
						}
					}
					NZCourses1 = num14;
					NZCourses2 = num15;
				}
				// Single-list region, handled the same way as UK.
				if (listUAEAvailable.Items.Count == 0)
				{
					UAECourses = Convert.ToUInt64(Math.Pow(2.0, 63.0)) - 1uL;
				}
				else
				{
					ulong num16 = 0uL;
					for (int num17 = 0; num17 < listUAESelected.Items.Count; num17++)
					{
						num = GlobalModule.uaeCourses.IndexOfKey(listUAESelected.Items[num17]);
						if (num >= 0)
						{
							num16 += Convert.ToUInt64(GlobalModule.uaeCourses.GetByIndex(num));
						}
					}
					UAECourses = num16;
				}
				// Runs only after every field has been rewritten. The Cancel button has no click
				// handler and closes through its DialogResult, leaving the fields as the caller
				// set them.
				Close();
			}
		}

		/// <summary>
		/// Moves the highlighted Available entries to Selected in two passes. The first pass copies
		/// each highlighted name that Selected does not already contain. The second pass deletes
		/// from Available every entry whose text now appears in Selected.
		/// </summary>
		private void btnUKAdd_Click(object sender, EventArgs e)
		{
			if (listUKAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUKAvailable.SelectedItems.Count; i++)
				{
					// FindStringExact returns -1 only when no entry has that exact text. This
					// keeps Selected free of duplicates, which the sums in Save depend on.
					if (listUKSelected.FindStringExact(listUKAvailable.SelectedItems[i].ToString()) == -1)
					{
						listUKSelected.Items.Add(listUKAvailable.SelectedItems[i]);
					}
				}
				// Deleting happens in a separate pass after the copy, so the Available selection
				// is not changed while the copy loop is still reading SelectedItems.
				for (int num = checked(listUKSelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listUKAvailable.FindStringExact(listUKSelected.Items[num].ToString()) >= 0)
					{
						listUKAvailable.Items.Remove(listUKSelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Copies every Available entry that Selected lacks, then empties Available. This empty
		/// state is what Save reads as "all courses".
		/// </summary>
		private void btnUKAddAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listUKAvailable.Items.Count; i++)
				{
					if (listUKSelected.FindStringExact(listUKAvailable.Items[i].ToString()) == -1)
					{
						listUKSelected.Items.Add(listUKAvailable.Items[i]);
					}
				}
				// Clearing after the loop avoids removing items from the collection being indexed.
				listUKAvailable.Items.Clear();
			}
		}

		/// <summary>
		/// Mirror of the Add handler: copies the highlighted Selected entries back to Available,
		/// then deletes from Selected every entry now present in Available.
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
				// A separate pass again, so the Selected selection is not altered while the copy
				// loop reads it.
				for (int num = checked(listUKAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listUKSelected.FindStringExact(listUKAvailable.Items[num].ToString()) >= 0)
					{
						listUKSelected.Items.Remove(listUKAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Returns every Selected entry to Available, skipping names already there, then empties
		/// Selected. If Save follows, every region field it covers becomes 0.
		/// </summary>
		private void btnUKRemoveAll_Click(object sender, EventArgs e)
		{
			checked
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
		}

		/// <summary>
		/// Same move handler as the UK tab, bound to the UAE lists.
		/// </summary>
		private void btnUAEAdd_Click(object sender, EventArgs e)
		{
			if (listUAEAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUAEAvailable.SelectedItems.Count; i++)
				{
					if (listUAESelected.FindStringExact(listUAEAvailable.SelectedItems[i].ToString()) == -1)
					{
						listUAESelected.Items.Add(listUAEAvailable.SelectedItems[i]);
					}
				}
				for (int num = checked(listUAESelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listUAEAvailable.FindStringExact(listUAESelected.Items[num].ToString()) >= 0)
					{
						listUAEAvailable.Items.Remove(listUAESelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Add All, for the UAE lists.
		/// </summary>
		private void btnUAEAddAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listUAEAvailable.Items.Count; i++)
				{
					if (listUAESelected.FindStringExact(listUAEAvailable.Items[i].ToString()) == -1)
					{
						listUAESelected.Items.Add(listUAEAvailable.Items[i]);
					}
				}
				listUAEAvailable.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Remove, for the UAE lists.
		/// </summary>
		private void btnUAERemove_Click(object sender, EventArgs e)
		{
			if (listUAESelected.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUAESelected.SelectedItems.Count; i++)
				{
					if (listUAEAvailable.FindStringExact(listUAESelected.SelectedItems[i].ToString()) == -1)
					{
						listUAEAvailable.Items.Add(listUAESelected.SelectedItems[i]);
					}
				}
				for (int num = checked(listUAEAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listUAESelected.FindStringExact(listUAEAvailable.Items[num].ToString()) >= 0)
					{
						listUAESelected.Items.Remove(listUAEAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Remove All, for the UAE lists.
		/// </summary>
		private void btnUAERemoveAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listUAESelected.Items.Count; i++)
				{
					if (listUAEAvailable.FindStringExact(listUAESelected.Items[i].ToString()) == -1)
					{
						listUAEAvailable.Items.Add(listUAESelected.Items[i]);
					}
				}
				listUAESelected.Items.Clear();
			}
		}

		/// <summary>
		/// Same move handler as the UK tab, bound to the IRE lists.
		/// </summary>
		private void btnIREAdd_Click(object sender, EventArgs e)
		{
			if (listIREAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listIREAvailable.SelectedItems.Count; i++)
				{
					if (listIRESelected.FindStringExact(listIREAvailable.SelectedItems[i].ToString()) == -1)
					{
						listIRESelected.Items.Add(listIREAvailable.SelectedItems[i]);
					}
				}
				for (int num = checked(listIRESelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listIREAvailable.FindStringExact(listIRESelected.Items[num].ToString()) >= 0)
					{
						listIREAvailable.Items.Remove(listIRESelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Add All, for the IRE lists.
		/// </summary>
		private void btnIREAddAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listIREAvailable.Items.Count; i++)
				{
					if (listIRESelected.FindStringExact(listIREAvailable.Items[i].ToString()) == -1)
					{
						listIRESelected.Items.Add(listIREAvailable.Items[i]);
					}
				}
				listIREAvailable.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Remove, for the IRE lists.
		/// </summary>
		private void btnIRERemove_Click(object sender, EventArgs e)
		{
			if (listIRESelected.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listIRESelected.SelectedItems.Count; i++)
				{
					if (listIREAvailable.FindStringExact(listIRESelected.SelectedItems[i].ToString()) == -1)
					{
						listIREAvailable.Items.Add(listIRESelected.SelectedItems[i]);
					}
				}
				for (int num = checked(listIREAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listIRESelected.FindStringExact(listIREAvailable.Items[num].ToString()) >= 0)
					{
						listIRESelected.Items.Remove(listIREAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Remove All, for the IRE lists.
		/// </summary>
		private void btnIRERemoveAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listIRESelected.Items.Count; i++)
				{
					if (listIREAvailable.FindStringExact(listIRESelected.Items[i].ToString()) == -1)
					{
						listIREAvailable.Items.Add(listIRESelected.Items[i]);
					}
				}
				listIRESelected.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Add, for the USA lists. One pair of lists holds names from all four USA
		/// parts, and the split matters only when loading and saving.
		/// </summary>
		private void btnUSAAdd_Click(object sender, EventArgs e)
		{
			if (listUSAAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUSAAvailable.SelectedItems.Count; i++)
				{
					if (listUSASelected.FindStringExact(listUSAAvailable.SelectedItems[i].ToString()) == -1)
					{
						listUSASelected.Items.Add(listUSAAvailable.SelectedItems[i]);
					}
				}
				for (int num = checked(listUSASelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listUSAAvailable.FindStringExact(listUSASelected.Items[num].ToString()) >= 0)
					{
						listUSAAvailable.Items.Remove(listUSASelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Add All, for the USA lists. Emptying Available makes Save set all four USA
		/// parts to the all-courses value.
		/// </summary>
		private void btnUSAAddAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listUSAAvailable.Items.Count; i++)
				{
					if (listUSASelected.FindStringExact(listUSAAvailable.Items[i].ToString()) == -1)
					{
						listUSASelected.Items.Add(listUSAAvailable.Items[i]);
					}
				}
				listUSAAvailable.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Remove, for the USA lists.
		/// </summary>
		private void btnUSARemove_Click(object sender, EventArgs e)
		{
			if (listUSASelected.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listUSASelected.SelectedItems.Count; i++)
				{
					if (listUSAAvailable.FindStringExact(listUSASelected.SelectedItems[i].ToString()) == -1)
					{
						listUSAAvailable.Items.Add(listUSASelected.SelectedItems[i]);
					}
				}
				for (int num = checked(listUSAAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listUSASelected.FindStringExact(listUSAAvailable.Items[num].ToString()) >= 0)
					{
						listUSASelected.Items.Remove(listUSAAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Remove All, for the USA lists.
		/// </summary>
		private void btnUSARemoveAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listUSASelected.Items.Count; i++)
				{
					if (listUSAAvailable.FindStringExact(listUSASelected.Items[i].ToString()) == -1)
					{
						listUSAAvailable.Items.Add(listUSASelected.Items[i]);
					}
				}
				listUSASelected.Items.Clear();
			}
		}

		/// <summary>
		/// Same move handler as the UK tab, bound to the RSA lists.
		/// </summary>
		private void btnRSAAdd_Click(object sender, EventArgs e)
		{
			if (listRSAAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listRSAAvailable.SelectedItems.Count; i++)
				{
					if (listRSASelected.FindStringExact(listRSAAvailable.SelectedItems[i].ToString()) == -1)
					{
						listRSASelected.Items.Add(listRSAAvailable.SelectedItems[i]);
					}
				}
				for (int num = checked(listRSASelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listRSAAvailable.FindStringExact(listRSASelected.Items[num].ToString()) >= 0)
					{
						listRSAAvailable.Items.Remove(listRSASelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Add All, for the RSA lists.
		/// </summary>
		private void btnRSAAddAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listRSAAvailable.Items.Count; i++)
				{
					if (listRSASelected.FindStringExact(listRSAAvailable.Items[i].ToString()) == -1)
					{
						listRSASelected.Items.Add(listRSAAvailable.Items[i]);
					}
				}
				listRSAAvailable.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Remove, for the RSA lists.
		/// </summary>
		private void btnRSARemove_Click(object sender, EventArgs e)
		{
			if (listRSASelected.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listRSASelected.SelectedItems.Count; i++)
				{
					if (listRSAAvailable.FindStringExact(listRSASelected.SelectedItems[i].ToString()) == -1)
					{
						listRSAAvailable.Items.Add(listRSASelected.SelectedItems[i]);
					}
				}
				for (int num = checked(listRSAAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listRSASelected.FindStringExact(listRSAAvailable.Items[num].ToString()) >= 0)
					{
						listRSASelected.Items.Remove(listRSAAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Remove All, for the RSA lists.
		/// </summary>
		private void btnRSARemoveAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listRSASelected.Items.Count; i++)
				{
					if (listRSAAvailable.FindStringExact(listRSASelected.Items[i].ToString()) == -1)
					{
						listRSAAvailable.Items.Add(listRSASelected.Items[i]);
					}
				}
				listRSASelected.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Add, for the AUS lists, which hold names from all five AUS parts.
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
				for (int num = checked(listAUSSelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listAUSAvailable.FindStringExact(listAUSSelected.Items[num].ToString()) >= 0)
					{
						listAUSAvailable.Items.Remove(listAUSSelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Add All, for the AUS lists.
		/// </summary>
		private void btnAUSAddAll_Click(object sender, EventArgs e)
		{
			checked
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
		}

		/// <summary>
		/// Same as UK Remove, for the AUS lists.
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
				for (int num = checked(listAUSAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listAUSSelected.FindStringExact(listAUSAvailable.Items[num].ToString()) >= 0)
					{
						listAUSSelected.Items.Remove(listAUSAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Remove All, for the AUS lists.
		/// </summary>
		private void btnAUSRemoveAll_Click(object sender, EventArgs e)
		{
			checked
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
		}

		/// <summary>
		/// Same as UK Add, for the NZ lists, which hold names from both NZ parts.
		/// </summary>
		private void btnNZAdd_Click(object sender, EventArgs e)
		{
			if (listNZAvailable.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listNZAvailable.SelectedItems.Count; i++)
				{
					if (listNZSelected.FindStringExact(listNZAvailable.SelectedItems[i].ToString()) == -1)
					{
						listNZSelected.Items.Add(listNZAvailable.SelectedItems[i]);
					}
				}
				for (int num = checked(listNZSelected.Items.Count - 1); num >= 0; num += -1)
				{
					if (listNZAvailable.FindStringExact(listNZSelected.Items[num].ToString()) >= 0)
					{
						listNZAvailable.Items.Remove(listNZSelected.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Add All, for the NZ lists.
		/// </summary>
		private void btnNZAddAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listNZAvailable.Items.Count; i++)
				{
					if (listNZSelected.FindStringExact(listNZAvailable.Items[i].ToString()) == -1)
					{
						listNZSelected.Items.Add(listNZAvailable.Items[i]);
					}
				}
				listNZAvailable.Items.Clear();
			}
		}

		/// <summary>
		/// Same as UK Remove, for the NZ lists.
		/// </summary>
		private void btnNZRemove_Click(object sender, EventArgs e)
		{
			if (listNZSelected.SelectedItems.Count > 0)
			{
				for (int i = 0; i < listNZSelected.SelectedItems.Count; i++)
				{
					if (listNZAvailable.FindStringExact(listNZSelected.SelectedItems[i].ToString()) == -1)
					{
						listNZAvailable.Items.Add(listNZSelected.SelectedItems[i]);
					}
				}
				for (int num = checked(listNZAvailable.Items.Count - 1); num >= 0; num += -1)
				{
					if (listNZSelected.FindStringExact(listNZAvailable.Items[num].ToString()) >= 0)
					{
						listNZSelected.Items.Remove(listNZAvailable.Items[num]);
					}
				}
			}
		}

		/// <summary>
		/// Same as UK Remove All, for the NZ lists.
		/// </summary>
		private void btnNZRemoveAll_Click(object sender, EventArgs e)
		{
			checked
			{
				for (int i = 0; i < listNZSelected.Items.Count; i++)
				{
					if (listNZAvailable.FindStringExact(listNZSelected.Items[i].ToString()) == -1)
					{
						listNZAvailable.Items.Add(listNZSelected.Items[i]);
					}
				}
				listNZSelected.Items.Clear();
			}
		}

		/// <summary>
		/// Reverse lookup: scans the SortedList's values in index order and returns the key of the
		/// first entry whose value, converted to ulong, equals courseValue.
		/// </summary>
		private string GetCourseByValue(SortedList courseList, ulong courseValue)
		{
			string text = string.Empty;
			int num = 0;
			checked
			{
				// The loop stops at the first match, because text is then no longer empty, or at
				// the end of the list.
				while (text == string.Empty && num < courseList.Count)
				{
					if (Convert.ToUInt64(courseList.GetByIndex(num)) == courseValue)
					{
						// The cast requires the list's keys to be strings.
						text = (string)courseList.GetKey(num);
					}
					num++;
				}
				// Returns string.Empty when no value matches, and the caller adds that empty text
				// to a list box unchanged.
				return text;
			}
		}

		/// <summary>
		/// Places each UK course in Selected or Available by testing the bit at its index. Index i
		/// is used only to build 2^i; the course placed is the one whose value is 2^i, found
		/// through GetCourseByValue.
		/// </summary>
		private void LoadUKCourses(ulong UKCourses)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.ukCourses.Count; i++)
				{
					// 2^i is computed as a double and converted. For i of 64 or more,
					// Convert.ToUInt64 throws OverflowException, so a list may have at most 64
					// entries. Example: i = 3 gives 8.
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					// Example: with a mask of 5, i = 0 goes to Selected, i = 1 to Available, and i
					// = 2 to Selected.
					if ((num & UKCourses) == 0)
					{
						listUKAvailable.Items.Add(GetCourseByValue(GlobalModule.ukCourses, num));
					}
					else
					{
						listUKSelected.Items.Add(GetCourseByValue(GlobalModule.ukCourses, num));
					}
				}
			}
		}

		/// <summary>
		/// Same bit test as LoadUKCourses, against ireCourses.
		/// </summary>
		private void LoadIRECourses(ulong IRECourses)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.ireCourses.Count; i++)
				{
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					if ((num & IRECourses) == 0)
					{
						listIREAvailable.Items.Add(GetCourseByValue(GlobalModule.ireCourses, num));
					}
					else
					{
						listIRESelected.Items.Add(GetCourseByValue(GlobalModule.ireCourses, num));
					}
				}
			}
		}

		/// <summary>
		/// Runs the UK bit test four times, once for each USA part with its own mask and its own
		/// bits starting at 0. All four feed the one pair of USA lists, which sort the names
		/// together.
		/// </summary>
		private void LoadUSACourses(ulong USACourses1, ulong USACourses2, ulong USACourses3, ulong USACourses4)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.usaCourses1.Count; i++)
				{
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					if ((num & USACourses1) == 0)
					{
						listUSAAvailable.Items.Add(GetCourseByValue(GlobalModule.usaCourses1, num));
					}
					else
					{
						listUSASelected.Items.Add(GetCourseByValue(GlobalModule.usaCourses1, num));
					}
				}
				for (int j = 0; j < GlobalModule.usaCourses2.Count; j++)
				{
					ulong num2 = Convert.ToUInt64(Math.Pow(2.0, j));
					if ((num2 & USACourses2) == 0)
					{
						listUSAAvailable.Items.Add(GetCourseByValue(GlobalModule.usaCourses2, num2));
					}
					else
					{
						listUSASelected.Items.Add(GetCourseByValue(GlobalModule.usaCourses2, num2));
					}
				}
				for (int k = 0; k < GlobalModule.usaCourses3.Count; k++)
				{
					ulong num3 = Convert.ToUInt64(Math.Pow(2.0, k));
					if ((num3 & USACourses3) == 0)
					{
						listUSAAvailable.Items.Add(GetCourseByValue(GlobalModule.usaCourses3, num3));
					}
					else
					{
						listUSASelected.Items.Add(GetCourseByValue(GlobalModule.usaCourses3, num3));
					}
				}
				for (int l = 0; l < GlobalModule.usaCourses4.Count; l++)
				{
					ulong num4 = Convert.ToUInt64(Math.Pow(2.0, l));
					if ((num4 & USACourses4) == 0)
					{
						listUSAAvailable.Items.Add(GetCourseByValue(GlobalModule.usaCourses4, num4));
					}
					else
					{
						listUSASelected.Items.Add(GetCourseByValue(GlobalModule.usaCourses4, num4));
					}
				}
			}
		}

		/// <summary>
		/// Same bit test as LoadUKCourses, against rsaCourses.
		/// </summary>
		private void LoadRSACourses(ulong RSACourses)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.rsaCourses.Count; i++)
				{
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					if ((num & RSACourses) == 0)
					{
						listRSAAvailable.Items.Add(GetCourseByValue(GlobalModule.rsaCourses, num));
					}
					else
					{
						listRSASelected.Items.Add(GetCourseByValue(GlobalModule.rsaCourses, num));
					}
				}
			}
		}

		/// <summary>
		/// Five passes, one per AUS part and mask, all feeding the one pair of AUS lists. Bit
		/// numbering restarts at 0 in each pass.
		/// </summary>
		private void LoadAUSCourses(ulong AUSCourses1, ulong AUSCourses2, ulong AUSCourses3, ulong AUSCourses4, ulong AUSCourses5)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.ausCourses1.Count; i++)
				{
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					if ((num & AUSCourses1) == 0)
					{
						listAUSAvailable.Items.Add(GetCourseByValue(GlobalModule.ausCourses1, num));
					}
					else
					{
						listAUSSelected.Items.Add(GetCourseByValue(GlobalModule.ausCourses1, num));
					}
				}
				for (int j = 0; j < GlobalModule.ausCourses2.Count; j++)
				{
					ulong num2 = Convert.ToUInt64(Math.Pow(2.0, j));
					if ((num2 & AUSCourses2) == 0)
					{
						listAUSAvailable.Items.Add(GetCourseByValue(GlobalModule.ausCourses2, num2));
					}
					else
					{
						listAUSSelected.Items.Add(GetCourseByValue(GlobalModule.ausCourses2, num2));
					}
				}
				for (int k = 0; k < GlobalModule.ausCourses3.Count; k++)
				{
					ulong num3 = Convert.ToUInt64(Math.Pow(2.0, k));
					if ((num3 & AUSCourses3) == 0)
					{
						listAUSAvailable.Items.Add(GetCourseByValue(GlobalModule.ausCourses3, num3));
					}
					else
					{
						listAUSSelected.Items.Add(GetCourseByValue(GlobalModule.ausCourses3, num3));
					}
				}
				for (int l = 0; l < GlobalModule.ausCourses4.Count; l++)
				{
					ulong num4 = Convert.ToUInt64(Math.Pow(2.0, l));
					if ((num4 & AUSCourses4) == 0)
					{
						listAUSAvailable.Items.Add(GetCourseByValue(GlobalModule.ausCourses4, num4));
					}
					else
					{
						listAUSSelected.Items.Add(GetCourseByValue(GlobalModule.ausCourses4, num4));
					}
				}
				for (int m = 0; m < GlobalModule.ausCourses5.Count; m++)
				{
					ulong num5 = Convert.ToUInt64(Math.Pow(2.0, m));
					if ((num5 & AUSCourses5) == 0)
					{
						listAUSAvailable.Items.Add(GetCourseByValue(GlobalModule.ausCourses5, num5));
					}
					else
					{
						listAUSSelected.Items.Add(GetCourseByValue(GlobalModule.ausCourses5, num5));
					}
				}
			}
		}

		/// <summary>
		/// Two passes, one per NZ part and mask, into the shared NZ lists.
		/// </summary>
		private void LoadNZCourses(ulong NZCourses1, ulong NZCourses2)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.nzCourses1.Count; i++)
				{
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					if ((num & NZCourses1) == 0)
					{
						listNZAvailable.Items.Add(GetCourseByValue(GlobalModule.nzCourses1, num));
					}
					else
					{
						listNZSelected.Items.Add(GetCourseByValue(GlobalModule.nzCourses1, num));
					}
				}
				for (int j = 0; j < GlobalModule.nzCourses2.Count; j++)
				{
					ulong num2 = Convert.ToUInt64(Math.Pow(2.0, j));
					if ((num2 & NZCourses2) == 0)
					{
						listNZAvailable.Items.Add(GetCourseByValue(GlobalModule.nzCourses2, num2));
					}
					else
					{
						listNZSelected.Items.Add(GetCourseByValue(GlobalModule.nzCourses2, num2));
					}
				}
			}
		}

		/// <summary>
		/// Same bit test as LoadUKCourses, against uaeCourses.
		/// </summary>
		private void LoadUAECourses(ulong UAECourses)
		{
			checked
			{
				for (int i = 0; i < GlobalModule.uaeCourses.Count; i++)
				{
					ulong num = Convert.ToUInt64(Math.Pow(2.0, i));
					if ((num & UAECourses) == 0)
					{
						listUAEAvailable.Items.Add(GetCourseByValue(GlobalModule.uaeCourses, num));
					}
					else
					{
						listUAESelected.Items.Add(GetCourseByValue(GlobalModule.uaeCourses, num));
					}
				}
			}
		}

		/// <summary>
		/// Disposes components only when called from Dispose() and components is set, then lets the
		/// base form release the controls.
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
		/// Creates the seven tabs, each with two ascending-sorted multi-select lists, four move
		/// buttons and two labels, and wires each button to its handler. It also makes Save the
		/// AcceptButton and Cancel the CancelButton, and hooks CoursesForm_Load to the Load event.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyveVo.CoursesForm));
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
			this.tpIRE = new DevExpress.XtraTab.XtraTabPage();
			this.listIRESelected = new DevExpress.XtraEditors.ListBoxControl();
			this.listIREAvailable = new DevExpress.XtraEditors.ListBoxControl();
			this.btnIRERemove = new DevExpress.XtraEditors.SimpleButton();
			this.btnIREAdd = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.btnIREAddAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnIRERemoveAll = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.tpUSA = new DevExpress.XtraTab.XtraTabPage();
			this.listUSASelected = new DevExpress.XtraEditors.ListBoxControl();
			this.listUSAAvailable = new DevExpress.XtraEditors.ListBoxControl();
			this.btnUSARemove = new DevExpress.XtraEditors.SimpleButton();
			this.btnUSAAdd = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.btnUSAAddAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnUSARemoveAll = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.tpRSA = new DevExpress.XtraTab.XtraTabPage();
			this.listRSASelected = new DevExpress.XtraEditors.ListBoxControl();
			this.listRSAAvailable = new DevExpress.XtraEditors.ListBoxControl();
			this.btnRSARemove = new DevExpress.XtraEditors.SimpleButton();
			this.btnRSAAdd = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.btnRSAAddAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnRSARemoveAll = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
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
			this.tpUAE = new DevExpress.XtraTab.XtraTabPage();
			this.listUAESelected = new DevExpress.XtraEditors.ListBoxControl();
			this.listUAEAvailable = new DevExpress.XtraEditors.ListBoxControl();
			this.btnUAERemove = new DevExpress.XtraEditors.SimpleButton();
			this.btnUAEAdd = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.btnUAEAddAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnUAERemoveAll = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)this.panelControl1).BeginInit();
			((System.Windows.Forms.Control)this.panelControl1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.tabCourse).BeginInit();
			((System.Windows.Forms.Control)this.tabCourse).SuspendLayout();
			((System.Windows.Forms.Control)this.tpUK).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listUKSelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listUKAvailable).BeginInit();
			((System.Windows.Forms.Control)this.tpIRE).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listIRESelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listIREAvailable).BeginInit();
			((System.Windows.Forms.Control)this.tpUSA).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listUSASelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listUSAAvailable).BeginInit();
			((System.Windows.Forms.Control)this.tpRSA).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listRSASelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listRSAAvailable).BeginInit();
			((System.Windows.Forms.Control)this.tpAUS).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listAUSSelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listAUSAvailable).BeginInit();
			((System.Windows.Forms.Control)this.tpNZ).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listNZSelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listNZAvailable).BeginInit();
			((System.Windows.Forms.Control)this.tpUAE).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.listUAESelected).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.listUAEAvailable).BeginInit();
			base.SuspendLayout();
			this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((System.Windows.Forms.Control)this.panelControl1).Controls.Add((System.Windows.Forms.Control)(object)this.btnSave);
			((System.Windows.Forms.Control)this.panelControl1).Controls.Add((System.Windows.Forms.Control)(object)this.btnCancel);
			((System.Windows.Forms.Control)this.panelControl1).Dock = System.Windows.Forms.DockStyle.Right;
			((System.Windows.Forms.Control)this.panelControl1).Location = new System.Drawing.Point(313, 0);
			((System.Windows.Forms.Control)this.panelControl1).Name = "panelControl1";
			((System.Windows.Forms.Control)this.panelControl1).Size = new System.Drawing.Size(86, 290);
			((System.Windows.Forms.Control)this.panelControl1).TabIndex = 10;
			((System.Windows.Forms.Control)this.btnSave).Location = new System.Drawing.Point(5, 25);
			((System.Windows.Forms.Control)this.btnSave).Name = "btnSave";
			((System.Windows.Forms.Control)this.btnSave).Size = new System.Drawing.Size(75, 23);
			((System.Windows.Forms.Control)this.btnSave).TabIndex = 6;
			((System.Windows.Forms.Control)this.btnSave).Text = "Save";
			((System.Windows.Forms.Control)(object)this.btnSave).Click += new System.EventHandler(btnSave_Click);
			((DevExpress.XtraEditors.BaseButton)this.btnCancel).DialogResult = System.Windows.Forms.DialogResult.Cancel;
			((System.Windows.Forms.Control)this.btnCancel).Location = new System.Drawing.Point(5, 54);
			((System.Windows.Forms.Control)this.btnCancel).Name = "btnCancel";
			((System.Windows.Forms.Control)this.btnCancel).Size = new System.Drawing.Size(75, 23);
			((System.Windows.Forms.Control)this.btnCancel).TabIndex = 7;
			((System.Windows.Forms.Control)this.btnCancel).Text = "Cancel";
			((System.Windows.Forms.Control)this.tabCourse).Location = new System.Drawing.Point(8, 5);
			((System.Windows.Forms.Control)this.tabCourse).Name = "tabCourse";
			this.tabCourse.SelectedTabPage = this.tpUK;
			((System.Windows.Forms.Control)this.tabCourse).Size = new System.Drawing.Size(303, 280);
			((System.Windows.Forms.Control)this.tabCourse).TabIndex = 11;
			this.tabCourse.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[7] { this.tpUK, this.tpIRE, this.tpUSA, this.tpRSA, this.tpAUS, this.tpNZ, this.tpUAE });
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.listUKSelected);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.listUKAvailable);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.btnUKRemove);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.btnUKAdd);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl1);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.btnUKAddAll);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.btnUKRemoveAll);
			((System.Windows.Forms.Control)this.tpUK).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl2);
			((System.Windows.Forms.Control)this.tpUK).Name = "tpUK";
			this.tpUK.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpUK).Text = "UK";
			this.listUKSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listUKSelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listUKSelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listUKSelected).Name = "listUKSelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUKSelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listUKSelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUKSelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listUKSelected).TabIndex = 5;
			this.listUKAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listUKAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listUKAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listUKAvailable).Name = "listUKAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUKAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listUKAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUKAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listUKAvailable).TabIndex = 0;
			((System.Windows.Forms.Control)this.btnUKRemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnUKRemove).Name = "btnUKRemove";
			((System.Windows.Forms.Control)this.btnUKRemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUKRemove).TabIndex = 4;
			((System.Windows.Forms.Control)this.btnUKRemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnUKRemove).Click += new System.EventHandler(btnUKRemove_Click);
			((System.Windows.Forms.Control)this.btnUKAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnUKAdd).Name = "btnUKAdd";
			((System.Windows.Forms.Control)this.btnUKAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUKAdd).TabIndex = 1;
			((System.Windows.Forms.Control)this.btnUKAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnUKAdd).Click += new System.EventHandler(btnUKAdd_Click);
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl1).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl1).Name = "labelControl1";
			((System.Windows.Forms.Control)this.labelControl1).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl1).TabIndex = 6;
			((System.Windows.Forms.Control)this.labelControl1).Text = "Available:";
			((System.Windows.Forms.Control)this.btnUKAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnUKAddAll).Name = "btnUKAddAll";
			((System.Windows.Forms.Control)this.btnUKAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUKAddAll).TabIndex = 2;
			((System.Windows.Forms.Control)this.btnUKAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnUKAddAll).Click += new System.EventHandler(btnUKAddAll_Click);
			((System.Windows.Forms.Control)this.btnUKRemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnUKRemoveAll).Name = "btnUKRemoveAll";
			((System.Windows.Forms.Control)this.btnUKRemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUKRemoveAll).TabIndex = 3;
			((System.Windows.Forms.Control)this.btnUKRemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnUKRemoveAll).Click += new System.EventHandler(btnUKRemoveAll_Click);
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl2).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl2).Name = "labelControl2";
			((System.Windows.Forms.Control)this.labelControl2).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl2).TabIndex = 7;
			((System.Windows.Forms.Control)this.labelControl2).Text = "Selected:";
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.listIRESelected);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.listIREAvailable);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.btnIRERemove);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.btnIREAdd);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl4);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.btnIREAddAll);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.btnIRERemoveAll);
			((System.Windows.Forms.Control)this.tpIRE).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl3);
			((System.Windows.Forms.Control)this.tpIRE).Name = "tpIRE";
			this.tpIRE.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpIRE).Text = "IRE";
			this.listIRESelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listIRESelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listIRESelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listIRESelected).Name = "listIRESelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listIRESelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listIRESelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listIRESelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listIRESelected).TabIndex = 13;
			this.listIREAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listIREAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listIREAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listIREAvailable).Name = "listIREAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listIREAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listIREAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listIREAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listIREAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)this.btnIRERemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnIRERemove).Name = "btnIRERemove";
			((System.Windows.Forms.Control)this.btnIRERemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnIRERemove).TabIndex = 12;
			((System.Windows.Forms.Control)this.btnIRERemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnIRERemove).Click += new System.EventHandler(btnIRERemove_Click);
			((System.Windows.Forms.Control)this.btnIREAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnIREAdd).Name = "btnIREAdd";
			((System.Windows.Forms.Control)this.btnIREAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnIREAdd).TabIndex = 9;
			((System.Windows.Forms.Control)this.btnIREAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnIREAdd).Click += new System.EventHandler(btnIREAdd_Click);
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl4).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl4).Name = "labelControl4";
			((System.Windows.Forms.Control)this.labelControl4).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl4).TabIndex = 14;
			((System.Windows.Forms.Control)this.labelControl4).Text = "Available:";
			((System.Windows.Forms.Control)this.btnIREAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnIREAddAll).Name = "btnIREAddAll";
			((System.Windows.Forms.Control)this.btnIREAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnIREAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)this.btnIREAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnIREAddAll).Click += new System.EventHandler(btnIREAddAll_Click);
			((System.Windows.Forms.Control)this.btnIRERemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnIRERemoveAll).Name = "btnIRERemoveAll";
			((System.Windows.Forms.Control)this.btnIRERemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnIRERemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)this.btnIRERemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnIRERemoveAll).Click += new System.EventHandler(btnIRERemoveAll_Click);
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl3).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl3).Name = "labelControl3";
			((System.Windows.Forms.Control)this.labelControl3).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl3).TabIndex = 15;
			((System.Windows.Forms.Control)this.labelControl3).Text = "Selected:";
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.listUSASelected);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.listUSAAvailable);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnUSARemove);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnUSAAdd);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl5);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnUSAAddAll);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnUSARemoveAll);
			((System.Windows.Forms.Control)this.tpUSA).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl6);
			((System.Windows.Forms.Control)this.tpUSA).Name = "tpUSA";
			this.tpUSA.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpUSA).Text = "USA";
			this.listUSASelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listUSASelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listUSASelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listUSASelected).Name = "listUSASelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUSASelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listUSASelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUSASelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listUSASelected).TabIndex = 13;
			this.listUSAAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listUSAAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listUSAAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listUSAAvailable).Name = "listUSAAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUSAAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listUSAAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUSAAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listUSAAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)this.btnUSARemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnUSARemove).Name = "btnUSARemove";
			((System.Windows.Forms.Control)this.btnUSARemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUSARemove).TabIndex = 12;
			((System.Windows.Forms.Control)this.btnUSARemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnUSARemove).Click += new System.EventHandler(btnUSARemove_Click);
			((System.Windows.Forms.Control)this.btnUSAAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnUSAAdd).Name = "btnUSAAdd";
			((System.Windows.Forms.Control)this.btnUSAAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUSAAdd).TabIndex = 9;
			((System.Windows.Forms.Control)this.btnUSAAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnUSAAdd).Click += new System.EventHandler(btnUSAAdd_Click);
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl5).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl5).Name = "labelControl5";
			((System.Windows.Forms.Control)this.labelControl5).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl5).TabIndex = 14;
			((System.Windows.Forms.Control)this.labelControl5).Text = "Available:";
			((System.Windows.Forms.Control)this.btnUSAAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnUSAAddAll).Name = "btnUSAAddAll";
			((System.Windows.Forms.Control)this.btnUSAAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUSAAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)this.btnUSAAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnUSAAddAll).Click += new System.EventHandler(btnUSAAddAll_Click);
			((System.Windows.Forms.Control)this.btnUSARemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnUSARemoveAll).Name = "btnUSARemoveAll";
			((System.Windows.Forms.Control)this.btnUSARemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUSARemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)this.btnUSARemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnUSARemoveAll).Click += new System.EventHandler(btnUSARemoveAll_Click);
			this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl6).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl6).Name = "labelControl6";
			((System.Windows.Forms.Control)this.labelControl6).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl6).TabIndex = 15;
			((System.Windows.Forms.Control)this.labelControl6).Text = "Selected:";
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.listRSASelected);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.listRSAAvailable);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnRSARemove);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnRSAAdd);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl7);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnRSAAddAll);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.btnRSARemoveAll);
			((System.Windows.Forms.Control)this.tpRSA).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl8);
			((System.Windows.Forms.Control)this.tpRSA).Name = "tpRSA";
			this.tpRSA.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpRSA).Text = "RSA";
			this.listRSASelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listRSASelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listRSASelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listRSASelected).Name = "listRSASelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listRSASelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listRSASelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listRSASelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listRSASelected).TabIndex = 13;
			this.listRSAAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listRSAAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listRSAAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listRSAAvailable).Name = "listRSAAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listRSAAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listRSAAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listRSAAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listRSAAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)this.btnRSARemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnRSARemove).Name = "btnRSARemove";
			((System.Windows.Forms.Control)this.btnRSARemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnRSARemove).TabIndex = 12;
			((System.Windows.Forms.Control)this.btnRSARemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnRSARemove).Click += new System.EventHandler(btnRSARemove_Click);
			((System.Windows.Forms.Control)this.btnRSAAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnRSAAdd).Name = "btnRSAAdd";
			((System.Windows.Forms.Control)this.btnRSAAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnRSAAdd).TabIndex = 9;
			((System.Windows.Forms.Control)this.btnRSAAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnRSAAdd).Click += new System.EventHandler(btnRSAAdd_Click);
			this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl7).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl7).Name = "labelControl7";
			((System.Windows.Forms.Control)this.labelControl7).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl7).TabIndex = 14;
			((System.Windows.Forms.Control)this.labelControl7).Text = "Available:";
			((System.Windows.Forms.Control)this.btnRSAAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnRSAAddAll).Name = "btnRSAAddAll";
			((System.Windows.Forms.Control)this.btnRSAAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnRSAAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)this.btnRSAAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnRSAAddAll).Click += new System.EventHandler(btnRSAAddAll_Click);
			((System.Windows.Forms.Control)this.btnRSARemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnRSARemoveAll).Name = "btnRSARemoveAll";
			((System.Windows.Forms.Control)this.btnRSARemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnRSARemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)this.btnRSARemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnRSARemoveAll).Click += new System.EventHandler(btnRSARemoveAll_Click);
			this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl8).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl8).Name = "labelControl8";
			((System.Windows.Forms.Control)this.labelControl8).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl8).TabIndex = 15;
			((System.Windows.Forms.Control)this.labelControl8).Text = "Selected:";
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.listAUSSelected);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.listAUSAvailable);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.btnAUSRemove);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.btnAUSAdd);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl9);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.btnAUSAddAll);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.btnAUSRemoveAll);
			((System.Windows.Forms.Control)this.tpAUS).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl10);
			((System.Windows.Forms.Control)this.tpAUS).Name = "tpAUS";
			this.tpAUS.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpAUS).Text = "AUS";
			this.listAUSSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listAUSSelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listAUSSelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listAUSSelected).Name = "listAUSSelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listAUSSelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listAUSSelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listAUSSelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listAUSSelected).TabIndex = 13;
			this.listAUSAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listAUSAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listAUSAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listAUSAvailable).Name = "listAUSAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listAUSAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listAUSAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listAUSAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listAUSAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)this.btnAUSRemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnAUSRemove).Name = "btnAUSRemove";
			((System.Windows.Forms.Control)this.btnAUSRemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnAUSRemove).TabIndex = 12;
			((System.Windows.Forms.Control)this.btnAUSRemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnAUSRemove).Click += new System.EventHandler(btnAUSRemove_Click);
			((System.Windows.Forms.Control)this.btnAUSAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnAUSAdd).Name = "btnAUSAdd";
			((System.Windows.Forms.Control)this.btnAUSAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnAUSAdd).TabIndex = 9;
			((System.Windows.Forms.Control)this.btnAUSAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnAUSAdd).Click += new System.EventHandler(btnAUSAdd_Click);
			this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl9).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl9).Name = "labelControl9";
			((System.Windows.Forms.Control)this.labelControl9).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl9).TabIndex = 14;
			((System.Windows.Forms.Control)this.labelControl9).Text = "Available:";
			((System.Windows.Forms.Control)this.btnAUSAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnAUSAddAll).Name = "btnAUSAddAll";
			((System.Windows.Forms.Control)this.btnAUSAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnAUSAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)this.btnAUSAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnAUSAddAll).Click += new System.EventHandler(btnAUSAddAll_Click);
			((System.Windows.Forms.Control)this.btnAUSRemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnAUSRemoveAll).Name = "btnAUSRemoveAll";
			((System.Windows.Forms.Control)this.btnAUSRemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnAUSRemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)this.btnAUSRemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnAUSRemoveAll).Click += new System.EventHandler(btnAUSRemoveAll_Click);
			this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl10).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl10).Name = "labelControl10";
			((System.Windows.Forms.Control)this.labelControl10).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl10).TabIndex = 15;
			((System.Windows.Forms.Control)this.labelControl10).Text = "Selected:";
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.listNZSelected);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.listNZAvailable);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.btnNZRemove);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.btnNZAdd);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl11);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.btnNZAddAll);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.btnNZRemoveAll);
			((System.Windows.Forms.Control)this.tpNZ).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl12);
			((System.Windows.Forms.Control)this.tpNZ).Name = "tpNZ";
			this.tpNZ.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpNZ).Text = "NZ";
			this.listNZSelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listNZSelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listNZSelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listNZSelected).Name = "listNZSelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listNZSelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listNZSelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listNZSelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listNZSelected).TabIndex = 13;
			this.listNZAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listNZAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listNZAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listNZAvailable).Name = "listNZAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listNZAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listNZAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listNZAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listNZAvailable).TabIndex = 8;
			((System.Windows.Forms.Control)this.btnNZRemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnNZRemove).Name = "btnNZRemove";
			((System.Windows.Forms.Control)this.btnNZRemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnNZRemove).TabIndex = 12;
			((System.Windows.Forms.Control)this.btnNZRemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnNZRemove).Click += new System.EventHandler(btnNZRemove_Click);
			((System.Windows.Forms.Control)this.btnNZAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnNZAdd).Name = "btnNZAdd";
			((System.Windows.Forms.Control)this.btnNZAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnNZAdd).TabIndex = 9;
			((System.Windows.Forms.Control)this.btnNZAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnNZAdd).Click += new System.EventHandler(btnNZAdd_Click);
			this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl11).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl11).Name = "labelControl11";
			((System.Windows.Forms.Control)this.labelControl11).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl11).TabIndex = 14;
			((System.Windows.Forms.Control)this.labelControl11).Text = "Available:";
			((System.Windows.Forms.Control)this.btnNZAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnNZAddAll).Name = "btnNZAddAll";
			((System.Windows.Forms.Control)this.btnNZAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnNZAddAll).TabIndex = 10;
			((System.Windows.Forms.Control)this.btnNZAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnNZAddAll).Click += new System.EventHandler(btnNZAddAll_Click);
			((System.Windows.Forms.Control)this.btnNZRemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnNZRemoveAll).Name = "btnNZRemoveAll";
			((System.Windows.Forms.Control)this.btnNZRemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnNZRemoveAll).TabIndex = 11;
			((System.Windows.Forms.Control)this.btnNZRemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnNZRemoveAll).Click += new System.EventHandler(btnNZRemoveAll_Click);
			this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl12).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl12).Name = "labelControl12";
			((System.Windows.Forms.Control)this.labelControl12).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl12).TabIndex = 15;
			((System.Windows.Forms.Control)this.labelControl12).Text = "Selected:";
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.listUAESelected);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.listUAEAvailable);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.btnUAERemove);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.btnUAEAdd);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl13);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.btnUAEAddAll);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.btnUAERemoveAll);
			((System.Windows.Forms.Control)this.tpUAE).Controls.Add((System.Windows.Forms.Control)(object)this.labelControl14);
			((System.Windows.Forms.Control)this.tpUAE).Name = "tpUAE";
			this.tpUAE.Size = new System.Drawing.Size(297, 252);
			((System.Windows.Forms.Control)this.tpUAE).Text = "UAE";
			this.listUAESelected.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listUAESelected.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listUAESelected).Location = new System.Drawing.Point(173, 23);
			((System.Windows.Forms.Control)this.listUAESelected).Name = "listUAESelected";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUAESelected).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listUAESelected).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUAESelected).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listUAESelected).TabIndex = 21;
			this.listUAEAvailable.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.listUAEAvailable.Appearance.Options.UseBackColor = true;
			((System.Windows.Forms.Control)this.listUAEAvailable).Location = new System.Drawing.Point(7, 23);
			((System.Windows.Forms.Control)this.listUAEAvailable).Name = "listUAEAvailable";
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUAEAvailable).SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			((System.Windows.Forms.Control)this.listUAEAvailable).Size = new System.Drawing.Size(120, 227);
			((DevExpress.XtraEditors.BaseListBoxControl)(object)this.listUAEAvailable).SortOrder = System.Windows.Forms.SortOrder.Ascending;
			((System.Windows.Forms.Control)this.listUAEAvailable).TabIndex = 16;
			((System.Windows.Forms.Control)this.btnUAERemove).Location = new System.Drawing.Point(132, 179);
			((System.Windows.Forms.Control)this.btnUAERemove).Name = "btnUAERemove";
			((System.Windows.Forms.Control)this.btnUAERemove).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUAERemove).TabIndex = 20;
			((System.Windows.Forms.Control)this.btnUAERemove).Text = "<";
			((System.Windows.Forms.Control)(object)this.btnUAERemove).Click += new System.EventHandler(btnUAERemove_Click);
			((System.Windows.Forms.Control)this.btnUAEAdd).Location = new System.Drawing.Point(132, 74);
			((System.Windows.Forms.Control)this.btnUAEAdd).Name = "btnUAEAdd";
			((System.Windows.Forms.Control)this.btnUAEAdd).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUAEAdd).TabIndex = 17;
			((System.Windows.Forms.Control)this.btnUAEAdd).Text = ">";
			((System.Windows.Forms.Control)(object)this.btnUAEAdd).Click += new System.EventHandler(btnUAEAdd_Click);
			this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl13).Location = new System.Drawing.Point(7, 8);
			((System.Windows.Forms.Control)this.labelControl13).Name = "labelControl13";
			((System.Windows.Forms.Control)this.labelControl13).Size = new System.Drawing.Size(47, 13);
			((System.Windows.Forms.Control)this.labelControl13).TabIndex = 22;
			((System.Windows.Forms.Control)this.labelControl13).Text = "Available:";
			((System.Windows.Forms.Control)this.btnUAEAddAll).Location = new System.Drawing.Point(132, 103);
			((System.Windows.Forms.Control)this.btnUAEAddAll).Name = "btnUAEAddAll";
			((System.Windows.Forms.Control)this.btnUAEAddAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUAEAddAll).TabIndex = 18;
			((System.Windows.Forms.Control)this.btnUAEAddAll).Text = ">>";
			((System.Windows.Forms.Control)(object)this.btnUAEAddAll).Click += new System.EventHandler(btnUAEAddAll_Click);
			((System.Windows.Forms.Control)this.btnUAERemoveAll).Location = new System.Drawing.Point(132, 150);
			((System.Windows.Forms.Control)this.btnUAERemoveAll).Name = "btnUAERemoveAll";
			((System.Windows.Forms.Control)this.btnUAERemoveAll).Size = new System.Drawing.Size(35, 23);
			((System.Windows.Forms.Control)this.btnUAERemoveAll).TabIndex = 19;
			((System.Windows.Forms.Control)this.btnUAERemoveAll).Text = "<<";
			((System.Windows.Forms.Control)(object)this.btnUAERemoveAll).Click += new System.EventHandler(btnUAERemoveAll_Click);
			this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			((System.Windows.Forms.Control)this.labelControl14).Location = new System.Drawing.Point(173, 8);
			((System.Windows.Forms.Control)this.labelControl14).Name = "labelControl14";
			((System.Windows.Forms.Control)this.labelControl14).Size = new System.Drawing.Size(45, 13);
			((System.Windows.Forms.Control)this.labelControl14).TabIndex = 23;
			((System.Windows.Forms.Control)this.labelControl14).Text = "Selected:";
			base.AcceptButton = this.btnSave;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.CancelButton = this.btnCancel;
			base.ClientSize = new System.Drawing.Size(399, 290);
			base.Controls.Add(this.tabCourse);
			base.Controls.Add((System.Windows.Forms.Control)(object)this.panelControl1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CoursesForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Courses";
			base.Load += new System.EventHandler(CoursesForm_Load);
			((System.ComponentModel.ISupportInitialize)this.panelControl1).EndInit();
			((System.Windows.Forms.Control)this.panelControl1).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.tabCourse).EndInit();
			((System.Windows.Forms.Control)this.tabCourse).ResumeLayout(false);
			((System.Windows.Forms.Control)this.tpUK).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listUKSelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listUKAvailable).EndInit();
			((System.Windows.Forms.Control)this.tpIRE).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listIRESelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listIREAvailable).EndInit();
			((System.Windows.Forms.Control)this.tpUSA).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listUSASelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listUSAAvailable).EndInit();
			((System.Windows.Forms.Control)this.tpRSA).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listRSASelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listRSAAvailable).EndInit();
			((System.Windows.Forms.Control)this.tpAUS).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listAUSSelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listAUSAvailable).EndInit();
			((System.Windows.Forms.Control)this.tpNZ).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listNZSelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listNZAvailable).EndInit();
			((System.Windows.Forms.Control)this.tpUAE).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.listUAESelected).EndInit();
			((System.ComponentModel.ISupportInitialize)this.listUAEAvailable).EndInit();
			base.ResumeLayout(false);
		}
	}
}
