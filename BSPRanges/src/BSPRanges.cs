using System;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace BSPRanges
{
    /// <summary>
    /// Processing plug-in that passes a runner only when the favourite rank it holds (1st to 10th)
    /// is switched on and its BSP odds lie within that rank's minimum and maximum.
    /// </summary>
    public class BSPRanges : IProcessingPluginInterface
    {
        private string _pluginName = "BSPRanges";
        private int _sport = 3;
        private int _pluginType = 2;
        private bool _configurable = true;
        private string _pluginParams = string.Empty;
        private bool _initialised;
        private string _tabName;

        // Index 0 is the favourite, index 9 the 10th favourite.
        private bool[] _favOn = new bool[10];
        private double[] _favMin = { 1.01, 1.01, 1.01, 1.01, 1.01, 1.01, 1.01, 1.01, 1.01, 1.01 };
        private double[] _favMax = { 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000 };

        #region Interface members
        public string GetName()
        {
            return _pluginName;
        }

        public int GetSport()
        {
            return _sport;
        }

        public int GetType()
        {
            return _pluginType;
        }

        public bool IsInitialised()
        {
            return _initialised;
        }

        public bool Initialise(string sTabName, string sParameters)
        {
            _initialised = false;
            _tabName = sTabName;
            _pluginParams = sParameters;
            // The dialog's layout: 30 fields, three per favourite (flag, min, max). Any other
            // count leaves the ranges unchanged. Unreadable values fall back as the dialog's do.
            var sValues = Utils.EDCode(sParameters, false).Split('|');

            if (sValues.Length == 30)
            {
                for (int i = 0; i < 10; i++)
                {
                    _favOn[i] = Utils.GetBoolean(sValues[3 * i].Trim(), false);
                    _favMin[i] = Utils.GetDouble(sValues[3 * i + 1].Trim(), 1.01);
                    _favMax[i] = Utils.GetDouble(sValues[3 * i + 2].Trim(), 1000);
                }
                _initialised = true;
            }

            return _initialised;
        }

        public bool IsConfigurable()
        {
            return _configurable;
        }

        public string Config()
        {
            // The dialog reads its 30 fields back from PluginParams when it loads.
            var configForm = new BSPRangesConfig
            {
                TabName = _tabName,
                PluginParams = SaveConfig()
            };

            if (configForm.ShowDialog() == DialogResult.OK)
            {
                _favOn = new bool[] { configForm.Fav1, configForm.Fav2, configForm.Fav3, configForm.Fav4, configForm.Fav5,
                                      configForm.Fav6, configForm.Fav7, configForm.Fav8, configForm.Fav9, configForm.Fav10 };
                _favMin = new double[] { configForm.Fav1Min, configForm.Fav2Min, configForm.Fav3Min, configForm.Fav4Min, configForm.Fav5Min,
                                         configForm.Fav6Min, configForm.Fav7Min, configForm.Fav8Min, configForm.Fav9Min, configForm.Fav10Min };
                _favMax = new double[] { configForm.Fav1Max, configForm.Fav2Max, configForm.Fav3Max, configForm.Fav4Max, configForm.Fav5Max,
                                         configForm.Fav6Max, configForm.Fav7Max, configForm.Fav8Max, configForm.Fav9Max, configForm.Fav10Max };

                // On Cancel the previous encoded string is returned unchanged.
                _pluginParams = SaveConfig();
                _initialised = true;
            }
            configForm.Dispose();
            return _pluginParams;
        }

        public string GetConfigDetails()
        {
            _pluginParams = SaveConfig();
            return _pluginParams;
        }

        public bool IsSelection(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, MonitoredRunners theRunner, TBECalculationData calculations)
        {
            int rank = theRunner.CurrentRank;
            if (rank < 1 || rank > 10 || !_favOn[rank - 1])
            {
                theRunner.Commentary = string.Format("{0} - favourite rank {1} not selected", theRunner.Name, rank);
                return false;
            }

            // As in BSPAndMarketOdds: actual BSP once in play, projected BSP otherwise, from the
            // win arrays on both markets.
            bool useInPlayBetCriteria = (systemRaceDetails.Sport == 2) ? Criteria.Dogs.AllowInPlayBets : Criteria.Horses.AllowInPlayBets;
            double dBSPOdds = useInPlayBetCriteria ? calculations.dActualBSPWinOdds[calculations.nRunner]
                                                   : calculations.dProjBSPWinOdds[calculations.nRunner];

            bool bSelected = dBSPOdds >= _favMin[rank - 1] && dBSPOdds <= _favMax[rank - 1];
            theRunner.Commentary = string.Format("{0} - BSP {1:F2} {2} range {3:F2}-{4:F2} of favourite rank {5}", theRunner.Name, dBSPOdds,
                                                 bSelected ? "within" : "outside", _favMin[rank - 1], _favMax[rank - 1], rank);
            return bSelected;
        }

        public bool RequiresAssocRaceInfo()
        {
            return true;
        }

        public bool RequiresBSPOnBothMarkets(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails)
        {
            return false;
        }
        #endregion

        private string SaveConfig()
        {
            // Field order must match the dialog's LoadConfig: flag, min, max for each favourite.
            string[] sFields = new string[30];
            for (int i = 0; i < 10; i++)
            {
                sFields[3 * i] = _favOn[i].ToString();
                sFields[3 * i + 1] = _favMin[i].ToString();
                sFields[3 * i + 2] = _favMax[i].ToString();
            }

            return Utils.EDCode(string.Join("|", sFields), true);
        }
    }
}
