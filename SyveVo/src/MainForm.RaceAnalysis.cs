
/*
 * Builds runner records from market data, merges incoming bet status reports into the bets the
 * program tracks, and derives race attributes from venue and race-type text. StoreRunnerData makes
 * one runner record per market runner. The four bet-status handlers find each reported bet in
 * GlobalModule.BetsByID or GlobalModule.BetsByReference and pass it to UpdateBetDetails, which
 * uses GetBetMatchedStatus and GetBetStatus to decide which status changes to keep. The course,
 * distance, race-type and meeting helpers read sorted lists held in GlobalModule or on the form,
 * and return bit flags or small integer codes, with fall-back values when a key is absent. The
 * betting methods call each entry of GlobalModule.bettingSystems in turn and set the shared load
 * and monitoring times.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TBE.PluginsInterface;
using MIVEFEN.Utils;
using PelmeLin;
using TBEInterfaces;

using BetfairRaces    = MIVEFEN.Data.BetfairRaces;
using BetfairRunnerInfo = MIVEFEN.Data.BetfairRunnerInfo;
using System.Web.Services.Protocols;

namespace SyveVo
{
	public partial class MainForm : DevExpress.XtraEditors.XtraForm
	{
		#region Data Updater Methods

		/// <summary>
		/// Returns null and leaves theRace untouched when either argument is null or the market has
		/// no runners. Otherwise it sets NumberOfRunners and returns an array in the market's
		/// runner order, where element i is built from Runners[i].
		/// </summary>
		private BetfairRunnerInfo[] StoreRunnerData(BetfairRaces theRace, TBEMarket raceDetails)
		{
			if (theRace == null)
			{
				return null;
			}

			if (raceDetails == null || raceDetails.Runners == null || raceDetails.Runners.Count == 0)
			{
				return null;
			}

			// The count is stored before the array is sized from it, so NumberOfRunners and the
			// array length always agree.
			theRace.NumberOfRunners = raceDetails.Runners.Count;
			BetfairRunnerInfo[] theRunners = new BetfairRunnerInfo[theRace.NumberOfRunners];

			for (int i = 0; i < raceDetails.Runners.Count; i++)
			{
				BetfairRunnerInfo theRunner = new BetfairRunnerInfo();

				theRunner.SelectionID = raceDetails.Runners[i].SelectionId;
				// For sport 2 only the brackets are removed from the selection name; for every
				// other sport StripNumber is also applied after the brackets go.
				theRunner.DisplayName = theRace.Sport == 2 ? Utils.RemoveBrackets(raceDetails.Runners[i].SelectionName) : Utils.StripNumber(Utils.RemoveBrackets(raceDetails.Runners[i].SelectionName));
				theRunner.Name = theRunner.DisplayName;
				// StripNumber is applied again here, so for sport 2 the short name is built from
				// the stripped name even though DisplayName keeps its number.
				theRunner.ShortName = Utils.GetShortName(MIVEFEN.Utils.Utils.StripNumber(theRunner.DisplayName));
				theRunner.OrderIndex = raceDetails.Runners[i].SortPriority;
				// OrigOrderIndex keeps the sort priority as it was read, so the starting order is
				// still known if OrderIndex is changed later.
				theRunner.OrigOrderIndex = theRunner.OrderIndex;
				theRunner.TimeRemoved = raceDetails.Runners[i].RemovalDate;
				// Live odds start at the 1001 "no price" marker, as the market's runners do, so the
				// first show is recorded when the live show is first read.
				theRunner.TracksideOdds = 1001.0;
				theRunner.FirstShow = 1001.0;
				theRunner.SLBookieOdds = 1001.0;

				theRunner.MetaData = raceDetails.Runners[i].MetaData;
				try
				{
					// A missing CLOTH_NUMBER key or missing metadata lands in the catch, as does a
					// missing form key after it. The trap number is then taken from the display name.
					theRunner.Saddlecloth = TelteDex.Utils.GetInt(raceDetails.Runners[i].MetaData["CLOTH_NUMBER"], -1);
					// The reads run in order, so a throw part way through keeps the fields already
					// set. For example, if reading AGE throws, BFSex keeps its metadata value,
					// Age, Weight, DSLR and Form are not set here, and the Saddlecloth value
					// already read is replaced in the catch.
					theRunner.BFSex = raceDetails.Runners[i].MetaData["SEX_TYPE"];
					theRunner.Age = TelteDex.Utils.GetInt(raceDetails.Runners[i].MetaData["AGE"], 0);
					theRunner.Weight = TelteDex.Utils.GetInt(raceDetails.Runners[i].MetaData["WEIGHT_VALUE"], 0);
					theRunner.DSLR = TelteDex.Utils.GetInt(raceDetails.Runners[i].MetaData["DAYS_SINCE_LAST_RUN"], 0);
					theRunner.Form = raceDetails.Runners[i].MetaData["FORM"];
				}
				catch
				{
					theRunner.Saddlecloth = MIVEFEN.Utils.Utils.GetTrapNumber(theRunner.DisplayName);
				}

				theRunners[i] = theRunner;
			}

			return theRunners;
		}

		#endregion Data Updater Methods

		#region String Helpers

		/// <summary>
		/// Handles a batch of current bet statuses keyed by bet id. A null list ends the call at
		/// once. Each incoming bet has its statuses recomputed in place, and the tracked bet with
		/// the same id is then merged through UpdateBetDetails. Bets with a blank id, and ids not
		/// found in BetsByID, are only logged.
		/// </summary>
		void GetBetStatusesForMonitoredMarkets(object source, BetStatusEngineEventArgs e)
		{
			List<TBEBet> theBets = e.GetBets();

			if (theBets == null)
			{
				return;
			}

			int nCount = 0;

			foreach (TBEBet bet in theBets)
			{
				// Recomputing first means the comparison and the log below use the derived value.
				// An incoming bet already marked Matched, Cancelled or Voided keeps that status
				// whatever its sizes are.
				bet.BetMatchedStatus = GetBetMatchedStatus(bet);
				bet.BetStatus = GetBetStatus(bet);

				if (!Utils.IsBlank(bet.BetId))
				{
					if (GlobalModule.BetsByID.ContainsKey(bet.BetId))
					{
						// This only logs the difference; UpdateBetDetails decides whether the new
						// status is applied.
						if (GlobalModule.BetsByID[bet.BetId].BetMatchedStatus != bet.BetMatchedStatus)
						{
							Utils.SafeLog($"CURRENT(ID): BetReference: {GlobalModule.BetsByID[bet.BetId].TBEReference}  BetId: {bet.BetId}  BetStatus: {bet.BetMatchedStatus} Was: {GlobalModule.BetsByID[bet.BetId].BetMatchedStatus}");
						}

						UpdateBetDetails(GlobalModule.BetsByID[bet.BetId], bet);
					}
					else
					{
						Utils.SafeLog($"CURRENT(ID): BetId: {bet.BetId} - not located in list");
					}
				}
				else
				{
					Utils.SafeLog($"GetBetStatusesForMonitoredMarkets received null BetId. Order no. {nCount}");
				}

				// nCount goes up for every bet, not only blank ones, so the logged order number is
				// the bet's zero-based position in the batch.
				nCount++;
			}
		}

		/// <summary>
		/// Same flow as the handler keyed by id, but the tracked bet is found by TBEReference in
		/// BetsByReference. The guard still tests BetId, so a bet that has a reference but no id is
		/// logged and skipped.
		/// </summary>
		void GetBetStatusesForMonitoredReferences(object source, BetStatusEngineEventArgs e)
		{
			List<TBEBet> theBets = e.GetBets();

			if (theBets == null)
			{
				return;
			}

			int nCount = 0;

			foreach (TBEBet bet in theBets)
			{
				bet.BetMatchedStatus = GetBetMatchedStatus(bet);
				bet.BetStatus = GetBetStatus(bet);

				if (!Utils.IsBlank(bet.BetId))
				{
					if (GlobalModule.BetsByReference.ContainsKey(bet.TBEReference))
					{
						if (GlobalModule.BetsByReference[bet.TBEReference].BetMatchedStatus != bet.BetMatchedStatus)
						{
							Utils.SafeLog($"CURRENT(REF): BetReference: {GlobalModule.BetsByReference[bet.TBEReference].TBEReference}  BetId: {bet.BetId}  BetStatus: {bet.BetMatchedStatus} Was: {GlobalModule.BetsByReference[bet.TBEReference].BetMatchedStatus}");
						}

						UpdateBetDetails(GlobalModule.BetsByReference[bet.TBEReference], bet);
					}
					else
					{
						Utils.SafeLog($"CURRENT(REF): BetReference: {bet.TBEReference} - not located in list");
					}
				}
				else
				{
					Utils.SafeLog($"GetBetStatusesForMonitoredReferences received null BetReference. Order no. {nCount}");
				}

				nCount++;
			}
		}

		/// <summary>
		/// Copies a status report into the tracked bet. The id and reference are filled only when
		/// blank. Sizes, average price, order status and dates are copied as reported. A Closed
		/// processing status and a Matched status are guarded against change. Any exception is
		/// logged and swallowed, so theBet may be left with only the fields assigned before the
		/// throw.
		/// </summary>
		private void UpdateBetDetails(TBEBet theBet, TBEBet betDetails, bool updateRefreshTime = true)
		{
			try
			{
				#region Checks
				// An id already held is never overwritten; one is taken from the report only when
				// theBet has none.
				if (string.IsNullOrEmpty(theBet.BetId))
				{
					theBet.BetId = betDetails.BetId;
				}

				if (string.IsNullOrEmpty(theBet.TBEReference))
				{
					theBet.TBEReference = betDetails.TBEReference;
				}
				#endregion

				theBet.OrderStatus = betDetails.OrderStatus;
				theBet.AverageMatchedPrice = betDetails.AverageMatchedPrice;
				theBet.SizeMatched = betDetails.SizeMatched;
				theBet.SizeCancelled = betDetails.SizeCancelled;
				theBet.SizeLapsed = betDetails.SizeLapsed;
				theBet.SizeVoided = betDetails.SizeVoided;
				theBet.SizeRemaining = betDetails.SizeRemaining;

				// Once a bet is Closed it stays Closed, whatever processing status a later report
				// carries.
				if (theBet.ProcessingStatus != TBEBetProcessingStatus.Closed)
				{
					theBet.ProcessingStatus = betDetails.ProcessingStatus;
				}

				// Derived from the report rather than from theBet, so a report already marked
				// Cancelled, Voided or Matched passes that status straight through.
				TBEBetMatchedStatus matchedStatus = GetBetMatchedStatus(betDetails);

				if (theBet.BetMatchedStatus != matchedStatus)
				{
					// A Matched bet can only move to Voided. For example, Matched followed by a
					// Cancelled report is logged, with the bet serialised to JSON, and ignored.
					// Any other current status, such as Unmatched moving to PartMatched, takes the
					// new value and logs the change.
					if (theBet.BetMatchedStatus == TBEBetMatchedStatus.Matched)
					{
						if (matchedStatus == TBEBetMatchedStatus.Voided)
						{
							Utils.SafeLog($"BetID: {theBet.BetId} BetMatchedStatus changed from MATCHED to {matchedStatus}");
							theBet.BetMatchedStatus = matchedStatus;
						}
						else
						{
							Utils.SafeLog($"BetID: {theBet.BetId} Received status of {matchedStatus} but current status was {theBet.BetMatchedStatus}. Status change ignored");
							Utils.SafeLog(Newtonsoft.Json.JsonConvert.SerializeObject(theBet));
						}
					}
					else
					{
						Utils.SafeLog($"BetID: {theBet.BetId} BetMatchedStatus changed from {theBet.BetMatchedStatus} to {matchedStatus}");
						theBet.BetMatchedStatus = matchedStatus;
					}
				}

				// BetStatus has no such guard and is replaced on every update.
				theBet.BetStatus = GetBetStatus(betDetails);

				theBet.PlacedDate = betDetails.PlacedDate;
				theBet.MatchedDate = betDetails.MatchedDate;
				theBet.SettledDate = betDetails.SettledDate;
			}
			catch (Exception err)
			{
				Utils.SafeLog($"UpdateBetDetails returned an error!\nMessage: {err.Message}\nInner Message: {(err.InnerException != null ? err.InnerException.Message : "[]")}");
			}
		}

		/// <summary>
		/// Keeps an explicit Cancelled, Voided or Matched status. Any other status is derived from
		/// sizes with a 0.01 tolerance. With Size 10: SizeMatched 0 gives Unmatched, 9.995 gives
		/// Matched (10 - 9.995 &lt; 0.01), and 4 gives PartMatched. Because SizeMatched is tested
		/// first, Size 0 with SizeMatched 5 gives Unmatched.
		/// </summary>
		private TBEBetMatchedStatus GetBetMatchedStatus(TBEBet bet)
		{
			if (bet.BetMatchedStatus == TBEBetMatchedStatus.Cancelled)
			{
				return TBEBetMatchedStatus.Cancelled;
			}

			if (bet.BetMatchedStatus == TBEBetMatchedStatus.Voided)
			{
				return TBEBetMatchedStatus.Voided;
			}

			if (bet.BetMatchedStatus == TBEBetMatchedStatus.Matched)
			{
				return TBEBetMatchedStatus.Matched;
			}

			// PartMatched and Unmatched are not kept as given; they are worked out again from the
			// sizes here.
			if (bet.SizeMatched < 0.01)
			{
				return TBEBetMatchedStatus.Unmatched;
			}

			if (bet.Size < 0.01)
			{
				return TBEBetMatchedStatus.Unmatched;
			}

			if (bet.Size - bet.SizeMatched < 0.01)
			{
				return TBEBetMatchedStatus.Matched;
			}

			return TBEBetMatchedStatus.PartMatched;
		}

		/// <summary>
		/// Splits on whether SettledDate is later than GlobalModule.nullDate. A settled bet keeps
		/// any status except Outstanding, which is resolved. An unsettled bet is derived from
		/// profit or loss and sizes, whatever its current status. For example, Size 5,
		/// SizeCancelled 5 and ProfitLoss 0 gives Cancelled when unsettled, but Lapsed when settled
		/// and still Outstanding.
		/// </summary>
		private TBEBetStatus GetBetStatus(TBEBet bet)
		{
			if (bet.SettledDate > GlobalModule.nullDate)
			{
				if (bet.BetStatus == TBEBetStatus.Outstanding)
				{
					// A profit or loss of at least one cent in either direction makes the bet an
					// Adjustment before any size test is made.
					if ((bet.ProfitLoss <= -0.01) || (bet.ProfitLoss >= 0.01))
					{
						return TBEBetStatus.Adjustment;
					}
					if (bet.Size - bet.SizeCancelled < 0.01)
					{
						return TBEBetStatus.Lapsed;
					}

					if (bet.Size - bet.SizeVoided < 0.01)
					{
						return TBEBetStatus.Voided;
					}
					// A settled Outstanding bet that passes none of the tests becomes Adjustment,
					// so this branch never returns Outstanding.
					return TBEBetStatus.Adjustment;
				}
				return bet.BetStatus;
			}

			// In the unsettled branch the order sets precedence: profit or loss first, then full
			// cancellation, full void, then full lapse.
			if ((bet.ProfitLoss <= -0.01) || (bet.ProfitLoss >= 0.01))
			{
				return TBEBetStatus.Adjustment;
			}
			if (bet.Size - bet.SizeCancelled < 0.01)
			{
				return TBEBetStatus.Cancelled;
			}

			if (bet.Size - bet.SizeVoided < 0.01)
			{
				return TBEBetStatus.Voided;
			}

			// Lapsed by size is tested only for unsettled bets; settled bets reach Lapsed only
			// through the cancelled-size test.
			if (bet.Size - bet.SizeLapsed < 0.01)
			{
				return TBEBetStatus.Lapsed;
			}

			return TBEBetStatus.Outstanding;
		}

		/// <summary>
		/// Unlike the current-status handlers, the cleared handlers do not recompute statuses, test
		/// for blank ids or log anything before merging. Bets that are not tracked are skipped
		/// silently.
		/// </summary>
		void GetClearedBetStatusesForMonitoredMarkets(object source, ClearedBetStatusEngineEventArgs e)
		{
			List<TBEBet> theBets = e.GetBets();

			if (theBets == null)
			{
				return;
			}

			foreach (TBEBet bet in theBets)
			{
				if (GlobalModule.BetsByID.ContainsKey(bet.BetId))
				{
					UpdateBetDetails(GlobalModule.BetsByID[bet.BetId], bet);
				}
			}
		}

		/// <summary>
		/// Cleared bets are matched by TBEReference here; the rest is the same as the handler keyed
		/// by id.
		/// </summary>
		void GetClearedBetStatusesForMonitoredReferences(object source, ClearedBetStatusEngineEventArgs e)
		{
			List<TBEBet> theBets = e.GetBets();

			if (theBets == null)
			{
				return;
			}

			foreach (TBEBet bet in theBets)
			{
				if (GlobalModule.BetsByReference.ContainsKey(bet.TBEReference))
				{
					UpdateBetDetails(GlobalModule.BetsByReference[bet.TBEReference], bet);
				}
			}
		}

		/// <summary>
		/// Uses the part of the market id before its first dot, with 1 passed as the GetInt
		/// fallback. For example, "2.123456" gives 2, and "123456", which has no dot, gives 1.
		/// </summary>
		private int GetExchangeID(string marketID)
		{
			int exchangeID = 1;

			if (marketID.Contains("."))
			{
				exchangeID = MIVEFEN.Utils.Utils.GetInt(marketID.Split('.')[0], 1);
			}

			return exchangeID;
		}

		#endregion

		#region Analyse Race Details

		private void AdjustUI()
		{
			// This is a string comparison, so versions are ordered character by character: "2.2.5"
			// sorts before "2.3." and runs the adjustment, while "2.3.0" sorts after it and does
			// not.
			if (GlobalModule.programVersion.CompareTo("2.3.") < 0)
			{
				for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
				{
					GlobalModule.bettingSystems[i].AdjustUI();
				}
			}
		}

		/// <summary>
		/// Clears all five flags, then sets at most one of them. The country picks a sorted course
		/// list; for the USA, Australia and NZ the lower-cased first letter of the venue also picks
		/// the list and the flag slot. A venue that is found gives its stored value. A venue that
		/// is not found gives 2^63 - 1. A sport or country outside the chain leaves all five flags
		/// at 0.
		/// </summary>
		private static void AnalyseCourse(int sport, int country, string venue, out ulong courseFlag1, out ulong courseFlag2, out ulong courseFlag3, out ulong courseFlag4, out ulong courseFlag5)
		{
			int itemIndex = -1;
			courseFlag1 = courseFlag2 = courseFlag3 = courseFlag4 = courseFlag5 = 0;

			if (sport == 1) // Horses
			{
				if (country == 1)	// UK
				{
					itemIndex = GlobalModule.ukCourses.IndexOfKey(venue);
					if (itemIndex > -1)
					{
						courseFlag1 = Convert.ToUInt64(GlobalModule.ukCourses.GetByIndex(itemIndex));
					}
					else
					{
						// 2^63 is exact as a double and fits in a ulong, so this gives
						// 9223372036854775807, with every bit but the top one set, instead of a
						// single course's value.
						courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
					}
				}
				else
				{
					if (country == 2)	// Ireland
					{
						itemIndex = GlobalModule.ireCourses.IndexOfKey(venue);
						if (itemIndex > -1)
						{
							courseFlag1 = Convert.ToUInt64(GlobalModule.ireCourses.GetByIndex(itemIndex));
						}
						else
						{
							courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
						}
					}
					else
					{
						if (country == 4)	// USA
						{
							// USA venues split by first letter: a-d use usaCourses1 and flag 1,
							// e-l use list 2 and flag 2, m-s use list 3 and flag 3, and the rest
							// use flag 4. For example, "Santa Anita" starts with 's', which sorts
							// before "t", so it is looked up in usaCourses3. Only the bucket test
							// is lower-cased; the lookup uses the venue as given.
							if (venue.Substring(0, 1).ToLower().CompareTo("e") < 0)
							{
								itemIndex = GlobalModule.usaCourses1.IndexOfKey(venue);
								if (itemIndex > -1)
								{
									courseFlag1 = Convert.ToUInt64(GlobalModule.usaCourses1.GetByIndex(itemIndex));
								}
								else
								{
									courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
								}
							}
							else
							{
								if (venue.Substring(0, 1).ToLower().CompareTo("m") < 0)
								{
									itemIndex = GlobalModule.usaCourses2.IndexOfKey(venue);
									if (itemIndex > -1)
									{
										courseFlag2 = Convert.ToUInt64(GlobalModule.usaCourses2.GetByIndex(itemIndex));
									}
									else
									{
										courseFlag2 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
									}
								}
								else
								{
									if (venue.Substring(0, 1).ToLower().CompareTo("t") < 0)
									{
										itemIndex = GlobalModule.usaCourses3.IndexOfKey(venue);
										if (itemIndex > -1)
										{
											courseFlag3 = Convert.ToUInt64(GlobalModule.usaCourses3.GetByIndex(itemIndex));
										}
										else
										{
											courseFlag3 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
										}
									}
									else
									{
										itemIndex = GlobalModule.usaCourses4.IndexOfKey(venue);
										if (itemIndex > -1)
										{
											courseFlag4 = Convert.ToUInt64(GlobalModule.usaCourses4.GetByIndex(itemIndex));
										}
										else
										{
											courseFlag4 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
										}
									}
								}
							}
						}
						else
						{
							if (country == 8)	// RSA
							{
								itemIndex = GlobalModule.rsaCourses.IndexOfKey(venue);
								if (itemIndex > -1)
								{
									courseFlag1 = Convert.ToUInt64(GlobalModule.rsaCourses.GetByIndex(itemIndex));
								}
								else
								{
									courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
								}
							}
							else
							{
								if (country == 16)	// Australia
								{
									// Australian venues split into five lists: a-c, d-j, k-n, o-s
									// and the rest. For example, 'm' is not before "d" or "k" but
									// is before "o", so it goes to ausCourses3 and flag 3.
									if (venue.Substring(0, 1).ToLower().CompareTo("d") < 0)
									{
										itemIndex = GlobalModule.ausCourses1.IndexOfKey(venue);
										if (itemIndex > -1)
										{
											courseFlag1 = Convert.ToUInt64(GlobalModule.ausCourses1.GetByIndex(itemIndex));
										}
										else
										{
											courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
										}
									}
									else
									{
										if (venue.Substring(0, 1).ToLower().CompareTo("k") < 0)
										{
											itemIndex = GlobalModule.ausCourses2.IndexOfKey(venue);
											if (itemIndex > -1)
											{
												courseFlag2 = Convert.ToUInt64(GlobalModule.ausCourses2.GetByIndex(itemIndex));
											}
											else
											{
												courseFlag2 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
											}
										}
										else
										{
											if (venue.Substring(0, 1).ToLower().CompareTo("o") < 0)
											{
												itemIndex = GlobalModule.ausCourses3.IndexOfKey(venue);
												if (itemIndex > -1)
												{
													courseFlag3 = Convert.ToUInt64(GlobalModule.ausCourses3.GetByIndex(itemIndex));
												}
												else
												{
													courseFlag3 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
												}
											}
											else
											{
												if (venue.Substring(0, 1).ToLower().CompareTo("t") < 0)
												{
													itemIndex = GlobalModule.ausCourses4.IndexOfKey(venue);
													if (itemIndex > -1)
													{
														courseFlag4 = Convert.ToUInt64(GlobalModule.ausCourses4.GetByIndex(itemIndex));
													}
													else
													{
														courseFlag4 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
													}
												}
												else
												{
													itemIndex = GlobalModule.ausCourses5.IndexOfKey(venue);
													if (itemIndex > -1)
													{
														courseFlag5 = Convert.ToUInt64(GlobalModule.ausCourses5.GetByIndex(itemIndex));
													}
													else
													{
														courseFlag5 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
													}
												}
											}
										}
									}
								}
								else
								{
									if (country == 32)	// NZ
									{
										// NZ venues from a to m use nzCourses1 and flag 1; from n
										// onward they use nzCourses2 and flag 2.
										if (venue.Substring(0, 1).ToLower().CompareTo("n") < 0)
										{
											itemIndex = GlobalModule.nzCourses1.IndexOfKey(venue);
											if (itemIndex > -1)
											{
												courseFlag1 = Convert.ToUInt64(GlobalModule.nzCourses1.GetByIndex(itemIndex));
											}
											else
											{
												courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
											}
										}
										else
										{
											itemIndex = GlobalModule.nzCourses2.IndexOfKey(venue);
											if (itemIndex > -1)
											{
												courseFlag2 = Convert.ToUInt64(GlobalModule.nzCourses2.GetByIndex(itemIndex));
											}
											else
											{
												courseFlag2 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
											}
										}
									}
									else
									{
										if (country == 64)	// UAE
										{
											itemIndex = GlobalModule.uaeCourses.IndexOfKey(venue);
											if (itemIndex > -1)
											{
												courseFlag1 = Convert.ToUInt64(GlobalModule.uaeCourses.GetByIndex(itemIndex));
											}
											else
											{
												courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// For sport 2 only UK and Australia are looked up, and only courseFlag1 is ever
				// set.
				if (sport == 2) // Dogs
				{
					if (country == 1)	// UK
					{
						itemIndex = GlobalModule.ukDogCourses.IndexOfKey(venue);
						if (itemIndex > -1)
						{
							courseFlag1 = Convert.ToUInt64(GlobalModule.ukDogCourses.GetByIndex(itemIndex));
						}
						else
						{
							courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
						}
					}
					else
					{
						if (country == 16)	// Australia
						{
							itemIndex = GlobalModule.ausDogCourses.IndexOfKey(venue);
							if (itemIndex > -1)
							{
								courseFlag1 = Convert.ToUInt64(GlobalModule.ausDogCourses.GetByIndex(itemIndex));
							}
							else
							{
								courseFlag1 = Convert.ToUInt64(Math.Pow(2, 63)) - 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns an empty string when raceID has no entry in slistRaceData. The four getters
		/// below also return defaults when the race is missing: 0 for class, declared runners and
		/// handicap, and -1 for course type.
		/// </summary>
		private string GetRaceGoing(string raceID)
		{
			string raceGoing = string.Empty;
			int itemIndex = -1;

			itemIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);

			if (itemIndex > -1)
			{
				raceGoing = ((RaceData)GlobalModule.slistRaceData.GetByIndex(itemIndex)).Going;
			}

			return raceGoing;
		}

		private int GetRaceClass(string raceID)
		{
			int raceClass = 0;
			int itemIndex = -1;

			itemIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);

			if (itemIndex > -1)
			{
				raceClass = ((RaceData)GlobalModule.slistRaceData.GetByIndex(itemIndex)).Class;
			}

			return raceClass;
		}

		private int GetRaceDeclaredRunners(string raceID)
		{
			int declaredRunners = 0;
			int itemIndex = -1;

			itemIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);

			if (itemIndex > -1)
			{
				declaredRunners = ((RaceData)GlobalModule.slistRaceData.GetByIndex(itemIndex)).Declared;
			}

			return declaredRunners;
		}

		private int GetRaceHandicap(string raceID)
		{
			int raceHandicap = 0;
			int itemIndex = -1;

			itemIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);

			if (itemIndex > -1)
			{
				raceHandicap = ((RaceData)GlobalModule.slistRaceData.GetByIndex(itemIndex)).Handicap;
			}

			return raceHandicap;
		}

		/// <summary>
		/// The -1 default sets "no race data" apart from AnalyseCourseType's 0 (sport or country
		/// not covered) and 7 (marked unknown).
		/// </summary>
		private int GetRaceCourseType(string raceID)
		{
			int raceCourseType = -1;
			int itemIndex = -1;

			itemIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);

			if (itemIndex > -1)
			{
				raceCourseType = ((RaceData)GlobalModule.slistRaceData.GetByIndex(itemIndex)).CourseType;
			}

			return raceCourseType;
		}

		/// <summary>
		/// Only UK and Irish horse venues are looked up, in the form's slistCourseInfo. The USA,
		/// RSA, Australia and NZ always give 7. Every other case gives 0, including UAE horses and
		/// all dogs.
		/// </summary>
		private int AnalyseCourseType(int sport, int country, string venue)
		{
			int courseType = 0;
			int itemIndex = -1;

			if (sport == 1) // Horses
			{
				if (country == 1 || country == 2)    // UK and Ireland
				{
					itemIndex = slistCourseInfo.IndexOfKey(venue);
					if (itemIndex > -1)
					{
						courseType = GetHorseCourseTypeValue((CourseData)(slistCourseInfo.GetByIndex(itemIndex)));
					}
					else
					{
						courseType = 7;      // Unknown
					}
				}
				else
				{
					if (country == 4)    // (America)
					{
						courseType = 7;        // Unknown
					}
					else
					{
						if (country == 8)    // RSA
						{
							courseType = 7;      // Unknown
						}
						else
						{
							if (country == 16)    // Australia
							{
								courseType = 7;        // Unknown
							}
							else
							{
								if (country == 32)    // New Zealand
								{
									courseType = 7;        // Unknown
								}
							}
						}
					}
				}
			}

			return courseType;
		}

		/// <summary>
		/// Falls back to 3 when the race has no data, the same code AnalyseMeetingTimeType uses for
		/// unknown.
		/// </summary>
		private int GetMeetingTimeType(string raceID)
		{
			int meetingTimeType = 3;
			int itemIndex = -1;

			itemIndex = GlobalModule.slistRaceData.IndexOfKey(raceID);

			if (itemIndex > -1)
			{
				meetingTimeType = ((RaceData)GlobalModule.slistRaceData.GetByIndex(itemIndex)).MeetingTimeType;
			}

			return meetingTimeType;
		}

		/// <summary>
		/// Same structure as AnalyseCourseType, with 3 as the unknown code and 0 for sports or
		/// countries that are not covered.
		/// </summary>
		private int AnalyseMeetingTimeType(int sport, int country, string venue)
		{
			int meetingTimeType = 0;
			int itemIndex = -1;

			if (sport == 1) // Horses
			{
				if (country == 1 || country == 2)    // UK and Ireland
				{
					itemIndex = slistCourseInfo.IndexOfKey(venue);
					if (itemIndex > -1)
					{
						meetingTimeType = GetHorseMeetingTimeTypeValue((CourseData)(slistCourseInfo.GetByIndex(itemIndex)));
					}
					else
					{
						meetingTimeType = 3;      // Unknown
					}
				}
				else
				{
					if (country == 4)    // (America)
					{
						meetingTimeType = 3;        // Unknown
					}
					else
					{
						if (country == 8)    // RSA
						{
							meetingTimeType = 3;      // Unknown
						}
						else
						{
							if (country == 16)    // Australia
							{
								meetingTimeType = 3;        // Unknown
							}
							else
							{
								if (country == 32)    // New Zealand
								{
									meetingTimeType = 3;        // Unknown
								}
							}
						}
					}
				}
			}

			return meetingTimeType;
		}

		/// <summary>
		/// Splits the race type on spaces. UK, Irish and UAE horse races convert the first word;
		/// USA horse races convert the second word. RSA, Australian and NZ horse races, and
		/// Australian dog races, parse the digits of the second word; for example, "R3 1200m Hcap"
		/// gives 1200. UK dog races convert the lower-cased second word, and a one-word type gives
		/// 0. Place markets for dogs give 0.
		/// </summary>
		private static int GetRaceDistanceInMetres(int sport, int country, string raceType)
		{
			int raceDistanceInMetres = 0;
			string[] raceItems;

			if (sport == 1) // Horses
			{
				if (country == 1 || country == 2 || country == 64) // UK, Ireland, and UAE
				{
					raceItems = raceType.Trim().Split(' ');
					raceDistanceInMetres = ConvertDistanceToMetres(raceItems[0].Trim(), country);
				}
				else
				{
					raceItems = raceType.Trim().Split(' ');
					if (country == 8 || country == 16 || country == 32) // RSA, Australia, and New Zealand
					{
						try
						{
							// Keeps only digits and asterisks. A second word with no digits
							// becomes empty and leaves the distance at 0.
							raceItems[1] = System.Text.RegularExpressions.Regex.Replace(raceItems[1], "[^0-9*]", "");
							if (raceItems[1].Trim() != string.Empty)
							{
								raceDistanceInMetres = MIVEFEN.Utils.Utils.GetInt(raceItems[1], 0);
							}
						}
						catch (Exception e)
						{
							if (GlobalModule.LogErrors)
							{
								Utils.LogException(string.Format("Failed to convert race distance. Race: {0}", raceType), e);
							}
							// This also covers a one-word race type, where reading raceItems[1]
							// throws; horse races then fall back to 1000 metres.
							raceDistanceInMetres = 1000;
						}
					}
					else
					{
						if (country == 4) // America
						{
							raceDistanceInMetres = ConvertDistanceToMetres(raceItems[1].Trim(), country);
						}
					}
				}
			}
			else
			{
				if (sport == 2) // Dogs
				{
					if (IsPlaceMarket(raceType))
					{
						return 0;
					}

					raceItems = raceType.Trim().Split(' ');

					if (country == 1) //UK
					{
						raceDistanceInMetres = raceItems.Length < 2 ? 0 : ConvertDogDistanceToMetres(raceItems[1].Trim().ToLower(), country);
					}
					else if (country == 16)  // Australia
					{
						try
						{
							raceItems[1] = System.Text.RegularExpressions.Regex.Replace(raceItems[1], "[^0-9*]", "");
							if (raceItems[1].Trim() != string.Empty)
							{
								raceDistanceInMetres = MIVEFEN.Utils.Utils.GetInt(raceItems[1], 0);
							}
						}
						catch (Exception e)
						{
							if (GlobalModule.LogErrors)
							{
								Utils.LogException(string.Format("Failed to convert race distance. Race: {0}", raceType), e);
							}
							// The dog fall-back is 400 metres, used under the same conditions as
							// the horse fall-back of 1000.
							raceDistanceInMetres = 400;
						}
					}
				}
			}

			return raceDistanceInMetres;
		}

		/// <summary>
		/// Parses distances the same way as GetRaceDistanceInMetres, but rounds them down and
		/// rebuilds the text before asking for a flag. Unlike the metres version, place markets for
		/// dogs are not checked here.
		/// </summary>
		private static ulong AnalyseRaceDistance(int sport, int country, string raceType)
		{
			int raceDistanceInMetres = 0;
			string[] raceItems;
			ulong raceDistanceFlag = 0;

			if (sport == 1) // Horses
			{
				if (country == 1 || country == 2 || country == 64) // UK, Ireland, and UAE
				{
					raceItems = raceType.Trim().Split(' ');
					raceDistanceFlag = ConvertDistanceToFlag(raceItems[0].Trim(), country);
				}
				else
				{
					raceItems = raceType.Trim().Split(' ');
					if (country == 8 || country == 16 || country == 32) // RSA, Australia, and New Zealand
					{
						try
						{
							raceItems[1] = System.Text.RegularExpressions.Regex.Replace(raceItems[1], "[^0-9*]", "");
							if (raceItems[1].Trim() != string.Empty)
							{
								raceDistanceInMetres = MIVEFEN.Utils.Utils.GetInt(raceItems[1], 0);
								// Integer division truncates toward the hundred below: 1250
								// becomes 1200, and 850 becomes 800.
								raceDistanceInMetres = (raceDistanceInMetres / 100) * 100;
								// Distances of 900 or less get a leading zero, so 800 is written
								// "0800m"; 1200 is written "1200m".
								if (raceDistanceInMetres <= 900)
								{
									raceItems[1] = string.Format("0{0}m", raceDistanceInMetres);
								}
								else
								{
									raceItems[1] = string.Format("{0}m", raceDistanceInMetres);
								}
							}
						}
						catch (Exception e)
						{
							if (GlobalModule.LogErrors)
							{
								Utils.LogException(string.Format("Failed to convert race distance. Race: {0}", raceType), e);
							}
							raceItems = new string[] { raceItems[0], "1000m" };
						}
					}

					raceDistanceFlag = ConvertDistanceToFlag(raceItems[1].Trim(), country);	// Only really expected for USA
				}
			}
			else
			{
				if (sport == 2) // Dogs
				{
					raceItems = raceType.Trim().Split(' ');

					if (country == 1) //UK
					{
						raceDistanceFlag = raceItems.Length < 2 ? 0 : ConvertDogDistanceToFlag(raceItems[1].Trim().ToLower(), country);
					}
					else if (country == 16)  // Australia
					{
						try
						{
							raceItems[1] = System.Text.RegularExpressions.Regex.Replace(raceItems[1], "[^0-9*]", "");
							if (raceItems[1].Trim() != string.Empty)
							{
								raceDistanceInMetres = MIVEFEN.Utils.Utils.GetInt(raceItems[1], 0);
								// Dog distances are rounded down to tens without padding: 515
								// becomes "510m".
								raceDistanceInMetres = (raceDistanceInMetres / 10) * 10;
								raceItems[1] = string.Format("{0}m", raceDistanceInMetres);
							}
						}
						catch (Exception e)
						{
							if (GlobalModule.LogErrors)
							{
								Utils.LogException(string.Format("Failed to convert race distance. Race: {0}", raceType), e);
							}
							raceItems = new string[] { raceItems[0], "400m" };
						}

						raceDistanceFlag = ConvertDogDistanceToFlag(raceItems[1].Trim().ToLower(), country);
					}
				}
			}

			return raceDistanceFlag;
		}

		/// <summary>
		/// Closes the space after Grd or Grp before digits 1 to 3; for example, "Grp 1 Stakes"
		/// becomes "Grp1 Stakes". Replace is case-sensitive and matches prefixes, so "grp 1" is
		/// unchanged and "Grd 10" becomes "Grd10".
		/// </summary>
		private static string CorrectGrpAndGrd(string raceType)
		{
			return raceType
				.Replace("Grd 1", "Grd1")
				.Replace("Grd 2", "Grd2")
				.Replace("Grd 3", "Grd3")
				.Replace("Grp 1", "Grp1")
				.Replace("Grp 2", "Grp2")
				.Replace("Grp 3", "Grp3");
		}

		/// <summary>
		/// Dog race types are analysed only for UK and Australia; other dog countries give 0.
		/// AnalyseAltRaceType, below, passes every dog country through.
		/// </summary>
		private static ulong AnalyseRaceType(int sport, int country, string raceType)
		{
			ulong raceTypeFlag = 0;

			if (sport == 1) // Horses
			{
				raceTypeFlag = DetermineHorseRaceType(raceType, country);
			}
			else
			{
				if (sport == 2) // Dogs
				{
					if (country == 1) //UK
					{
						raceTypeFlag = DetermineDogRaceType(raceType, country);
					}
					else if (country == 16)  // Australia
					{
						raceTypeFlag = DetermineDogRaceType(raceType, country);
					}
				}
			}

			return raceTypeFlag;
		}

		private static ulong AnalyseAltRaceType(int sport, int country, string raceType)
		{
			ulong raceTypeFlag = 0;

			if (sport == 1) // Horses
			{
				raceTypeFlag = DetermineHorseAltRaceType(raceType, country);
			}
			else
			{
				if (sport == 2) // Dogs
				{
					raceTypeFlag = DetermineDogRaceType(raceType, country);
				}
			}

			return raceTypeFlag;
		}

		#endregion Analyse Race Details

		#region Betting Methods

		/// <summary>
		/// Starts LoadHorseTime at 10:00 today. It then walks slistTodaysRaces in sorted order to
		/// the first entry that names a horse race with Country at most 2. The load time is that
		/// race's start, less StartHorseMonitoring + 1 minutes, less a random 600 to 4200 seconds.
		/// For example, a 14:00 start with a monitoring time of 5 gives 13:54, then a load time
		/// between 12:44 and 13:44.
		/// </summary>
		private void CalculateHorseLoadTime()
		{
			DateTime dtStartDay = Convert.ToDateTime(String.Format("{0:yyyy-MM-dd} 10:00:00", DateTime.Now));
			Utils.LogDebug(GlobalModule.DebugLog, string.Format("dtStartDay set to {0:yyyy-MM-dd HH:mm:ss}", dtStartDay));

			if (GlobalModule.slistTodaysRaces == null || GlobalModule.slistTodaysRaces.Count == 0)
			{
				GlobalModule.LoadHorseTime = dtStartDay;  // Load at 10:00 (Scheduler will boot at the next valid opportinity.
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("LoadHorseTime set to {0:yyyy-MM-dd HH:mm:ss}", GlobalModule.LoadHorseTime));
			}
			else
			{
				int index = 0;

				DateTime dtRaceTime = dtStartDay;

				GlobalModule.LoadHorseTime = dtStartDay;  // Load at 10:00 (Scheduler will boot at the next valid opportinity.
				Utils.LogDebug(GlobalModule.DebugLog, string.Format("LoadHorseTime set to {0:yyyy-MM-dd HH:mm:ss}", GlobalModule.LoadHorseTime));

				while (dtRaceTime == dtStartDay && index < GlobalModule.slistTodaysRaces.Count)	// dtStartDay indicates race not found / race filtered out
				{
					// Values in slistTodaysRaces are indexes into TodaysBetfairRaces; negative
					// values are skipped.
					int n = (int)GlobalModule.slistTodaysRaces.GetByIndex(index);

					if (n >= 0 && GlobalModule.TodaysBetfairRaces[n].Sport == 1 && GlobalModule.TodaysBetfairRaces[n].Country <= 2)
					{
						dtRaceTime = GlobalModule.TodaysBetfairRaces[n].StartTime;

						dtRaceTime = dtRaceTime.AddMinutes((-1) * (GlobalModule.StartHorseMonitoring + 1));
						Random theRandom = new Random();
						// NextDouble lies in [0, 1), so the offset falls in (-4200, -600] seconds.
						GlobalModule.LoadHorseTime = dtRaceTime.AddSeconds(theRandom.NextDouble() * (-3600) - 600);
						Utils.LogDebug(GlobalModule.DebugLog, string.Format("LoadHorseTime set to {0:yyyy-MM-dd HH:mm:ss}", GlobalModule.LoadHorseTime));
						Utils.LogDebug(GlobalModule.DebugLog, string.Format("Load horse data at {0:yyyy-MM-dd HH:mm:ss}", GlobalModule.LoadHorseTime));
					}

					index++;
				}
			}
		}

		/// <summary>
		/// For each system whose Parameters.Status is 0, turns TimeToBet into whole minutes plus
		/// one with (TimeToBet + 60) / 60; for example, 90 gives 2 and 0 gives 1. The shared start
		/// times are only ever raised, so repeated calls keep the largest value seen.
		/// </summary>
		private void CalculateTimeToStartMonitoring()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}

			int nStartTime;

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				if (GlobalModule.bettingSystems[i].Parameters.Status == 0)
				{
					nStartTime = (GlobalModule.bettingSystems[i].Criteria.Horses.TimeToBet + 60) / 60;

					if (nStartTime > GlobalModule.StartHorseMonitoring)
					{
						GlobalModule.StartHorseMonitoring = nStartTime;
					}

					nStartTime = (GlobalModule.bettingSystems[i].Criteria.Dogs.TimeToBet + 60) / 60;

					if (nStartTime > GlobalModule.StartDogMonitoring)
					{
						GlobalModule.StartDogMonitoring = nStartTime;
					}
				}
			}
		}

		/// <summary>
		/// Calls AutoLoad on every betting system in array order; a null array does nothing.
		/// </summary>
		private void AutoLoadTabs()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				GlobalModule.bettingSystems[i].AutoLoad();
			}
		}

		private void OutputDebugText()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				GlobalModule.bettingSystems[i].OutputDebugText();
			}
		}

		/// <summary>
		/// Calls ResetRecoveryStaking on every betting system; a null array does nothing.
		/// </summary>
		private void ResetRecoveryStaking()
		{
			if (GlobalModule.bettingSystems == null)
			{
				return;
			}

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				GlobalModule.bettingSystems[i].ResetRecoveryStaking();
			}
		}

		/// <summary>
		/// Calls CheckWinner on every system without stopping at the first hit, and returns true if
		/// any system reports one. SaveSettings runs whenever the array is not null, even when no
		/// system reports a winner.
		/// </summary>
		private bool CheckForWinners(int nRace, int nCheck)
		{
			bool bExecuted = false;

			if (GlobalModule.bettingSystems == null)
			{
				return bExecuted;
			}

			for (int i = 0; i < GlobalModule.bettingSystems.Length; i++)
			{
				if (GlobalModule.bettingSystems[i].CheckWinner(nRace, nCheck))
				{
					if (!bExecuted)
					{
						bExecuted = true;
					}
				}
			}

			SaveSettings();

			return bExecuted;
		}

		#endregion Betting Methods
	}
}
