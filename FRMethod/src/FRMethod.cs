/*
 * Filters one back selection for a race and rewrites it into favourite selections. The chosen
 * runner must be running, ranked first, and priced inside a configured odds window. When the field
 * is no larger than MaxRunners, the second favourites are added. Settings (min odds, max odds, max
 * runners) travel as pipe-separated text passed through Utils.EDCode: Initialise reads them, and
 * Config and GetConfigDetails write them. Until Initialise or Config sets them, GetSelections uses
 * the field defaults. Each decision is appended to a per-day debug log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
namespace FRMethod
{
    public class FRMethod : ICustomSelectPluginInterface
    {
		public class Runner
		{ 
			public int SelectionID { get; set; }
			public string ShortName { get; set; }
			public string SelectionString { get; set; }
			public double SLTissue { get; set; }
			public double LiveOdds { get; set; }
			public int PctMvt { get; set; }
		}
		public static class Diagnostics
        {
            /// <summary>
            /// Appends one line, prefixed with the time, to
            /// Logs/{systemName}_{pluginName}_Debug_{date}.txt under the startup folder. Any
            /// exception, such as a missing Logs folder, is swallowed so logging cannot stop
            /// selection. The finally block closes the writer whether or not the write succeeded.
            /// </summary>
            public static void LogDebug(string systemName, string pluginName, string message)
            {
                StreamWriter swOut = null;
                try
                {
					// The date in the file name starts a new file each day, and the append flag
					// keeps earlier lines from that day.
					swOut = new StreamWriter(string.Format("{0}/Logs/{1}_{2}_Debug_{3}.txt", System.Windows.Forms.Application.StartupPath, systemName, pluginName, DateTime.Now.ToString("yyyy-MM-dd")), true);
					swOut.Write(string.Format("{0:T}: ", DateTime.Now));
                    swOut.WriteLine(message);
                }
                catch { }
                finally
                {
                    if (swOut != null)
                        swOut.Close();
                }
            }
        }
        private string PluginName = "FRMethod";
        private int Sport = 1;
        private int PluginType = 4;
        private bool Configurable = true;

        private string PluginParams = string.Empty;

        /// <summary>
        /// These defaults stay in effect until Initialise finds at least three fields, or until the
        /// user accepts the dialog in Config.
        /// </summary>
        private bool Initialised = false;
        private double MinOdds = 1.6;
        private double MaxOdds = 4.6;
        private double MaxRunners = 10;
        private string TabName;       

        #region ICustomSelectPluginInterface Members

        public string GetName()
        {
            return PluginName;
        }

        public int GetSport()
        {
            return Sport;
        }

        public int GetType()
        {
            return PluginType;
        }

        public bool IsInitialised()
        {
            return Initialised;
        }

        /// <summary>
        /// Decodes the parameters and reads them in the order min|max|runners, which is the order
        /// SaveConfig writes. For example, "1.6|4.6|10" gives MinOdds 1.6, MaxOdds 4.6 and
        /// MaxRunners 10. With fewer than three fields the current values are kept, and a
        /// non-numeric field makes Convert throw. Initialised is only ever set to true here, so
        /// once it is true it stays true.
        /// </summary>
        public bool Initialise(string sTabName, string sParameters)
        {
            TabName = sTabName;
            PluginParams = sParameters;
            string decodedData = Utils.EDCode(sParameters, false);
            string[] configurableParams = decodedData.Split('|');
            if(configurableParams.Length >= 3)
            {
                MinOdds = Convert.ToDouble(configurableParams[0].Trim());
                MaxOdds = Convert.ToDouble(configurableParams[1].Trim());
				MaxRunners = Convert.ToInt32(configurableParams[2].Trim());
			}           
            // Both odds must lie between 1.01 and 1000 and the runner limit must be positive. The
            // code does not compare MinOdds with MaxOdds.
            if (MinOdds >= 1.01 && MinOdds <= 1000 && MaxOdds >= 1.01 && MaxOdds <= 1000 && MaxRunners > 0)
            {
                Initialised = true;                
            }

            return Initialised;
        }

        public bool IsConfigurable()
        {
            return Configurable;
        }

        /// <summary>
        /// Fills the dialog with the current values and copies them back only on OK, re-encoding
        /// them through SaveConfig. On cancel, the previous PluginParams string is returned
        /// unchanged.
        /// </summary>
        public string Config()
        {
            FRMethodConfig dlgConfig = new FRMethodConfig();
            dlgConfig.TabName = TabName;
            dlgConfig.PluginParams = PluginParams;
            dlgConfig.MinOdds = MinOdds;
            dlgConfig.MaxOdds = MaxOdds;
			dlgConfig.MaxRunners = MaxRunners;			

			if (dlgConfig.ShowDialog() == DialogResult.OK)
            {
                MinOdds = dlgConfig.MinOdds;
                MaxOdds = dlgConfig.MaxOdds;
				MaxRunners= dlgConfig.MaxRunners;				
				PluginParams = SaveConfig();
            }
            dlgConfig.Dispose();
            return PluginParams;
        }

        /// <summary>
        /// Re-encodes from the fields, so the result shows the values in use even if Initialise was
        /// given fewer than three fields.
        /// </summary>
        public string GetConfigDetails()
        {
            PluginParams = SaveConfig();
            return PluginParams;
        }

        /// <summary>
        /// When backSelections is blank and the preconditions pass, every ref value is left
        /// untouched and errorMsg stays empty. Every rejection empties both backSelections and
        /// laySelections and sets errorMsg. Every acceptance replaces backSelections with
        /// pipe-separated favourite ids and leaves laySelections as it was.
        /// </summary>
        public void GetSelections(int TabID, BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails, MonitoredRaces systemRaceDetails, List<RaceResult> RaceResults, ref string backSelections, ref string laySelections, out string errorMsg)
        {
            errorMsg = string.Empty;
			
			List<string> errors = new List<string>();
			List<Runner> selections = new List<Runner>();

            // Validate that all conditions are met...
            if (PreConditions(Parameters, Criteria, globalRaceDetails))
            {
                if (backSelections.Trim() != string.Empty)
                {
                    Diagnostics.LogDebug(TabName, PluginName, backSelections);

                    // For single selection systems, need to check for Clear Fav, non-runner, etc.

					string[] backArray = backSelections.Split('|');
					// Only a single incoming selection is evaluated. Two or more are rejected
					// outright.
					if (backArray.Length == 1)
                    {
                        List<Runner> chosenRunners = new List<Runner>();                        
                        string tmpSelection = string.Empty;

						// Each token is read as the numeric id before the first underscore, so
						// "123_x" yields 123.
						int _selectionId = Convert.ToInt32(backArray[0].Split('_')[0]);
						// The runner is looked up in both the market runner array and the
						// monitored runner list, because price data and rank data live in
						// different lists. Each lookup returns -1 when the id is absent.
						int runnerNum = GetRunnerIndexFromID(_selectionId, globalRaceDetails.MarketInfo.Runners);
						int runnerSystemNum = GetRunnerIndexFromID(_selectionId, systemRaceDetails.Runners);
						if (!systemRaceDetails.Runners[runnerSystemNum].NonRunner)
						{
							// Check it's the favourite
							if (systemRaceDetails.Runners[runnerSystemNum].CurrentRank == 1)
							{
								// Find the price
								double oddsprice = globalRaceDetails.MarketInfo.Runners[runnerNum].Back1Price;
								// The default is the best back price. With BSP odds on, the actual
								// SP is used when in-play bets are allowed, and otherwise the near
								// SP.
								if (Criteria.Horses.BetWithBSPOdds)
								{
									if (Criteria.Horses.AllowInPlayBets)
									{
										oddsprice = globalRaceDetails.MarketInfo.Runners[runnerNum].ActualSPPrice;
									}
									else
									{
										oddsprice = globalRaceDetails.MarketInfo.Runners[runnerNum].NearSPPrice;
									}
								}

								// Check price is valid
								if (oddsprice >= MinOdds && oddsprice <= MaxOdds)
								{

									// Small fields take the first and second favourites, and
									// larger fields take the first favourite only. With MaxRunners
									// 10, a field of 8 takes both and a field of 12 takes only the
									// first.
									if (systemRaceDetails.NumRunners <= MaxRunners)
									{
										Diagnostics.LogDebug(TabName, PluginName, string.Format("Number of runners ({0}). Bet on 1st/2nd favs only", systemRaceDetails.NumRunners));

										// Unless jointly, bet on 1st and 2nd favs
										List<long> firstSelDetails = GetRankedID(systemRaceDetails.Runners, 1);
										List<long> secondSelDetails = GetRankedID(systemRaceDetails.Runners, 2);
										// When favourites are joint, all ids ranked first are
										// returned and no second favourites are added. For
										// example, ids 11 and 22 give "11|22".
										if (firstSelDetails.Count > 1)
										{
											Diagnostics.LogDebug(TabName, PluginName, "Joint favs detected");
											backSelections = string.Empty;
											foreach (long fav in firstSelDetails)
											{

												backSelections = string.IsNullOrEmpty(backSelections) ? string.Format("{0}", fav) : string.Format("{0}|{1}", backSelections, fav);																					
											}
										}
										else
										{
											// A clear favourite is followed by every id ranked
											// second. Favourite 11 with joint second favourites 33
											// and 44 gives "11|33|44"; with no runner ranked
											// second the result is just "11".
											Diagnostics.LogDebug(TabName, PluginName, "Clear fav detected");
											backSelections = string.Format("{0}", firstSelDetails[0]);
											Diagnostics.LogDebug(TabName, PluginName, secondSelDetails.Count == 1 ? "Clear 2nd fav detected" : "Joint 2nd favs detected");
											// Add second fav's...
											foreach (long secondFav in secondSelDetails)
											{
												backSelections = string.Format("{0}|{1}", backSelections, secondFav);												
											}
										}
										Diagnostics.LogDebug(TabName, PluginName, string.Format("Final Selections: {0}", backSelections));
										return;
									}
									else
									{
										Diagnostics.LogDebug(TabName, PluginName, string.Format("Number of runners ({0}). Bet on 1st fav only", systemRaceDetails.NumRunners));

										// Unless jointly, just bet on 1st fav
										List<long> firstSelDetails = GetRankedID(systemRaceDetails.Runners, 1);
										// In a larger field, joint favourites are rejected rather
										// than split.
										if (firstSelDetails.Count == 1)
										{
											Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} is clear fav", systemRaceDetails.Runners[runnerSystemNum].Name));
											backSelections = string.Format("{0}", firstSelDetails[0]);
											Diagnostics.LogDebug(TabName, PluginName, string.Format("Final Selections: {0}", backSelections));
											return;
										}
										else
										{
											backSelections = string.Empty;
											laySelections = string.Empty;
											errorMsg = "PLUGIN: FRMethod - No clear favourites";
											Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} is not a clear fav", systemRaceDetails.Runners[runnerSystemNum].Name));
											return;
										}
									}
								}
								else
								{
									// The price tested here is whichever one was picked above, and
									// errorMsg reports it to two decimals.
									backSelections = string.Empty;
									laySelections = string.Empty;
									errorMsg = string.Format("PLUGIN: FRMethod - Invalid odds {0:F2}", oddsprice);
									Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} - Invalid odds {1:F2}", systemRaceDetails.Runners[runnerSystemNum].Name, oddsprice));
									return;
								}
							}
							else
							{
								backSelections = string.Empty;
								laySelections = string.Empty;
								errorMsg = string.Format("PLUGIN: FRMethod - {0} is not the favourite", systemRaceDetails.Runners[runnerSystemNum].Name);
								Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} is not the favourite", systemRaceDetails.Runners[runnerSystemNum].Name));
								return;
							}

						}
						else
						{
							backSelections = string.Empty;
							laySelections = string.Empty;
							errorMsg = string.Format("PLUGIN: FRMethod - {0} is a non-runner", systemRaceDetails.Runners[runnerSystemNum].Name);
							Diagnostics.LogDebug(TabName, PluginName, string.Format("{0} is a non-runner", systemRaceDetails.Runners[runnerSystemNum].Name));
							return;
						}
					}
					else
					{
						Diagnostics.LogDebug(TabName, PluginName, string.Format("Invalid numnber of selections - {0}",backSelections));
						backSelections = string.Empty;
						laySelections = string.Empty;
						errorMsg = string.Format("PLUGIN: FRMethod - Invalid number of selections ({0})", backArray.Length);
						return;
					}
                }
            }          
			else
            {
                // Only a failed precondition reaches this branch. A blank backSelections falls
                // through silently instead.
                backSelections = string.Empty;
                laySelections = string.Empty;
                errorMsg = "PLUGIN: FRMethod - Invalid pre-conditions - Selection Type should be Manual";                
            }
        }        

       
		/// <summary>
		/// Counts the runners holding the given rank, and returns 0 for a null or empty list.
		/// </summary>
		private int GetRanked(List<MonitoredRunners> runners, int rank)
        {
            if (runners == null || runners.Count == 0)
                return 0;
            return runners.FindAll(x => x.CurrentRank == rank).Count;
        }

		/// <summary>
		/// Returns the ids of runners at the given rank in list order. The result is null for a
		/// null or empty list, and an empty list when no runner has that rank.
		/// </summary>
		private List<long> GetRankedID(List<MonitoredRunners> runners, int rank)
		{
			if (runners == null || runners.Count == 0)
				return null;
			return runners.Where(x => x.CurrentRank == rank).Select(x => x.SelectionID).ToList();
		}

		/// <summary>
		/// Only sport 1 is checked, and it requires a SelectionType of 0. Every other sport passes.
		/// </summary>
		private bool PreConditions(BetParameters Parameters, BetCriteria Criteria, BetfairRaces globalRaceDetails)
        {
            if(globalRaceDetails.Sport == 1)
            {
                if (Criteria.Horses.SelectionType != 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Writes min|max|runners with current-culture formatting before encoding. Initialise
        /// parses with the same culture rules, so the string round-trips on the same machine
        /// settings.
        /// </summary>
        private string SaveConfig()
        {
            string data = string.Format("{0}|{1}|{2}", MinOdds, MaxOdds, MaxRunners);
            return Utils.EDCode(data, true);
        }

        /// <summary>
        /// True when any of the three live-odds flags on the horse criteria is set.
        /// </summary>
        bool UseLiveOdds(HorseBetCriteria HorseCriteria)
        {
            return HorseCriteria.RankWithLiveOdds || HorseCriteria.BetWithLiveOdds || HorseCriteria.UseLivePos;

        }

        /// <summary>
        /// Scans in order and stops at the first matching id, so a duplicate id returns its
        /// earliest index. Returns -1 when no runner matches.
        /// </summary>
        private int GetRunnerIndexFromID(int selectionID, BetfairRunnerInfo[] runnerList)
        {
            int runnerIndex = -1;
            for (int loop = 0; runnerIndex == -1 && loop < runnerList.Length; loop++)
            {
                if (runnerList[loop].SelectionID == selectionID)
                {
                    runnerIndex = loop;
                }
            }

            return runnerIndex;
        }

        /// <summary>
        /// Same scan as the array overload, applied to the monitored runner list.
        /// </summary>
        private int GetRunnerIndexFromID(int selectionID, List<MonitoredRunners> runnerList)
        {
            int runnerIndex = -1;
            for (int loop = 0; runnerIndex == -1 && loop < runnerList.Count; loop++)
            {
                if (runnerList[loop].SelectionID == selectionID)
                {
                    runnerIndex = loop;
                }
            }

            return runnerIndex;
        }

        #endregion
    }    
}
