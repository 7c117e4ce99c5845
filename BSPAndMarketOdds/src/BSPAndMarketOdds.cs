/*
 * Filters runners for the host by checking a runner's BSP odds and its market odds against
 * configurable min/max bounds. The bounds are stored as a pipe-separated string passed through
 * Utils.EDCode. Initialise restores the settings from the saved string, Config lets the user edit
 * them through BSPAndMarketOddsConfig and re-serialises them with SaveConfig, and IsSelection
 * applies them to one runner per call. The settings fields are the state these paths share. Until
 * Initialise or Config fills them, both bounds are 0 and no bound is enforced.
 */
using System;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;

namespace BSPAndMarketOdds
{
    public class BSPAndMarketOdds : IProcessingPluginInterface
    {
        private string _pluginName = "BSPAndMarketOdds";
        private int _sport = 3;
        private int _pluginType = 2;
        private bool _configurable = true;
        /// <summary>
        /// Last serialised settings string. Config hands it to the form, and returns it unchanged
        /// if the dialog is cancelled.
        /// </summary>
        private string _pluginParams = string.Empty;
        private bool _initialised;
        private string _tabName;

        /// <summary>
        /// Both checks default to on, but with min and max at 0 an enabled check still passes every
        /// runner, because IsSelection ignores out-of-range bounds.
        /// </summary>
        private bool _checkBSPOdds = true;
        private double _minBSPOdds;
        private double _maxBSPOdds;

        private bool _checkMarketOdds = true;
        private double _minMarketOdds;
        private double _maxMarketOdds;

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
            // The field count after splitting selects the format. Any count other than four or six
            // leaves _initialised false and the earlier settings untouched.
            var sValues = Utils.EDCode(sParameters, false).Split('|');

            if (sValues.Length == 4)
            {
                // Old-style save format.
                // "MinBSPOdds|MaxBSPOdds|MinMarketOdds|MaxMarketOdds"
                _checkBSPOdds = true;
                _checkMarketOdds = true;
                _minBSPOdds = Convert.ToDouble(sValues[0]);
                _maxBSPOdds = Convert.ToDouble(sValues[1]);
                _minMarketOdds = Convert.ToDouble(sValues[2]);
                _maxMarketOdds = Convert.ToDouble(sValues[3]);
                _initialised = true;
            }
            else if (sValues.Length == 6)
            {
                // New-style save format
                _checkBSPOdds = Convert.ToBoolean(sValues[0]);
                _minBSPOdds = Convert.ToDouble(sValues[1]);
                _maxBSPOdds = Convert.ToDouble(sValues[2]);
                // Fields 0 and 3 are the flags that SaveConfig writes as bool text, which
                // Convert.ToBoolean reads back.
                _checkMarketOdds = Convert.ToBoolean(sValues[3]);
                _minMarketOdds = Convert.ToDouble(sValues[4]);
                _maxMarketOdds = Convert.ToDouble(sValues[5]);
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
            // The form re-parses PluginParams on Load and overrides these values only for a
            // six-field string, so for a four-field string the values set here are what the user
            // sees.
            var configForm = new BSPAndMarketOddsConfig
            {
                TabName = _tabName,
                PluginParams = _pluginParams,
                CheckBSPOdds = _checkBSPOdds,
                MinBSPOdds = _minBSPOdds,
                MaxBSPOdds = _maxBSPOdds,
                CheckMarketOdds = _checkMarketOdds,
                MinMarketOdds = _minMarketOdds,
                MaxMarketOdds = _maxMarketOdds
            };

            // Only Save returns OK. Cancel leaves every field and _pluginParams as they were.
            if (configForm.ShowDialog() == DialogResult.OK)
            {
                _checkBSPOdds     = configForm.CheckBSPOdds;
                _minBSPOdds       = configForm.MinBSPOdds;
                _maxBSPOdds       = configForm.MaxBSPOdds;

                _checkMarketOdds  = configForm.CheckMarketOdds;
                _minMarketOdds    = configForm.MinMarketOdds;
                _maxMarketOdds    = configForm.MaxMarketOdds;

                // Saving always writes the six-field format, so a four-field string is upgraded on
                // the first save.
                _pluginParams     = SaveConfig();
                _initialised      = true;
            }
            // ShowDialog does not dispose a modal form when it closes, so it is disposed here.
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
            // Sport value 2 takes the in-play flag from Criteria.Dogs, and any other value takes
            // it from Criteria.Horses. The flag picks the actual BSP or the projected BSP.
            bool useInPlayBetCriteria = (systemRaceDetails.Sport == 2) ? Criteria.Dogs.AllowInPlayBets : Criteria.Horses.AllowInPlayBets;
            // MarketType 2 is treated as the place market, which switches only the market price to
            // the place array.
            bool marketIsPlace = (globalRaceDetails.MarketType == 2) ? true : false;

            double dBSPOdds = useInPlayBetCriteria ? calculations.dActualBSPWinOdds[calculations.nRunner]
                                                   : calculations.dProjBSPWinOdds[calculations.nRunner];
            double dMarketOdds = marketIsPlace ? calculations.dBFPlaceOdds1[calculations.nRunner]
                                               : calculations.dBFWinOdds1[calculations.nRunner];
            
            if (useInPlayBetCriteria)
            {
                // Inplay races, BSP odds can take longer to load.
                // If this is not the place market, ensure the win BSP odds are available.
                // If this is the place market, ensure the place BSP odds are available.
                if (!marketIsPlace)
                {
                    // This guard passes when any runner in the array has a price in 1.01–1000,
                    // even if this runner's own value is still unset.
                    if(!ActualBSPPricesExist(calculations.dActualBSPWinOdds))
                    {
                        theRunner.Commentary = string.Format("{0} - waiting for win BSP prices to be published", theRunner.Name);
                        return false;
                    }
                }
                else
                {
                    if(!ActualBSPPricesExist(calculations.dActualBSPPlaceOdds))
                    {
                        theRunner.Commentary = string.Format("{0} - waiting for place BSP prices to be published", theRunner.Name);
                        return false;
                    }
                }
            }

            bool bBSPOddsSelected = true;
            // A bound is enforced only when it lies in 1.01–1000, so a 0 bound is skipped. For
            // example, with min 0, max 5.00 and a BSP of 6.2, only the max test fails.
            if (_checkBSPOdds && _minBSPOdds >= 1.01 && _minBSPOdds <= 1000 &&
                (dBSPOdds < _minBSPOdds))
            {
                bBSPOddsSelected = false;
            }
            if (_checkBSPOdds && _maxBSPOdds >= 1.01 && _maxBSPOdds <= 1000 &&
                (dBSPOdds > _maxBSPOdds))
            {
                bBSPOddsSelected = false;
            }

            bool bMarketOddsSelected = true;
            // The same rule applies to market odds. With min 2.00, max 0 and a market price of
            // 1.8, the min test fails.
            if (_checkMarketOdds && _minMarketOdds >= 1.01 && _minMarketOdds <= 1000 &&
                (dMarketOdds < _minMarketOdds))
            {
                bMarketOddsSelected = false;
            }
            if (_checkMarketOdds && _maxMarketOdds >= 1.01 && _maxMarketOdds <= 1000 &&
                (dMarketOdds > _maxMarketOdds))
            {
                bMarketOddsSelected = false;
            }

            // Each of the four pass/fail combinations writes its own commentary, so the host can
            // show which check decided the result.
            if(bBSPOddsSelected && bMarketOddsSelected)
            {
                theRunner.Commentary = string.Format("{0} - passed all criteria", theRunner.Name);
            }
            else if(bBSPOddsSelected && !bMarketOddsSelected)
            {
                theRunner.Commentary = string.Format("{0} - passed BSP odds check; failed market odds check", theRunner.Name);
            }
            else if(!bBSPOddsSelected && bMarketOddsSelected)
            {
                theRunner.Commentary = string.Format("{0} - passed market odds check; failed BSP odds check", theRunner.Name);
            }
            else
            {
                theRunner.Commentary = string.Format("{0} - failed both BSP and market odds checks", theRunner.Name);
            }

            return (bBSPOddsSelected && bMarketOddsSelected);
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
            // The field order must match the six-field branches of Initialise and LoadConfig:
            // flag, min, max for BSP, then the same for market.
            string sParams = string.Format("{0}|{1}|{2}|{3}|{4}|{5}",
                _checkBSPOdds,
                _minBSPOdds,
                _maxBSPOdds,
                _checkMarketOdds,
                _minMarketOdds,
                _maxMarketOdds);

            // Initialise and LoadConfig call EDCode with false before splitting the string.
            return Utils.EDCode(sParams, true);
        }

        /// <summary>
        /// Stops at the first element in 1.01–1000 and returns true. A null array, an empty array
        /// or one with no value in range returns false.
        /// </summary>
        private bool ActualBSPPricesExist(double[] dBSPOdds)
        {
            bool bActualBSPPricesExist = false;
            if (dBSPOdds == null)
            {
                return bActualBSPPricesExist;
            }

            for(int i = 0; !bActualBSPPricesExist && (i < dBSPOdds.Length); i++)
            {
                if(dBSPOdds[i] >= 1.01 && dBSPOdds[i] <= 1000)
                {
                    bActualBSPPricesExist = true;
                }
            }

            return bActualBSPPricesExist;
        }
    }
}
