/*
 * Lets the user split each of two race-distance tables (UK and AUS) into "available" and
 * "selected" lists, and turns the selection back into a 64-bit mask. The tables are SortedLists in
 * GlobalModule, with display keys and numeric flag values. The caller sets UKRaceDistances and
 * AUSRaceDistances before the form loads; on load, each key is placed in one list or the other by
 * testing its value against the mask. The arrow buttons move keys between the paired list boxes
 * without duplicating text. Save rebuilds both masks from the selected keys, sets ReturnCode to OK
 * and closes; Cancel leaves ReturnCode as Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraTab;

namespace SyveVo
{
  //=====================================================================
  public partial class DogDistanceForm : XtraForm
  {
    /// <summary>
    /// ReturnCode starts as Cancel, so closing the form any way other than Save reports Cancel to
    /// the caller.
    /// </summary>
    public System.Windows.Forms.DialogResult ReturnCode = DialogResult.Cancel;
    /// <summary>
    /// Mask of chosen UK distances. LoadUKDistances reads it when the form loads, so it must be set
    /// before the form is shown; Save overwrites it.
    /// </summary>
    public UInt64 UKRaceDistances;
    public UInt64 AUSRaceDistances;

    //-----------------------------------------------------------------
    public DogDistanceForm()
    {
      InitializeComponent();

    }//  END: public DogDistanceForm()

    //-----------------------------------------------------------------
    private void DogDistanceForm_Load(object sender, EventArgs e)
    {
      // Clearing first stops a re-shown form from listing each key twice. The loads must come
      // after, since they only append.
      listUKAvailable.Items.Clear();
      listUKSelected.Items.Clear();
      listAUSAvailable.Items.Clear();
      listAUSSelected.Items.Clear();

      LoadUKDistances();
      LoadAUSDistances();

      return;
    }//  END: private void DogDistanceForm_Load(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnUKAdd_Click(object sender, EventArgs e)
    {
      if (listUKAvailable.SelectedItems.Count > 0)
      {
        for (int i = 0; i < listUKAvailable.SelectedItems.Count; i++)
        {
          // FindStringExact compares display text, so a key already in the selected list is not
          // added a second time.
          if (listUKSelected.FindStringExact(listUKAvailable.SelectedItems[i].ToString()) == -1)
          {
            listUKSelected.Items.Add(listUKAvailable.SelectedItems[i]);
          }
        }

        // A second pass, run after the copy, strips from the available list every key the selected
        // list now holds. This way the loop over the available list's SelectedItems never runs
        // while that list is losing items.
        for (int i = 0; i < listUKSelected.Items.Count; i++)
        {
          if (listUKAvailable.FindStringExact(listUKSelected.Items[i].ToString()) >= 0)
          {
            listUKAvailable.Items.Remove(listUKSelected.Items[i]);
          }
        }
      }
    }//  END: private void btnUKAdd_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnUKAddAll_Click(object sender, EventArgs e)
    {
      for (int i = 0; i < listUKAvailable.Items.Count; i++)
      {
        if (listUKSelected.FindStringExact(listUKAvailable.Items[i].ToString()) == -1)
        {
          listUKSelected.Items.Add(listUKAvailable.Items[i]);
        }
      }
      // Every key has been copied across, so the available list can be emptied outright.
      listUKAvailable.Items.Clear();
    }//  END: private void btnUKAddAll_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnUKRemove_Click(object sender, EventArgs e)
    {
      // Mirror of the add handler: copy the chosen keys back to the available list, then drop from
      // the selected list anything the available list now holds.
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
    }//  END: private void btnUKRemove_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnUKRemoveAll_Click(object sender, EventArgs e)
    {
      // Same pattern as Add All in reverse: copy each key not already available, then empty the
      // selected list.
      for (int i = 0; i < listUKSelected.Items.Count; i++)
      {
        if (listUKAvailable.FindStringExact(listUKSelected.Items[i].ToString()) == -1)
        {
          listUKAvailable.Items.Add(listUKSelected.Items[i]);
        }
      }
      listUKSelected.Items.Clear();
    }//  END: private void btnUKRemoveAll_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnAUSAdd_Click(object sender, EventArgs e)
    {
      // AUS counterpart of btnUKAdd_Click, working on the AUS list pair.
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
    }//  END: private void btnAUSAdd_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnAUSAddAll_Click(object sender, EventArgs e)
    {
      // AUS counterpart of btnUKAddAll_Click.
      for (int i = 0; i < listAUSAvailable.Items.Count; i++)
      {
        if (listAUSSelected.FindStringExact(listAUSAvailable.Items[i].ToString()) == -1)
        {
          listAUSSelected.Items.Add(listAUSAvailable.Items[i]);
        }
      }
      listAUSAvailable.Items.Clear();
    }//  END: private void btnAUSAddAll_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnAUSRemove_Click(object sender, EventArgs e)
    {
      // AUS counterpart of btnUKRemove_Click.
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
    }//  END: private void btnAUSRemove_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnAUSRemoveAll_Click(object sender, EventArgs e)
    {
      // AUS counterpart of btnUKRemoveAll_Click.
      for (int i = 0; i < listAUSSelected.Items.Count; i++)
      {
        if (listAUSAvailable.FindStringExact(listAUSSelected.Items[i].ToString()) == -1)
        {
          listAUSAvailable.Items.Add(listAUSSelected.Items[i]);
        }
      }
      listAUSSelected.Items.Clear();
    }//  END: private void btnAUSRemoveAll_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void btnSave_Click(object sender, EventArgs e)
    {
      int iPosition = 0;
      UInt64 ulDistances = 0;

      // Math.Pow yields 9223372036854775808, so the mask becomes 9223372036854775807, with the low
      // 63 bits set. Reloaded with that mask, every key whose value has any of those bits set
      // lands in the selected list.
      if ((listUKAvailable.Items.Count == 0) || (listUKSelected.Items.Count == 0))
      {
        //-------------------------------------------------------
        // Either we have all of them in our 'available' list
        // meaning we have removed all of the UK lists or we 
        // have nothing selected, which is the same thing.
        //-------------------------------------------------------
        UKRaceDistances = Convert.ToUInt64(Math.Pow(2.0F, 63)) - 1;
      }
      else
      {
        // Each selected key is looked up by the key object taken from the table, and keys not
        // found are skipped. Values are added, not ORed, so the sum equals the combined flags only
        // when every value is a distinct single bit; for example, 1, 4 and 16 give 21.
        for (int i = 0; i < listUKSelected.Items.Count; i++)
        {
          iPosition = GlobalModule.ukDogRaceDistances.IndexOfKey(listUKSelected.Items[i]);
          if (iPosition >= 0)
          {
            ulDistances += Convert.ToUInt64(GlobalModule.ukDogRaceDistances.GetByIndex(iPosition));
          }
        }
        UKRaceDistances = ulDistances;
      }

      //-------------------------------------------------
      // Same thing for the Australian race
      // distances.
      //-------------------------------------------------
      if ((listAUSAvailable.Items.Count == 0) || (listAUSSelected.Items.Count == 0))
      {
        AUSRaceDistances = Convert.ToUInt64(Math.Pow(2.0F, 63)) - 1;
      }
      else
      {
        // The reset is needed because the UK branch may have left its sum in ulDistances.
        ulDistances = 0;
        for (int i = 0; i < listAUSSelected.Items.Count; i++)
        {
          iPosition = GlobalModule.ausDogRaceDistances.IndexOfKey(listAUSSelected.Items[i]);
          if (iPosition >= 0)
          {
            ulDistances += Convert.ToUInt64(GlobalModule.ausDogRaceDistances.GetByIndex(iPosition));
          }
        }
        AUSRaceDistances = ulDistances;
      }

      // ReturnCode is set before Close so the caller reads OK once the form has closed.
      ReturnCode = DialogResult.OK;
      this.Close();
    }//  END: private void btnSave_Click(object sender, EventArgs e)

    //-----------------------------------------------------------------
    private void LoadUKDistances()
    {
      // A missing table is replaced by an empty SortedList. The loop below then adds nothing, and
      // the lookups in Save find no keys instead of hitting a null table.
      if (GlobalModule.ukDogRaceDistances == null)
      {
        GlobalModule.ukDogRaceDistances = new System.Collections.SortedList();
      }

      for (int i = 0; i < GlobalModule.ukDogRaceDistances.Count; i++)
      {
        // A key counts as selected when its value shares any bit with the mask. For example, value
        // 4 against mask 21 (binary 10101) gives 4, so it is selected; value 2 gives 0 and stays
        // available.
        if ((Convert.ToUInt64(GlobalModule.ukDogRaceDistances.GetByIndex(i)) & UKRaceDistances) == 0)
        {
          listUKAvailable.Items.Add(GlobalModule.ukDogRaceDistances.GetKey(i));
        }
        else
        {
          listUKSelected.Items.Add(GlobalModule.ukDogRaceDistances.GetKey(i));
        }
      }

      return;
    }//  END: private void LoadUKDistances()

    //-----------------------------------------------------------------
    private void LoadAUSDistances()
    {
      // Same null guard and split as the UK loader, using the AUS table and AUSRaceDistances.
      if (GlobalModule.ausDogRaceDistances == null)
      {
        GlobalModule.ausDogRaceDistances = new System.Collections.SortedList();
      }

      for (int i = 0; i < GlobalModule.ausDogRaceDistances.Count; i++)
      {
        if ((Convert.ToUInt64(GlobalModule.ausDogRaceDistances.GetByIndex(i)) & AUSRaceDistances) == 0)
        {
          listAUSAvailable.Items.Add(GlobalModule.ausDogRaceDistances.GetKey(i));
        }
        else
        {
          listAUSSelected.Items.Add(GlobalModule.ausDogRaceDistances.GetKey(i));
        }
      }

      return;
    }//  END: private void LoadAUSDistances()

    //-----------------------------------------------------------------
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // btnCancel carries DialogResult.Cancel and is the form's CancelButton, so the button and
      // the Escape key close a modal form. This handler only records Cancel in ReturnCode.
      ReturnCode = DialogResult.Cancel;
      return;
    }//  END: private void btnCancel_Click(object sender, EventArgs e)

  }//  END: public partial class DogDistanceForm : XtraForm
  //=====================================================================

}//  END: namespace SyveVo
