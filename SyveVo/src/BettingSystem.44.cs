/*
 * Lets the user choose plugins for horse and greyhound races at five stages: pre-race selection,
 * custom processing, one-off selection, custom selection and post-select filtering. Ticking a
 * stage's check box enables its panel and fills its combo by scanning every DLL in the Plugins
 * folder for types that implement the stage's interface and match the sport and plugin kind.
 * Picking a combo entry clears the stage's stored parameter string in Criteria, then calls an
 * Initialise method that looks up the plugin by name, initialises it with the criteria title and
 * parameters, and enables its Config button if the plugin is configurable. The Config buttons
 * write the string returned by the plugin's Config() back into Criteria, and InitPlugins rebuilds
 * all ten plugin instances from the names already stored in Criteria. The rest of the code runs
 * one-off selections, decides whether races that are not selected can be hidden, and selects or
 * clears every runner at once.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Controls;
using TBE.PluginsInterface;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Rebuilds the horse pre-race combo from the plugin DLLs. The nine other Load methods
        /// follow the same steps and differ only in the combo they fill, the interface name, the
        /// sport bit and the PluginType they require.
        /// </summary>
        private void LoadHorsePreRaceSelectionPlugins()
        {
            // The list is emptied first because every tick of the stage's check box calls this
            // again; without it, each plugin would be listed once more on every reload.
            cbHorsePreRaceSelection.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbHorsePreRaceSelection.Properties.Items;
            // Every Add happens between BeginUpdate and EndUpdate, so the combo is redrawn once at
            // the end rather than once per item. The two calls have to stay paired around the
            // loop.
            items.BeginUpdate();
            // With no SearchOption argument, GetFiles searches only the top level of Plugins, so
            // DLLs in subfolders are not found. The folder is resolved from the application's
            // startup path, not the current directory. This call sits outside the try block below.
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                // Each DLL in the Plugins folder under the startup path is loaded and scanned for
                // types that implement the interface, matched by name.
                // Any exception while loading the file, listing types or creating an instance ends
                // the scan of this file only. Items already added from it stay in the list, and the
                // next file is still scanned.
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        // GetInterface with a string matches the interface by name only. A type
                        // whose interface has the same name but comes from another assembly passes
                        // this test, then fails the cast on the next line, and that ends the scan
                        // of the file.
                        if (type.GetInterface("IPreRacePluginInterface") != null)
                        {
                            // CreateInstance needs a public parameterless constructor; an abstract
                            // type, or one without such a constructor, throws and ends the scan of
                            // this file. The instance is only used to read its sport, kind and
                            // name. The list keeps the name and the file path, not the instance.
                            IPreRacePluginInterface temp = (IPreRacePluginInterface)Activator.CreateInstance(type);
                            // The sport test is a bitwise mask. A plugin whose GetSport() includes
                            // the HORSES bit passes, even if other bits are also set. The kind
                            // test uses the interface's own GetType(), which returns a PluginType
                            // and must equal PreRaceSelector exactly.
                            if (((temp.GetSport() & SportTypes.HORSES) == SportTypes.HORSES) && temp.GetType() == PluginType.PreRaceSelector)
                            {
                                // Nothing is de-duplicated. Two plugin types with the same name,
                                // in one DLL or in two, both get their own entry.
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Does nothing while no one-off plugin instance exists. Otherwise the string returned by
        /// Config() replaces the stored one-off parameters whole.
        /// </summary>
        private void btnHorseConfigOneOffSelect_Click(object sender, EventArgs e)
        {
            if (HorseOneOffSelector != null)
            {
                Criteria.Horses.OneOffSelectParams = HorseOneOffSelector.Config();
            }
        }

        /// <summary>
        /// The plugin's Config() result becomes the parameter string that is passed to Initialise
        /// the next time the horse pre-race plugin is rebuilt from Criteria.
        /// </summary>
        private void btnHorseConfigPreRaceSelect_Click(object sender, EventArgs e)
        {
            if (HorsePreRaceSelector != null)
            {
                Criteria.Horses.PreRaceSelectParams = HorsePreRaceSelector.Config();
            }
        }

        /// <summary>
        /// The parameters are cleared before initialising, so the newly chosen plugin starts with
        /// an empty string rather than settings saved for whichever plugin was chosen before.
        /// </summary>
        private void cbHorsePreRaceSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Horses.PreRaceSelectParams = String.Empty;

            InitialiseHorsePreRaceSelectionPlugin(cbHorsePreRaceSelection.Text);
        }

        /// <summary>
        /// Turns a plugin name into the HorsePreRaceSelector instance. The other Initialise methods
        /// follow the same pattern with their own field, Find method, parameter string and Config
        /// button.
        /// </summary>
        private void InitialiseHorsePreRaceSelectionPlugin(String plugin)
        {
            // A blank name drops the current instance. The Config button keeps whatever Enabled
            // state it had, and the Config click handler then does nothing because the field is
            // null.
            if (Utils.IsBlank(plugin))
            {
                HorsePreRaceSelector = null;
                return;
            }

            // If FindPreRacePlugin returns null, the field becomes null and the block below is
            // skipped, so Initialise is not called and the button state is left unchanged.
            HorsePreRaceSelector = FindPreRacePlugin(plugin);

            if (HorsePreRaceSelector != null)
            {
                // When reached from the combo handler, the parameters are the empty string just
                // set there. When reached from InitPlugins, they are the saved parameters from
                // Criteria.
                HorsePreRaceSelector.Initialise(Criteria.Title, Criteria.Horses.PreRaceSelectParams);

                // The Config button is enabled only when the plugin reports that it is
                // configurable, and disabled otherwise.
                btnHorseConfigPreRaceSelect.Enabled = HorsePreRaceSelector.IsConfigurable();
            }
        }

        /// <summary>
        /// Enables or disables the horse custom-processing panel to match the check box. Unticking
        /// only disables the panel; it leaves the combo items, the HorseCustomProcessor instance
        /// and the Criteria values as they were.
        /// </summary>
        private void chkHorseCustomProcessing_CheckedChanged(object sender, EventArgs e)
        {
            panHorseCustomProcessing.Enabled = chkHorseCustomProcessing.Checked;

            if (chkHorseCustomProcessing.Checked)
            {
                // The combo is refilled on every tick, so DLLs added to Plugins since the last
                // tick appear without restarting the application.
                LoadHorseCustomProcessingPlugins();

                // The Config button is refreshed only when the combo shows a name and an instance
                // already exists. In any other case its Enabled state is left as it was.
                if (cbHorseCustomProcessing.Text != String.Empty)
                {
                    if (HorseCustomProcessor != null)
                    {
                        btnHorseConfigCustProc.Enabled = HorseCustomProcessor.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Same scan as the pre-race loader, but it looks for IProcessingPluginInterface and keeps
        /// only plugins of kind Processor.
        /// </summary>
        private void LoadHorseCustomProcessingPlugins()
        {
            cbHorseCustomProcessing.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbHorseCustomProcessing.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("IProcessingPluginInterface") != null)
                        {
                            IProcessingPluginInterface temp = (IProcessingPluginInterface)Activator.CreateInstance(type);
                            // A processor plugin whose sport value has only the GREYHOUNDS bit set
                            // fails the HORSES mask here and appears only in the dog list.
                            if (((temp.GetSport() & SportTypes.HORSES) == SportTypes.HORSES) && temp.GetType() == PluginType.Processor)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Stores the processor's Config() result as the horse custom-processing parameters;
        /// without a current processor the click does nothing.
        /// </summary>
        private void btnHorseConfigCustomProcessing_Click(object sender, EventArgs e)
        {
            if (HorseCustomProcessor != null)
            {
                Criteria.Horses.CustomProcParams = HorseCustomProcessor.Config();
            }
        }

        /// <summary>
        /// The parameters are cleared first, so the new processor is not initialised with another
        /// plugin's settings.
        /// </summary>
        private void cbHorseCustomProcessing_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Horses.CustomProcParams = String.Empty;

            InitialiseHorseCustomProcessingPlugin(cbHorseCustomProcessing.Text);
        }

        /// <summary>
        /// Same pattern as the pre-race initialiser, using FindProcessingPlugin and the
        /// custom-processing parameters and button.
        /// </summary>
        private void InitialiseHorseCustomProcessingPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                HorseCustomProcessor = null;
                return;
            }

            HorseCustomProcessor = FindProcessingPlugin(plugin);

            if (HorseCustomProcessor != null)
            {
                HorseCustomProcessor.Initialise(Criteria.Title, Criteria.Horses.CustomProcParams);

                btnHorseConfigCustProc.Enabled = HorseCustomProcessor.IsConfigurable();
            }
        }

        /// <summary>
        /// Greyhound version of the pre-race loader, masking with GREYHOUNDS instead of HORSES.
        /// </summary>
        private void LoadDogPreRaceSelectionPlugins()
        {
            cbDogPreRaceSelection.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbDogPreRaceSelection.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("IPreRacePluginInterface") != null)
                        {
                            IPreRacePluginInterface temp = (IPreRacePluginInterface)Activator.CreateInstance(type);
                            // A plugin whose sport value has both the HORSES and GREYHOUNDS bits
                            // passes both the horse and the dog masks, so it appears in both
                            // pre-race combos.
                            if (((temp.GetSport() & SportTypes.GREYHOUNDS) == SportTypes.GREYHOUNDS) && temp.GetType() == PluginType.PreRaceSelector)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// The dog pre-race parameters are cleared before the new selection is initialised, just as
        /// on the horse side.
        /// </summary>
        private void cbDogPreRaceSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Dogs.PreRaceSelectParams = String.Empty;

            InitialiseDogPreRaceSelectionPlugin(cbDogPreRaceSelection.Text);
        }

        /// <summary>
        /// Builds DogPreRaceSelector by name. Horse and dog pre-race both use FindPreRacePlugin;
        /// the dog side keeps its result in its own field and initialises it with the dog
        /// parameters.
        /// </summary>
        private void InitialiseDogPreRaceSelectionPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                DogPreRaceSelector = null;
                return;
            }

            DogPreRaceSelector = FindPreRacePlugin(plugin);

            if (DogPreRaceSelector != null)
            {
                DogPreRaceSelector.Initialise(Criteria.Title, Criteria.Dogs.PreRaceSelectParams);

                btnDogConfigPreRaceSelect.Enabled = DogPreRaceSelector.IsConfigurable();
            }
        }

        /// <summary>
        /// Does nothing without a dog one-off instance. Otherwise the plugin's Config() result
        /// replaces the stored dog one-off parameters.
        /// </summary>
        private void btnDogConfigOneOffSelect_Click(object sender, EventArgs e)
        {
            if (DogOneOffSelector != null)
            {
                Criteria.Dogs.OneOffSelectParams = DogOneOffSelector.Config();
            }
        }

        /// <summary>
        /// Stores the dog pre-race plugin's Config() result in the dog criteria.
        /// </summary>
        private void btnDogConfigPreRaceSelect_Click(object sender, EventArgs e)
        {
            if (DogPreRaceSelector != null)
            {
                Criteria.Dogs.PreRaceSelectParams = DogPreRaceSelector.Config();
            }
        }

        /// <summary>
        /// Rebuilds all ten plugin instances, five stages for horses then five for dogs, from the
        /// plugin names saved in Criteria.
        /// </summary>
        private void InitPlugins()
        {
            // The combo handlers are bypassed here, so no parameter string is cleared and each
            // plugin is initialised with its saved settings. A blank saved name sets that stage's
            // field to null.
            InitialiseHorseCustomProcessingPlugin(Criteria.Horses.CustomProcPlugin);
            InitialiseHorseCustomSelectionPlugin(Criteria.Horses.CustomSelectPlugin);
            InitialiseHorseOneOffSelectionPlugin(Criteria.Horses.OneOffSelectPlugin);
            InitialiseHorsePostSelectFilteringPlugin(Criteria.Horses.PostSelectFilterPlugin);
            InitialiseHorsePreRaceSelectionPlugin(Criteria.Horses.PreRaceSelectPlugin);
            InitialiseDogCustomProcessingPlugin(Criteria.Dogs.CustomProcPlugin);
            InitialiseDogCustomSelectionPlugin(Criteria.Dogs.CustomSelectPlugin);
            InitialiseDogOneOffSelectionPlugin(Criteria.Dogs.OneOffSelectPlugin);
            InitialiseDogPostSelectFilteringPlugin(Criteria.Dogs.PostSelectFilterPlugin);
            InitialiseDogPreRaceSelectionPlugin(Criteria.Dogs.PreRaceSelectPlugin);
        }

        /// <summary>
        /// Greyhound custom-processing loader: interface IProcessingPluginInterface, GREYHOUNDS
        /// bit, kind Processor.
        /// </summary>
        private void LoadDogCustomProcessingPlugins()
        {
            cbDogCustomProcessing.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbDogCustomProcessing.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("IProcessingPluginInterface") != null)
                        {
                            IProcessingPluginInterface temp = (IProcessingPluginInterface)Activator.CreateInstance(type);
                            // Both tests must hold: the GREYHOUNDS bit must be set and the kind
                            // must be Processor.
                            if (((temp.GetSport() & SportTypes.GREYHOUNDS) == SportTypes.GREYHOUNDS) && temp.GetType() == PluginType.Processor)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Clears the dog custom-processing parameters, then initialises the processor named in the
        /// combo.
        /// </summary>
        private void cbDogCustomProcessing_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Dogs.CustomProcParams = String.Empty;

            InitialiseDogCustomProcessingPlugin(cbDogCustomProcessing.Text);
        }

        /// <summary>
        /// Builds DogCustomProcessor through FindProcessingPlugin. A blank name or a failed lookup
        /// leaves the field null and the Config button unchanged.
        /// </summary>
        private void InitialiseDogCustomProcessingPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                DogCustomProcessor = null;
                return;
            }

            DogCustomProcessor = FindProcessingPlugin(plugin);

            if (DogCustomProcessor != null)
            {
                DogCustomProcessor.Initialise(Criteria.Title, Criteria.Dogs.CustomProcParams);

                btnDogConfigCustProc.Enabled = DogCustomProcessor.IsConfigurable();
            }
        }

        /// <summary>
        /// Writes the dog processor's Config() result into the dog criteria; does nothing when no
        /// processor exists.
        /// </summary>
        private void btnDogConfigCustProc_Click(object sender, EventArgs e)
        {
            if (DogCustomProcessor != null)
            {
                Criteria.Dogs.CustomProcParams = DogCustomProcessor.Config();
            }
        }

        /// <summary>
        /// Enables the dog pre-race panel to match the check box and, when it is ticked, reloads
        /// the plugin list. The Config button is refreshed only when a name is shown and an
        /// instance exists.
        /// </summary>
        private void chkDogPreRaceSelection_CheckedChanged(object sender, EventArgs e)
        {
            panDogPreRaceSelection.Enabled = chkDogPreRaceSelection.Checked;

            if (chkDogPreRaceSelection.Checked)
            {
                LoadDogPreRaceSelectionPlugins();

                if (cbDogPreRaceSelection.Text != String.Empty)
                {
                    if (DogPreRaceSelector != null)
                    {
                        btnDogConfigPreRaceSelect.Enabled = DogPreRaceSelector.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Same check-box pattern for dog custom processing. Unticking leaves DogCustomProcessor
        /// and its parameters in place.
        /// </summary>
        private void chkDogCustomProcessing_CheckedChanged(object sender, EventArgs e)
        {
            panDogCustomProcessing.Enabled = chkDogCustomProcessing.Checked;

            if (chkDogCustomProcessing.Checked)
            {
                LoadDogCustomProcessingPlugins();

                if (cbDogCustomProcessing.Text != String.Empty)
                {
                    if (DogCustomProcessor != null)
                    {
                        btnDogConfigCustProc.Enabled = DogCustomProcessor.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Same check-box pattern for horse one-off selection. The list is reloaded on each tick.
        /// </summary>
        private void chkHorseOneOffSelection_CheckedChanged(object sender, EventArgs e)
        {
            panHorseOneOffSelection.Enabled = chkHorseOneOffSelection.Checked;

            if (chkHorseOneOffSelection.Checked)
            {
                LoadHorseOneOffSelectionPlugins();

                if (cbHorseOneOffSelection.Text != String.Empty)
                {
                    if (HorseOneOffSelector != null)
                    {
                        btnHorseConfigOneOffSelect.Enabled = HorseOneOffSelector.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// One-off loader for horses: interface IOneOffPluginInterface, HORSES bit, kind
        /// OneOffSelector.
        /// </summary>
        private void LoadHorseOneOffSelectionPlugins()
        {
            cbHorseOneOffSelection.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbHorseOneOffSelection.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                        Assembly ass = Assembly.LoadFile(file);
                        foreach (Type type in ass.GetTypes())
                        {
                            if (type.GetInterface("IOneOffPluginInterface") != null)
                            {
                                IOneOffPluginInterface temp = (IOneOffPluginInterface)Activator.CreateInstance(type);
                                // A one-off plugin must have the HORSES bit set and report the
                                // kind OneOffSelector; either test failing leaves it out of the
                                // list.
                                if (((temp.GetSport() & SportTypes.HORSES) == SportTypes.HORSES) && temp.GetType() == PluginType.OneOffSelector)
                                {
                                    items.Add(new PluginInfo(temp.GetName(), file));
                                }
                            }
                        }
                }
                catch
                {

                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Dog one-off check box: toggles the panel, reloads the list on tick, and refreshes the
        /// Config button only when a name is shown and an instance exists.
        /// </summary>
        private void chkDogOneOffSelection_CheckedChanged(object sender, EventArgs e)
        {
            panDogOneOffSelection.Enabled = chkDogOneOffSelection.Checked;

            if (chkDogOneOffSelection.Checked)
            {
                LoadDogOneOffSelectionPlugins();

                if (cbDogOneOffSelection.Text != String.Empty)
                {
                    if (DogOneOffSelector != null)
                    {
                        btnDogConfigOneOffSelect.Enabled = DogOneOffSelector.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// One-off loader for greyhounds, the same as the horse version apart from the GREYHOUNDS
        /// mask.
        /// </summary>
        private void LoadDogOneOffSelectionPlugins()
        {
            cbDogOneOffSelection.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbDogOneOffSelection.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("IOneOffPluginInterface") != null)
                        {
                            IOneOffPluginInterface temp = (IOneOffPluginInterface)Activator.CreateInstance(type);
                            if (((temp.GetSport() & SportTypes.GREYHOUNDS) == SportTypes.GREYHOUNDS) && temp.GetType() == PluginType.OneOffSelector)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Custom-selection loader for horses: interface ICustomSelectPluginInterface, kind
        /// CustomSelector.
        /// </summary>
        private void LoadHorseCustomSelectionPlugins()
        {
            cbHorseCustomSelection.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbHorseCustomSelection.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("ICustomSelectPluginInterface") != null)
                        {
                            ICustomSelectPluginInterface temp = (ICustomSelectPluginInterface)Activator.CreateInstance(type);
                            if (((temp.GetSport() & SportTypes.HORSES) == SportTypes.HORSES) && temp.GetType() == PluginType.CustomSelector)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Custom-selection loader for greyhounds, using the GREYHOUNDS mask.
        /// </summary>
        private void LoadDogCustomSelectionPlugins()
        {
            cbDogCustomSelection.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbDogCustomSelection.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("ICustomSelectPluginInterface") != null)
                        {
                            ICustomSelectPluginInterface temp = (ICustomSelectPluginInterface)Activator.CreateInstance(type);
                            if (((temp.GetSport() & SportTypes.GREYHOUNDS) == SportTypes.GREYHOUNDS) && temp.GetType() == PluginType.CustomSelector)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Post-select filter loader for horses: interface IPostSelectPluginInterface, kind
        /// PostSelectFilter.
        /// </summary>
        private void LoadHorsePostSelectFilteringPlugins()
        {
            cbHorsePostSelectFiltering.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbHorsePostSelectFiltering.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("IPostSelectPluginInterface") != null)
                        {
                            IPostSelectPluginInterface temp = (IPostSelectPluginInterface)Activator.CreateInstance(type);
                            if (((temp.GetSport() & SportTypes.HORSES) == SportTypes.HORSES) && temp.GetType() == PluginType.PostSelectFilter)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Post-select filter loader for greyhounds, using the GREYHOUNDS mask.
        /// </summary>
        private void LoadDogPostSelectFilteringPlugins()
        {
            cbDogPostSelectFiltering.Properties.Items.Clear();

            DevExpress.XtraEditors.Controls.ComboBoxItemCollection items = cbDogPostSelectFiltering.Properties.Items;
            items.BeginUpdate();
            var files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Plugins"), "*.dll");
            foreach (String file in files)
            {
                try
                {
                    Assembly ass = Assembly.LoadFile(file);
                    foreach (Type type in ass.GetTypes())
                    {
                        if (type.GetInterface("IPostSelectPluginInterface") != null)
                        {
                            IPostSelectPluginInterface temp = (IPostSelectPluginInterface)Activator.CreateInstance(type);
                            if (((temp.GetSport() & SportTypes.GREYHOUNDS) == SportTypes.GREYHOUNDS) && temp.GetType() == PluginType.PostSelectFilter)
                            {
                                items.Add(new PluginInfo(temp.GetName(), file));
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            items.EndUpdate();
        }

        /// <summary>
        /// Clears the dog custom-selection parameters before initialising the newly chosen
        /// selector.
        /// </summary>
        private void cbDogCustomSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Dogs.CustomSelectParams = String.Empty;

            InitialiseDogCustomSelectionPlugin(cbDogCustomSelection.Text);
        }

        /// <summary>
        /// Builds DogCustomSelector through FindCustomSelectPlugin and sets the dog
        /// custom-selection Config button from IsConfigurable().
        /// </summary>
        private void InitialiseDogCustomSelectionPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                DogCustomSelector = null;
                return;
            }

            DogCustomSelector = FindCustomSelectPlugin(plugin);

            if (DogCustomSelector != null)
            {
                DogCustomSelector.Initialise(Criteria.Title, Criteria.Dogs.CustomSelectParams);

                btnDogConfigCustSel.Enabled = DogCustomSelector.IsConfigurable();
            }
        }

        /// <summary>
        /// Clears the horse one-off parameters, then initialises the newly chosen one-off plugin
        /// with that empty string.
        /// </summary>
        private void cbHorseOneOffSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Horses.OneOffSelectParams = String.Empty;

            InitialiseHorseOneOffSelectionPlugin(cbHorseOneOffSelection.Text);
        }

        /// <summary>
        /// Builds HorseOneOffSelector through FindOneOffPlugin. btnHorseGetOneOffSelect_Click later
        /// reads this instance.
        /// </summary>
        private void InitialiseHorseOneOffSelectionPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                HorseOneOffSelector = null;
                return;
            }

            HorseOneOffSelector = FindOneOffPlugin(plugin);

            if (HorseOneOffSelector != null)
            {
                HorseOneOffSelector.Initialise(Criteria.Title, Criteria.Horses.OneOffSelectParams);

                btnHorseConfigOneOffSelect.Enabled = HorseOneOffSelector.IsConfigurable();
            }
        }

        /// <summary>
        /// Clears the dog one-off parameters before initialising the newly chosen plugin.
        /// </summary>
        private void cbDogOneOffSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Dogs.OneOffSelectParams = String.Empty;

            InitialiseDogOneOffSelectionPlugin(cbDogOneOffSelection.Text);
        }

        /// <summary>
        /// Builds DogOneOffSelector through FindOneOffPlugin; btnDogGetOneOffSelect_Click uses this
        /// instance.
        /// </summary>
        private void InitialiseDogOneOffSelectionPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                DogOneOffSelector = null;
                return;
            }

            DogOneOffSelector = FindOneOffPlugin(plugin);

            if (DogOneOffSelector != null)
            {
                DogOneOffSelector.Initialise(Criteria.Title, Criteria.Dogs.OneOffSelectParams);

                btnDogConfigOneOffSelect.Enabled = DogOneOffSelector.IsConfigurable();
            }
        }

        /// <summary>
        /// Writes the dog custom selector's Config() result into the dog criteria; does nothing
        /// when no selector exists.
        /// </summary>
        private void btnDogConfigCustSel_Click(object sender, EventArgs e)
        {
            if (DogCustomSelector != null)
            {
                Criteria.Dogs.CustomSelectParams = DogCustomSelector.Config();
            }
        }

        /// <summary>
        /// Writes the horse custom selector's Config() result into the horse criteria.
        /// </summary>
        private void btnHorseConfigCustSel_Click(object sender, EventArgs e)
        {
            if (HorseCustomSelector != null)
            {
                Criteria.Horses.CustomSelectParams = HorseCustomSelector.Config();
            }
        }

        /// <summary>
        /// Writes the horse post-select filter's Config() result into the horse criteria.
        /// </summary>
        private void btnHorseConfigPostSelectFiltering_Click(object sender, EventArgs e)
        {
            if (HorsePostSelectFilter != null)
            {
                Criteria.Horses.PostSelectFilterParams = HorsePostSelectFilter.Config();
            }
        }

        /// <summary>
        /// Clears the horse custom-selection parameters, then initialises the newly chosen
        /// selector.
        /// </summary>
        private void cbHorseCustomSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Horses.CustomSelectParams = String.Empty;

            InitialiseHorseCustomSelectionPlugin(cbHorseCustomSelection.Text);
        }

        /// <summary>
        /// Builds HorseCustomSelector through FindCustomSelectPlugin and sets its Config button
        /// from IsConfigurable().
        /// </summary>
        private void InitialiseHorseCustomSelectionPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                HorseCustomSelector = null;
                return;
            }

            HorseCustomSelector = FindCustomSelectPlugin(plugin);

            if (HorseCustomSelector != null)
            {
                HorseCustomSelector.Initialise(Criteria.Title, Criteria.Horses.CustomSelectParams);

                btnHorseConfigCustSel.Enabled = HorseCustomSelector.IsConfigurable();
            }
        }

        /// <summary>
        /// Clears the horse post-select filter parameters before the new filter is initialised.
        /// </summary>
        private void cbHorsePostSelectFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Horses.PostSelectFilterParams = String.Empty;

            InitialiseHorsePostSelectFilteringPlugin(cbHorsePostSelectFiltering.Text);
        }

        /// <summary>
        /// Builds HorsePostSelectFilter through FindPostSelectPlugin. A blank name or a failed
        /// lookup leaves it null.
        /// </summary>
        private void InitialiseHorsePostSelectFilteringPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                HorsePostSelectFilter = null;
                return;
            }

            HorsePostSelectFilter = FindPostSelectPlugin(plugin);

            if (HorsePostSelectFilter != null)
            {
                HorsePostSelectFilter.Initialise(Criteria.Title, Criteria.Horses.PostSelectFilterParams);

                btnHorseConfigPostSelectFiltering.Enabled = HorsePostSelectFilter.IsConfigurable();
            }
        }

        /// <summary>
        /// Dog custom-selection check box: toggles the panel and reloads the list when ticked.
        /// </summary>
        private void chkDogCustomSelection_CheckedChanged(object sender, EventArgs e)
        {
            panDogCustomSelection.Enabled = chkDogCustomSelection.Checked;

            if (chkDogCustomSelection.Checked)
            {
                LoadDogCustomSelectionPlugins();

                if (cbDogCustomSelection.Text != String.Empty)
                {
                    if (DogCustomSelector != null)
                    {
                        btnDogConfigCustSel.Enabled = DogCustomSelector.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Horse custom-selection check box: toggles the panel and reloads the list when ticked.
        /// </summary>
        private void chkHorseCustomSelection_CheckedChanged(object sender, EventArgs e)
        {
            panHorseCustomSelection.Enabled = chkHorseCustomSelection.Checked;

            if (chkHorseCustomSelection.Checked)
            {
                LoadHorseCustomSelectionPlugins();

                if (cbHorseCustomSelection.Text != String.Empty)
                {
                    if (HorseCustomSelector != null)
                    {
                        btnHorseConfigCustSel.Enabled = HorseCustomSelector.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Horse post-select filtering check box: toggles the panel and reloads the list when
        /// ticked.
        /// </summary>
        private void chkHorsePostSelectFiltering_CheckedChanged(object sender, EventArgs e)
        {
            panHorsePostSelectFiltering.Enabled = chkHorsePostSelectFiltering.Checked;

            if (chkHorsePostSelectFiltering.Checked)
            {
                LoadHorsePostSelectFilteringPlugins();

                if (cbHorsePostSelectFiltering.Text != String.Empty)
                {
                    if (HorsePostSelectFilter != null)
                    {
                        btnHorseConfigPostSelectFiltering.Enabled = HorsePostSelectFilter.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the dog post-select filter's Config() result into the dog criteria.
        /// </summary>
        private void btnDogConfigPostSelectionFiltering_Click(object sender, EventArgs e)
        {
            if (DogPostSelectFilter != null)
            {
                Criteria.Dogs.PostSelectFilterParams = DogPostSelectFilter.Config();
            }
        }

        /// <summary>
        /// Clears the dog post-select filter parameters, then initialises the filter named in the
        /// combo.
        /// </summary>
        private void cbDogPostSelectFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            Criteria.Dogs.PostSelectFilterParams = String.Empty;

            InitialiseDogPostSelectFilteringPlugin(cbDogPostSelectFiltering.Text);
        }

        /// <summary>
        /// Builds DogPostSelectFilter through FindPostSelectPlugin, the same lookup the horse
        /// filter uses.
        /// </summary>
        private void InitialiseDogPostSelectFilteringPlugin(String plugin)
        {
            if (Utils.IsBlank(plugin))
            {
                DogPostSelectFilter = null;
                return;
            }

            DogPostSelectFilter = FindPostSelectPlugin(plugin);

            if (DogPostSelectFilter != null)
            {
                DogPostSelectFilter.Initialise(Criteria.Title, Criteria.Dogs.PostSelectFilterParams);

                btnDogConfigPostSelectFiltering.Enabled = DogPostSelectFilter.IsConfigurable();
            }
        }

        /// <summary>
        /// Dog post-select filtering check box: toggles the panel and reloads the list when ticked.
        /// </summary>
        private void chkDogPostSelectFiltering_CheckedChanged(object sender, EventArgs e)
        {
            panDogPostSelectFiltering.Enabled = chkDogPostSelectFiltering.Checked;

            if (chkDogPostSelectFiltering.Checked)
            {
                LoadDogPostSelectFilteringPlugins();

                if (cbDogPostSelectFiltering.Text != String.Empty)
                {
                    if (DogPostSelectFilter != null)
                    {
                        btnDogConfigPostSelectFiltering.Enabled = DogPostSelectFilter.IsConfigurable();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the horse one-off selection and records whether it completed.
        /// CanHideNonSelectedRaces reads that flag.
        /// </summary>
        private void btnHorseGetOneOffSelect_Click(object sender, EventArgs e)
        {
            String reason = String.Empty;

            // Runs only when no instance exists or the instance's name equals the combo text. If
            // the combo shows a different name than the live instance, the click does nothing and
            // the completion flag keeps its old value.
            if (HorseOneOffSelector == null || HorseOneOffSelector.GetName() == cbHorseOneOffSelection.Text)
            {
                // The reason text returned through the out parameter is not used here; only the
                // Boolean result is stored.
                HorseOneOffSelectionComplete = GetOneOffSelections(HorseOneOffSelector, cbHorseOneOffSelection.Text, Criteria.Horses.OneOffSelectParams, out reason);
            }
        }

        /// <summary>
        /// Dog counterpart: it updates DogOneOffSelectionComplete under the same name-match guard.
        /// </summary>
        private void btnDogGetOneOffSelect_Click(object sender, EventArgs e)
        {
            String reason = String.Empty;

            // The call proceeds when no dog instance exists or when its name matches the combo
            // text; otherwise the flag is left unchanged.
            if (DogOneOffSelector == null || DogOneOffSelector.GetName() == cbDogOneOffSelection.Text)
            {
                DogOneOffSelectionComplete = GetOneOffSelections(DogOneOffSelector, cbDogOneOffSelection.Text, Criteria.Dogs.OneOffSelectParams, out reason);
            }
        }

        /// <summary>
        /// Returns true when at least one race is marked Included. A null or empty race list gives
        /// false.
        /// </summary>
        private Boolean AreAnyRacesSelected()
        {
            if (Races == null || Races.Count == 0)
            {
                return(false);
            }

            Boolean found = false;

            // The found flag ends the loop at the first included race. For example, if races 0, 1
            // and 2 are excluded, included and excluded, the loop stops after checking race 1.
            for (int i = 0; !found && i < Races.Count; i++)
            {
                if (Races[i].Included)
                {
                    found = true;
                }
            }

            return(found);
        }

        /// <summary>
        /// Decides whether races that are not selected may be hidden. Horses (or dogs) with one-off
        /// selection ticked must have a completed one-off run, and at least one race must be
        /// included.
        /// </summary>
        private Boolean CanHideNonSelectedRaces()
        {
            // Example: horses and horse one-off selection are ticked, HorseOneOffSelectionComplete
            // is false, and two races are included. Result becomes false, so false is returned
            // even though races exist.
            Boolean Result = true;

            if (chkHorses.Checked && chkHorseOneOffSelection.Checked)
            {
                // if there are no horse one-off selections then I will need to select them manually
                if (!HorseOneOffSelectionComplete)
                {
                    Result = false;
                }
            }

            if (chkDogs.Checked && chkDogOneOffSelection.Checked)
            {
                // if there are no dog one-off selections then I will need to select them manually
                if (!DogOneOffSelectionComplete)
                {
                    Result = false;
                }
            }

            // This test is applied last, so even when every one-off run has completed, false is
            // returned if no race is included.
            if (!AreAnyRacesSelected())
            {
                // no races found from the one-off selections process
                return(false);
            }

            return Result;
        }

        /// <summary>
        /// The ranking box follows the check box only when the horse selection type is at index 1.
        /// At any other index, the box keeps the state it had.
        /// </summary>
        private void chkHorseAllRunners_CheckedChanged(object sender, EventArgs e)
        {
            if (rgHorseSelectionType.SelectedIndex == 1)
            {
                // The new state is read from the sender cast to CheckEdit, so this handler expects
                // a CheckEdit as its sender.
                txtHorseAllowableRanking.Enabled = ((CheckEdit)sender).Checked;
            }

            // The favourite-selection panel is disabled while all runners are to be used, and
            // enabled again when that box is cleared.
            panFavSelection.Enabled = !chkHorseAllRunners.Checked;
        }

        /// <summary>
        /// Selects every runner in every race when chkAutoSelectRunners is ticked, and clears them
        /// all when it is not. The grids are refreshed afterwards.
        /// </summary>
        private void btnAutoSelectRunnersNow_Click(object sender, EventArgs e)
        {
            if (Races != null)
            {
                for (int i = 0; i < Races.Count; i++)
                {
                    // A race whose Runners list is null is skipped entirely, so its
                    // SelectedRunners and Included values stay as they were.
                    if (Races[i].Runners != null)
                    {
                        // A null SelectedRunners is given an empty list before the Clear below, so
                        // that call always has a list to work on.
                        if (Races[i].SelectedRunners == null)
                        {
                            Races[i].SelectedRunners = new List<long>();
                        }

                        // Previous selections are wiped and the race is excluded before the loop,
                        // so the outcome depends only on the check box and not on earlier state.
                        Races[i].SelectedRunners.Clear();
                        Races[i].Included = false;

                        for (int j = 0; j < Races[i].Runners.Count; j++)
                        {
                            Races[i].Runners[j].Selected = chkAutoSelectRunners.Checked;

                            // A race is included only when at least one runner is added. With the
                            // box ticked, a race with three runners ends with three SelectionIDs
                            // and Included true, while a race with zero runners stays excluded.
                            if (chkAutoSelectRunners.Checked)
                            {
                                Races[i].SelectedRunners.Add(Races[i].Runners[j].SelectionID);
                                Races[i].Included = true;
                            }
                        }
                    }
                }
                
                // Both grids are refreshed because the runner Selected flags and the race Included
                // flags have both changed.
                gvRunners.RefreshData();
                gvRaces.RefreshData();
            }
        }
    }
}
