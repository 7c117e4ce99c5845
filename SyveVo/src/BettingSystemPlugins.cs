/*
 * Checks, finds and sets up the selection and filtering plugins of a betting system control, and
 * keeps its entry boxes enabled in step with their check boxes. InitialisePlugins reads the horse
 * and dog check boxes and combo boxes. For each enabled stage that names a plugin, it fills an
 * empty plugin field by scanning the Plugins folder beside the executable, then calls Initialise
 * with the criteria title and that stage's parameters. CheckPlugins later walks the same five
 * stages per animal against the Criteria flags, reports the first plugin that is null or not
 * initialised, and logs it. The CheckedChanged handlers map each check box's Tag to the text boxes
 * it governs and copy its Checked state onto their Enabled property.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

using TBEInterfaces;
using PelmeLin;
using MIVEFEN.Utils;
using TelteDex;
using MIVEFEN.Data;
using BitFactory.Logging;
using System.Windows.Forms.Design;
using TBE.PluginsInterface;

namespace SyveVo
{
  public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
  {
    // checks that the plugins required by the betting system are present and initialised
    private void CheckPlugins(ref bool isValid, ref string sMessage)
    {
      // Both outputs are reset here, so any values the caller passed in are discarded. Each later
      // stage runs only while isValid is still true, so the stages form a chain that stops at the
      // first failure, and sMessage names only that plugin. Example: horses on with one-off and
      // pre-race selection, and a null one-off plugin, gives isValid false and a "not found"
      // message for the one-off plugin; the pre-race stage and every dog stage are then not
      // checked.
      isValid = true;
      sMessage = string.Empty;

      // Horses
      if (chkHorses.Checked == true)
      {
        // 1.) One Off
        if (Criteria.Horses.OneOffSelection == true)
        {
          // The horse one-off stage needs no isValid guard because it is the first test after the
          // reset. A null field gives the "not found" message. A field that is set but whose
          // IsInitialised returns false gives "not initialised".
          if (HorseOneOffSelector != null)
          {
            // The result of IsInitialised becomes isValid directly, so a false here also stops
            // every later stage.
            isValid = HorseOneOffSelector.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Horses.OneOffSelectPlugin);
          }
          else
          {
            // isValid is false at this point, so the message below is always set on this branch.
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Horses.OneOffSelectPlugin);
          }
        }

        // 2.) Pre-Race
        if ((isValid == true) && (Criteria.Horses.PreRaceSelection == true))
        {
          if (HorsePreRaceSelector != null)
          {
            isValid = HorsePreRaceSelector.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Horses.PreRaceSelectPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Horses.PreRaceSelectPlugin);
          }
        }

        // 3.) Custom Processing
        if ((isValid == true) && (Criteria.Horses.CustomProcessing == true))
        {
          if (HorseCustomProcessor != null)
          {
            isValid = HorseCustomProcessor.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Horses.CustomProcPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Horses.CustomProcPlugin);
          }
        }

        // 4.) Custom Selection
        if ((isValid == true) && (Criteria.Horses.CustomSelection == true))
        {
          if (HorseCustomSelector != null)
          {
            isValid = HorseCustomSelector.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Horses.CustomSelectPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Horses.CustomSelectPlugin);
          }
        }

        // 5.) Post Select Filtering
        if ((isValid == true) && (Criteria.Horses.PostSelectFilter == true))
        {
          if (HorsePostSelectFilter != null)
          {
            isValid = HorsePostSelectFilter.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Horses.PostSelectFilterPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Horses.PostSelectFilterPlugin);
          }
        }
      }

      // Dogs
      if (chkDogs.Checked == true)
      {
        // 1.) One Off
        if ((isValid == true) && (Criteria.Dogs.OneOffSelection == true))
        {
          // Every dog stage, including the first, is guarded by isValid. Any horse failure above
          // therefore leaves all dog plugins unchecked and keeps the horse message.
          if (DogOneOffSelector != null)
          {
            isValid = DogOneOffSelector.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Dogs.OneOffSelectPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Dogs.OneOffSelectPlugin);
          }
        }

        // 2.) Pre-Race
        if ((isValid == true) && (Criteria.Dogs.PreRaceSelection == true))
        {
          if (DogPreRaceSelector != null)
          {
            isValid = DogPreRaceSelector.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Dogs.PreRaceSelectPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Dogs.PreRaceSelectPlugin);
          }
        }

        // 3.) Custom Processing
        if ((isValid == true) && (Criteria.Dogs.CustomProcessing == true))
        {
          if (DogCustomProcessor != null)
          {
            isValid = DogCustomProcessor.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Dogs.CustomProcPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Dogs.CustomProcPlugin);
          }
        }

        // 4.) Custom Selection
        if ((isValid == true) && (Criteria.Dogs.CustomSelection == true))
        {
          if (DogCustomSelector != null)
          {
            isValid = DogCustomSelector.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Dogs.CustomSelectPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Dogs.CustomSelectPlugin);
          }
        }

        // 5.) Post Select Filtering
        if ((isValid == true) && (Criteria.Dogs.PostSelectFilter == true))
        {
          if (DogPostSelectFilter != null)
          {
            isValid = DogPostSelectFilter.IsInitialised();

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not initialised.", Criteria.Dogs.PostSelectFilterPlugin);
          }
          else
          {
            isValid = false;

            if (!isValid)
              sMessage = string.Format("Plugin ({0}) not found.", Criteria.Dogs.PostSelectFilterPlugin);
          }
        }
      }

      // Only a failure is logged. On success nothing is written to the debug log and sMessage
      // stays empty.
      if (isValid == false)
        Utils.LogDebug(DebugLog, sMessage);
    }

    /// <summary>
    /// Returns true as soon as any runner in any race has Selected set. A null Races list, an empty
    /// list, or races whose Runners is null all count as having no selections and give false.
    /// </summary>
    private bool SystemHasSelections()
    {
      bool bHasSelections = false;

      // loop through all races
      if (Races != null)
      {
        // Both loop conditions test bHasSelections, so the scan stops at the first selected
        // runner. Example: if race 0 has none selected and race 1's second runner is selected, the
        // loops end there and race 2 is never read.
        for (int iRace = 0; ((bHasSelections == false) && (iRace < Races.Count)); iRace++)
        {
          if (Races[iRace].Runners != null)
          {
            for (int iRunner = 0; ((bHasSelections == false) && (iRunner < Races[iRace].Runners.Count)); iRunner++)
            {
              if (Races[iRace].Runners[iRunner].Selected == true)
                bHasSelections = true;
            }
          }
        }
      }

      return bHasSelections;
    }

    /// <summary>
    /// Reads the on-screen check boxes and combo text, not the Criteria flags that CheckPlugins
    /// tests. A stage is skipped when its animal box or stage box is unchecked or its combo text is
    /// empty. The search runs only while the field is null, so a plugin once found is kept even if
    /// the combo text later changes. Initialise runs only when IsInitialised reports false, so
    /// calling this method again does no further setup for stages already prepared.
    /// </summary>
    public void InitialisePlugins()
    {
      // Horse
      // Rank 1
      if ((chkHorses.Checked == true) && (chkHorseOneOffSelection.Checked == true) && (cbHorseOneOffSelection.Text != string.Empty))
      {
        // Each Find call may load every DLL in the Plugins folder, so skipping it when the field
        // is already set avoids repeating that scan.
        if (HorseOneOffSelector == null)
          HorseOneOffSelector = this.FindOneOffPlugin(cbHorseOneOffSelection.Text);

        // If the search returned null, the stage is left without a plugin, and CheckPlugins
        // reports it as not found when the matching Criteria flag is set.
        if ((HorseOneOffSelector != null) && (HorseOneOffSelector.IsInitialised() == false))
          HorseOneOffSelector.Initialise(Criteria.Title, Criteria.Horses.OneOffSelectParams);
      }
      // Rank 2
      if ((chkHorses.Checked == true) && (chkHorsePreRaceSelection.Checked == true) && (cbHorsePreRaceSelection.Text != string.Empty))
      {
        if (HorsePreRaceSelector == null)
          HorsePreRaceSelector = this.FindPreRacePlugin(cbHorsePreRaceSelection.Text);

        if ((HorsePreRaceSelector != null) && (HorsePreRaceSelector.IsInitialised() == false))
          HorsePreRaceSelector.Initialise(Criteria.Title, Criteria.Horses.PreRaceSelectParams);
      }
      // Custom Runner Processing
      if ((chkHorses.Checked == true) && (chkHorseCustomProcessing.Checked == true) && (cbHorseCustomProcessing.Text != string.Empty))
      {
        if (HorseCustomProcessor == null)
          HorseCustomProcessor = this.FindProcessingPlugin(cbHorseCustomProcessing.Text);

        if ((HorseCustomProcessor != null) && (HorseCustomProcessor.IsInitialised() == false))
          HorseCustomProcessor.Initialise(Criteria.Title, Criteria.Horses.CustomProcParams);
      }
      // Custom Selection Processing
      if ((chkHorses.Checked == true) && (chkHorseCustomSelection.Checked == true) && (cbHorseCustomSelection.Text != string.Empty))
      {
        if (HorseCustomSelector == null)
          HorseCustomSelector = this.FindCustomSelectPlugin(cbHorseCustomSelection.Text);

        if ((HorseCustomSelector != null) && (HorseCustomSelector.IsInitialised() == false))
          HorseCustomSelector.Initialise(Criteria.Title, Criteria.Horses.CustomSelectParams);
      }
      // Post Select Filtering
      if ((chkHorses.Checked == true) && (chkHorsePostSelectFiltering.Checked == true) && (cbHorsePostSelectFiltering.Text != string.Empty))
      {
        if (HorsePostSelectFilter == null)
          HorsePostSelectFilter = this.FindPostSelectPlugin(cbHorsePostSelectFiltering.Text);

        if ((HorsePostSelectFilter != null) && (HorsePostSelectFilter.IsInitialised() == false))
          HorsePostSelectFilter.Initialise(Criteria.Title, Criteria.Horses.PostSelectFilterParams);
      }
      // Dog
      // Rank 1
      if ((chkDogs.Checked == true) && (chkDogOneOffSelection.Checked == true) && (cbDogOneOffSelection.Text != string.Empty))
      {
        // The dog stages use the same search methods as the horse stages. A horse stage and a dog
        // stage naming the same plugin therefore get two separate instances, each initialised with
        // its own parameters.
        if (DogOneOffSelector == null)
          DogOneOffSelector = this.FindOneOffPlugin(cbDogOneOffSelection.Text);

        if ((DogOneOffSelector != null) && (DogOneOffSelector.IsInitialised() == false))
          DogOneOffSelector.Initialise(Criteria.Title, Criteria.Dogs.OneOffSelectParams);
      }
      // Rank 2
      if ((chkDogs.Checked == true) && (chkDogPreRaceSelection.Checked == true) && (cbDogPreRaceSelection.Text != string.Empty))
      {
        if (DogPreRaceSelector == null)
          DogPreRaceSelector = this.FindPreRacePlugin(cbDogPreRaceSelection.Text);

        if ((DogPreRaceSelector != null) && (DogPreRaceSelector.IsInitialised() == false))
          DogPreRaceSelector.Initialise(Criteria.Title, Criteria.Dogs.PreRaceSelectParams);
      }
      // Custom Runner Processing
      if ((chkDogs.Checked == true) && (chkDogCustomProcessing.Checked == true) && (cbDogCustomProcessing.Text != string.Empty))
      {
        if (DogCustomProcessor == null)
          DogCustomProcessor = this.FindProcessingPlugin(cbDogCustomProcessing.Text);

        if ((DogCustomProcessor != null) && (DogCustomProcessor.IsInitialised() == false))
          DogCustomProcessor.Initialise(Criteria.Title, Criteria.Dogs.CustomProcParams);
      }
      // Custom Selection Processing
      if ((chkDogs.Checked == true) && (chkDogCustomSelection.Checked == true) && (cbDogCustomSelection.Text != string.Empty))
      {
        if (DogCustomSelector == null)
          DogCustomSelector = this.FindCustomSelectPlugin(cbDogCustomSelection.Text);

        if ((DogCustomSelector != null) && (DogCustomSelector.IsInitialised() == false))
          DogCustomSelector.Initialise(Criteria.Title, Criteria.Dogs.CustomSelectParams);
      }
      // Post Select Filtering
      if ((chkDogs.Checked == true) && (chkDogPostSelectFiltering.Checked == true) && (cbDogPostSelectFiltering.Text != string.Empty))
      {
        if (DogPostSelectFilter == null)
          DogPostSelectFilter = this.FindPostSelectPlugin(cbDogPostSelectFiltering.Text);

        if ((DogPostSelectFilter != null) && (DogPostSelectFilter.IsInitialised() == false))
          DogPostSelectFilter.Initialise(Criteria.Title, Criteria.Dogs.PostSelectFilterParams);
      }
    }

    /// <summary>
    /// Returns a new instance of the first type found whose trimmed GetName equals sPluginName
    /// exactly. The comparison is case-sensitive, and sPluginName itself is not trimmed. Files are
    /// tried in the order Directory.GetFiles returns them, which is not guaranteed to be sorted.
    /// Returns null when nothing matches or every candidate fails.
    /// </summary>
    private IProcessingPluginInterface FindProcessingPlugin(string sPluginName)
    {
      IProcessingPluginInterface pFoundPlugin = null;

      // loop through plugin directory
      bool bFound = false;

      // Application.StartupPath is the executable's folder, not the working directory, so plugins
      // are looked up beside the program wherever it is launched from.
      string sDir = Path.Combine(Application.StartupPath, "Plugins");
      // This call sits outside the try, so a missing Plugins folder throws to the caller instead
      // of returning null.
      string[] sFiles = Directory.GetFiles(sDir, "*.dll");

      foreach (string sFile in sFiles)
      {
        // After a match, the remaining files are still enumerated, but none is loaded.
        if (bFound == false)
        {
          // LoadFile throws BadImageFormatException for a file that is not a managed assembly, and
          // GetTypes can throw ReflectionTypeLoadException when a plugin's dependencies cannot be
          // resolved. The empty catch skips that file, as well as any constructor or GetName
          // failure, and moves on to the next file.
          try
          {
            // load plugin
            Assembly assembly = Assembly.LoadFile(sFile);

            // check for reqd interface
            foreach (Type type in assembly.GetTypes())
            {
              // GetInterface matches by the interface's name string. Any exception thrown while
              // handling one type ends the work on that whole assembly, so its remaining types are
              // never examined.
              if (type.GetInterface("IProcessingPluginInterface") != null)
              {
                // Activator.CreateInstance needs a public parameterless constructor. Every type
                // with the interface is instantiated before its name is compared, so plugin
                // constructors run even for plugins that are not chosen.
                IProcessingPluginInterface thePlugin = (IProcessingPluginInterface)Activator.CreateInstance(type);

                if (thePlugin.GetName().Trim() == sPluginName)
                {
                  pFoundPlugin = thePlugin;
                  // The loop over types is not exited after a match. A later type in the same
                  // assembly that implements the interface under the same name replaces pFoundPlugin.
                  bFound = true;
                }
              }
            }
          }
          catch { }
        }
      }

      // pFoundPlugin stays null when no file yielded a match.
      return pFoundPlugin;
    }

    /// <summary>
    /// Same directory search as FindProcessingPlugin, but for ICustomSelectPluginInterface. The
    /// same exact, case-sensitive name match and null result apply, and a missing Plugins folder
    /// again throws from GetFiles.
    /// </summary>
    private ICustomSelectPluginInterface FindCustomSelectPlugin(string sPluginName)
    {
      ICustomSelectPluginInterface pFoundPlugin = null;

      // loop through plugin directory
      bool bFound = false;

      string sDir = Path.Combine(Application.StartupPath, "Plugins");
      string[] sFiles = Directory.GetFiles(sDir, "*.dll");

      foreach (string sFile in sFiles)
      {
        if (bFound == false)
        {
          try
          {
            // load plugin
            Assembly assembly = Assembly.LoadFile(sFile);

            // check for correct interface
            foreach (Type type in assembly.GetTypes())
            {
              if (type.GetInterface("ICustomSelectPluginInterface") != null)
              {
                ICustomSelectPluginInterface thePlugin = (ICustomSelectPluginInterface)Activator.CreateInstance(type);

                if (thePlugin.GetName().Trim() == sPluginName)
                {
                  pFoundPlugin = thePlugin;
                  // The loop over types continues after this, so a later matching type in the same
                  // assembly replaces the instance stored here.
                  bFound = true;
                }
              }
            }
          }
          catch { }
        }
      }

      return pFoundPlugin;
    }

    /// <summary>
    /// Post-select variant of the search, matching on IPostSelectPluginInterface. InitialisePlugins
    /// uses it for both the horse and the dog post-select filter.
    /// </summary>
    private IPostSelectPluginInterface FindPostSelectPlugin(string sPluginName)
    {
      IPostSelectPluginInterface pFoundPlugin = null;

      // loop through plugin directory
      bool bFound = false;

      string sDir = Path.Combine(Application.StartupPath, "Plugins");
      string[] sFiles = Directory.GetFiles(sDir, "*.dll");

      foreach (string sFile in sFiles)
      {
        if (bFound == false)
        {
          try
          {
            // load plugin
            Assembly assembly = Assembly.LoadFile(sFile);

            // check for correct interface
            foreach (Type type in assembly.GetTypes())
            {
              if (type.GetInterface("IPostSelectPluginInterface") != null)
              {
                IPostSelectPluginInterface thePlugin = (IPostSelectPluginInterface)Activator.CreateInstance(type);

                if (thePlugin.GetName().Trim() == sPluginName)
                {
                  pFoundPlugin = thePlugin;
                  // A match here stops only the outer file loop; the remaining types in this
                  // assembly are still instantiated and compared.
                  bFound = true;
                }
              }
            }
          }
          catch { }
        }
      }

      return pFoundPlugin;
    }

    /// <summary>
    /// Pre-race variant of the search, matching on IPreRacePluginInterface. A null result leaves
    /// that animal's pre-race field empty for CheckPlugins to report.
    /// </summary>
    private IPreRacePluginInterface FindPreRacePlugin(string sPluginName)
    {
      IPreRacePluginInterface pFoundPlugin = null;

      // loop through plugin directory
      bool bFound = false;

      string sDir = Path.Combine(Application.StartupPath, "Plugins");
      string[] sFiles = Directory.GetFiles(sDir, "*.dll");

      foreach (string sFile in sFiles)
      {
        if (bFound == false)
        {
          try
          {
            // load plugin
            Assembly assembly = Assembly.LoadFile(sFile);

            // check for correct interface
            foreach (Type type in assembly.GetTypes())
            {
              if (type.GetInterface("IPreRacePluginInterface") != null)
              {
                IPreRacePluginInterface thePlugin = (IPreRacePluginInterface)Activator.CreateInstance(type);

                if (thePlugin.GetName().Trim() == sPluginName)
                {
                  pFoundPlugin = thePlugin;
                  bFound = true;
                }
              }
            }
          }
          catch { }
        }
      }

      return pFoundPlugin;
    }

    /// <summary>
    /// One-off variant of the search, matching on IOneOffPluginInterface. It is called by both the
    /// horse and the dog one-off stages of InitialisePlugins.
    /// </summary>
    private IOneOffPluginInterface FindOneOffPlugin(string sPluginName)
    {
      IOneOffPluginInterface pFoundPlugin = null;

      // loop through plugin directory
      bool bFound = false;

      string sDir = Path.Combine(Application.StartupPath, "Plugins");
      string[] sFiles = Directory.GetFiles(sDir, "*.dll");

      foreach (string sFile in sFiles)
      {
        if (bFound == false)
        {
          try
          {
            // load plugin
            Assembly assembly = Assembly.LoadFile(sFile);

            // check for correct interface
            foreach (Type type in assembly.GetTypes())
            {
              if (type.GetInterface("IOneOffPluginInterface") != null)
              {
                IOneOffPluginInterface thePlugin = (IOneOffPluginInterface)Activator.CreateInstance(type);

                if (thePlugin.GetName().Trim() == sPluginName)
                {
                  pFoundPlugin = thePlugin;
                  bFound = true;
                }
              }
            }
          }
          catch { }
        }
      }

      return pFoundPlugin;
    }

    // Dependancy Handlers
    private void chkDogAllowMultiple_CheckStateChanged(object sender, EventArgs e)
    {
      // These three handlers forward only the new Checked value. Which controls change is left to
      // the Set method each one calls.
      SetDogRankingStatus(chkDogAllowMultiple.Checked);

    }

    private void chkDogTrapAllowMultiple_CheckStateChanged(object sender, EventArgs e)
    {
      SetDogTrapStatus(chkDogTrapAllowMultiple.Checked);
    }

    private void chkHorseAllowMultiple_CheckStateChanged(object sender, EventArgs e)
    {
      SetHorseRankingStatus(chkHorseAllowMultiple.Checked);
    }

    private void chkHorseRangeEnabled_CheckedChanged(object sender, EventArgs e)
    {
      // The Tag holds the horse range row number, 1 to 10, consecutive rather than bit values; the
      // row's min and max boxes follow the check box together. Convert.ToInt32 turns a null Tag
      // into 0, which matches no case, and a non-numeric Tag throws. The cast throws if the sender
      // is not a CheckEdit.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1:
          // CheckEdit here and the fully qualified name on the next line refer to the same type,
          // through the DevExpress.XtraEditors using directive.
          txtHorse1Min.Enabled = (sender as CheckEdit).Checked;
          txtHorse1Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2:
          txtHorse2Min.Enabled = (sender as CheckEdit).Checked;
          txtHorse2Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 3:
          txtHorse3Min.Enabled = (sender as CheckEdit).Checked;
          txtHorse3Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 4:
          txtHorse4Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse4Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 5:
          txtHorse5Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse5Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 6:
          txtHorse6Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse6Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 7:
          txtHorse7Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse7Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 8:
          txtHorse8Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse8Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 9:
          txtHorse9Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse9Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 10:
          txtHorse10Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtHorse10Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }

    private void chkDogFavs_CheckedChanged(object sender, EventArgs e)
    {
      // Tags here are single bits, one per row, so row n uses Tag 2 to the power n-1. For example,
      // Tag 4 toggles txtDog3Units and Tag 128 toggles txtDog8Units. A value that is not one of
      // these eight bits, such as 3, matches no case and changes nothing.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1:
          txtDog1Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2:
          txtDog2Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 4:
          txtDog3Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 8:
          txtDog4Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 16:
          txtDog5Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 32:
          txtDog6Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 64:
          txtDog7Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 128:
          txtDog8Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }

    private void chkDogTrap_CheckedChanged(object sender, EventArgs e)
    {
      // Same single-bit scheme extended to ten trap rows: Tag 256 toggles txtDogTrap9Units and Tag
      // 512 toggles txtDogTrap10Units.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1:
          txtDogTrap1Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2:
          txtDogTrap2Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 4:
          txtDogTrap3Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 8:
          txtDogTrap4Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 16:
          txtDogTrap5Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 32:
          txtDogTrap6Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 64:
          txtDogTrap7Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 128:
          txtDogTrap8Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 256:
          txtDogTrap9Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 512:
          txtDogTrap10Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }

    private void chkHorseFavs_CheckedChanged(object sender, EventArgs e)
    {
      // Ten horse rows with single-bit Tags, as in the dog handler. For example, Tag 32 toggles
      // txtHorse6Units.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1:
          txtHorse1Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2:
          txtHorse2Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 4:
          txtHorse3Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 8:
          txtHorse4Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 16:
          txtHorse5Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 32:
          txtHorse6Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 64:
          txtHorse7Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 128:
          txtHorse8Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 256:
          txtHorse9Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 512:
          txtHorse10Units.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }

    private void chkHorseLastFavs_CheckedChanged(object sender, EventArgs e)
    {
      // Rows count back from the end of the field. Tag 8 toggles txtHorse4LUnits; only the four
      // values 1, 2, 4 and 8 do anything.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1: // last in field
          txtHorseLUnits.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2: // second last in field
          txtHorse2LUnits.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 4: // third last in field
          txtHorse3LUnits.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 8:
          txtHorse4LUnits.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }

    private void chkDogLastFavs_CheckedChanged(object sender, EventArgs e)
    {
      // Only Tags 1 and 2 are handled here, so any other Tag on a dog last-in-field box changes
      // nothing.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1: // last in field
          txtDogLUnits.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2: // second last in field
          txtDog2LUnits.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }

    private void chkDogRangeEnabled_CheckedChanged(object sender, EventArgs e)
    {
      // Uses consecutive Tags 1 to 8, like the horse range handler but with eight rows. For
      // example, Tag 5 toggles both txtDog5Min and txtDog5Max.
      switch (Convert.ToInt32(((DevExpress.XtraEditors.CheckEdit)sender).Tag))
      {
        case 1:
          txtDog1Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog1Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 2:
          txtDog2Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog2Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 3:
          txtDog3Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog3Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 4:
          txtDog4Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog4Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 5:
          txtDog5Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog5Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 6:
          txtDog6Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog6Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 7:
          txtDog7Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog7Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
        case 8:
          txtDog8Min.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          txtDog8Max.Enabled = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
          break;
      }
    }
  }
}
