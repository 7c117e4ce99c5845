/*
 * Holds the live-feed side of the main form: it works out which countries and market types the
 * betting systems need, builds RSS result URLs, and fetches live going, trackside odds and race
 * results on background threads. The fetch starters skip a race already in one of the GlobalModule
 * processing lists and add it once its worker thread has started. Each completion handler marshals
 * onto the UI thread with Invoke, takes the race off that list, and stores or clears the race's
 * data. Failed or null responses raise SLCommsProblemCount, and a null response also sets
 * SLOddsHiatus and enables timLiveOddsReset. Winner checks read last matched prices, and the
 * course tables map names to power-of-two flags.
 */
using System;
using System.IO;
using System.Text;
using System.Media;
using System.Threading;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using PelmeLin;
using SyveVo.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using LiveGoingRequest = SyveVo.LiveOddsRequest;
using LiveGoingResponse = SyveVo.LiveOddsResponse;

namespace SyveVo
{
	public partial class MainForm : XtraForm
	{
		#region Private Methods

		private void GetRaceFlags()
		{
			// Bitwise OR of the country and market-type masks from every system that covers each
			// sport, so a flag set by any one system counts.
			Int32 nHorseCountryList = 0;
			Int32 nHorsePlaceFraction = 0;
			Int32 nDogCountryList = 0;
			Int32 nDogPlaceFraction = 0;

			// With no betting systems loaded, every race and place status keeps its current value.
			if (GlobalModule.bettingSystems == null)
				return;
			for (Int32 i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				// Criteria.Sport is a bit mask: bit 1 selects horse criteria and bit 2 selects dog
				// criteria, so a value of 3 feeds both accumulators.
				if ((GlobalModule.bettingSystems[i].Criteria.Sport & 1) == 1)
				{
					nHorseCountryList |= GlobalModule.bettingSystems[i].Criteria.Horses.Country;
					nHorsePlaceFraction |= GlobalModule.bettingSystems[i].Criteria.Horses.MarketTypes;
				}
				if ((GlobalModule.bettingSystems[i].Criteria.Sport & 2) == 2)
				{
					nDogCountryList |= GlobalModule.bettingSystems[i].Criteria.Dogs.Country;
					nDogPlaceFraction |= GlobalModule.bettingSystems[i].Criteria.Dogs.MarketTypes;
				}
			}
			// Statuses are only ever raised from 0 to 1, never lowered, so a higher value set
			// elsewhere survives. For example, masks 1|2 and 4 from two systems combine to 7 and
			// set the UK, IRE and USA horse race statuses.
			if (nHorseCountryList != 0)
			{
				if (((nHorseCountryList & 1) == 1 && GlobalModule.HorseUKRaceStatus == 0))
					GlobalModule.HorseUKRaceStatus = 1;
				if (((nHorseCountryList & 2) == 2 && GlobalModule.HorseIRERaceStatus == 0))
					GlobalModule.HorseIRERaceStatus = 1;
				if (((nHorseCountryList & 4) == 4 && GlobalModule.HorseUSARaceStatus == 0))
					GlobalModule.HorseUSARaceStatus = 1;
				if (((nHorseCountryList & 8) == 8 && GlobalModule.HorseRSARaceStatus == 0))
					GlobalModule.HorseRSARaceStatus = 1;
				if (((nHorseCountryList & 16) == 16 && GlobalModule.HorseAUSRaceStatus == 0))
					GlobalModule.HorseAUSRaceStatus = 1;
				if (((nHorseCountryList & 32) == 32 && GlobalModule.HorseNZRaceStatus == 0))
					GlobalModule.HorseNZRaceStatus = 1;
				if (((nHorseCountryList & 64) == 64 && GlobalModule.HorseUAERaceStatus == 0))
					GlobalModule.HorseUAERaceStatus = 1;
				// Market-type bit 2 turns on place status for every horse country whose race
				// status is already above 0, including ones raised by earlier calls and not only
				// by this mask.
				if ((nHorsePlaceFraction & 2) == 2)
				{
					if (GlobalModule.HorseUKRaceStatus > 0 && GlobalModule.HorseUKPlaceStatus == 0)
						GlobalModule.HorseUKPlaceStatus = 1;
					if (GlobalModule.HorseIRERaceStatus > 0 && GlobalModule.HorseIREPlaceStatus == 0)
						GlobalModule.HorseIREPlaceStatus = 1;
					if (GlobalModule.HorseUSARaceStatus > 0 && GlobalModule.HorseUSAPlaceStatus == 0)
						GlobalModule.HorseUSAPlaceStatus = 1;
					if (GlobalModule.HorseRSARaceStatus > 0 && GlobalModule.HorseRSAPlaceStatus == 0)
						GlobalModule.HorseRSAPlaceStatus = 1;
					if (GlobalModule.HorseAUSRaceStatus > 0 && GlobalModule.HorseAUSPlaceStatus == 0)
						GlobalModule.HorseAUSPlaceStatus = 1;
					if (GlobalModule.HorseNZRaceStatus > 0 && GlobalModule.HorseNZPlaceStatus == 0)
						GlobalModule.HorseNZPlaceStatus = 1;
					if (GlobalModule.HorseUAERaceStatus > 0 && GlobalModule.HorseUAEPlaceStatus == 0)
						GlobalModule.HorseUAEPlaceStatus = 1;
				}
			}
			// Only country bits 1 and 16 are read for dogs; any other dog country bits are
			// ignored.
			if (nDogCountryList != 0)
			{
				if ((nDogCountryList & 1) == 1 && GlobalModule.DogUKRaceStatus == 0)
					GlobalModule.DogUKRaceStatus = 1;
				if ((nDogCountryList & 16) == 16 && GlobalModule.DogAUSRaceStatus == 0)
					GlobalModule.DogAUSRaceStatus = 1;
				if ((nDogPlaceFraction & 2) == 2)
				{
					if (GlobalModule.DogUKRaceStatus > 0 && GlobalModule.DogUKPlaceStatus == 0)
						GlobalModule.DogUKPlaceStatus = 1;
					if (GlobalModule.DogAUSRaceStatus > 0 && GlobalModule.DogAUSPlaceStatus == 0)
						GlobalModule.DogAUSPlaceStatus = 1;
				}
			}
		}

		/// <summary>
		/// Returns an empty string for any sport other than 1 or 2, and for a horse country code
		/// not in the switch, such as 64. A null marketID throws at the Split call.
		/// </summary>
		public string GetRSSURL(int sport, int country, string marketID)
		{
			string sURL = string.Empty;
			// An id with exactly one dot keeps only the part after it, so "1.234" becomes "234";
			// ids with no dot or with more than one dot pass through unchanged.
			string[] mktID = marketID.Split('.');

			if (mktID.Length == 2)
				marketID = mktID[1];

			switch (sport)
			{
				case 1: // Horse Racing
					switch (country)
					{
						case 1:	// UK
							// The site root comes from the BetfairRSSSite app setting and falls
							// back to the built-in address when the key is absent.
							sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=7&countryID=1&marketID={0}", marketID);
							break;
						case 2:	// IRE
							sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=7&countryID=1&marketID={0}", marketID);
							break;
						case 4:	// USA
							sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=7&countryID=2&marketID={0}", marketID);
							break;
						case 8:	// RSA
							sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=7&countryID=9999&marketID={0}", marketID);
							break;
						case 16:	// AUS
							sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=7&countryID=9999&marketID={0}", marketID);
							break;
						case 32:	// NZ
							sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=7&countryID=9999&marketID={0}", marketID);
							break;
					}
					break;
				case 2: // Greyhounds
					sURL = string.Format((ConfigurationManager.AppSettings["BetfairRSSSite"] ?? "https://rss.betfair.com") + "/RSS.aspx?format=rss&sportID=4339&marketID={0}", marketID);
					break;
			}
			return sURL;
		}

		/// <summary>
		/// Linear search of the race's runners that stops at the first SelectionID match. It
		/// returns DisplayName when bDisplayName is true, otherwise Name, and an empty string when
		/// no runner matches.
		/// </summary>
		private static string GetSelectionByName(int nRace, long nSelectionID, bool bDisplayName)
		{
			bool bRunning = true;
			String sShortName = string.Empty;

			for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length && bRunning != false; i++)
			{
				if (GlobalModule.TodaysBetfairRaces[nRace].Runners[i].SelectionID == nSelectionID)
				{
					if (!bDisplayName)
						sShortName = GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Name;
					else
						sShortName = GlobalModule.TodaysBetfairRaces[nRace].Runners[i].DisplayName;

					bRunning = false;
				}
			}
			return sShortName;
		}

		private void GetLiveGoing(int nRace)
		{
			// A race already in ProcessingLiveGoingRaces has a request in flight, so a second call
			// does nothing until the completion handler removes it.
			if (GlobalModule.ProcessingLiveGoingRaces.IndexOf(nRace) == -1)
			{
				string sURL = GlobalModule.TodaysBetfairRaces[nRace].SLRaceURL;
				if (string.IsNullOrEmpty(sURL))
				{
					return;
				}
				// haven't investigated why /epson-downs/ fails when logged in..but it does
				sURL = sURL.Replace("/epson-downs/", "/epson/");

				// The request carries the race index so the response can be matched back to the
				// race and to its processing-list entry.
				LiveGoingRequest myRequest = new LiveGoingRequest(nRace, sURL);

				try
				{
					Thread subThread = new Thread(GetLiveGoingThread) { IsBackground = true };
					subThread.Start(myRequest);

					// The race is added only after Start succeeds; if thread creation throws, it
					// stays out of the list and a later call can retry it.
					GlobalModule.ProcessingLiveGoingRaces.Add(nRace);
				}
				catch (System.Exception err)
				{
					Utils.LogException(string.Format("Error in GetLiveGoing ({0}, {1})", nRace, sURL), err);
					DisplayError(err.Message, 5);
				}
			}
		}

		/// <summary>
		/// It may be raised on a worker thread. In that case it re-invokes itself on the UI thread
		/// and returns, so everything below runs there.
		/// </summary>
		private void GetLiveGoingTask_OnGetGetLiveGoing(LiveGoingResponse myResponse)
		{
			if (InvokeRequired)
			{
				Invoke(new GetLiveGoingTask.OnGetLiveGoingDelegate(GetLiveGoingTask_OnGetGetLiveGoing), new object[] { myResponse });
				return;
			}

			int nIndex = GlobalModule.ProcessingLiveGoingRaces.IndexOf(myResponse.RaceNo);

			// The race leaves the processing list whatever the outcome, so the next GetLiveGoing
			// call can request it again.
			if (nIndex >= 0)
				GlobalModule.ProcessingLiveGoingRaces.RemoveAt(nIndex);

			if (myResponse.Response != null)
			{
				StreamReader sr = new StreamReader(myResponse.Response.GetResponseStream(), Encoding.UTF8);

				try
				{
					string content = sr.ReadToEnd();
					content = UpdateHexEncodedChars(content);
					ParseLiveGoing(myResponse.RaceNo, content);
					// One successful parse resets the problem count to zero; a read or parse
					// exception increments it instead.
					GlobalModule.SLCommsProblemCount = 0;
				}
				catch (Exception err)
				{
					Utils.LogError(string.Format("GetLiveGoing returned an error: {0}", err.Message));
					GlobalModule.SLCommsProblemCount++;
				}
				finally
				{
					// The reader and the web response are closed in finally, so they are released
					// even when parsing throws.
					sr.Close();
					myResponse.Response.Close();
				}
				return;
			}
			// A negative SLCommsProblemCount skips this block, so a null response is then neither
			// logged nor counted and the hiatus timer is not started.
			if (GlobalModule.SLCommsProblemCount >= 0)
			{
				Utils.LogError("Null response received from GetLiveGoing");
				GlobalModule.SLCommsProblemCount++;
				GlobalModule.SLOddsHiatus = true;
				timLiveOddsReset.Enabled = true;
			}
		}

		/// <summary>
		/// Same pattern as GetLiveGoing, but it reads SLLiveShowsURL and tracks races in
		/// ProcessingTracksideRaces.
		/// </summary>
		private void GetTracksideOdds(int nRace)
		{
			if (GlobalModule.ProcessingTracksideRaces.IndexOf(nRace) == -1)
			{
				string sURL = GlobalModule.TodaysBetfairRaces[nRace].SLLiveShowsURL;

				if (string.IsNullOrEmpty(sURL))
				{
					return;
				}
				// haven't investigated why /epson-downs/ fails when logged in..but it does
				sURL = sURL.Replace("/epson-downs/", "/epson/");

				LiveOddsRequest myRequest = new LiveOddsRequest(nRace, sURL);

				try
				{
					Thread subThread = new Thread(GetTracksideOddsThread) { IsBackground = true };
					subThread.Start(myRequest);

					GlobalModule.ProcessingTracksideRaces.Add(nRace);
				}
				catch (System.Exception err)
				{
					Utils.LogException(string.Format("Error in GetTracksideOdds ({0}, {1})", nRace, sURL), err);
					DisplayError(err.Message, 5);
				}
			}
		}

		private string UpdateHexEncodedChars(string input)
		{
			// Only the apostrophe entity is decoded; any other numeric entity stays in the text.
			return input.Replace("&#x27;", "'");
		}

		/// <summary>
		/// Marshals to the UI thread like the live-going handler. Every path through it resets
		/// SLOddsRequested and stamps TimeLiveOddsRefreshed in UTC, and the failure paths also
		/// blank both odds strings.
		/// </summary>
		private void GetTracksideOddsTask_OnGetGetTracksideOdds(LiveOddsResponse myResponse)
		{
			if (InvokeRequired)
			{
				Invoke(new GetTracksideOddsTask.OnGetTracksideOddsDelegate(GetTracksideOddsTask_OnGetGetTracksideOdds), new object[] { myResponse });
				return;
			}

			int nIndex = GlobalModule.ProcessingTracksideRaces.IndexOf(myResponse.RaceNo);

			if (nIndex >= 0)
				GlobalModule.ProcessingTracksideRaces.RemoveAt(nIndex);

			if (myResponse.Response != null)
			{
				StreamReader sr = new StreamReader(myResponse.Response.GetResponseStream(), Encoding.UTF8);

				try
				{
					string content = sr.ReadToEnd();
					content = UpdateHexEncodedChars(content);
					// The raw content is stored before parsing because ParseTracksideOdds receives
					// only the race index and works from this field.
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].LiveOddsData = content;
					int count = ParseTracksideOdds(myResponse.RaceNo);
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].SLOddsRequested = 0;
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].TimeLiveOddsRefreshed = DateTime.Now.ToUniversalTime();
					// Displayed odds are refreshed before count is checked, so they update even
					// when the parse reports bad data. An AssocRaceNo of 0 or more names a linked
					// race that is refreshed too.
					UpdateLiveOdds(myResponse.RaceNo);

					// If associated race then update it too
					if (GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].AssocRaceNo >= 0)
						UpdateLiveOdds(GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].AssocRaceNo);

					if (count > -1)
					{
						// FirstLiveOddsData keeps the first good snapshot and is only written
						// while it is null or empty, so later updates never overwrite it.
						if (GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].FirstLiveOddsData == null ||
							   GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].FirstLiveOddsData == string.Empty)
						{
							GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].FirstLiveOddsData = GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].LiveOddsData;
						}
						GlobalModule.SLCommsProblemCount = 0;
					}
					else // data is incorrect
					{
						// A count of -1 marks unusable data. Both snapshots are cleared so the
						// next good response becomes the new first snapshot, and the problem count
						// is left unchanged.
						GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].LiveOddsData = string.Empty;
						GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].FirstLiveOddsData = string.Empty;
						GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].SLOddsRequested = 0;
						GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].TimeLiveOddsRefreshed = DateTime.Now.ToUniversalTime();
					}
				}
				catch (Exception err)
				{
					Utils.LogError(string.Format("GetTracksideOdds returned an error: {0}", err.Message));
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].LiveOddsData = string.Empty;
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].FirstLiveOddsData = string.Empty;
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].SLOddsRequested = 0;
					GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].TimeLiveOddsRefreshed = DateTime.Now.ToUniversalTime();
					GlobalModule.SLCommsProblemCount++;
				}
				finally
				{
					sr.Close();
					myResponse.Response.Close();
				}
				return;
			}
			// A null response clears the race's odds exactly as a parse failure does, before the
			// shared null-response handling below.
			GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].LiveOddsData = string.Empty;
			GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].FirstLiveOddsData = string.Empty;
			GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].SLOddsRequested = 0;
			GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].TimeLiveOddsRefreshed = DateTime.Now.ToUniversalTime();
			if (GlobalModule.SLCommsProblemCount >= 0)
			{
				Utils.LogError("Null response received from GetTracksideOdds");
				GlobalModule.SLCommsProblemCount++;
				GlobalModule.SLOddsHiatus = true;
				timLiveOddsReset.Enabled = true;
			}
		}

		/// <summary>
		/// Runs on the background thread started by GetTracksideOdds and starts a second background
		/// thread that runs the task's PerformTask. Exceptions here are logged and shown, but the
		/// race stays in ProcessingTracksideRaces.
		/// </summary>
		public void GetTracksideOddsThread(object myRequest)
		{
			try
			{
				Thread subThread = new Thread(((IApiTask)new GetTracksideOddsTask((LiveOddsRequest)myRequest)).PerformTask) { IsBackground = true };
				subThread.Start();
			}
			catch (System.Exception err)
			{
				Utils.LogException("Error in GetTracksideOddsThread", err);
				DisplayError(err.Message, 5);
			}
		}

		/// <summary>
		/// Live-going counterpart of GetTracksideOddsThread, with the same two-thread start and
		/// error handling.
		/// </summary>
		public void GetLiveGoingThread(object myRequest)
		{
			try
			{
				Thread subThread = new Thread(((IApiTask)new GetLiveGoingTask((LiveGoingRequest)myRequest)).PerformTask) { IsBackground = true };
				subThread.Start();
			}
			catch (System.Exception err)
			{
				Utils.LogException("Error in GetLiveGoingThread", err);
				DisplayError(err.Message, 5);
			}
		}
		
		/// <summary>
		/// Results come from GetWinnersFromBFMarket; a race already in ProcessingRSSResults is
		/// skipped.
		/// </summary>
		private void GetRSSResult(int nRace)
		{
			if (GlobalModule.ProcessingRSSResults.IndexOf(nRace) == -1)
			{
				GetWinnersFromBFMarket(nRace);
			}
		}
		
		public void GetRSSResultThread(object myRequest)
		{
			try
			{
				Thread subThread = new Thread(((IApiTask)new GetRSSResultTask((RSSResultRequest)myRequest)).PerformTask) { IsBackground = true };
				subThread.Start();
			}
			catch (System.Exception err)
			{
				Utils.LogException("Error in GetRSSResultThread", err);
				DisplayError(err.Message, 5);
			}
		}

		/// <summary>
		/// Marshals to the UI thread, then records a result only once per race: any later response
		/// for a race already in BFRSSResults is ignored.
		/// </summary>
		private void GetRSSResultTask_OnGetRSSResult(RSSResultResponse myResponse)
		{
			if (InvokeRequired)
			{
				Invoke(new GetRSSResultTask.OnGetRSSResultDelegate(GetRSSResultTask_OnGetRSSResult), new object[] { myResponse });
				return;
			}

			if (myResponse != null)
			{
				int nIndex = GlobalModule.ProcessingRSSResults.IndexOf(myResponse.RaceNo);

				if (nIndex >= 0)
					GlobalModule.ProcessingRSSResults.RemoveAt(nIndex);

				if (GlobalModule.BFRSSResults.IndexOfKey(myResponse.RaceNo) == -1)
				{
					// An empty Winner string is dropped without logging, and the race stays
					// unrecorded so a later response can still fill it.
					if (myResponse.Winner != string.Empty)
					{
						if (CheckRSSResults(myResponse.RaceNo, myResponse.Winner))
						{
							GlobalModule.BFRSSResults.Add(myResponse.RaceNo, myResponse.Winner);
							GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].RSSData = myResponse.Response;
						}
						else
						{
							// A rejected result is logged only when the race has runners and
							// LogErrors is on.
							if (GlobalModule.TodaysBetfairRaces[myResponse.RaceNo] != null)
							{
								if (GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].Runners != null &&
										GlobalModule.TodaysBetfairRaces[myResponse.RaceNo].Runners.Length > 0)
								{
									if (GlobalModule.LogErrors)
										Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},Invalid response received from RSS feed", myResponse.RaceNo));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Winners come as a comma-separated string. A list with more than one name must pass the
		/// duplicate check, then each name must match a runner, and the loop stops at the first
		/// failure. Example: "A,B" fails if B is not a runner in the race.
		/// </summary>
		private bool CheckRSSResults(int nRace, string sWinners)
		{
			bool bSelectionsOk = true;
			string[] saWinners = sWinners.Split(new char[] { ',' });

			if (saWinners.Length > 1)
				bSelectionsOk = CheckForNoDuplicates(saWinners);
				
			for (int i = 0; (bSelectionsOk && i < saWinners.Length); i++)
			{
				bSelectionsOk = IsValidSelection(nRace, saWinners[i]);
			}
			return bSelectionsOk;
		}

		private bool CheckForNoDuplicates(string[] theWinners)
		{
			bool bNoDuplicates = true;

			if (theWinners.Length == 1)
				return bNoDuplicates;
			// Each entry is compared only with the one just before it; the earlier entry has its
			// number stripped before shortening, the current one does not.
			for (int i = 1; (bNoDuplicates && i < theWinners.Length); i++)
			{
				if (Utils.GetShortName(theWinners[i].Trim()) == Utils.GetShortName(Utils.StripNumber(theWinners[i - 1].Trim())))
					bNoDuplicates = false;
			}
			return bNoDuplicates;
		}

		public bool IsValidSelection(int nRace, string sSelection)
		{
			bool bValid = false;

			// A missing race or runner list makes every selection invalid.
			if (GlobalModule.TodaysBetfairRaces[nRace] == null ||
				GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
			{
				return bValid;
			}

			// Any name containing "(Res)" is accepted without a runner lookup.
			if (sSelection.Contains("(Res)"))
				return true;

			// The name is cleaned by stripping its number, removing brackets and shortening it,
			// then compared with each runner's ShortName with the number stripped; the first match
			// ends the loop.
			sSelection = Utils.GetShortName(Utils.RemoveBrackets(Utils.StripNumber(sSelection)));

			for (int i = 0; (!bValid && i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length); i++)
			{
				if (sSelection == Utils.StripNumber(GlobalModule.TodaysBetfairRaces[nRace].Runners[i].ShortName))
					bValid =  true;
			}
			return bValid;
		}

		// Gets the player that has been bet to almost zero takes it to be the winner
		private static long GetWinnerFromLastMatchedOdds(int nRace, bool bStrict)
		{
			// -1 means no single winner could be chosen; 9999.99 starts above any real price so
			// the first qualifying runner always replaces it.
			long nWinner = -1;
			double dRunnerBSP = 9999.99;

			if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo != null)
			{
				if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners != null)
				{
					for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; i++)
					{
						if (bStrict)
						{
							// Strict mode takes a runner whose price rounds to exactly 1.01; if
							// several do, the last one in the array wins.
							if (Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2, MidpointRounding.AwayFromZero) == 1.01)
							{
								nWinner = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
								dRunnerBSP = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched;
							}
						}
						else
						{
							// Loose mode keeps the lowest rounded price above 0.9, so unmatched
							// runners at 0 are skipped. A later raw price equal to the current
							// best resets the winner to -1. Example: 1.02, 3.5, 1.02 gives 1.02,
							// then no change, then -1; a still lower price later would pick a
							// winner again.
							if (Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2, MidpointRounding.AwayFromZero) > 0.9 &&
								Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2, MidpointRounding.AwayFromZero) < dRunnerBSP)
							{
								nWinner = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID;
								// Round away from zero so that 1.005 becomes 1.01 as per Betfair
								dRunnerBSP = Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2, MidpointRounding.AwayFromZero);
							}
							else
								if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched == dRunnerBSP)
									nWinner = -1;
						}
					}
				}
			}
			if (GlobalModule.LogErrors)
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetWinnerFromLastMatchedOdds returned {1}", nRace, nWinner));

			return nWinner;
		}

		/// <summary>
		/// Fills nPlaced with every runner whose last matched price, rounded to two places with the
		/// default Math.Round, is 1.06 or below. bCorrectNumWinners reports whether that count
		/// equals the race's NumberOfWinners.
		/// </summary>
		private static void GetPlacesFromLastMatchedOdds(int nRace, List<long> nPlaced, out bool bCorrectNumWinners)
		{
			string sTemp = string.Empty;

			// The caller's list is cleared first, so it never keeps entries from an earlier call.
			nPlaced.Clear();
			bCorrectNumWinners = true;
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo != null)
			{
				if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners != null)
				{
					// Get selections that have last matched price <= 1.06
					for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length; i++)
					{
						// Builds one log line of all rounded prices in runner order, for example
						// "Last matched odds: 1.01,1.05,4.2".
						if (i == 0)
							sTemp = "Last matched odds: " + Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2).ToString();
						else
							sTemp += "," + Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2).ToString();
						if (Math.Round(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].LastPriceMatched, 2) <= 1.06)
						{
							nPlaced.Add(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[i].SelectionID);
						}
					}
					if (GlobalModule.LogErrors)
						Utils.LogDebug(GlobalModule.DebugLog, sTemp);
				}
			}
			// Check returned list has the correct number of winners - set flag if not
			if (nPlaced.Count != GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners)
				bCorrectNumWinners = false;
			// Unlike the price log above, this line is written whether or not LogErrors is set.
			Utils.LogDebug(GlobalModule.DebugLog, string.Format("Correct no. of winners = {0}", bCorrectNumWinners));
		}

		/// <summary>
		/// Initialise Courses list
		/// </summary>
		private static void InitialiseCourses()
		{
			// Each call rebuilds one country's course table; callers must run this before anything
			// reads those tables.
			InitialiseUKCourses();
			InitialiseIRECourses();
			InitialiseUSACourses();
			InitialiseRSACourses();
			InitialiseAUSCourses();
			InitialiseNZCourses();
			InitialiseUAECourses();
		}

		private static void InitialiseDogCourses()
		{
			InitialiseUKDogCourses();
			InitialiseAUSDogCourses();
		}

		/// <summary>
		/// Replaces ukCourses with a new list each call. The incrementing exponent gives each
		/// course in insertion order a distinct power of two stored as a double: Aintree 1, Ascot
		/// 2, Ayr 4, up to Chelmsford City at 2^61, so values can be ORed into a course mask.
		/// </summary>
		private static void InitialiseUKCourses()
		{
			int i = 0;

			// SortedList orders keys by name, but values follow the insertion order below. A new
			// course must be appended at the end to keep every existing flag, and a repeated name
			// makes Add throw.
			GlobalModule.ukCourses = new SortedList();
			GlobalModule.ukCourses.Add("Aintree", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Ascot", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Ayr", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Bangor", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Bath", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Beverley", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Brighton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Carlisle", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Cartmel", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Catterick", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Cheltenham", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Chepstow", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Chester", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Doncaster", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Epsom", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Exeter", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Fakenham", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Ffos Las", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Folkestone", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Fontwell", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Goodwood", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Great Leighs (n/a)", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Hamilton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Haydock", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Hereford", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Hexham", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Huntingdon", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Kelso", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Kempton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Leicester", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Lingfield", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Ludlow", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Market Rasen", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Musselburgh", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Newbury", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Newcastle", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Newmarket", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Newton Abbot", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Nottingham", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Perth", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Plumpton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Pontefract", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Redcar", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Ripon", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Salisbury", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Sandown", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Sedgefield", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Southwell", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Stratford", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Taunton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Thirsk", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Towcester", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Uttoxeter", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Warwick", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Wetherby", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Wincanton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Windsor", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Wolverhampton", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Worcester", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Yarmouth", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("York", Math.Pow(2, i++));
			GlobalModule.ukCourses.Add("Chelmsford City", Math.Pow(2, i++));
		}

		#endregion Private Methods
	}

}
