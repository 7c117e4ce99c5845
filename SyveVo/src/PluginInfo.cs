/*
 * Small data holders. A plugin entry shows its display name when converted to text. Two
 * event-argument classes carry linked systems and an action code, or horse-info loading flags. A
 * serializable container holds a version with manual bet criteria and parameters.
 */
using System;
using System.Collections.Generic;

namespace SyveVo
{
    public class PluginInfo
    {
        private string DisplayName;
        private string AssemblyPath;

        public PluginInfo(string sPluginName, string sPath)
        {
            this.DisplayName = sPluginName;
            this.AssemblyPath = sPath;
        }

        #region ToString - custom implementation

        /// <summary>
        /// We need to override the current implementation of ToString displaying instead a more descriptive
        /// of PluginInfo object.
        /// </summary>
        public override string ToString()
        {
            // List-style controls such as a ComboBox display an item's ToString(), so a plugin
            // entry appears under its DisplayName. A null name gives a null result.
            return this.DisplayName;
        }
        #endregion
    }

    public class EndCycleEventArgs : System.EventArgs
    {
        public List<int> LinkedSystems { get; set; }
        public int Action { get; set; }
    }

    public class LoadHorseInfoEventArgs : System.EventArgs
    {
        public LoadHorseInfoEventArgs(bool bShowWaitCursor, bool bFromFile)
        {
            this.ShowWaitCursor = bShowWaitCursor;
            this.FromFile = bFromFile;
        }

// ReSharper disable once InconsistentNaming

// ReSharper disable once InconsistentNaming
        public bool ShowWaitCursor { get; set; }
        public bool FromFile { get; set; }
    }

    /// <summary>
    /// Serializable matters to runtime binary serialization. The implicit public parameterless
    /// constructor and public read/write properties are also what XmlSerializer needs.
    /// </summary>
    [Serializable]
    public class ExtendedSettings
    {
        public string Version { get; set; }
        public MIVEFEN.Data.BetCriteria ManualBetCriteria { get; set; }
        public MIVEFEN.Data.BetParameters ManualBetParams { get; set; }
    }
}
