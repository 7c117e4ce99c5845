using System;
using System.Collections.Generic;
using MIVEFEN.Data;

namespace TBE.PluginsInterface
{
    /// <summary>
    /// Plug-in type numbers, as GetType() returns them. The host compares them as ints.
    /// One-off selectors never set a type, so theirs is 0.
    /// </summary>
    public static class PluginType
    {
        public const int OneOffSelector = 0;
        public const int PreRaceSelector = 1;
        public const int Processor = 2;
        public const int PostSelectFilter = 3;
        public const int CustomSelector = 4;
    }

    /// <summary>
    /// Sport bit flags, as GetSport() returns them: 3 means horses and greyhounds.
    /// </summary>
    public static class SportTypes
    {
        public const int HORSES = 1;
        public const int GREYHOUNDS = 2;
    }

    /// <summary>
    /// Members every plug-in has. The host loads a plug-in by one of the interface names below,
    /// creates it with its parameterless constructor and calls these through the interface.
    /// </summary>
    public interface IPluginInterface
    {
        string GetName();
        int GetSport();
        /// <summary>The plug-in type (PluginType); on an interface-typed variable this is called, not Object.GetType.</summary>
        int GetType();
        bool IsInitialised();
        bool Initialise(string sTabName, string sParameters);
        bool IsConfigurable();
        /// <summary>Shows the plug-in's dialog and returns the encoded parameters the host stores.</summary>
        string Config();
        string GetConfigDetails();
    }

    /// <summary>Selects runners for the whole day at once.</summary>
    public interface IOneOffPluginInterface : IPluginInterface
    {
        List<SelectionFileEntry> GetSelections(int fieldSeparator, string decimalSeparator, bool mustRun, bool excludeWin, bool excludePlace, out string errorMsg);
    }

    /// <summary>Selects runners for one race shortly before it starts.</summary>
    public interface IPreRacePluginInterface : IPluginInterface
    {
        List<SelectionFileEntry> GetSelections(DateTime ukStartTime, string sCourse, int fieldSeparator, string decimalSeparator, out string errorMsg);
    }

    /// <summary>Decides for each runner whether it may be selected.</summary>
    public interface IProcessingPluginInterface : IPluginInterface
    {
        bool IsSelection(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, MonitoredRunners theRunner, TBECalculationData calculations);
        bool RequiresAssocRaceInfo();
        bool RequiresBSPOnBothMarkets(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails);
    }

    /// <summary>
    /// Makes the back and lay selections of a race itself. Selections are '|'-separated
    /// entries "id" or "id_suffix".
    /// </summary>
    public interface ICustomSelectPluginInterface : IPluginInterface
    {
        void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, List<RaceResult> RaceResults, ref string backSelections, ref string laySelections, out string errorMsg);
    }

    /// <summary>Filters the back and lay selections the host has made for a race.</summary>
    public interface IPostSelectPluginInterface : IPluginInterface
    {
        void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, ref string backSelections, ref string laySelections, out string errorMsg);
    }
}
