/*
 * Turns race descriptors from the market feed into numeric form: distance and race type text
 * become ulong flags from the GlobalModule lookup tables chosen by an integer country code, and
 * distance text becomes whole metres. It also sends per-race work to every entry of
 * GlobalModule.bettingSystems, and turns a Betfair market snapshot into a BetfairMarketInfo stored
 * on GlobalModule.TodaysBetfairRaces[nRace]. After the BetfairMarketInfo is built, percentage
 * volumes, non-runner counts and runner reconciliation are derived from it. The remaining methods
 * show account funds on the form's labels, fetch cleared bets from a sliding time window, and
 * write an end-of-day JSON dump. Race data is shared through the TodaysBetfairRaces array indexed
 * by race number, so nRace must be a valid index for every method that reads it.
 */
using DevExpress.XtraEditors;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using TBE.Common;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using PelmeLin;
using TelteDex;
using SyveVo.Tasks;
				
namespace SyveVo
{
	public partial class MainForm : XtraForm
	{
		/// <summary>
		/// Asks every betting system whether bets for race nRace have settled, and returns true if
		/// at least one did. The loop does not stop at the first true, so each system still runs
		/// its own check. SaveSettings runs after the loop whenever the systems array exists, even
		/// if nothing settled. A null array returns false without saving.
		/// </summary>
		private bool CheckSettledBets(int nRace)
		{
			bool result = false;
			if (GlobalModule.bettingSystems == null)
			{
				return result;
			}
			int num = 0;
			while (num < GlobalModule.bettingSystems.Length)
			{
				if (GlobalModule.bettingSystems[num].CheckSettledBets(nRace) && !result)
				{
					result = true;
				}
				num++;
			}
			SaveSettings();
			return result;
		}

		/// <summary>
		/// Passes the dog selection check for one race to each betting system in array order, with
		/// the arguments unchanged. When no systems are loaded it does nothing.
		/// </summary>
		private void CheckDogSelections(int nRace, int nPlaceRace, TimeSpan timeSinceStart, TBEMarketStatus raceStatus, int raceInPlay)
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}
			int num = 0;
			while (num < GlobalModule.bettingSystems.Length)
			{
				GlobalModule.bettingSystems[num].CheckDogSelections(nRace, nPlaceRace, timeSinceStart, raceStatus, raceInPlay);
				num++;
			}
		}

		/// <summary>
		/// The horse version of the selection check; it takes the same arguments and sends them to
		/// each system in array order.
		/// </summary>
		private void CheckHorseSelections(int nRace, int nPlaceRace, TimeSpan timeSinceStart, TBEMarketStatus raceStatus, int raceInPlay)
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}
			int num = 0;
			while (num < GlobalModule.bettingSystems.Length)
			{
				GlobalModule.bettingSystems[num].CheckHorseSelections(nRace, nPlaceRace, timeSinceStart, raceStatus, raceInPlay);
				num++;
			}
		}

		/// <summary>
		/// The only work done here is each system's UpdateRaceStatus, called in array order.
		/// </summary>
		private void CleanseGrids()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}
			int num = 0;
			while (num < GlobalModule.bettingSystems.Length)
			{
				GlobalModule.bettingSystems[num].UpdateRaceStatus();
				num++;
			}
		}

		/// <summary>
		/// Pushes a configuration change to every betting system in order. A null systems array
		/// makes this a no-op.
		/// </summary>
		private void ConfigUpdate()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}
			int num = 0;
			while (num < GlobalModule.bettingSystems.Length)
			{
				GlobalModule.bettingSystems[num].ConfigUpdate();
				num++;
			}
		}

		/// <summary>
		/// Looks distance text up in the distance table for the given country code and returns the
		/// ulong stored there. Text or codes that match nothing return 0. Removing "0f" first means
		/// "2m0f" is looked up as "2m".
		/// </summary>
		private static ulong ConvertDistanceToFlag(string sDistance, int nCountry)
		{
			ulong result = 0uL;
			sDistance = sDistance.Replace("0f", "");
			// Codes 1 and 2 share ukRaceDistances.
			if (nCountry == 1 || nCountry == 2)
			{
				// Bare furlong counts gain a "0m" prefix, so "5f" is looked up as "0m5f".
				if (sDistance == "1f" || sDistance == "2f" || sDistance == "3f" || sDistance == "4f" || sDistance == "5f" || sDistance == "6f" || sDistance == "7f")
				{
					sDistance = string.Format("0m{0}", sDistance);
				}
				int num = GlobalModule.ukRaceDistances.IndexOfKey(sDistance);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ukRaceDistances.GetByIndex(num));
				}
			}
			else if (nCountry == 4)
			{
				// Code 4 applies the same furlong prefixing, then uses usaRaceDistances.
				if (sDistance == "1f" || sDistance == "2f" || sDistance == "3f" || sDistance == "4f" || sDistance == "5f" || sDistance == "6f" || sDistance == "7f")
				{
					sDistance = string.Format("0m{0}", sDistance);
				}
				int num2 = GlobalModule.usaRaceDistances.IndexOfKey(sDistance);
				if (num2 >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.usaRaceDistances.GetByIndex(num2));
				}
			}
			else if (nCountry == 8)
			{
				// "800m" and "900m" are padded to four digits ("0800m", "0900m") before the
				// rsaRaceDistances lookup. Other metre strings are looked up as given.
				if (sDistance == "800m")
				{
					sDistance = "0800m";
				}
				if (sDistance == "900m")
				{
					sDistance = "0900m";
				}
				int num3 = GlobalModule.rsaRaceDistances.IndexOfKey(sDistance);
				if (num3 >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.rsaRaceDistances.GetByIndex(num3));
				}
			}
			else if (nCountry == 16 || nCountry == 32)
			{
				// Codes 16 and 32 pad the same way and share ausRaceDistances.
				if (sDistance == "800m")
				{
					sDistance = "0800m";
				}
				if (sDistance == "900m")
				{
					sDistance = "0900m";
				}
				int num4 = GlobalModule.ausRaceDistances.IndexOfKey(sDistance);
				if (num4 >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ausRaceDistances.GetByIndex(num4));
				}
			}
			else if (nCountry == 64)
			{
				// Code 64 uses furlong prefixing like the miles-and-furlongs codes, with
				// uaeRaceDistances.
				if (sDistance == "1f" || sDistance == "2f" || sDistance == "3f" || sDistance == "4f" || sDistance == "5f" || sDistance == "6f" || sDistance == "7f")
				{
					sDistance = string.Format("0m{0}", sDistance);
				}
				int num5 = GlobalModule.uaeRaceDistances.IndexOfKey(sDistance);
				if (num5 >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.uaeRaceDistances.GetByIndex(num5));
				}
			}
			return result;
		}

		/// <summary>
		/// Converts distance text to whole metres. Codes 1, 2, 4 and 64 parse miles and furlongs;
		/// codes 8, 16 and 32 parse a metre count. Null or empty text, text that IsPlaceMarket
		/// accepts, and unknown codes give 0.
		/// </summary>
		private static int ConvertDistanceToMetres(string sDistance, int nCountry)
		{
			if (string.IsNullOrEmpty(sDistance))
			{
				return 0;
			}
			if (IsPlaceMarket(sDistance))
			{
				return 0;
			}
			int result = 0;
			// Removing "0f" turns "1m0f" into "1m"; the block below then adds "0f" back so the
			// split always has a furlong part.
			sDistance = sDistance.Replace("0f", "");
			if (nCountry == 1 || nCountry == 2)
			{
				// The text is brought to a "<miles>m<furlongs>f" shape. For example, "5f" becomes
				// "0m5f" and "2m" becomes "2m0f".
				if (sDistance == "1f" || sDistance == "2f" || sDistance == "3f" || sDistance == "4f" || sDistance == "5f" || sDistance == "6f" || sDistance == "7f")
				{
					sDistance = string.Format("0m{0}", sDistance);
				}
				if (sDistance == "1m" || sDistance == "2m" || sDistance == "3m" || sDistance == "4m")
				{
					sDistance = string.Format("{0}0f", sDistance);
				}
				string[] array = sDistance.Split(new char[]
				{
					'm'
				});
				// Splitting on 'm' must give exactly two parts, or the result stays 0. For
				// example, "1m4f" gives 1 × 1609.34 + 4 × 201.168 = 2414.012, and the cast
				// truncates this to 2414.
				if (array.Length == 2)
				{
					int miles = MIVEFEN.Utils.Utils.GetInt(array[0], 0);
					int furlongs = MIVEFEN.Utils.Utils.GetInt(array[1].Replace("f", ""), 0);
					result = (int)((double)miles * 1609.34 + (double)furlongs * 201.168);
				}
			}
			else if (nCountry == 4)
			{
				// Code 4 uses the same normalisation and arithmetic. For example, "2m" becomes
				// "2m0f", which gives 3218.68 and then 3218.
				if (sDistance == "1f" || sDistance == "2f" || sDistance == "3f" || sDistance == "4f" || sDistance == "5f" || sDistance == "6f" || sDistance == "7f")
				{
					sDistance = string.Format("0m{0}", sDistance);
				}
				if (sDistance == "1m" || sDistance == "2m" || sDistance == "3m" || sDistance == "4m")
				{
					sDistance = string.Format("{0}0f", sDistance);
				}
				string[] array2 = sDistance.Split(new char[]
				{
					'm'
				});
				if (array2.Length == 2)
				{
					int miles2 = MIVEFEN.Utils.Utils.GetInt(array2[0], 0);
					int furlongs2 = MIVEFEN.Utils.Utils.GetInt(array2[1].Replace("f", ""), 0);
					result = (int)((double)miles2 * 1609.34 + (double)furlongs2 * 201.168);
				}
			}
			else if (nCountry == 8)
			{
				// Metre codes drop every "m" and parse the rest, so "1200m" gives 1200.
				result = MIVEFEN.Utils.Utils.GetInt(sDistance.Replace("m", ""), 0);
			}
			else if (nCountry == 16 || nCountry == 32)
			{
				result = MIVEFEN.Utils.Utils.GetInt(sDistance.Replace("m", ""), 0);
			}
			else if (nCountry == 64)
			{
				// Code 64 repeats the miles-and-furlongs conversion. For example, "7f" becomes
				// "0m7f", which gives 1408.176 and then 1408.
				if (sDistance == "1f" || sDistance == "2f" || sDistance == "3f" || sDistance == "4f" || sDistance == "5f" || sDistance == "6f" || sDistance == "7f")
				{
					sDistance = string.Format("0m{0}", sDistance);
				}
				if (sDistance == "1m" || sDistance == "2m" || sDistance == "3m" || sDistance == "4m")
				{
					sDistance = string.Format("{0}0f", sDistance);
				}
				string[] array3 = sDistance.Split(new char[]
				{
					'm'
				});
				if (array3.Length == 2)
				{
					int miles3 = MIVEFEN.Utils.Utils.GetInt(array3[0], 0);
					int furlongs3 = MIVEFEN.Utils.Utils.GetInt(array3[1].Replace("f", ""), 0);
					result = (int)((double)miles3 * 1609.34 + (double)furlongs3 * 201.168);
				}
			}
			return result;
		}

		/// <summary>
		/// Dog distance text is looked up as given in ukDogRaceDistances for code 1 or
		/// ausDogRaceDistances for code 16. Any other code, or a missing key, returns 0.
		/// </summary>
		private static ulong ConvertDogDistanceToFlag(string sDistance, int nCountry)
		{
			ulong result = 0uL;
			if (nCountry == 1)
			{
				int num = GlobalModule.ukDogRaceDistances.IndexOfKey(sDistance);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ukDogRaceDistances.GetByIndex(num));
				}
			}
			else if (nCountry == 16)
			{
				int num2 = GlobalModule.ausDogRaceDistances.IndexOfKey(sDistance);
				if (num2 >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ausDogRaceDistances.GetByIndex(num2));
				}
			}
			return result;
		}

		/// <summary>
		/// Only codes 1 and 16 are parsed; both strip "m" and read the number, so "480m" gives 480.
		/// Other codes return 0.
		/// </summary>
		private static int ConvertDogDistanceToMetres(string sDistance, int nCountry)
		{
			int result = 0;
			if (nCountry == 1)
			{
				result = MIVEFEN.Utils.Utils.GetInt(sDistance.Replace("m", ""), 0);
			}
			else if (nCountry == 16)
			{
				result = MIVEFEN.Utils.Utils.GetInt(sDistance.Replace("m", ""), 0);
			}
			return result;
		}

		/// <summary>
		/// Maps one dog race type token to its flag. Code 1 uses ukDogRaceTypes and code 16 uses
		/// ausDogRaceTypes; unmatched tokens or codes give 0.
		/// </summary>
		private static ulong ConvertDogTypeToFlag(string sType, int nCountry)
		{
			ulong result = 0uL;
			if (nCountry == 1)
			{
				// "OR1", "OR2" and "OR3" are all looked up under the single key "OR".
				if (sType == "OR1" || sType == "OR2" || sType == "OR3")
				{
					sType = "OR";
				}
				int num = GlobalModule.ukDogRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ukDogRaceTypes.GetByIndex(num));
				}
			}
			else if (nCountry == 16)
			{
				int num2 = GlobalModule.ausDogRaceTypes.IndexOfKey(sType);
				if (num2 >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ausDogRaceTypes.GetByIndex(num2));
				}
			}
			return result;
		}

		/// <summary>
		/// Maps one horse race type token to a flag. Codes 1 and 2 share ukRaceTypes and codes 16
		/// and 32 share ausRaceTypes; 4, 8 and 64 each have their own table. Any other code returns
		/// 0 without a lookup.
		/// </summary>
		private static ulong ConvertHorseTypeToFlag(string sType, int nCountry)
		{
			ulong result = 0uL;
			int num = -1;
			switch (nCountry)
			{
			case 1:
				num = GlobalModule.ukRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ukRaceTypes.GetByIndex(num));
				}
				break;
			case 2:
				num = GlobalModule.ukRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ukRaceTypes.GetByIndex(num));
				}
				break;
			case 4:
				num = GlobalModule.usaRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.usaRaceTypes.GetByIndex(num));
				}
				break;
			case 8:
				num = GlobalModule.rsaRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.rsaRaceTypes.GetByIndex(num));
				}
				break;
			case 16:
				num = GlobalModule.ausRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ausRaceTypes.GetByIndex(num));
				}
				break;
			case 32:
				num = GlobalModule.ausRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.ausRaceTypes.GetByIndex(num));
				}
				break;
			case 64:
				num = GlobalModule.uaeRaceTypes.IndexOfKey(sType);
				if (num >= 0)
				{
					result = Convert.ToUInt64(GlobalModule.uaeRaceTypes.GetByIndex(num));
				}
				break;
			default:
				return result;
			}
			return result;
		}

		/// <summary>
		/// Returns the position of the runner with this selection ID in the race's Runners array.
		/// It returns -1 when no runner matches and -2 when the array is null. Callers treat any
		/// negative value as not found.
		/// </summary>
		private static int GetRunnerIndexByID(int nRace, long nSelectionID)
		{
			int result = -1;
			if (GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
			{
				return -2;
			}
			int num = 0;
			// The loop stops at the first match, so a duplicated ID resolves to its lowest index.
			while (num < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length && result == -1)
			{
				if (GlobalModule.TodaysBetfairRaces[nRace].Runners[num].SelectionID == nSelectionID)
				{
					result = num;
				}
				num++;
			}
			return result;
		}

		/// <summary>
		/// Odds that are NaN, below 1.01 or above 1000 become 1001.0. That is the same value the
		/// price ladder defaults to when a price is missing. For example, a missing starting price
		/// of 0.0 comes back as 1001.0, while 3.5 is returned unchanged.
		/// </summary>
		private double CheckValidOdds(double checkValue)
		{
			double result;
			if (double.IsNaN(checkValue) || checkValue < 1.01 || checkValue > 1000.0)
			{
				result = 1001.0;
			}
			else
			{
				result = checkValue;
			}
			return result;
		}

		/// <summary>
		/// Builds a BetfairMarketInfo for race nRace from one market source and stores it on the
		/// race. Snapshot 1 or 2 takes the entry keyed by requestor from PriceSnapshot1 or
		/// PriceSnapshot2; any other value takes the live PriceData. Runner details are filled only
		/// while the market is Open.
		/// </summary>
		private void DetermineMarketPrices(int nRace, int snapshot, int requestor, double dAdjFactor)
		{
			double num = 0.0;
			TBEMarket tBEMarket = null;
			// The whole read-convert-store sequence holds the lock on TodaysBetfairRaces, so other
			// code locking that array never sees a half-updated race.
			lock (GlobalModule.TodaysBetfairRaces)
			{
				switch (snapshot)
				{
				case 1:
					if (GlobalModule.TodaysBetfairRaces[nRace].PriceSnapshot1 != null)
					{
						int num2 = GlobalModule.TodaysBetfairRaces[nRace].PriceSnapshot1.IndexOfKey(requestor);
						if (num2 >= 0)
						{
							tBEMarket = (TBEMarket)GlobalModule.TodaysBetfairRaces[nRace].PriceSnapshot1.GetByIndex(num2);
						}
					}
					break;
				case 2:
					if (GlobalModule.TodaysBetfairRaces[nRace].PriceSnapshot2 != null)
					{
						int num3 = GlobalModule.TodaysBetfairRaces[nRace].PriceSnapshot2.IndexOfKey(requestor);
						if (num3 >= 0)
						{
							tBEMarket = (TBEMarket)GlobalModule.TodaysBetfairRaces[nRace].PriceSnapshot2.GetByIndex(num3);
						}
					}
					break;
				default:
					tBEMarket = GlobalModule.TodaysBetfairRaces[nRace].PriceData;
					break;
				}
				// When no market is found for this requestor, nothing is updated, and the runner
				// check below is skipped too.
				if (tBEMarket != null)
				{
					BetfairMarketInfo betfairMarketInfo = new BetfairMarketInfo();
					betfairMarketInfo.MarketID = tBEMarket.MarketId;
					// The race's stored status follows the market status, and each change is
					// logged with its old value. A status outside these four cases leaves both the
					// race status and the info status as they were.
					switch (tBEMarket.Status)
					{
					case TBEMarketStatus.Open:
						betfairMarketInfo.MarketStatus = TBEMarketStatus.Open;
						if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Open)
						{
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("Race {0} changed status from {1} to OPEN", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
						}
						GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Open;
						break;
					case TBEMarketStatus.Closed:
						betfairMarketInfo.MarketStatus = TBEMarketStatus.Closed;
						if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Closed)
						{
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("Race {0} changed status from {1} to CLOSED", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
						}
						GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Closed;
						break;
					case TBEMarketStatus.Suspended:
						betfairMarketInfo.MarketStatus = TBEMarketStatus.Suspended;
						if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Suspended)
						{
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("Race {0} changed status from {1} to SUSPENDED", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
						}
						GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Suspended;
						break;
					case TBEMarketStatus.Inactive:
						betfairMarketInfo.MarketStatus = TBEMarketStatus.Inactive;
						if (GlobalModule.TodaysBetfairRaces[nRace].MarketStatus != TBEMarketStatus.Inactive)
						{
							Utils.LogDebug(GlobalModule.DebugLog, string.Format("Race {0} changed status from {1} to INACTIVE", nRace, GlobalModule.TodaysBetfairRaces[nRace].MarketStatus));
						}
						GlobalModule.TodaysBetfairRaces[nRace].MarketStatus = TBEMarketStatus.Inactive;
						break;
					}
					betfairMarketInfo.InPlayDelay = tBEMarket.BetDelay;
					betfairMarketInfo.NumberOfWinners = tBEMarket.NumberOfWinners;
					// Winner count, delay, discount and base rate are copied whatever the market
					// status is.
					GlobalModule.TodaysBetfairRaces[nRace].NumberOfWinners = tBEMarket.NumberOfWinners;
					betfairMarketInfo.DiscountAllowed = tBEMarket.IsDiscountAllowed;
					betfairMarketInfo.BaseRate = tBEMarket.MarketBaseRate;
					betfairMarketInfo.TotalMatched = 0.0;
					betfairMarketInfo.RefreshTime = tBEMarket.TimeOddsRefreshed;
					// The array has one slot per market runner. Slots stay null for runners that
					// cannot be matched to the race's own runner list.
					if (tBEMarket.Runners != null && tBEMarket.Runners.Count > 0)
					{
						betfairMarketInfo.Runners = new BetfairRunnerInfo[tBEMarket.Runners.Count];
					}
					else
					{
						betfairMarketInfo.Runners = null;
					}
					// Only an Open market gets prices. For any other status, the race keeps its
					// previous MarketInfo.
					if (betfairMarketInfo.MarketStatus == TBEMarketStatus.Open && tBEMarket.Runners != null)
					{
						for (int i = 0; i < tBEMarket.Runners.Count; i++)
						{
							BetfairRunnerInfo betfairRunnerInfo = new BetfairRunnerInfo();
							betfairRunnerInfo.SelectionID = tBEMarket.Runners[i].SelectionId;
							int num4 = GetRunnerIndexByID(nRace, betfairRunnerInfo.SelectionID);
							// A selection ID unknown to the race's runner list is logged, and
							// GetSingleMarket is requested for the race. This runner's slot is
							// left null, and UpdatePctVolume skips null slots.
							if (num4 < 0)
							{
								if (GlobalModule.LogErrors)
								{
									Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0} - Substituted runner detected ({1})", nRace, betfairRunnerInfo.SelectionID));
								}
								this.GetSingleMarket(nRace);
							}
							if (num4 >= 0)
							{
								betfairRunnerInfo.Status = tBEMarket.Runners[i].Status;
								betfairRunnerInfo.OrderIndex = GlobalModule.TodaysBetfairRaces[nRace].Runners[num4].OrderIndex;
								// Missing matched volume, last traded price and reduction factor
								// become 0.0.
								betfairRunnerInfo.TotalAmountMatched = (!tBEMarket.Runners[i].TotalMatched.HasValue) ? 0.0 : (double)tBEMarket.Runners[i].TotalMatched.Value;
								num += betfairRunnerInfo.TotalAmountMatched;
								betfairRunnerInfo.LastPriceMatched = (!tBEMarket.Runners[i].LastPriceTraded.HasValue) ? 0.0 : (double)tBEMarket.Runners[i].LastPriceTraded.Value;
								betfairRunnerInfo.ReductionFactor = (!tBEMarket.Runners[i].ReductionFactor.HasValue) ? 0.0 : (double)tBEMarket.Runners[i].ReductionFactor.Value;
								if (tBEMarket.Runners[i].StartingPrices != null)
								{
									betfairRunnerInfo.FarSPPrice = tBEMarket.Runners[i].StartingPrices.FarPrice;
								}
								else
								{
									betfairRunnerInfo.FarSPPrice = 0.0;
								}
								// Each starting price is passed through CheckValidOdds, so an
								// absent or zero price ends up as 1001.0.
								betfairRunnerInfo.FarSPPrice = this.CheckValidOdds(betfairRunnerInfo.FarSPPrice);
								if (tBEMarket.Runners[i].StartingPrices != null)
								{
									betfairRunnerInfo.NearSPPrice = tBEMarket.Runners[i].StartingPrices.NearPrice;
								}
								else
								{
									betfairRunnerInfo.NearSPPrice = 0.0;
								}
								betfairRunnerInfo.NearSPPrice = this.CheckValidOdds(betfairRunnerInfo.NearSPPrice);
								if (tBEMarket.Runners[i].StartingPrices != null)
								{
									betfairRunnerInfo.ActualSPPrice = tBEMarket.Runners[i].StartingPrices.ActualSP;
								}
								else
								{
									betfairRunnerInfo.ActualSPPrice = 0.0;
								}
								betfairRunnerInfo.ActualSPPrice = this.CheckValidOdds(betfairRunnerInfo.ActualSPPrice);
								// These odds and tissue fields have no source in the market data
								// and get fixed defaults.
								betfairRunnerInfo.TracksideOdds = 1001.0;
								betfairRunnerInfo.FirstShow = 1001.0;
								betfairRunnerInfo.SLBookieOdds = 1001.0;
								betfairRunnerInfo.SLTissue = 0.0;
								betfairRunnerInfo.RPTissue = 0.0;
								betfairRunnerInfo.ATRTissue = 0.0;
								// A runner counts as a non-runner when removed, or when its
								// removal is marked vacant while the market is Open.
								betfairRunnerInfo.NonRunner = (tBEMarket.Runners[i].Status == TBERunnerStatus.Removed || (tBEMarket.Runners[i].Status == TBERunnerStatus.RemovedVacant && tBEMarket.Status == TBEMarketStatus.Open));
								betfairRunnerInfo.TimeRemoved = tBEMarket.Runners[i].RemovalDate;
								// Every ladder level starts at price 1001.0 with 0 available. A
								// level missing from the feed keeps these values.
								betfairRunnerInfo.Back1Price = 1001.0;
								betfairRunnerInfo.Back1AmountAvailable = 0.0;
								betfairRunnerInfo.Back2Price = 1001.0;
								betfairRunnerInfo.Back2AmountAvailable = 0.0;
								betfairRunnerInfo.Back3Price = 1001.0;
								betfairRunnerInfo.Back3AmountAvailable = 0.0;
								betfairRunnerInfo.BackBookValue = 0.0;
								betfairRunnerInfo.Lay1Price = 1001.0;
								betfairRunnerInfo.Lay1AmountAvailable = 0.0;
								betfairRunnerInfo.Lay2Price = 1001.0;
								betfairRunnerInfo.Lay2AmountAvailable = 0.0;
								betfairRunnerInfo.Lay3Price = 1001.0;
								betfairRunnerInfo.Lay3AmountAvailable = 0.0;
								betfairRunnerInfo.LayBookValue = 0.0;
								if (tBEMarket.Runners[i].Prices != null)
								{
									if (tBEMarket.Runners[i].Prices.BackPrices != null)
									{
										// Index 0 of each price list fills level 1, index 1 fills
										// level 2 and index 2 fills level 3. With two back prices,
										// Back3 keeps its default.
										if (tBEMarket.Runners[i].Prices.BackPrices.Count > 2)
										{
											betfairRunnerInfo.Back3Price = tBEMarket.Runners[i].Prices.BackPrices[2].Price;
											betfairRunnerInfo.Back3AmountAvailable = tBEMarket.Runners[i].Prices.BackPrices[2].Size;
										}
										if (tBEMarket.Runners[i].Prices.BackPrices.Count > 1)
										{
											betfairRunnerInfo.Back2Price = tBEMarket.Runners[i].Prices.BackPrices[1].Price;
											betfairRunnerInfo.Back2AmountAvailable = tBEMarket.Runners[i].Prices.BackPrices[1].Size;
										}
										if (tBEMarket.Runners[i].Prices.BackPrices.Count > 0)
										{
											betfairRunnerInfo.Back1Price = tBEMarket.Runners[i].Prices.BackPrices[0].Price;
											betfairRunnerInfo.Back1AmountAvailable = tBEMarket.Runners[i].Prices.BackPrices[0].Size;
										}
									}
									if (tBEMarket.Runners[i].Prices.LayPrices != null)
									{
										if (tBEMarket.Runners[i].Prices.LayPrices.Count > 2)
										{
											betfairRunnerInfo.Lay3Price = tBEMarket.Runners[i].Prices.LayPrices[2].Price;
											betfairRunnerInfo.Lay3AmountAvailable = tBEMarket.Runners[i].Prices.LayPrices[2].Size;
										}
										if (tBEMarket.Runners[i].Prices.LayPrices.Count > 1)
										{
											betfairRunnerInfo.Lay2Price = tBEMarket.Runners[i].Prices.LayPrices[1].Price;
											betfairRunnerInfo.Lay2AmountAvailable = tBEMarket.Runners[i].Prices.LayPrices[1].Size;
										}
										if (tBEMarket.Runners[i].Prices.LayPrices.Count > 0)
										{
											betfairRunnerInfo.Lay1Price = tBEMarket.Runners[i].Prices.LayPrices[0].Price;
											betfairRunnerInfo.Lay1AmountAvailable = tBEMarket.Runners[i].Prices.LayPrices[0].Size;
										}
									}
								}
								betfairMarketInfo.Runners[i] = betfairRunnerInfo;
							}
						}
						// TotalMatched holds only the volume of runners that were matched to the
						// race. It must be set before UpdatePctVolume divides by it.
						betfairMarketInfo.TotalMatched = num;
						this.UpdatePctVolume(betfairMarketInfo);
						GlobalModule.TodaysBetfairRaces[nRace].MarketInfo = betfairMarketInfo;
						// Non-runner and runner counts are computed after the new MarketInfo is
						// assigned, so ProcessNonRunners and GetNumberOfRunners see the fresh
						// data.
						GlobalModule.TodaysBetfairRaces[nRace].NumberOfNonRunners = this.ProcessNonRunners(nRace);
						GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners = GetNumberOfRunners(nRace);
						// The built info is also kept under the requestor key. SortedList.Add
						// throws if that requestor already has an entry for this snapshot.
						switch (snapshot)
						{
						case 1:
							if (GlobalModule.TodaysBetfairRaces[nRace].Snapshot1 == null)
							{
								GlobalModule.TodaysBetfairRaces[nRace].Snapshot1 = new SortedList();
							}
							GlobalModule.TodaysBetfairRaces[nRace].Snapshot1.Add(requestor, betfairMarketInfo);
							break;
						case 2:
							if (GlobalModule.TodaysBetfairRaces[nRace].Snapshot2 == null)
							{
								GlobalModule.TodaysBetfairRaces[nRace].Snapshot2 = new SortedList();
							}
							GlobalModule.TodaysBetfairRaces[nRace].Snapshot2.Add(requestor, betfairMarketInfo);
							break;
						}
					}
					// This reconciliation runs for every found market, including markets that are
					// not Open. In that case it compares against the previous MarketInfo.
					this.CheckRunnersAgainstMarketInfo(nRace);
				}
			}
		}

		/// <summary>
		/// Sets each runner's share of the market's total matched volume as a percentage rounded to
		/// two decimals. Non-runners get 0, and null slots are skipped.
		/// </summary>
		private void UpdatePctVolume(BetfairMarketInfo marketInfo)
		{
			if (marketInfo == null || marketInfo.Runners == null || marketInfo.Runners.Count<BetfairRunnerInfo>() == 0)
			{
				return;
			}
			BetfairRunnerInfo[] runners = marketInfo.Runners;
			for (int i = 0; i < runners.Length; i++)
			{
				BetfairRunnerInfo betfairRunnerInfo = runners[i];
				if (betfairRunnerInfo == null)
				{
					continue;
				}
				if (betfairRunnerInfo.NonRunner)
				{
					betfairRunnerInfo.PctVolume = 0.0;
				}
				else
				{
					// A total below 0.01 gives 0 rather than dividing. For example, 250 matched
					// out of 1000 gives 25.0.
					betfairRunnerInfo.PctVolume = ((marketInfo.TotalMatched < 0.01) ? 0.0 : Math.Round(betfairRunnerInfo.TotalAmountMatched / marketInfo.TotalMatched * 100.0, 2));
				}
			}
		}

		/// <summary>
		/// Marks as non-runners any race runners that are missing from the current MarketInfo. It
		/// stops early when the race, its runners or its market info is null.
		/// </summary>
		private void CheckRunnersAgainstMarketInfo(int nRace)
		{
			if (GlobalModule.TodaysBetfairRaces == null || GlobalModule.TodaysBetfairRaces[nRace].Runners == null)
			{
				return;
			}
			if (GlobalModule.TodaysBetfairRaces[nRace].MarketInfo == null || GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners == null)
			{
				return;
			}
			for (int i = 0; i < GlobalModule.TodaysBetfairRaces[nRace].Runners.Length; i++)
			{
				int marketInfoRunnerIndexByID = Utils.GetMarketInfoRunnerIndexByID(nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners[i].SelectionID);
				// Runners already flagged are skipped, so their saved saddlecloth is not
				// overwritten with -1 on later calls.
				if (marketInfoRunnerIndexByID < 0 && !GlobalModule.TodaysBetfairRaces[nRace].Runners[i].NonRunner)
				{
					GlobalModule.TodaysBetfairRaces[nRace].Runners[i].NonRunner = true;
					// An existing removal time is kept. Only an unset one is filled with the
					// current UTC time.
					if (!GlobalModule.TodaysBetfairRaces[nRace].Runners[i].TimeRemoved.HasValue)
					{
						GlobalModule.TodaysBetfairRaces[nRace].Runners[i].TimeRemoved = new DateTime?(DateTime.UtcNow);
					}
					// The saddlecloth number moves to OldSaddlecloth before being set to -1.
					GlobalModule.TodaysBetfairRaces[nRace].Runners[i].OldSaddlecloth = GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Saddlecloth;
					GlobalModule.TodaysBetfairRaces[nRace].Runners[i].Saddlecloth = -1;
					if (GlobalModule.LogErrors)
					{
						Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0} - Runner not detected in Betfair market data. {1} set to non-runner", nRace, GlobalModule.TodaysBetfairRaces[nRace].Runners[i].DisplayName));
					}
				}
			}
		}

		/// <summary>
		/// Adds up the flags of each space-separated token in the dog race type text. For example,
		/// "A5 OR1" gives the flag for A5 plus the flag for OR. Unknown tokens add 0, and a
		/// repeated token adds its flag twice because values are summed.
		/// </summary>
		private static ulong DetermineDogRaceType(string raceType, int nCountry)
		{
			ulong result = 0uL;
			string[] array = raceType.Trim().Split(new char[]
			{
				' '
			});
			for (int i = 0; i < array.Length; i++)
			{
				string sType = array[i].Trim();
				result += ConvertDogTypeToFlag(sType, nCountry);
			}
			return result;
		}

		/// <summary>
		/// Like the dog version, but the first token is skipped, so in "X Y Z" only Y and Z are
		/// looked up.
		/// </summary>
		private static ulong DetermineHorseRaceType(string raceType, int nCountry)
		{
			ulong result = 0uL;
			string[] array = raceType.Trim().Split(new char[]
			{
				' '
			});
			for (int i = 1; i < array.Length; i++)
			{
				string sType = array[i].Trim();
				result += ConvertHorseTypeToFlag(sType, nCountry);
			}
			return result;
		}

		/// <summary>
		/// Also skips the first token, and ignores any token containing "Grp" or "Grd". The result
		/// is the type flags without those tokens.
		/// </summary>
		private static ulong DetermineHorseAltRaceType(string raceType, int nCountry)
		{
			ulong result = 0uL;
			string[] array = raceType.Trim().Split(new char[]
			{
				' '
			});
			for (int i = 1; i < array.Length; i++)
			{
				string text = array[i].Trim();
				if (!text.Contains("Grp"))
				{
					if (!text.Contains("Grd"))
					{
						result += ConvertHorseTypeToFlag(text, nCountry);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Writes TodaysBetfairRaces and each betting system's Races list as indented JSON to
		/// Logs/EndOfDay-yyyyMMdd.log under the startup path, one file per local date. RaceDetails
		/// follows the bettingSystems array order. Any write failure is ignored.
		/// </summary>
		private static void DumpData()
		{
			string text = Application.StartupPath + "/Logs/EndOfDay-" + DateTime.Today.ToString("yyyyMMdd") + ".log";
			DumpData dumpData = new DumpData();
			dumpData.Races = GlobalModule.TodaysBetfairRaces;
			dumpData.RaceDetails = new List<List<MonitoredRaces>>();
			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				dumpData.RaceDetails.Add(GlobalModule.bettingSystems[i].Races);
			}
			string contents = JsonConvert.SerializeObject(dumpData, Formatting.Indented);
			try
			{
				File.WriteAllText(text, contents);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Calls FinaliseSettings on each betting system in order; a null array does nothing.
		/// </summary>
		private void FinaliseSettings()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}
			int num = 0;
			while (num < GlobalModule.bettingSystems.Length)
			{
				GlobalModule.bettingSystems[num].FinaliseSettings();
				num++;
			}
		}

		/// <summary>
		/// Shows account funds on the form. Balance, exposure and discount are shown with two
		/// decimals; points are shown as an integer.
		/// </summary>
		private void GetAccountFundsTask_OnGetGetAccountFunds(TBEAccountResponse acctResp)
		{
			// The callback can arrive off the UI thread. It re-runs itself on the UI thread
			// through Invoke, because the labels below may only be touched there.
			if (base.InvokeRequired)
			{
				SyveVo.Tasks.GetAccountFundsTask.OnGetAccountFundsDelegate method = new SyveVo.Tasks.GetAccountFundsTask.OnGetAccountFundsDelegate(this.GetAccountFundsTask_OnGetGetAccountFunds);
				base.Invoke(method, new object[]
				{
					acctResp
				});
				return;
			}
			// A null response leaves both the globals and the labels unchanged.
			if (acctResp != null)
			{
				if (acctResp.Wallet != null)
				{
					GlobalModule.balance = acctResp.Wallet.AvailableToBetBalance;
					GlobalModule.exposure = acctResp.Wallet.Exposure;
					GlobalModule.discount = acctResp.Wallet.DiscountRate;
					GlobalModule.points = acctResp.Wallet.PointsBalance;
					this.labUKBalance.Text = GlobalModule.balance.ToString("F2");
					this.labUKExposure.Text = GlobalModule.exposure.ToString("F2");
					this.labUKDiscount.Text = GlobalModule.discount.ToString("F2");
					this.labBFPoints.Text = GlobalModule.points.ToString();
					return;
				}
				// A response with no wallet shows "N/A" in all four labels and leaves the global
				// values as they were.
				this.labUKBalance.Text = "N/A";
				this.labUKExposure.Text = "N/A";
				this.labUKDiscount.Text = "N/A";
				this.labBFPoints.Text = "N/A";
			}
		}

		/// <summary>
		/// Fetches cleared bets for race nRace since the last refresh and returns GetClearedBets'
		/// result. retryRequired is passed back unchanged.
		/// </summary>
		public int GetClearedBetUpdates(int nRace, List<string> AllBets, List<string> AllTestBets, out bool retryRequired)
		{
			Utils.LogDebug(GlobalModule.DebugLog, string.Format("{0},GetClearedBetUpdates called. AllBets={1}", nRace, AllBets.Count));
			// The matched, lapsed and void lists are created when missing, so GetClearedBets can
			// always add to them.
			if (GlobalModule.TodaysBetfairRaces[nRace].MatchedBets == null)
			{
				GlobalModule.TodaysBetfairRaces[nRace].MatchedBets = new ArrayList();
			}
			if (GlobalModule.TodaysBetfairRaces[nRace].LapsedBets == null)
			{
				GlobalModule.TodaysBetfairRaces[nRace].LapsedBets = new ArrayList();
			}
			if (GlobalModule.TodaysBetfairRaces[nRace].VoidBets == null)
			{
				GlobalModule.TodaysBetfairRaces[nRace].VoidBets = new ArrayList();
			}
			DateTime clearedOrdersLastRefresh = GlobalModule.ClearedOrdersLastRefresh;
			DateTime date = DateTime.Now.Date;
			// The start of the window never goes back further than local midnight yesterday. For
			// example, a last refresh three days ago is reset to yesterday at 00:00.
			if (clearedOrdersLastRefresh < date.AddDays(-1.0))
			{
				date = DateTime.Now.Date;
				GlobalModule.ClearedOrdersLastRefresh = date.AddDays(-1.0);
			}
			// Ten seconds are taken off the start of the window so bets cleared near the previous
			// refresh are fetched again rather than missed.
			int result = this.GetClearedBets(nRace, AllBets, AllTestBets, GlobalModule.ClearedOrdersLastRefresh.AddSeconds(-10.0), out retryRequired);
			// The refresh time moves to now after every call, whatever GetClearedBets reports,
			// including when retryRequired is set.
			GlobalModule.ClearedOrdersLastRefresh = DateTime.Now;
			return result;
		}
	}
}
