/*
 * Lets the user choose which race distances are switched on for five regions (UK/IRE, USA, RSA,
 * AUS/NZ, UAE), each on its own tab with an Available list and a Selected list. The caller sets
 * the five public ulong masks before showing the dialog. DistanceForm_Load then splits each
 * GlobalModule distance table into the two lists by testing bit i for the entry at index i. The
 * move buttons only shuffle the same key objects between a region's two lists, never duplicating a
 * name. btnSave_Click turns the Selected lists back into masks by adding up each selected key's
 * table value, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SyveVo
{
    /// <summary>
    /// Dialog for configuring race distances per region.
    /// </summary>
    public class DistanceForm : XtraForm
    {
        /// <summary>
        /// Bitmask of the chosen UK/IRE distances: bit i stands for the entry at index i of
        /// GlobalModule.ukRaceDistances. It is read on Load and overwritten only by btnSave_Click,
        /// so after Cancel it keeps whatever the caller set.
        /// </summary>
        public ulong UKRaceDistances = 0;
        /// <summary>
        /// Same kind of mask as UKRaceDistances, indexed against GlobalModule.usaRaceDistances.
        /// </summary>
        public ulong USRaceDistances = 0;
        /// <summary>
        /// Same kind of mask, indexed against GlobalModule.rsaRaceDistances.
        /// </summary>
        public ulong RSARaceDistances = 0;
        /// <summary>
        /// Same kind of mask, indexed against GlobalModule.ausRaceDistances.
        /// </summary>
        public ulong AUSRaceDistances = 0;
        /// <summary>
        /// Same kind of mask, indexed against GlobalModule.uaeRaceDistances.
        /// </summary>
        public ulong UAERaceDistances = 0;

        /// <summary>
        /// Disposed by Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Left-hand list of unselected UK/IRE distance keys. It is multi-select (MultiExtended)
        /// and sorted ascending, so inserted items land in order whatever order they are moved in.
        /// </summary>
        private ListBoxControl listUKAvailable;
        /// <summary>
        /// The "&gt;" button, which moves only the highlighted Available items.
        /// </summary>
        private SimpleButton btnUKAdd;
        /// <summary>
        /// The "&gt;&gt;" button, which moves every Available item.
        /// </summary>
        private SimpleButton btnUKAddAll;
        /// <summary>
        /// The "&lt;&lt;" button, which returns every Selected item.
        /// </summary>
        private SimpleButton btnUKRemoveAll;
        /// <summary>
        /// The "&lt;" button, which returns only the highlighted Selected items.
        /// </summary>
        private SimpleButton btnUKRemove;
        /// <summary>
        /// labelControl1 to labelControl10 are the static "Available:" and "Selected:" captions
        /// above each pair of lists.
        /// </summary>
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        /// <summary>
        /// Set as the form's AcceptButton, so pressing Enter runs btnSave_Click.
        /// </summary>
        private SimpleButton btnSave;
        /// <summary>
        /// Right-hand list of chosen UK/IRE keys. btnSave_Click reads it to build UKRaceDistances.
        /// </summary>
        private ListBoxControl listUKSelected;
        /// <summary>
        /// Has DialogResult.Cancel and is the form's CancelButton. No handler is attached, so the
        /// masks stay untouched.
        /// </summary>
        private SimpleButton btnCancel;
        /// <summary>
        /// Holds the five region pages in tab order UK/IRE, USA, RSA, AUS/NZ, UAE, with tpUK shown
        /// first.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tpUK;
        /// <summary>
        /// Despite its name, this is the USA page.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private ListBoxControl listUSAvailable;
        private SimpleButton btnUSAdd;
        private ListBoxControl listUSSelected;
        private SimpleButton btnUSAddAll;
        private SimpleButton btnUSRemoveAll;
        private LabelControl labelControl3;
        private SimpleButton btnUSRemove;
        private LabelControl labelControl4;
        /// <summary>
        /// Despite its name, this is the RSA page.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private ListBoxControl listRSAAvailable;
        private SimpleButton btnRSAAdd;
        private ListBoxControl listRSASelected;
        private SimpleButton btnRSAAddAll;
        private SimpleButton btnRSARemoveAll;
        private LabelControl labelControl5;
        private SimpleButton btnRSARemove;
        private LabelControl labelControl6;
        /// <summary>
        /// Despite its name, this is the AUS/NZ page.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private ListBoxControl listAUSAvailable;
        private SimpleButton btnAUSAdd;
        private ListBoxControl listAUSSelected;
        private SimpleButton btnAUSAddAll;
        private SimpleButton btnAUSRemoveAll;
        private LabelControl labelControl7;
        private SimpleButton btnAUSRemove;
        private LabelControl labelControl8;
        /// <summary>
        /// The UAE page.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tpUAE;
        private ListBoxControl listUAEAvailable;
        private SimpleButton btnUAEAdd;
        private ListBoxControl listUAESelected;
        private SimpleButton btnUAEAddAll;
        private SimpleButton btnUAERemoveAll;
        private LabelControl labelControl9;
        private SimpleButton btnUAERemove;
        private LabelControl labelControl10;

        public DistanceForm()
        {
            // Builds every control and hooks up the Click handlers and the Load event. It must run
            // before any list is touched.
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form loads. It rebuilds all ten lists from the current masks, so the
        /// caller must assign the mask fields before showing the form.
        /// </summary>
        private void DistanceForm_Load(object sender, EventArgs e)
        {
            // Emptying both lists of every region first means each table key is placed exactly
            // once, in one list or the other.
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
            // Each Load method walks its table and files every key under Available or Selected by
            // its bit in the mask.
            LoadUKDistances(UKRaceDistances);
            LoadUSDistances(USRaceDistances);
            LoadRSADistances(RSARaceDistances);
            LoadAUSDistances(AUSRaceDistances);
            LoadUAEDistances(UAERaceDistances);
        }

        /// <summary>
        /// Moves the highlighted Available items to Selected in two passes. Removing items from
        /// Available inside the first loop would shrink SelectedItems while it is being indexed and
        /// skip entries.
        /// </summary>
        private void btnUKAdd_Click(object sender, EventArgs e)
        {
            // With nothing highlighted, the click does nothing.
            if (listUKAvailable.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listUKAvailable.SelectedItems.Count; i++)
                {
                    // FindStringExact returns -1 when no item has that exact text, so a name
                    // already in Selected is never added twice. That matters because btnSave_Click
                    // adds up one value per Selected item.
                    if (listUKSelected.FindStringExact(listUKAvailable.SelectedItems[i].ToString()) == -1)
                    {
                        // Adds the same key object, so btnSave_Click can later look it up with
                        // IndexOfKey.
                        listUKSelected.Items.Add(listUKAvailable.SelectedItems[i]);
                    }
                }
                // Second pass: every Selected item whose text still appears in Available is one
                // that was just copied, and it is removed from Available. The loop walks Selected,
                // so removing from Available does not move its index.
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
        /// Copies every Available item not already in Selected, then empties Available. Clearing
        /// afterwards avoids changing Available while it is being indexed.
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
        /// Mirror of btnUKAdd_Click: copies highlighted Selected items back to Available, then
        /// deletes from Selected each item whose text now shows in both lists.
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
                // Walks Available, so removing entries from Selected does not disturb this loop's
                // index. Only the just-returned items are in both lists at this point.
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
        /// Copies every Selected item back to Available, skipping names already there, then empties
        /// Selected.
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
        /// The UAE handlers repeat the UK ones exactly, working on listUAEAvailable and
        /// listUAESelected: first copy without duplicates, then remove from the source list.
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
                for (int i = 0; i < listUAESelected.Items.Count; i++)
                {
                    if (listUAEAvailable.FindStringExact(listUAESelected.Items[i].ToString()) >= 0)
                    {
                        listUAEAvailable.Items.Remove(listUAESelected.Items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Moves all UAE items to Selected, then clears Available.
        /// </summary>
        private void btnUAEAddAll_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Returns the highlighted UAE items in two passes, as in btnUKRemove_Click.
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
                for (int i = 0; i < listUAEAvailable.Items.Count; i++)
                {
                    if (listUAESelected.FindStringExact(listUAEAvailable.Items[i].ToString()) >= 0)
                    {
                        listUAESelected.Items.Remove(listUAEAvailable.Items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every UAE item to Available, then clears Selected.
        /// </summary>
        private void btnUAERemoveAll_Click(object sender, EventArgs e)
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

        /// <summary>
        /// The USA handlers follow the same two-pass pattern on listUSAvailable and listUSSelected.
        /// </summary>
        private void btnUSAdd_Click(object sender, EventArgs e)
        {
            if (listUSAvailable.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listUSAvailable.SelectedItems.Count; i++)
                {
                    if (listUSSelected.FindStringExact(listUSAvailable.SelectedItems[i].ToString()) == -1)
                    {
                        listUSSelected.Items.Add(listUSAvailable.SelectedItems[i]);
                    }
                }
                for (int i = 0; i < listUSSelected.Items.Count; i++)
                {
                    if (listUSAvailable.FindStringExact(listUSSelected.Items[i].ToString()) >= 0)
                    {
                        listUSAvailable.Items.Remove(listUSSelected.Items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Moves all USA items to Selected, then clears Available.
        /// </summary>
        private void btnUSAddAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listUSAvailable.Items.Count; i++)
            {
                if (listUSSelected.FindStringExact(listUSAvailable.Items[i].ToString()) == -1)
                {
                    listUSSelected.Items.Add(listUSAvailable.Items[i]);
                }
            }
            listUSAvailable.Items.Clear();
        }

        /// <summary>
        /// Returns the highlighted USA items; the second pass walks Available and removes from
        /// Selected.
        /// </summary>
        private void btnUSRemove_Click(object sender, EventArgs e)
        {
            if (listUSSelected.SelectedItems.Count > 0)
            {
                for (int i = 0; i < listUSSelected.SelectedItems.Count; i++)
                {
                    if (listUSAvailable.FindStringExact(listUSSelected.SelectedItems[i].ToString()) == -1)
                    {
                        listUSAvailable.Items.Add(listUSSelected.SelectedItems[i]);
                    }
                }
                for (int i = 0; i < listUSAvailable.Items.Count; i++)
                {
                    if (listUSSelected.FindStringExact(listUSAvailable.Items[i].ToString()) >= 0)
                    {
                        listUSSelected.Items.Remove(listUSAvailable.Items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every USA item to Available, then clears Selected.
        /// </summary>
        private void btnUSRemoveAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listUSSelected.Items.Count; i++)
            {
                if (listUSAvailable.FindStringExact(listUSSelected.Items[i].ToString()) == -1)
                {
                    listUSAvailable.Items.Add(listUSSelected.Items[i]);
                }
            }
            listUSSelected.Items.Clear();
        }

        /// <summary>
        /// The RSA handlers follow the same two-pass pattern on listRSAAvailable and
        /// listRSASelected.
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
                for (int i = 0; i < listRSASelected.Items.Count; i++)
                {
                    if (listRSAAvailable.FindStringExact(listRSASelected.Items[i].ToString()) >= 0)
                    {
                        listRSAAvailable.Items.Remove(listRSASelected.Items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Moves all RSA items to Selected, then clears Available.
        /// </summary>
        private void btnRSAAddAll_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Returns the highlighted RSA items, as in btnUKRemove_Click.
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
                for (int i = 0; i < listRSAAvailable.Items.Count; i++)
                {
                    if (listRSASelected.FindStringExact(listRSAAvailable.Items[i].ToString()) >= 0)
                    {
                        listRSASelected.Items.Remove(listRSAAvailable.Items[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every RSA item to Available, then clears Selected.
        /// </summary>
        private void btnRSARemoveAll_Click(object sender, EventArgs e)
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

        /// <summary>
        /// The AUS/NZ handlers follow the same two-pass pattern on listAUSAvailable and
        /// listAUSSelected.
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
        /// Moves all AUS/NZ items to Selected, then clears Available.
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
        /// Returns the highlighted AUS/NZ items in two passes.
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
        /// Returns every AUS/NZ item to Available, then clears Selected.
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
        /// Rebuilds each region's mask from its Selected list and then closes the form. The five
        /// blocks are independent and differ only in the list and table they use.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int index = 0;
            // Scratch total, reset to 0 before each region's loop.
            ulong Distances;

            // An empty Available list means every distance is selected. In that case the mask is
            // set to a fixed all-ones value instead of being added up.
            if (listUKAvailable.Items.Count == 0)
            {
                // Math.Pow(2, 63) is exactly 9223372036854775808 as a double and fits in ulong.
                // Subtracting 1 gives 9223372036854775807, which has bits 0 through 62 set, so
                // Load marks every entry with an index of 62 or less as Selected.
                UKRaceDistances = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                Distances = 0;
                // If nothing is selected, the loop runs zero times and the mask becomes 0.
                for (int i = 0; i < listUKSelected.Items.Count; i++)
                {
                    // The list items are the key objects taken from this table in LoadUKDistances,
                    // so IndexOfKey finds them. A key that is missing returns a negative index and
                    // is skipped.
                    index = GlobalModule.ukRaceDistances.IndexOfKey(listUKSelected.Items[i]);
                    if (index >= 0)
                    {
                        // Adds the table's stored value for this key. The result round-trips
                        // through Load only when the value at index i is 2^i; for example, entries
                        // 0 and 2 with values 1 and 4 give 5. No duplicates exist in Selected, so
                        // the sum equals the bitwise OR.
                        Distances = Distances + Convert.ToUInt64(GlobalModule.ukRaceDistances.GetByIndex(index));
                    }
                }
                UKRaceDistances = Distances;
            }

            // USA: same rule against GlobalModule.usaRaceDistances.
            if (listUSAvailable.Items.Count == 0)
            {
                USRaceDistances = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                Distances = 0;
                for (int i = 0; i < listUSSelected.Items.Count; i++)
                {
                    index = GlobalModule.usaRaceDistances.IndexOfKey(listUSSelected.Items[i]);
                    if (index >= 0)
                    {
                        Distances = Distances + Convert.ToUInt64(GlobalModule.usaRaceDistances.GetByIndex(index));
                    }
                }
                USRaceDistances = Distances;
            }

            // RSA: same rule against GlobalModule.rsaRaceDistances.
            if (listRSAAvailable.Items.Count == 0)
            {
                RSARaceDistances = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                Distances = 0;
                for (int i = 0; i < listRSASelected.Items.Count; i++)
                {
                    index = GlobalModule.rsaRaceDistances.IndexOfKey(listRSASelected.Items[i]);
                    if (index >= 0)
                    {
                        Distances = Distances + Convert.ToUInt64(GlobalModule.rsaRaceDistances.GetByIndex(index));
                    }
                }
                RSARaceDistances = Distances;
            }

            // AUS/NZ: same rule against GlobalModule.ausRaceDistances.
            if (listAUSAvailable.Items.Count == 0)
            {
                AUSRaceDistances = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                Distances = 0;
                for (int i = 0; i < listAUSSelected.Items.Count; i++)
                {
                    index = GlobalModule.ausRaceDistances.IndexOfKey(listAUSSelected.Items[i]);
                    if (index >= 0)
                    {
                        Distances = Distances + Convert.ToUInt64(GlobalModule.ausRaceDistances.GetByIndex(index));
                    }
                }
                AUSRaceDistances = Distances;
            }

            // UAE: same rule against GlobalModule.uaeRaceDistances.
            if (listUAEAvailable.Items.Count == 0)
            {
                UAERaceDistances = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
            }
            else
            {
                Distances = 0;
                for (int i = 0; i < listUAESelected.Items.Count; i++)
                {
                    index = GlobalModule.uaeRaceDistances.IndexOfKey(listUAESelected.Items[i]);
                    if (index >= 0)
                    {
                        Distances = Distances + Convert.ToUInt64(GlobalModule.uaeRaceDistances.GetByIndex(index));
                    }
                }
                UAERaceDistances = Distances;
            }

            // Closes the form without setting a DialogResult; the new masks are left in the public
            // fields for the caller.
            this.Close();
        }

        /// <summary>
        /// Puts each key of the UK table into Selected when its index's bit is set in
        /// RaceDistances, and into Available otherwise. With mask 5: index 0 gives 1 &amp; 5 = 1
        /// and goes to Selected, index 1 gives 2 &amp; 5 = 0 and goes to Available, index 2 gives 4
        /// &amp; 5 = 4 and goes to Selected.
        /// </summary>
        private void LoadUKDistances(ulong RaceDistances)
        {
            // Load distances
            for (int i = 0; i < GlobalModule.ukRaceDistances.Count; i++)
            {
                // Math.Pow returns a double, which is exact for every power of two. At i = 64 the
                // value 2^64 exceeds ulong.MaxValue and Convert.ToUInt64 throws OverflowException,
                // so the table must hold at most 64 entries.
                if ((Convert.ToUInt64(Math.Pow(2, i)) & RaceDistances) == 0)
                {
                    listUKAvailable.Items.Add(GlobalModule.ukRaceDistances.GetKey(i));
                }
                else
                {
                    listUKSelected.Items.Add(GlobalModule.ukRaceDistances.GetKey(i));
                }
            }
        }

        /// <summary>
        /// USA version of LoadUKDistances, using GlobalModule.usaRaceDistances and the USA lists.
        /// </summary>
        private void LoadUSDistances(ulong RaceDistances)
        {
            // Load distances
            for (int i = 0; i < GlobalModule.usaRaceDistances.Count; i++)
            {
                if ((Convert.ToUInt64(Math.Pow(2, i)) & RaceDistances) == 0)
                {
                    listUSAvailable.Items.Add(GlobalModule.usaRaceDistances.GetKey(i));
                }
                else
                {
                    listUSSelected.Items.Add(GlobalModule.usaRaceDistances.GetKey(i));
                }
            }
        }

        /// <summary>
        /// UAE version, using GlobalModule.uaeRaceDistances.
        /// </summary>
        private void LoadUAEDistances(ulong RaceDistances)
        {
            // Load distances
            for (int i = 0; i < GlobalModule.uaeRaceDistances.Count; i++)
            {
                if ((Convert.ToUInt64(Math.Pow(2, i)) & RaceDistances) == 0)
                {
                    listUAEAvailable.Items.Add(GlobalModule.uaeRaceDistances.GetKey(i));
                }
                else
                {
                    listUAESelected.Items.Add(GlobalModule.uaeRaceDistances.GetKey(i));
                }
            }
        }

        /// <summary>
        /// RSA version, using GlobalModule.rsaRaceDistances.
        /// </summary>
        private void LoadRSADistances(ulong RaceDistances)
        {
            // Load distances
            for (int i = 0; i < GlobalModule.rsaRaceDistances.Count; i++)
            {
                if ((Convert.ToUInt64(Math.Pow(2, i)) & RaceDistances) == 0)
                {
                    listRSAAvailable.Items.Add(GlobalModule.rsaRaceDistances.GetKey(i));
                }
                else
                {
                    listRSASelected.Items.Add(GlobalModule.rsaRaceDistances.GetKey(i));
                }
            }
        }

        /// <summary>
        /// AUS/NZ version, using GlobalModule.ausRaceDistances.
        /// </summary>
        private void LoadAUSDistances(ulong RaceDistances)
        {
            // Load distances
            for (int i = 0; i < GlobalModule.ausRaceDistances.Count; i++)
            {
                if ((Convert.ToUInt64(Math.Pow(2, i)) & RaceDistances) == 0)
                {
                    listAUSAvailable.Items.Add(GlobalModule.ausRaceDistances.GetKey(i));
                }
                else
                {
                    listAUSSelected.Items.Add(GlobalModule.ausRaceDistances.GetKey(i));
                }
            }
        }

        /// <summary>
        /// Standard form disposal: the container is released only on an explicit Dispose, then the
        /// base class frees the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Must always run, even when components is null, so the base form releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog. It creates the five tab pages, each with the same list and button
        /// geometry. It makes every list multi-select and sorted ascending, wires each button to
        /// its region's handler, and sets Save and Cancel as the accept and cancel buttons. The
        /// form is a fixed dialog centered on its parent, and the Load event is hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(DistanceForm));
            this.listUKAvailable = new ListBoxControl();
            this.btnUKAdd = new SimpleButton();
            this.btnUKAddAll = new SimpleButton();
            this.btnUKRemoveAll = new SimpleButton();
            this.btnUKRemove = new SimpleButton();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.btnSave = new SimpleButton();
            this.listUKSelected = new ListBoxControl();
            this.btnCancel = new SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tpUK = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.listUSAvailable = new ListBoxControl();
            this.btnUSAdd = new SimpleButton();
            this.listUSSelected = new ListBoxControl();
            this.btnUSAddAll = new SimpleButton();
            this.btnUSRemoveAll = new SimpleButton();
            this.labelControl3 = new LabelControl();
            this.btnUSRemove = new SimpleButton();
            this.labelControl4 = new LabelControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.listRSAAvailable = new ListBoxControl();
            this.btnRSAAdd = new SimpleButton();
            this.listRSASelected = new ListBoxControl();
            this.btnRSAAddAll = new SimpleButton();
            this.btnRSARemoveAll = new SimpleButton();
            this.labelControl5 = new LabelControl();
            this.btnRSARemove = new SimpleButton();
            this.labelControl6 = new LabelControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.listAUSAvailable = new ListBoxControl();
            this.btnAUSAdd = new SimpleButton();
            this.listAUSSelected = new ListBoxControl();
            this.btnAUSAddAll = new SimpleButton();
            this.btnAUSRemoveAll = new SimpleButton();
            this.labelControl7 = new LabelControl();
            this.btnAUSRemove = new SimpleButton();
            this.labelControl8 = new LabelControl();
            this.tpUAE = new DevExpress.XtraTab.XtraTabPage();
            this.listUAEAvailable = new ListBoxControl();
            this.btnUAEAdd = new SimpleButton();
            this.listUAESelected = new ListBoxControl();
            this.btnUAEAddAll = new SimpleButton();
            this.btnUAERemoveAll = new SimpleButton();
            this.labelControl9 = new LabelControl();
            this.btnUAERemove = new SimpleButton();
            this.labelControl10 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tpUK.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUSAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUSSelected)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listRSAAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listRSASelected)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).BeginInit();
            this.tpUAE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUAEAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUAESelected)).BeginInit();
            this.SuspendLayout();
            // listUKAvailable
            this.listUKAvailable.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listUKAvailable.Appearance.Options.UseBackColor = true;
            this.listUKAvailable.Location = new Point(10, 24);
            this.listUKAvailable.Name = "listUKAvailable";
            this.listUKAvailable.SelectionMode = SelectionMode.MultiExtended;
            this.listUKAvailable.Size = new Size(68, 227);
            this.listUKAvailable.SortOrder = SortOrder.Ascending;
            this.listUKAvailable.TabIndex = 0;
            // btnUKAdd
            this.btnUKAdd.Location = new Point(84, 75);
            this.btnUKAdd.Name = "btnUKAdd";
            this.btnUKAdd.Size = new Size(35, 23);
            this.btnUKAdd.TabIndex = 1;
            this.btnUKAdd.Text = ">";
            this.btnUKAdd.Click += new EventHandler(this.btnUKAdd_Click);
            // btnUKAddAll
            this.btnUKAddAll.Location = new Point(84, 104);
            this.btnUKAddAll.Name = "btnUKAddAll";
            this.btnUKAddAll.Size = new Size(35, 23);
            this.btnUKAddAll.TabIndex = 2;
            this.btnUKAddAll.Text = ">>";
            this.btnUKAddAll.Click += new EventHandler(this.btnUKAddAll_Click);
            // btnUKRemoveAll
            this.btnUKRemoveAll.Location = new Point(84, 151);
            this.btnUKRemoveAll.Name = "btnUKRemoveAll";
            this.btnUKRemoveAll.Size = new Size(35, 23);
            this.btnUKRemoveAll.TabIndex = 3;
            this.btnUKRemoveAll.Text = "<<";
            this.btnUKRemoveAll.Click += new EventHandler(this.btnUKRemoveAll_Click);
            // btnUKRemove
            this.btnUKRemove.Location = new Point(84, 180);
            this.btnUKRemove.Name = "btnUKRemove";
            this.btnUKRemove.Size = new Size(35, 23);
            this.btnUKRemove.TabIndex = 4;
            this.btnUKRemove.Text = "<";
            this.btnUKRemove.Click += new EventHandler(this.btnUKRemove_Click);
            // labelControl1
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new Point(10, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(47, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Available:";
            // labelControl2
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new Point(125, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(45, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Selected:";
            // btnSave
            this.btnSave.Location = new Point(255, 29);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // listUKSelected
            this.listUKSelected.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listUKSelected.Appearance.Options.UseBackColor = true;
            this.listUKSelected.Location = new Point(125, 24);
            this.listUKSelected.Name = "listUKSelected";
            this.listUKSelected.SelectionMode = SelectionMode.MultiExtended;
            this.listUKSelected.Size = new Size(68, 227);
            this.listUKSelected.SortOrder = SortOrder.Ascending;
            this.listUKSelected.TabIndex = 5;
            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(255, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // xtraTabControl1
            this.xtraTabControl1.Location = new Point(6, 6);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tpUK;
            this.xtraTabControl1.Size = new Size(243, 282);
            this.xtraTabControl1.TabIndex = 8;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tpUK, this.xtraTabPage2, this.xtraTabPage1, this.xtraTabPage3, this.tpUAE });
            // tpUK
            this.tpUK.Controls.Add(this.listUKAvailable);
            this.tpUK.Controls.Add(this.btnUKAdd);
            this.tpUK.Controls.Add(this.listUKSelected);
            this.tpUK.Controls.Add(this.btnUKAddAll);
            this.tpUK.Controls.Add(this.btnUKRemoveAll);
            this.tpUK.Controls.Add(this.labelControl2);
            this.tpUK.Controls.Add(this.btnUKRemove);
            this.tpUK.Controls.Add(this.labelControl1);
            this.tpUK.Name = "tpUK";
            this.tpUK.Size = new Size(237, 254);
            this.tpUK.Text = "UK/IRE";
            // xtraTabPage2
            this.xtraTabPage2.Controls.Add(this.listUSAvailable);
            this.xtraTabPage2.Controls.Add(this.btnUSAdd);
            this.xtraTabPage2.Controls.Add(this.listUSSelected);
            this.xtraTabPage2.Controls.Add(this.btnUSAddAll);
            this.xtraTabPage2.Controls.Add(this.btnUSRemoveAll);
            this.xtraTabPage2.Controls.Add(this.labelControl3);
            this.xtraTabPage2.Controls.Add(this.btnUSRemove);
            this.xtraTabPage2.Controls.Add(this.labelControl4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new Size(237, 254);
            this.xtraTabPage2.Text = "USA";
            // listUSAvailable
            this.listUSAvailable.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listUSAvailable.Appearance.Options.UseBackColor = true;
            this.listUSAvailable.Location = new Point(10, 24);
            this.listUSAvailable.Name = "listUSAvailable";
            this.listUSAvailable.SelectionMode = SelectionMode.MultiExtended;
            this.listUSAvailable.Size = new Size(68, 227);
            this.listUSAvailable.SortOrder = SortOrder.Ascending;
            this.listUSAvailable.TabIndex = 8;
            // btnUSAdd
            this.btnUSAdd.Location = new Point(84, 75);
            this.btnUSAdd.Name = "btnUSAdd";
            this.btnUSAdd.Size = new Size(35, 23);
            this.btnUSAdd.TabIndex = 9;
            this.btnUSAdd.Text = ">";
            this.btnUSAdd.Click += new EventHandler(this.btnUSAdd_Click);
            // listUSSelected
            this.listUSSelected.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listUSSelected.Appearance.Options.UseBackColor = true;
            this.listUSSelected.Location = new Point(125, 24);
            this.listUSSelected.Name = "listUSSelected";
            this.listUSSelected.SelectionMode = SelectionMode.MultiExtended;
            this.listUSSelected.Size = new Size(68, 227);
            this.listUSSelected.SortOrder = SortOrder.Ascending;
            this.listUSSelected.TabIndex = 13;
            // btnUSAddAll
            this.btnUSAddAll.Location = new Point(84, 104);
            this.btnUSAddAll.Name = "btnUSAddAll";
            this.btnUSAddAll.Size = new Size(35, 23);
            this.btnUSAddAll.TabIndex = 10;
            this.btnUSAddAll.Text = ">>";
            this.btnUSAddAll.Click += new EventHandler(this.btnUSAddAll_Click);
            // btnUSRemoveAll
            this.btnUSRemoveAll.Location = new Point(84, 151);
            this.btnUSRemoveAll.Name = "btnUSRemoveAll";
            this.btnUSRemoveAll.Size = new Size(35, 23);
            this.btnUSRemoveAll.TabIndex = 11;
            this.btnUSRemoveAll.Text = "<<";
            this.btnUSRemoveAll.Click += new EventHandler(this.btnUSRemoveAll_Click);
            // labelControl3
            this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl3.Location = new Point(125, 9);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(45, 13);
            this.labelControl3.TabIndex = 15;
            this.labelControl3.Text = "Selected:";
            // btnUSRemove
            this.btnUSRemove.Location = new Point(84, 180);
            this.btnUSRemove.Name = "btnUSRemove";
            this.btnUSRemove.Size = new Size(35, 23);
            this.btnUSRemove.TabIndex = 12;
            this.btnUSRemove.Text = "<";
            this.btnUSRemove.Click += new EventHandler(this.btnUSRemove_Click);
            // labelControl4
            this.labelControl4.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl4.Location = new Point(10, 9);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(47, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Available:";
            // xtraTabPage1
            this.xtraTabPage1.Controls.Add(this.listRSAAvailable);
            this.xtraTabPage1.Controls.Add(this.btnRSAAdd);
            this.xtraTabPage1.Controls.Add(this.listRSASelected);
            this.xtraTabPage1.Controls.Add(this.btnRSAAddAll);
            this.xtraTabPage1.Controls.Add(this.btnRSARemoveAll);
            this.xtraTabPage1.Controls.Add(this.labelControl5);
            this.xtraTabPage1.Controls.Add(this.btnRSARemove);
            this.xtraTabPage1.Controls.Add(this.labelControl6);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new Size(237, 254);
            this.xtraTabPage1.Text = "RSA";
            // listRSAAvailable
            this.listRSAAvailable.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listRSAAvailable.Appearance.Options.UseBackColor = true;
            this.listRSAAvailable.Location = new Point(10, 24);
            this.listRSAAvailable.Name = "listRSAAvailable";
            this.listRSAAvailable.SelectionMode = SelectionMode.MultiExtended;
            this.listRSAAvailable.Size = new Size(68, 227);
            this.listRSAAvailable.SortOrder = SortOrder.Ascending;
            this.listRSAAvailable.TabIndex = 8;
            // btnRSAAdd
            this.btnRSAAdd.Location = new Point(84, 75);
            this.btnRSAAdd.Name = "btnRSAAdd";
            this.btnRSAAdd.Size = new Size(35, 23);
            this.btnRSAAdd.TabIndex = 9;
            this.btnRSAAdd.Text = ">";
            this.btnRSAAdd.Click += new EventHandler(this.btnRSAAdd_Click);
            // listRSASelected
            this.listRSASelected.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listRSASelected.Appearance.Options.UseBackColor = true;
            this.listRSASelected.Location = new Point(125, 24);
            this.listRSASelected.Name = "listRSASelected";
            this.listRSASelected.SelectionMode = SelectionMode.MultiExtended;
            this.listRSASelected.Size = new Size(68, 227);
            this.listRSASelected.SortOrder = SortOrder.Ascending;
            this.listRSASelected.TabIndex = 13;
            // btnRSAAddAll
            this.btnRSAAddAll.Location = new Point(84, 104);
            this.btnRSAAddAll.Name = "btnRSAAddAll";
            this.btnRSAAddAll.Size = new Size(35, 23);
            this.btnRSAAddAll.TabIndex = 10;
            this.btnRSAAddAll.Text = ">>";
            this.btnRSAAddAll.Click += new EventHandler(this.btnRSAAddAll_Click);
            // btnRSARemoveAll
            this.btnRSARemoveAll.Location = new Point(84, 151);
            this.btnRSARemoveAll.Name = "btnRSARemoveAll";
            this.btnRSARemoveAll.Size = new Size(35, 23);
            this.btnRSARemoveAll.TabIndex = 11;
            this.btnRSARemoveAll.Text = "<<";
            this.btnRSARemoveAll.Click += new EventHandler(this.btnRSARemoveAll_Click);
            // labelControl5
            this.labelControl5.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl5.Location = new Point(125, 9);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(45, 13);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = "Selected:";
            // btnRSARemove
            this.btnRSARemove.Location = new Point(84, 180);
            this.btnRSARemove.Name = "btnRSARemove";
            this.btnRSARemove.Size = new Size(35, 23);
            this.btnRSARemove.TabIndex = 12;
            this.btnRSARemove.Text = "<";
            this.btnRSARemove.Click += new EventHandler(this.btnRSARemove_Click);
            // labelControl6
            this.labelControl6.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl6.Location = new Point(10, 9);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(47, 13);
            this.labelControl6.TabIndex = 14;
            this.labelControl6.Text = "Available:";
            // xtraTabPage3
            this.xtraTabPage3.Controls.Add(this.listAUSAvailable);
            this.xtraTabPage3.Controls.Add(this.btnAUSAdd);
            this.xtraTabPage3.Controls.Add(this.listAUSSelected);
            this.xtraTabPage3.Controls.Add(this.btnAUSAddAll);
            this.xtraTabPage3.Controls.Add(this.btnAUSRemoveAll);
            this.xtraTabPage3.Controls.Add(this.labelControl7);
            this.xtraTabPage3.Controls.Add(this.btnAUSRemove);
            this.xtraTabPage3.Controls.Add(this.labelControl8);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new Size(237, 254);
            this.xtraTabPage3.Text = "AUS/NZ";
            // listAUSAvailable
            this.listAUSAvailable.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listAUSAvailable.Appearance.Options.UseBackColor = true;
            this.listAUSAvailable.Location = new Point(10, 24);
            this.listAUSAvailable.Name = "listAUSAvailable";
            this.listAUSAvailable.SelectionMode = SelectionMode.MultiExtended;
            this.listAUSAvailable.Size = new Size(68, 227);
            this.listAUSAvailable.SortOrder = SortOrder.Ascending;
            this.listAUSAvailable.TabIndex = 8;
            // btnAUSAdd
            this.btnAUSAdd.Location = new Point(84, 75);
            this.btnAUSAdd.Name = "btnAUSAdd";
            this.btnAUSAdd.Size = new Size(35, 23);
            this.btnAUSAdd.TabIndex = 9;
            this.btnAUSAdd.Text = ">";
            this.btnAUSAdd.Click += new EventHandler(this.btnAUSAdd_Click);
            // listAUSSelected
            this.listAUSSelected.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listAUSSelected.Appearance.Options.UseBackColor = true;
            this.listAUSSelected.Location = new Point(125, 24);
            this.listAUSSelected.Name = "listAUSSelected";
            this.listAUSSelected.SelectionMode = SelectionMode.MultiExtended;
            this.listAUSSelected.Size = new Size(68, 227);
            this.listAUSSelected.SortOrder = SortOrder.Ascending;
            this.listAUSSelected.TabIndex = 13;
            // btnAUSAddAll
            this.btnAUSAddAll.Location = new Point(84, 104);
            this.btnAUSAddAll.Name = "btnAUSAddAll";
            this.btnAUSAddAll.Size = new Size(35, 23);
            this.btnAUSAddAll.TabIndex = 10;
            this.btnAUSAddAll.Text = ">>";
            this.btnAUSAddAll.Click += new EventHandler(this.btnAUSAddAll_Click);
            // btnAUSRemoveAll
            this.btnAUSRemoveAll.Location = new Point(84, 151);
            this.btnAUSRemoveAll.Name = "btnAUSRemoveAll";
            this.btnAUSRemoveAll.Size = new Size(35, 23);
            this.btnAUSRemoveAll.TabIndex = 11;
            this.btnAUSRemoveAll.Text = "<<";
            this.btnAUSRemoveAll.Click += new EventHandler(this.btnAUSRemoveAll_Click);
            // labelControl7
            this.labelControl7.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl7.Location = new Point(125, 9);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(45, 13);
            this.labelControl7.TabIndex = 15;
            this.labelControl7.Text = "Selected:";
            // btnAUSRemove
            this.btnAUSRemove.Location = new Point(84, 180);
            this.btnAUSRemove.Name = "btnAUSRemove";
            this.btnAUSRemove.Size = new Size(35, 23);
            this.btnAUSRemove.TabIndex = 12;
            this.btnAUSRemove.Text = "<";
            this.btnAUSRemove.Click += new EventHandler(this.btnAUSRemove_Click);
            // labelControl8
            this.labelControl8.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl8.Location = new Point(10, 9);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(47, 13);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "Available:";
            // tpUAE
            this.tpUAE.Controls.Add(this.listUAEAvailable);
            this.tpUAE.Controls.Add(this.btnUAEAdd);
            this.tpUAE.Controls.Add(this.listUAESelected);
            this.tpUAE.Controls.Add(this.btnUAEAddAll);
            this.tpUAE.Controls.Add(this.btnUAERemoveAll);
            this.tpUAE.Controls.Add(this.labelControl9);
            this.tpUAE.Controls.Add(this.btnUAERemove);
            this.tpUAE.Controls.Add(this.labelControl10);
            this.tpUAE.Name = "tpUAE";
            this.tpUAE.Size = new Size(237, 254);
            this.tpUAE.Text = "UAE";
            // listUAEAvailable
            this.listUAEAvailable.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listUAEAvailable.Appearance.Options.UseBackColor = true;
            this.listUAEAvailable.Location = new Point(10, 24);
            this.listUAEAvailable.Name = "listUAEAvailable";
            this.listUAEAvailable.SelectionMode = SelectionMode.MultiExtended;
            this.listUAEAvailable.Size = new Size(68, 227);
            this.listUAEAvailable.SortOrder = SortOrder.Ascending;
            this.listUAEAvailable.TabIndex = 16;
            // btnUAEAdd
            this.btnUAEAdd.Location = new Point(84, 75);
            this.btnUAEAdd.Name = "btnUAEAdd";
            this.btnUAEAdd.Size = new Size(35, 23);
            this.btnUAEAdd.TabIndex = 17;
            this.btnUAEAdd.Text = ">";
            this.btnUAEAdd.Click += new EventHandler(this.btnUAEAdd_Click);
            // listUAESelected
            this.listUAESelected.Appearance.BackColor = Color.FromArgb(255, 255, 192);
            this.listUAESelected.Appearance.Options.UseBackColor = true;
            this.listUAESelected.Location = new Point(125, 24);
            this.listUAESelected.Name = "listUAESelected";
            this.listUAESelected.SelectionMode = SelectionMode.MultiExtended;
            this.listUAESelected.Size = new Size(68, 227);
            this.listUAESelected.SortOrder = SortOrder.Ascending;
            this.listUAESelected.TabIndex = 21;
            // btnUAEAddAll
            this.btnUAEAddAll.Location = new Point(84, 104);
            this.btnUAEAddAll.Name = "btnUAEAddAll";
            this.btnUAEAddAll.Size = new Size(35, 23);
            this.btnUAEAddAll.TabIndex = 18;
            this.btnUAEAddAll.Text = ">>";
            this.btnUAEAddAll.Click += new EventHandler(this.btnUAEAddAll_Click);
            // btnUAERemoveAll
            this.btnUAERemoveAll.Location = new Point(84, 151);
            this.btnUAERemoveAll.Name = "btnUAERemoveAll";
            this.btnUAERemoveAll.Size = new Size(35, 23);
            this.btnUAERemoveAll.TabIndex = 19;
            this.btnUAERemoveAll.Text = "<<";
            this.btnUAERemoveAll.Click += new EventHandler(this.btnUAERemoveAll_Click);
            // labelControl9
            this.labelControl9.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl9.Location = new Point(125, 9);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(45, 13);
            this.labelControl9.TabIndex = 23;
            this.labelControl9.Text = "Selected:";
            // btnUAERemove
            this.btnUAERemove.Location = new Point(84, 180);
            this.btnUAERemove.Name = "btnUAERemove";
            this.btnUAERemove.Size = new Size(35, 23);
            this.btnUAERemove.TabIndex = 20;
            this.btnUAERemove.Text = "<";
            this.btnUAERemove.Click += new EventHandler(this.btnUAERemove_Click);
            // labelControl10
            this.labelControl10.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.labelControl10.Location = new Point(10, 9);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(47, 13);
            this.labelControl10.TabIndex = 22;
            this.labelControl10.Text = "Available:";
            // DistanceForm
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(339, 294);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistanceForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configure distances";
            this.Load += new EventHandler(this.DistanceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listUKAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUKSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tpUK.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listUSAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUSSelected)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listRSAAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listRSASelected)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listAUSAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAUSSelected)).EndInit();
            this.tpUAE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listUAEAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listUAESelected)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
