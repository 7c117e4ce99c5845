/*
 * Polls race markets and folds the answers into the shared race state held in GlobalModule,
 * chiefly the TodaysBetfairRaces list and the per-system race lists in bettingSystems. GetPrices
 * and GetPricesInPlay drain the MonitoredMarkets and InPlayMarkets queues and call GetMarketData
 * and GetCurrentPrices for each entry. The OnGet... handlers take background task results, marshal
 * themselves onto the UI thread with Invoke, and then update start times, runner order, jockeys,
 * snapshots, market status, in-play delay and monitoring flags. Separate helpers read winners from
 * cached prices, count races in various states, and check a remote versions text for a mandated
 * update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVEFEN.Data;
using HtmlAgilityPack;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelmeLin;
using TBEInterfaces;
using TelteDex;
using SyveVo.Tasks;

namespace SyveVo
{
	public partial class MainForm : XtraForm
	{

		/// <summary>
		/// Reads a remote versions text and returns true when programVersion sorts before the
		/// mandated version. Line one is "latest|database", line two "minimum|upgrade updater",
		/// line three the full updater and line four the mandated version. All network and parse
		/// errors are swallowed, so on failure the GlobalModule version fields keep whatever values
		/// they held before. The final test is a plain string CompareTo, not a numeric version
		/// compare.
		/// </summary>
		private static bool MandatedUpdateRequired()
		{
			bool result = false;
			try
			{
				// The URL comes from the UpdateVersionsTxtURL app setting, with a built-in default
				// when the key is absent.
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(ConfigurationManager.AppSettings["UpdateVersionsTxtURL"] ?? "https://www.updates.example/downloads/silent/versions.txt");
				httpWebRequest.Method = "GET";
				httpWebRequest.Timeout = GlobalModule.BFTimeout;
				httpWebRequest.Proxy = WebRequest.DefaultWebProxy;
				// Default credentials go to both the request and the proxy unless
				// NoProxyCredentials is set.
				if (!GlobalModule.NoProxyCredentials)
				{
					httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
					httpWebRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;
				}
				using (StreamReader streamReader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream(), Encoding.UTF8))
				{
					try
					{
						// A missing line makes ReadLine return null and Split throw; the inner
						// catch then leaves the fields assigned so far.
						string[] parts = streamReader.ReadLine().Split(new char[] { '|' });
						if (parts.Length >= 2)
						{
							GlobalModule.V_Latest = parts[0];
							GlobalModule.V_Database = parts[1];
							parts = streamReader.ReadLine().Split(new char[] { '|' });
							if (parts.Length >= 2)
							{
								GlobalModule.V_MinVersionForUpgrade = parts[0];
								GlobalModule.V_UpgradeUpdater = parts[1];
								GlobalModule.V_FullUpdater = streamReader.ReadLine();
								GlobalModule.V_Mandated = streamReader.ReadLine();
							}
							else
							{
								// A short second line blanks V_Mandated, and any non-empty
								// programVersion compares greater than an empty string, so no
								// update is mandated.
								GlobalModule.V_MinVersionForUpgrade = string.Empty;
								GlobalModule.V_UpgradeUpdater = string.Empty;
								GlobalModule.V_FullUpdater = string.Empty;
								GlobalModule.V_Mandated = string.Empty;
							}
						}
						else
						{
							// In this branch V_Mandated is left untouched, so the result depends
							// on its previous value.
							GlobalModule.V_Latest = string.Empty;
							GlobalModule.V_Database = string.Empty;
						}
					}
					catch
					{
					}
					finally
					{
						streamReader.Close();
					}
				}
			}
			catch
			{
			}
			// If the file had fewer than four lines, V_Mandated is null, and
			// String.CompareTo(null) is positive, so the result stays false.
			if (GlobalModule.programVersion.CompareTo(GlobalModule.V_Mandated) < 0)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Linear search of one betting system's race list for a market ID. It returns the first
		/// matching index, or -1 when the list is null or nothing matches. nSystemID must be a
		/// valid index into bettingSystems.
		/// </summary>
		private int GetSystemRaceIndexByMarketID(int nSystemID, string marketID)
		{
			int result = -1;
			if (GlobalModule.bettingSystems[nSystemID].Races == null)
			{
				return result;
			}
			for (int i = 0; i < GlobalModule.bettingSystems[nSystemID].Races.Count; i++)
			{
				if (GlobalModule.bettingSystems[nSystemID].Races[i].MarketID == marketID)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Callback for the in-play market list. When it runs off the UI thread it re-invokes
		/// itself there and returns. If Invoke throws, for example because the form is gone, the
		/// response is silently dropped.
		/// </summary>
		private void GetInPlayMarketsTask_OnGetGetInPlayMarkets(TBEInPlayResponse theResponse)
		{
			if (base.InvokeRequired)
			{
				try
				{
					base.Invoke(new GetInPlayMarketsTask.OnGetInPlayMarketsDelegate(GetInPlayMarketsTask_OnGetGetInPlayMarkets), new object[]
					{
						theResponse
					});
					return;
				}
				catch
				{
					return;
				}
			}
			// A null response is treated as a timed-out call, and the existing UKInPlayMarkets
			// list is kept.
			if (theResponse == null)
			{
				Utils.LogDebug(GlobalModule.DebugLog, "GetInPlayMarkets: Failed to get response - call timed out");
				return;
			}
			if (theResponse.ErrorCode != 0)
			{
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("Failed to get In Play markets.\nError code: {0}\nError msg: {1}", theResponse.ErrorCode, theResponse.ErrorMsg));
				return;
			}
			// The list is cleared before rebuilding, so it holds only market IDs from this
			// response. With no UK section it stays null, and UpdateInPlayIndicator then flags
			// nothing.
			GlobalModule.UKInPlayMarkets = null;
			if (theResponse.UK != null)
			{
				GetInPlayMarketList(theResponse.UK, ref GlobalModule.UKInPlayMarkets);
			}
			else
			{
				Utils.LogDebug(GlobalModule.DebugLog, "No InPlay markets for UK/IRE exchange");
			}
			UpdateInPlayIndicator();
			UpdateUnreachableResult();
		}

		/// <summary>
		/// Appends every market ID in the dictionary to theList, creating the list if it is null,
		/// and then sorts the whole list with the default string comparer.
		/// </summary>
		private void GetInPlayMarketList(Dictionary<string, TBEMarket> theResponse, ref List<string> theList)
		{
			if (theList == null)
			{
				theList = new List<string>();
			}
			foreach (KeyValuePair<string, TBEMarket> keyValuePair in theResponse)
			{
				theList.Add(keyValuePair.Value.MarketId);
			}
			theList.Sort();
		}

		/// <summary>
		/// Sets GoesInPlay on each race whose market ID appears in UKInPlayMarkets. It only ever
		/// sets the flag to true; races missing from the list keep any earlier true value.
		/// </summary>
		private void UpdateInPlayIndicator()
		{
			Utils.LogDebug(GlobalModule.DebugLog, "Updating InPlay indicators");
			if (GlobalModule.TodaysBetfairRaces != null)
			{
				for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
				{
					if (GlobalModule.UKInPlayMarkets != null && GlobalModule.UKInPlayMarkets.Contains(GlobalModule.TodaysBetfairRaces[i].MarketID))
					{
						GlobalModule.TodaysBetfairRaces[i].GoesInPlay = true;
					}
				}
			}
		}

		/// <summary>
		/// Catalogue callback. It applies start-time, runner-order and jockey changes for the first
		/// race whose MarketID matches, after marshalling to the UI thread in the same way as the
		/// in-play handler. Null prices are logged as a timeout. A market or runner list that is
		/// null ends the handler quietly.
		/// </summary>
		private void GetMarketCatalogueTask_OnGetGetMarketCatalogue(MonitoredMarket theResponse)
		{
			if (base.InvokeRequired)
			{
				try
				{
					base.Invoke(new GetMarketCatalogueTask.OnGetMarketCatalogueDelegate(GetMarketCatalogueTask_OnGetGetMarketCatalogue), new object[]
					{
						theResponse
					});
					return;
				}
				catch
				{
					return;
				}
			}
			if (theResponse.Prices == null)
			{
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("GetMarketCatalogue: Failed to get response for market {0} - call timed out", theResponse.MarketID));
				return;
			}
			string marketID = theResponse.MarketID;
			TBEMarket tbemarket = (TBEMarket)theResponse.Prices;
			if (tbemarket == null)
			{
				return;
			}
			List<TBERunner> runners = tbemarket.Runners;
			if (runners == null)
			{
				return;
			}
			bool searching = true;
			for (int i = 0; searching && i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].MarketID == marketID)
				{
					// The start time is replaced only when the reported time differs from both the
					// current and the original UTC start, and is not the nullDate2 sentinel.
					// Example: a race set at 14:00 and reported at 14:05 is moved to 14:05. A
					// later report of 14:00 matches OrigUTCStartTime and is ignored.
					if (GlobalModule.TodaysBetfairRaces[i].UTCStartTime != tbemarket.UTCStartTime && GlobalModule.TodaysBetfairRaces[i].OrigUTCStartTime != tbemarket.UTCStartTime && tbemarket.UTCStartTime != GlobalModule.nullDate2)
					{
						if (GlobalModule.LogErrors)
						{
							string theLine = string.Format("{0},Start time changed from {1} to {2}", new object[]
							{
								i,
								GlobalModule.TodaysBetfairRaces[i].UTCStartTime,
								tbemarket.UTCStartTime
							});
							Utils.LogDebug(GlobalModule.DebugLog, theLine);
						}
						GlobalModule.TodaysBetfairRaces[i].StartTime = tbemarket.LocalStartTime;
						GlobalModule.TodaysBetfairRaces[i].UTCStartTime = tbemarket.UTCStartTime;
						// The sort name is rebuilt from the new time. OrigSortName is filled only
						// the first time, so it keeps the first computed value.
						GlobalModule.TodaysBetfairRaces[i].SortName = this.GetSortName(i);
						if (string.IsNullOrEmpty(GlobalModule.TodaysBetfairRaces[i].OrigSortName))
						{
							GlobalModule.TodaysBetfairRaces[i].OrigSortName = GlobalModule.TodaysBetfairRaces[i].SortName;
						}
						// Raising this flag makes the race list be re-sorted for the new start
						// time.
						GlobalModule.RaceListNeedsToBeSorted = true;
						this.UpdateChangedRaceStartTime(i);
					}
					// Runners are matched by SelectionId. Runners of the response that are not in
					// the race are skipped.
					for (int j = 0; j < runners.Count; j++)
					{
						int runnerIndexByID = GetRunnerIndexByID(i, runners[j].SelectionId);
						if (runnerIndexByID >= 0)
						{
							// A stored OrderIndex of 99 is never overwritten. Any other index is
							// replaced when the exchange SortPriority differs.
							if (GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].OrderIndex != 99 && GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].OrderIndex != runners[j].SortPriority)
							{
								if (GlobalModule.LogErrors)
								{
									string theLine = string.Format("{0} {1} : Runner {2} - BF Index changed from {3} to {4}", new object[]
									{
										GlobalModule.TodaysBetfairRaces[i].StartTime,
										GlobalModule.TodaysBetfairRaces[i].Venue,
										GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].Name,
										GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].OrderIndex,
										runners[j].SortPriority
									});
									Utils.LogDebug(GlobalModule.DebugLog, theLine);
								}
								GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].OrderIndex = runners[j].SortPriority;
							}
							if (this.HasJockeyChanged(GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID], runners[j]))
							{
								if (GlobalModule.LogErrors)
								{
									string theLine = string.Format("{0} {1} : Runner {2} - Jockey changed from {3} to {4}", new object[]
									{
										GlobalModule.TodaysBetfairRaces[i].StartTime,
										GlobalModule.TodaysBetfairRaces[i].Venue,
										GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].Name,
										GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].MetaData["JOCKEY_NAME"],
										runners[j].MetaData["JOCKEY_NAME"]
									});
									Utils.LogDebug(GlobalModule.DebugLog, theLine);
								}
								GlobalModule.TodaysBetfairRaces[i].Runners[runnerIndexByID].MetaData["JOCKEY_NAME"] = runners[j].MetaData["JOCKEY_NAME"];
							}
						}
					}
					searching = false;
				}
			}
		}

		/// <summary>
		/// Compares the stored jockey name with the one in the new runner data. It returns false
		/// whenever either side lacks a JOCKEY_NAME entry. A null runnerData.MetaData throws inside
		/// the try, and the catch also turns that into false.
		/// </summary>
		private bool HasJockeyChanged(BetfairRunnerInfo runner, TBERunner runnerData)
		{
			bool result;
			try
			{
				if (runner == null || runner.MetaData == null || runnerData == null)
				{
					result = false;
				}
				else if (!runner.MetaData.ContainsKey("JOCKEY_NAME"))
				{
					result = false;
				}
				else if (!runnerData.MetaData.ContainsKey("JOCKEY_NAME"))
				{
					result = false;
				}
				else
				{
					result = (runner.MetaData["JOCKEY_NAME"] != runnerData.MetaData["JOCKEY_NAME"]);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Price callback, marshalled to the UI thread like the other handlers. Snapshot 1 and 2
		/// store per-system snapshots and advance the requesting system's SnapshotStatus. Any other
		/// snapshot value is a live price update that stores PriceData and acts on the market
		/// status. Every matched race then gets OddsRequested reset to 0.
		/// </summary>
		private void GetMarketPricesCompressedTask_OnGetGetMarketPricesCompressed(MonitoredMarket theResponse)
		{
			if (base.InvokeRequired)
			{
				try
				{
					base.Invoke(new GetMarketPricesCompressedTask.OnGetMarketPricesCompressedDelegate(this.GetMarketPricesCompressedTask_OnGetGetMarketPricesCompressed), new object[]
					{
						theResponse
					});
					return;
				}
				catch
				{
					return;
				}
			}
			if (theResponse.Prices == null)
			{
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("GetMarketPricesCompressed: Failed to get response for market {0} - call timed out", theResponse.MarketID));
				return;
			}
			string marketID = theResponse.MarketID;
			int betDelay = ((TBEMarket)theResponse.Prices).BetDelay;
			bool isMarketDataDelayed = ((TBEMarket)theResponse.Prices).IsMarketDataDelayed;
			// The warning is logged only on the change from non-delayed to delayed, because the
			// flag is overwritten on every response.
			if (!GlobalModule.DelayedDataDetected & isMarketDataDelayed)
			{
				Utils.LogDebug(GlobalModule.DebugLog, "Delayed prices detected. Account restrictions may be in place");
			}
			GlobalModule.DelayedDataDetected = isMarketDataDelayed;
			bool searching = true;
			// Only the live-price branch clears searching. After a snapshot response the loop goes
			// on and handles any later race with the same market ID.
			for (int i = 0; searching && i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].MarketID == marketID)
				{
					GlobalModule.TodaysBetfairRaces[i].TimeOddsRefreshed = Utils.ConvertToUKTime(DateTime.Now);
					switch (theResponse.Snapshot)
					{
					case 1:
						if (GlobalModule.TodaysBetfairRaces[i].PriceSnapshot1 == null)
						{
							GlobalModule.TodaysBetfairRaces[i].PriceSnapshot1 = new SortedList();
						}
						try
						{
							// PriceSnapshot1 is a SortedList keyed by requesting system. A second
							// snapshot for the same system makes Add throw, and the empty catch
							// keeps the first one.
							GlobalModule.TodaysBetfairRaces[i].PriceSnapshot1.Add(theResponse.RequestingSystem, theResponse.Prices);
						}
						catch
						{
						}
						this.DetermineMarketPrices(i, 1, theResponse.RequestingSystem, theResponse.AdjFactor);
						int systemRaceIndexByMarketID = this.GetSystemRaceIndexByMarketID(theResponse.RequestingSystem, GlobalModule.TodaysBetfairRaces[i].MarketID);
						// The status is only ever raised to 4 here, never lowered. The time of
						// snapshot one is stamped on that same transition.
						if (systemRaceIndexByMarketID >= 0 && GlobalModule.bettingSystems[theResponse.RequestingSystem].Races[systemRaceIndexByMarketID].SnapshotStatus < 4)
						{
							GlobalModule.bettingSystems[theResponse.RequestingSystem].Races[systemRaceIndexByMarketID].SnapshotStatus = 4;
							GlobalModule.bettingSystems[theResponse.RequestingSystem].Races[systemRaceIndexByMarketID].TimeSnapshot1Taken = DateTime.UtcNow;
						}
						break;
					case 2:
						if (GlobalModule.TodaysBetfairRaces[i].PriceSnapshot2 == null)
						{
							GlobalModule.TodaysBetfairRaces[i].PriceSnapshot2 = new SortedList();
						}
						GlobalModule.TodaysBetfairRaces[i].PriceSnapshot2.Add(theResponse.RequestingSystem, theResponse.Prices);
						this.DetermineMarketPrices(i, 2, theResponse.RequestingSystem, theResponse.AdjFactor);
						systemRaceIndexByMarketID = this.GetSystemRaceIndexByMarketID(theResponse.RequestingSystem, GlobalModule.TodaysBetfairRaces[i].MarketID);
						if (systemRaceIndexByMarketID >= 0 && GlobalModule.bettingSystems[theResponse.RequestingSystem].Races[systemRaceIndexByMarketID].SnapshotStatus < 6)
						{
							GlobalModule.bettingSystems[theResponse.RequestingSystem].Races[systemRaceIndexByMarketID].SnapshotStatus = 6;
						}
						int snapshot1Index = -1;
						try
						{
							// This reads Snapshot1 and Snapshot2, which are separate from the
							// PriceSnapshot lists filled above. A null list throws, and the catch
							// leaves the index at -1.
							snapshot1Index = GlobalModule.TodaysBetfairRaces[i].Snapshot1.IndexOfKey(theResponse.RequestingSystem);
						}
						catch
						{
						}
						int snapshot2Index = -1;
						try
						{
							snapshot2Index = GlobalModule.TodaysBetfairRaces[i].Snapshot2.IndexOfKey(theResponse.RequestingSystem);
						}
						catch
						{
						}
						// The status reaches 7 only when the system's race exists and both
						// Snapshot1 and Snapshot2 hold an entry for this system.
						if (systemRaceIndexByMarketID >= 0 && snapshot1Index >= 0 && snapshot2Index >= 0)
						{
							GlobalModule.bettingSystems[theResponse.RequestingSystem].Races[systemRaceIndexByMarketID].SnapshotStatus = 7;
						}
						break;
					default:
						GlobalModule.TodaysBetfairRaces[i].PriceData = (TBEMarket)theResponse.Prices;
						searching = false;
						switch (((TBEMarket)theResponse.Prices).Status)
						{
						case TBEMarketStatus.OPEN:
							if (GlobalModule.TodaysBetfairRaces[i].MarketStatus != TBEMarketStatus.OPEN)
							{
								Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to OPEN", i, GlobalModule.TodaysBetfairRaces[i].MarketStatus));
							}
							GlobalModule.TodaysBetfairRaces[i].MarketStatus = TBEMarketStatus.OPEN;
							// The bet delay is copied only until the market has been in play, then
							// it stays fixed. Example: with betDelay 0 the delay stays 0 and no
							// live odds update happens. When betDelay turns 5, InPlayDelay becomes
							// 5, live odds are refreshed for this race and any associated race,
							// and HasBeenInPlay is set, so later delays are ignored.
							if (!GlobalModule.TodaysBetfairRaces[i].HasBeenInPlay)
							{
								GlobalModule.TodaysBetfairRaces[i].InPlayDelay = betDelay;
							}
							this.SetRaceStatus(i, TBEMarketStatus.OPEN, GlobalModule.TodaysBetfairRaces[i].InPlayDelay);
							if (GlobalModule.TodaysBetfairRaces[i].InPlayDelay > 0)
							{
								this.UpdateLiveOdds(i);
								if (GlobalModule.TodaysBetfairRaces[i].AssocRaceNo >= 0)
								{
									this.UpdateLiveOdds(GlobalModule.TodaysBetfairRaces[i].AssocRaceNo);
								}
							}
							if (betDelay != 0)
							{
								GlobalModule.TodaysBetfairRaces[i].HasBeenInPlay = true;
								this.SetInPlayFlags(i, true);
							}
							break;
						case TBEMarketStatus.CLOSED:
							if (GlobalModule.TodaysBetfairRaces[i].MarketStatus != TBEMarketStatus.CLOSED)
							{
								Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to CLOSED", i, GlobalModule.TodaysBetfairRaces[i].MarketStatus));
							}
							GlobalModule.TodaysBetfairRaces[i].MarketStatus = TBEMarketStatus.CLOSED;
							// Closing clears the delay, copies runner results from this response
							// into the race, and stops monitoring. The zero delay keeps the race
							// from being re-queued in GetPricesInPlay.
							GlobalModule.TodaysBetfairRaces[i].InPlayDelay = 0;
							this.SetRaceStatus(i, TBEMarketStatus.CLOSED, 0);
							this.UpdateWinnersFromMarket(i, (TBEMarket)theResponse.Prices);
							if (GlobalModule.TodaysBetfairRaces[i].Monitoring)
							{
								GlobalModule.TodaysBetfairRaces[i].Monitoring = false;
								this.SetMonitoringFlags(i, false);
							}
							break;
						case TBEMarketStatus.INACTIVE:
							if (GlobalModule.TodaysBetfairRaces[i].MarketStatus != TBEMarketStatus.INACTIVE)
							{
								Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to INACTIVE", i, GlobalModule.TodaysBetfairRaces[i].MarketStatus));
							}
							GlobalModule.TodaysBetfairRaces[i].MarketStatus = TBEMarketStatus.INACTIVE;
							GlobalModule.TodaysBetfairRaces[i].InPlayDelay = 0;
							this.SetRaceStatus(i, TBEMarketStatus.INACTIVE, 0);
							if (GlobalModule.TodaysBetfairRaces[i].Monitoring)
							{
								GlobalModule.TodaysBetfairRaces[i].Monitoring = false;
								this.SetMonitoringFlags(i, false);
							}
							break;
						case TBEMarketStatus.SUSPENDED:
							if (GlobalModule.TodaysBetfairRaces[i].MarketStatus != TBEMarketStatus.SUSPENDED)
							{
								Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Changed from status {1} to SUSPENDED", i, GlobalModule.TodaysBetfairRaces[i].MarketStatus));
							}
							// SUSPENDED clears the in-play delay like CLOSED and INACTIVE, but
							// unlike them it leaves Monitoring set.
							GlobalModule.TodaysBetfairRaces[i].MarketStatus = TBEMarketStatus.SUSPENDED;
							GlobalModule.TodaysBetfairRaces[i].InPlayDelay = 0;
							this.SetRaceStatus(i, TBEMarketStatus.SUSPENDED, 0);
							break;
						}
						break;
					}
					GlobalModule.displayMarkets = true;
					// Resetting OddsRequested lets GetPrices fetch a mode-0 market again on its
					// next pass instead of waiting out the nine-pass cycle.
					GlobalModule.TodaysBetfairRaces[i].OddsRequested = 0;
				}
			}
		}

		/// <summary>
		/// Copies each runner's Status from a market response, matched by SelectionId, first into
		/// MarketInfo.Runners and then into the race's Runners. It does nothing when the response
		/// has no runners or MarketInfo has none.
		/// </summary>
		private void UpdateWinnersFromMarket(int nRace, TBEMarket theMarket)
		{
			if (theMarket == null || theMarket.Runners == null || theMarket.Runners.Count == 0)
			{
				return;
			}
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null)
			{
				return;
			}
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
			{
				return;
			}
			for (int i = 0; i < theMarket.Runners.Count; i++)
			{
				int indexFromRunnerList = this.GetIndexFromRunnerList(theMarket.Runners[i].SelectionId, GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners);
				if (indexFromRunnerList >= 0)
				{
					GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[indexFromRunnerList].Status = theMarket.Runners[i].Status;
				}
			}
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length == 0)
			{
				return;
			}
			for (int j = 0; j < theMarket.Runners.Count; j++)
			{
				int indexFromRunnerList = this.GetIndexFromRunnerList(theMarket.Runners[j].SelectionId, GlobalModule.TodaysBetfairRaces[nRace].Runners);
				if (indexFromRunnerList >= 0)
				{
					GlobalModule.TodaysBetfairRaces[nRace].Runners[indexFromRunnerList].Status = theMarket.Runners[j].Status;
				}
			}
		}

		/// <summary>
		/// Derives winners from the cached PriceData of race nRace. It records a comma-joined name
		/// list in BFRSSResults and RSSData, and flags abandoned races and dead heats. Example: two
		/// WINNER runners A and B give "A, B" and winnerCount 2. If NumberOfWinners is 1,
		/// DeadHeatDetected is set.
		/// </summary>
		private void GetWinnersFromBFMarket(int nRace)
		{
			TBEMarket priceData = GlobalModule.TodaysBetfairRaces[nRace].PriceData;
			if (priceData == null || priceData.Runners == null || priceData.Runners.Count == 0)
			{
				return;
			}
			bool allRemoved = true;
			bool noActiveOrWinner = true;
			string winners = string.Empty;
			int winnerCount = 0;
			for (int i = 0; i < priceData.Runners.Count; i++)
			{
				switch (priceData.Runners[i].Status)
				{
				case TBERunnerStatus.ACTIVE:
					allRemoved = false;
					noActiveOrWinner = false;
					break;
				case TBERunnerStatus.WINNER:
					allRemoved = false;
					noActiveOrWinner = false;
					// A WINNER whose selection is not in the race's runners is only logged. It
					// adds no name and does not raise winnerCount.
					int runnerIndexByID = GetRunnerIndexByID(nRace, priceData.Runners[i].SelectionId);
					if (runnerIndexByID >= 0)
					{
						string name = GlobalModule.TodaysBetfairRaces[nRace].Runners[runnerIndexByID].Name;
						winners = ((winnerCount == 0) ? name : string.Format("{0}, {1}", winners, name));
						winnerCount++;
						if (GlobalModule.LogErrors)
						{
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetWinnersFromBFMarket says {1} has status {2}", nRace, name, priceData.Runners[i].Status));
						}
					}
					else if (GlobalModule.LogErrors)
					{
						Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetWinnerFromBFMarket says {1} has status {2}", nRace, priceData.Runners[i].SelectionId, priceData.Runners[i].Status));
					}
					break;
				case TBERunnerStatus.LOSER:
					allRemoved = false;
					break;
				}
			}
			GlobalModule.BFRSSResults.Add(nRace, winners);
			GlobalModule.TodaysBetfairRaces[nRace].RSSData = winners;
			// allRemoved can only be true when noActiveOrWinner is also true, so the race is
			// marked abandoned exactly when no runner is ACTIVE or WINNER.
			if (noActiveOrWinner | allRemoved)
			{
				GlobalModule.TodaysBetfairRaces[nRace].AbandonedRaceDetected = true;
				if (GlobalModule.LogErrors)
				{
					Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Abandoned race detected", nRace));
					return;
				}
			}
			else if (winnerCount > GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners)
			{
				GlobalModule.TodaysBetfairRaces[nRace].DeadHeatDetected = true;
				if (GlobalModule.LogErrors)
				{
					Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Dead-heat detected", nRace));
				}
			}
		}

		/// <summary>
		/// Counts races whose market is OPEN or SUSPENDED, or returns 0 when the race list is null.
		/// </summary>
		private static int GetNumberOfActiveMarkets()
		{
			int count = 0;
			if (GlobalModule.TodaysBetfairRaces == null)
			{
				return 0;
			}
			for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].MarketStatus == TBEMarketStatus.OPEN || GlobalModule.TodaysBetfairRaces[i].MarketStatus == TBEMarketStatus.SUSPENDED)
				{
					count++;
				}
			}
			return count;
		}

		private static int GetNumberOfMonitoredMarkets()
		{
			int count = 0;
			if (GlobalModule.TodaysBetfairRaces == null)
			{
				return 0;
			}
			for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[i].Monitoring)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Counts runners not flagged NonRunner. raceNo must index an existing race; a null runner
		/// array gives 0.
		/// </summary>
		private static int GetNumberOfRunners(int raceNo)
		{
			int count = 0;
			if (GlobalModule.TodaysBetfairRaces[raceNo].Runners == null)
			{
				return 0;
			}
			for (int i = 0; i < GlobalModule.TodaysBetfairRaces[raceNo].Runners.Length; i++)
			{
				if (!GlobalModule.TodaysBetfairRaces[raceNo].Runners[i].NonRunner)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Counts races not marked AllDone. With bOnlyMonitoredRaces set, it counts only such races
		/// that RaceContainsAnyBets reports as holding bets.
		/// </summary>
		private static int GetNumberOfUnsettledMarkets(bool bOnlyMonitoredRaces)
		{
			int count = 0;
			if (GlobalModule.TodaysBetfairRaces == null)
			{
				return 0;
			}
			for (int i = 0; i < GlobalModule.TodaysBetfairRaces.Count; i++)
			{
				if (bOnlyMonitoredRaces)
				{
					if (MainForm.RaceContainsAnyBets(i) && !GlobalModule.TodaysBetfairRaces[i].AllDone)
					{
						count++;
					}
				}
				else if (!GlobalModule.TodaysBetfairRaces[i].AllDone)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Drains up to Throttle entries from MonitoredMarkets, or the whole queue when Throttle is
		/// 0 or less, and requests data and prices for each. gettingPrices blocks re-entry until
		/// the finally clears it. Each entry is pipe-delimited, with the market ID in field 1 and a
		/// price mode in field 3. An entry with fewer than four fields throws out of the method.
		/// </summary>
		private void GetPrices()
		{
			if (GlobalModule.MonitoredMarkets == null || GlobalModule.MonitoredMarkets.Count == 0 || GlobalModule.gettingPrices)
			{
				return;
			}
			try
			{
				GlobalModule.gettingPrices = true;
				int limit = (GlobalModule.Throttle > 0) ? GlobalModule.Throttle : 1000000;
				// The budget is capped at the queue length when the pass starts, so entries
				// re-enqueued during this pass are not taken again in it.
				limit = ((limit > GlobalModule.MonitoredMarkets.Count) ? GlobalModule.MonitoredMarkets.Count : limit);
				for (int i = 0; i < limit; i++)
				{
					if (GlobalModule.MonitoredMarkets.Count <= 0)
					{
						break;
					}
					object syncRoot = GlobalModule.MonitoredMarkets.SyncRoot;
					bool lockTaken = false;
					string marketEntry;
					try
					{
						// The queue is locked on its SyncRoot only around each Dequeue and
						// Enqueue, never across the network calls.
						Monitor.Enter(syncRoot, ref lockTaken);
						marketEntry = GlobalModule.MonitoredMarkets.Dequeue().ToString();
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(syncRoot);
						}
					}
					string[] fields = marketEntry.Split(new char[]
					{
						'|'
					});
					int raceIndex = this.GetRaceIndexFromMarketID(fields[1]);
					if (raceIndex < 0)
					{
						// A dropped entry is not re-queued, so the market leaves the queue for
						// good. It also shrinks the limit as well as advancing i. Example: with
						// limit 4, dropping the first entry leaves room for only two more.
						limit--;
					}
					else if (GlobalModule.TodaysBetfairRaces[raceIndex].MarketStatus == TBEMarketStatus.CLOSED)
					{
						limit--;
					}
					else
					{
						int priceMode = MIVEFEN.Utils.Utils.GetInt(fields[3], 0);
						if (priceMode < 0)
						{
							// A negative mode means one fetch and no re-queue.
							this.GetMarketData(marketEntry);
							this.GetCurrentPrices(marketEntry);
						}
						else
						{
							if (GlobalModule.TodaysBetfairRaces[raceIndex].MarketStatus != TBEMarketStatus.CLOSED)
							{
								// A positive mode fetches on every pass. Mode 0 fetches only when
								// OddsRequested is 0. The counter cycles 0 to 8, so without a
								// reset from a price response, mode 0 fetches once every nine
								// passes. Example: fetch at 0, skip at 1 through 8, and the ninth
								// increment wraps it back to 0.
								if (priceMode != 0 || (priceMode == 0 && GlobalModule.TodaysBetfairRaces[raceIndex].OddsRequested == 0))
								{
									this.GetMarketData(marketEntry);
									this.GetCurrentPrices(marketEntry);
								}
								GlobalModule.TodaysBetfairRaces[raceIndex].OddsRequested += 1;
								if (GlobalModule.TodaysBetfairRaces[raceIndex].OddsRequested >= 9)
								{
									GlobalModule.TodaysBetfairRaces[raceIndex].OddsRequested = 0;
								}
							}
							// Only mode-0 entries are re-queued, and only while the race has no
							// in-play delay. Once the market goes in play it stops being polled
							// from this queue.
							if (priceMode == 0 && GlobalModule.TodaysBetfairRaces[raceIndex].InPlayDelay == 0)
							{
								syncRoot = GlobalModule.MonitoredMarkets.SyncRoot;
								lockTaken = false;
								try
								{
									Monitor.Enter(syncRoot, ref lockTaken);
									GlobalModule.MonitoredMarkets.Enqueue(marketEntry);
								}
								finally
								{
									if (lockTaken)
									{
										Monitor.Exit(syncRoot);
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				GlobalModule.gettingPrices = false;
			}
		}

		/// <summary>
		/// In-play counterpart of GetPrices. It drains up to InPlayThrottle entries from
		/// InPlayMarkets under the gettingInPlayPrices guard, using the same field layout and the
		/// same limit handling for dropped entries.
		/// </summary>
		private void GetPricesInPlay()
		{
			if (GlobalModule.InPlayMarkets == null || GlobalModule.InPlayMarkets.Count == 0 || GlobalModule.gettingInPlayPrices)
			{
				return;
			}
			try
			{
				GlobalModule.gettingInPlayPrices = true;
				int limit = (GlobalModule.InPlayThrottle > 0) ? GlobalModule.InPlayThrottle : 1000000;
				limit = ((limit > GlobalModule.InPlayMarkets.Count) ? GlobalModule.InPlayMarkets.Count : limit);
				for (int i = 0; i < limit; i++)
				{
					if (GlobalModule.InPlayMarkets.Count <= 0)
					{
						break;
					}
					object syncRoot = GlobalModule.InPlayMarkets.SyncRoot;
					bool lockTaken = false;
					string marketEntry;
					try
					{
						Monitor.Enter(syncRoot, ref lockTaken);
						marketEntry = GlobalModule.InPlayMarkets.Dequeue().ToString();
					}
					finally
					{
						if (lockTaken)
						{
							Monitor.Exit(syncRoot);
						}
					}
					string[] fields = marketEntry.Split(new char[]
					{
						'|'
					});
					int raceIndexFromMarketID = this.GetRaceIndexFromMarketID(fields[1]);
					if (raceIndexFromMarketID < 0)
					{
						limit--;
					}
					else if (GlobalModule.TodaysBetfairRaces[raceIndexFromMarketID].MarketStatus == TBEMarketStatus.CLOSED)
					{
						limit--;
					}
					else if (GlobalModule.TodaysBetfairRaces[raceIndexFromMarketID].MarketStatus != TBEMarketStatus.CLOSED && GlobalModule.TodaysBetfairRaces[raceIndexFromMarketID].InPlayDelay > 0)
					{
						this.GetMarketData(marketEntry);
						this.GetCurrentPrices(marketEntry);
						// Here OddsRequested only counts up. It has no wrap at 9, and only a price
						// response resets it.
						GlobalModule.TodaysBetfairRaces[raceIndexFromMarketID].OddsRequested += 1;
						syncRoot = GlobalModule.InPlayMarkets.SyncRoot;
						lockTaken = false;
						try
						{
							Monitor.Enter(syncRoot, ref lockTaken);
							GlobalModule.InPlayMarkets.Enqueue(marketEntry);
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(syncRoot);
							}
						}
					}
				}
			}
			finally
			{
				GlobalModule.gettingInPlayPrices = false;
			}
		}
	}
}
