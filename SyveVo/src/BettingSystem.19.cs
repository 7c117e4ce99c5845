/*
 * Works out per-runner stake units, Betfair price arrays and odds-range checks from the shared
 * Criteria settings and TodaysBetfairRaces market data. The units methods pick a multiplier by a
 * runner's rank or trap, using bit masks in Criteria.Dogs or Criteria.Horses where bit (n-1)
 * enables position n. GetBFPriceArrays fills slot nRunner of twelve caller-owned arrays with
 * back/lay prices and spread ratios. The two Check methods walk parallel per-runner arrays and
 * stop at the first runner whose odds fall outside an enabled window. Optional debug logging goes
 * through Parameters.LogDebug and DebugLog.
 */
using BetfairNGHorses;
using DevExpress.XtraEditors;
using System;
using BitFactory.Logging;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using static SyveVo.GlobalModule;

namespace SyveVo
{
	public partial class BettingSystem : XtraUserControl
	{
		/// <summary>
		/// Returns the unit multiplier for a favourite of rank nRank, or 1.0 whenever ranking is
		/// off, dutching is skipped, the position's bit is clear or the rank is out of range.
		/// nSport 2 reads the dog criteria and any other value reads the horse criteria.
		/// </summary>
		private double GetFavUnitsByRank(int nSport, int nRank, bool bIgnoreIfDutching)
		{
			// 1.0 is the neutral multiplier returned by every path that does not assign a
			// configured unit value.
			double result = 1.0;
			if (nSport == 2)
			{
				// The dog gate tests Ranking even when the trap subtype below reads Traps instead.
				// A zero Ranking, or Dutch with bIgnoreIfDutching set, leaves the default 1.0.
				if (Criteria.Dogs.Ranking == 0)
				{
					result = 1.0;
				}
				else if (Criteria.Dogs.Dutch && bIgnoreIfDutching)
				{
				}
				else if (Criteria.Dogs.AutoSubType == 1)
				{
					// AutoSubType 1 keys units by trap number 1..10 against the Traps mask. For
					// example, nRank 4 with Traps = 8 (bit value 8 set) gives DogTrap4Units, while
					// Traps = 7 gives 1.0.
					if (nRank != 1)
					{
						if (nRank != 2)
						{
							if (nRank != 3)
							{
								if (nRank != 4)
								{
									if (nRank != 5)
									{
										if (nRank != 6)
										{
											if (nRank != 7)
											{
												if (nRank != 8)
												{
													if (nRank != 9)
													{
														if (nRank != 10)
														{
															// Ranks outside 1..10, including 0 and negatives,
															// fall through every test to 1.0.
															result = 1.0;
														}
														else if ((Criteria.Dogs.Traps & 512) == 512)
														{
															result = Criteria.Dogs.DogTrap10Units;
														}
													}
													else if ((Criteria.Dogs.Traps & 256) == 256)
													{
														result = Criteria.Dogs.DogTrap9Units;
													}
												}
												else if ((Criteria.Dogs.Traps & 128) == 128)
												{
													result = Criteria.Dogs.DogTrap8Units;
												}
											}
											else if ((Criteria.Dogs.Traps & 64) == 64)
											{
												result = Criteria.Dogs.DogTrap7Units;
											}
										}
										else if ((Criteria.Dogs.Traps & 32) == 32)
										{
											result = Criteria.Dogs.DogTrap6Units;
										}
									}
									else if ((Criteria.Dogs.Traps & 16) == 16)
									{
										result = Criteria.Dogs.DogTrap5Units;
									}
								}
								else if ((Criteria.Dogs.Traps & 8) == 8)
								{
									result = Criteria.Dogs.DogTrap4Units;
								}
							}
							else if ((Criteria.Dogs.Traps & 4) == 4)
							{
								result = Criteria.Dogs.DogTrap3Units;
							}
						}
						else if ((Criteria.Dogs.Traps & 2) == 2)
						{
							result = Criteria.Dogs.DogTrap2Units;
						}
					}
					else if ((Criteria.Dogs.Traps & 1) == 1)
					{
						result = Criteria.Dogs.DogTrap1Units;
					}
				}
				else
				{
					// The rank-based dog table covers ranks 1..8 only. With Ranking = 5 (values 1
					// and 4 set), nRank 1 gives Dog1Units, nRank 3 gives Dog3Units and nRank 2
					// keeps 1.0.
					if (nRank != 1)
					{
						if (nRank != 2)
						{
							if (nRank != 3)
							{
								if (nRank != 4)
								{
									if (nRank != 5)
									{
										if (nRank != 6)
										{
											if (nRank != 7)
											{
												if (nRank != 8)
												{
													// Dog ranks above 8 take no configured units here,
													// even though the trap table above reaches 10.
													result = 1.0;
												}
												else if ((Criteria.Dogs.Ranking & 128) == 128)
												{
													result = Criteria.Dogs.Dog8Units;
												}
											}
											else if ((Criteria.Dogs.Ranking & 64) == 64)
											{
												result = Criteria.Dogs.Dog7Units;
											}
										}
										else if ((Criteria.Dogs.Ranking & 32) == 32)
										{
											result = Criteria.Dogs.Dog6Units;
										}
									}
									else if ((Criteria.Dogs.Ranking & 16) == 16)
									{
										result = Criteria.Dogs.Dog5Units;
									}
								}
								else if ((Criteria.Dogs.Ranking & 8) == 8)
								{
									result = Criteria.Dogs.Dog4Units;
								}
							}
							else if ((Criteria.Dogs.Ranking & 4) == 4)
							{
								result = Criteria.Dogs.Dog3Units;
							}
						}
						else if ((Criteria.Dogs.Ranking & 2) == 2)
						{
							result = Criteria.Dogs.Dog2Units;
						}
					}
					else if ((Criteria.Dogs.Ranking & 1) == 1)
					{
						result = Criteria.Dogs.Dog1Units;
					}
				}
			}
			else if (Criteria.Horses.Ranking == 0)
			{
				// Any nSport other than 2 is treated as horses. A zero horse Ranking mask disables
				// units entirely.
				result = 1.0;
			}
			else if (!Criteria.Horses.Dutch || !bIgnoreIfDutching)
			{
				// Horse ranks 1..10 map to bit values 1..512 of Horses.Ranking. When Dutch and
				// bIgnoreIfDutching are both true, this whole block is skipped and 1.0 stands.
				if (nRank != 1)
				{
					if (nRank != 2)
					{
						if (nRank != 3)
						{
							if (nRank != 4)
							{
								if (nRank != 5)
								{
									if (nRank != 6)
									{
										if (nRank != 7)
										{
											if (nRank != 8)
											{
												if (nRank != 9)
												{
													if (nRank != 10)
													{
														// Horse ranks outside 1..10 keep the neutral 1.0.
														result = 1.0;
													}
													else if ((Criteria.Horses.Ranking & 512) == 512)
													{
														result = Criteria.Horses.Horse10Units;
													}
												}
												else if ((Criteria.Horses.Ranking & 256) == 256)
												{
													result = Criteria.Horses.Horse9Units;
												}
											}
											else if ((Criteria.Horses.Ranking & 128) == 128)
											{
												result = Criteria.Horses.Horse8Units;
											}
										}
										else if ((Criteria.Horses.Ranking & 64) == 64)
										{
											result = Criteria.Horses.Horse7Units;
										}
									}
									else if ((Criteria.Horses.Ranking & 32) == 32)
									{
										result = Criteria.Horses.Horse6Units;
									}
								}
								else if ((Criteria.Horses.Ranking & 16) == 16)
								{
									result = Criteria.Horses.Horse5Units;
								}
							}
							else if ((Criteria.Horses.Ranking & 8) == 8)
							{
								result = Criteria.Horses.Horse4Units;
							}
						}
						else if ((Criteria.Horses.Ranking & 4) == 4)
						{
							result = Criteria.Horses.Horse3Units;
						}
					}
					else if ((Criteria.Horses.Ranking & 2) == 2)
					{
						result = Criteria.Horses.Horse2Units;
					}
				}
				else if ((Criteria.Horses.Ranking & 1) == 1)
				{
					result = Criteria.Horses.Horse1Units;
				}
			}
			// The result is never below 1.0 unless a configured units value is.
			return result;
		}

		/// <summary>
		/// Returns units for the last-ranked favourites (rank 1 = last, 2 = second-last, and so
		/// on), read from the LastRanking mask. The -1.0 sentinel means no last-favourite units
		/// apply, so callers must test for it separately from 1.0.
		/// </summary>
		private double GetLastFavUnitsByRank(int nSport, int nRank, bool bIgnoreIfDutching)
		{
			// -1.0 marks "no setting", unlike GetFavUnitsByRank whose default is the neutral 1.0.
			double result = -1.0;
			if (nSport == 2)
			{
				if (Criteria.Dogs.Ranking == 0)
				{
					// A zero Ranking mask (not LastRanking) yields 1.0 rather than the -1.0
					// sentinel, so with ranking off every runner gets neutral units.
					result = 1.0;
				}
				else if (Criteria.Dogs.AutoSubType == 1)
				{
					// The trap subtype has no last-favourite table, so it always reports the
					// sentinel.
					result = -1.0;
				}
				else if (Criteria.Dogs.Dutch && !bIgnoreIfDutching)
				{
				}
				else
				{
					// Unlike GetFavUnitsByRank, dogs reach this table only when Dutch is off or
					// bIgnoreIfDutching is true. Only ranks 1 and 2 are looked up, against
					// LastRanking bit values 1 and 2.
					if (nRank != 1)
					{
						if (nRank != 2)
						{
							// Dog last-ranks other than 1 and 2 report the sentinel.
							result = -1.0;
						}
						else if ((Criteria.Dogs.LastRanking & 2) == 2)
						{
							result = Criteria.Dogs.Dog2LUnits;
						}
					}
					else if ((Criteria.Dogs.LastRanking & 1) == 1)
					{
						result = Criteria.Dogs.DogLUnits;
					}
				}
			}
			else if (Criteria.Horses.Ranking == 0)
			{
				// As for dogs, this gate tests Horses.Ranking, not LastRanking, and returns the
				// neutral 1.0.
				result = 1.0;
			}
			else if (!Criteria.Horses.Dutch || bIgnoreIfDutching)
			{
				// Horses support last-ranks 1..3, tested against LastRanking bit values 1, 2 and
				// 4. When Dutch is on and bIgnoreIfDutching is false, the block is skipped and
				// -1.0 stands.
				if (nRank != 1)
				{
					if (nRank != 2)
					{
						if (nRank != 3)
						{
							// Horse last-ranks above 3 report the sentinel.
							result = -1.0;
						}
						else if ((Criteria.Horses.LastRanking & 4) == 4)
						{
							result = Criteria.Horses.Horse3LUnits;
						}
					}
					else if ((Criteria.Horses.LastRanking & 2) == 2)
					{
						result = Criteria.Horses.Horse2LUnits;
					}
				}
				else if ((Criteria.Horses.LastRanking & 1) == 1)
				{
					result = Criteria.Horses.HorseLUnits;
				}
			}
			// Callers receive either a configured value, 1.0 (ranking disabled) or -1.0 (no
			// match).
			return result;
		}

		private void GetBFPriceArrays(int nRace, int nRunner, int nBetType, bool bReversePrices, double[] dBFOdds1, double[] dBFOdds2, double[] dBFOdds3, double[] dRatios1, double[] dRatios2, double[] dRatios3, double[] dBFBackOdds1, double[] dBFBackOdds2, double[] dBFBackOdds3, double[] dBFLayOdds1, double[] dBFLayOdds2, double[] dBFLayOdds3)
		{
			// A null market, a null runner list or an nRunner past the runner count all count as
			// "no prices".
			if (TodaysBetfairRaces[nRace].MarketInfo == null || TodaysBetfairRaces[nRace].MarketInfo.Runners == null || nRunner >= TodaysBetfairRaces[nRace].MarketInfo.Runners.Length)
			{
				// Zeroing every slot keeps earlier values from a previous call out of this
				// runner's entries.
				dBFOdds1[nRunner] = 0.0;
				dBFOdds2[nRunner] = 0.0;
				dBFOdds3[nRunner] = 0.0;
				dRatios1[nRunner] = 0.0;
				dRatios2[nRunner] = 0.0;
				dRatios3[nRunner] = 0.0;
				dBFBackOdds1[nRunner] = 0.0;
				dBFBackOdds2[nRunner] = 0.0;
				dBFBackOdds3[nRunner] = 0.0;
				dBFLayOdds1[nRunner] = 0.0;
				dBFLayOdds2[nRunner] = 0.0;
				dBFLayOdds3[nRunner] = 0.0;
			}
			else
			{
				// The raw back and lay ladders are copied regardless of bet type or reversal.
				dBFBackOdds1[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price;
				dBFBackOdds2[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price;
				dBFBackOdds3[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price;
				dBFLayOdds1[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay1Price;
				dBFLayOdds2[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay2Price;
				dBFLayOdds3[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay3Price;
				// nBetType 0 takes back prices and any other bet type takes lay prices.
				// bReversePrices swaps the side in both cases.
				if (nBetType == 0)
				{
					if (bReversePrices)
					{
						dBFOdds1[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay1Price;
						dBFOdds2[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay2Price;
						dBFOdds3[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay3Price;
					}
					else
					{
						dBFOdds1[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price;
						dBFOdds2[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price;
						dBFOdds3[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price;
					}
				}
				else if (bReversePrices)
				{
					// Reversed non-zero bet type: back prices are used instead of lay.
					dBFOdds1[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price;
					dBFOdds2[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price;
					dBFOdds3[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price;
				}
				else
				{
					// Default for non-zero bet types: lay prices.
					dBFOdds1[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay1Price;
					dBFOdds2[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay2Price;
					dBFOdds3[nRunner] = TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay3Price;
				}
				// The ratio formula depends on bet type and UseNewBackLayRatio, not on
				// bReversePrices.
				if (nBetType == 0)
				{
					// The spread is the lay price as a percentage above the back price, rounded to
					// 2 places. For example, back 4.0 and lay 4.2 give (0.2 / 4.0) * 100 = 5.00. A
					// back price of 0.0 gives Infinity, or NaN when lay is also 0.0, rather than
					// an exception.
					dRatios1[nRunner] = Math.Round((TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay1Price - TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price) / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price * 100.0, 2);
					dRatios2[nRunner] = Math.Round((TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay2Price - TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price) / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price * 100.0, 2);
					dRatios3[nRunner] = Math.Round((TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay3Price - TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price) / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price * 100.0, 2);
				}
				else if (GlobalModule.UseNewBackLayRatio)
				{
					// For non-zero bet types with the new ratio, back is taken as a percentage of
					// lay. For example, 4.0 / 4.2 * 100 = 95.238 rounds to 95.24, and a 0.0 lay
					// price gives Infinity or NaN.
					dRatios1[nRunner] = Math.Round(TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay1Price * 100.0, 2);
					dRatios2[nRunner] = Math.Round(TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay2Price * 100.0, 2);
					dRatios3[nRunner] = Math.Round(TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay3Price * 100.0, 2);
				}
				else
				{
					// Without the new ratio, non-zero bet types use the same spread formula as bet
					// type 0.
					dRatios1[nRunner] = Math.Round((TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay1Price - TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price) / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back1Price * 100.0, 2);
					dRatios2[nRunner] = Math.Round((TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay2Price - TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price) / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back2Price * 100.0, 2);
					dRatios3[nRunner] = Math.Round((TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Lay3Price - TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price) / TodaysBetfairRaces[nRace].MarketInfo.Runners[nRunner].Back3Price * 100.0, 2);
				}
			}
		}

		/// <summary>
		/// Checks each runner's odds against the per-rank min/max window for ranks 1..8 when that
		/// rank's range is enabled. nRank and dOdds are parallel by index. An empty dOdds, or ranks
		/// outside 1..8, pass.
		/// </summary>
		private bool CheckDogRanges(int[] nRank, double[] dOdds)
		{
			bool result = true;
			int i = 0;
			// The loop ends at the first failure, so later runners are never checked or logged.
			while (result && i < dOdds.Length)
			{
				// Entries of dOdds beyond the end of nRank are skipped rather than failing.
				if (i < nRank.Length)
				{
					switch (nRank[i])
					{
					case 1:
						if (Criteria.Dogs.Dog1RangeEnabled)
						{
							// Both the odds and the limits are rounded to 2 places and the bounds
							// are inclusive. For example, odds 3.499 round to 3.50 and pass a
							// minimum of 3.50.
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog1MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog1MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("1st Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog1MinOdds, Criteria.Dogs.Dog1MaxOdds));
								}
								result = false;
							}
						}
						break;
					case 2:
						if (Criteria.Dogs.Dog2RangeEnabled)
						{
							// Rank 2 logs its odds and window whenever its range is enabled, pass
							// or fail. The other ranks log only on failure.
							if (Parameters.LogDebug)
							{
								Utils.LogDebug(DebugLog, string.Format("2nd Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog2MinOdds, Criteria.Dogs.Dog2MaxOdds));
							}
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog2MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog2MaxOdds, 2))
							{
								result = false;
							}
						}
						break;
					case 3:
						if (Criteria.Dogs.Dog3RangeEnabled)
						{
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog3MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog3MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("3rd Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog3MinOdds, Criteria.Dogs.Dog3MaxOdds));
								}
								result = false;
							}
						}
						break;
					case 4:
						if (Criteria.Dogs.Dog4RangeEnabled)
						{
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog4MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog4MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("4th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog4MinOdds, Criteria.Dogs.Dog4MaxOdds));
								}
								result = false;
							}
						}
						break;
					case 5:
						if (Criteria.Dogs.Dog5RangeEnabled)
						{
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog5MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog5MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("5th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog5MinOdds, Criteria.Dogs.Dog5MaxOdds));
								}
								result = false;
							}
						}
						break;
					case 6:
						if (Criteria.Dogs.Dog6RangeEnabled)
						{
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog6MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog6MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("6th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog6MinOdds, Criteria.Dogs.Dog6MaxOdds));
								}
								result = false;
							}
						}
						break;
					case 7:
						if (Criteria.Dogs.Dog7RangeEnabled)
						{
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog7MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog7MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("7th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog7MinOdds, Criteria.Dogs.Dog7MaxOdds));
								}
								result = false;
							}
						}
						break;
					case 8:
						if (Criteria.Dogs.Dog8RangeEnabled)
						{
							if (Math.Round(dOdds[i], 2) < Math.Round(Criteria.Dogs.Dog8MinOdds, 2) || Math.Round(dOdds[i], 2) > Math.Round(Criteria.Dogs.Dog8MaxOdds, 2))
							{
								if (Parameters.LogDebug)
								{
									Utils.LogDebug(DebugLog, string.Format("8th Fav. Odds: {0:F2} [{1:F2}-{2:F2}]", dOdds[i], Criteria.Dogs.Dog8MinOdds, Criteria.Dogs.Dog8MaxOdds));
								}
								result = false;
							}
						}
						break;
					}
				}
				i++;
			}
			return result;
		}

		/// <summary>
		/// Checks each runner's odds against the window for its trap, read from the first character
		/// of its name. Non-runners are skipped. sDogName drives the loop, so bNonRunnerStatus and
		/// dOdds must be at least as long.
		/// </summary>
		private bool CheckDogTrapRanges(string[] sDogName, bool[] bNonRunnerStatus, double[] dOdds)
		{
			bool result = true;
			int i = 0;
			// Stops at the first out-of-range runner.
			while (result && i < sDogName.Length)
			{
                try
                {
                    // Non-runners never fail the check, whatever their odds.
                    if (bNonRunnerStatus[i] == false)
                    {
                        // Only one character is parsed, so traps 1..8 are matched. A leading 0 or
                        // 9 matches no case and passes.
                        switch (Convert.ToInt32(sDogName[i].Substring(0, 1)))
                        {
                            case 1:
                                // Unlike CheckDogRanges, the raw odds are compared without
                                // rounding, with inclusive bounds.
                                if (Criteria.Dogs.DogTrap1RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap1MinOdds || dOdds[i] > Criteria.Dogs.DogTrap1MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 1. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap1MinOdds, Criteria.Dogs.DogTrap1MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 2:
                                if (Criteria.Dogs.DogTrap2RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap2MinOdds || dOdds[i] > Criteria.Dogs.DogTrap2MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 2. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap2MinOdds, Criteria.Dogs.DogTrap2MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 3:
                                if (Criteria.Dogs.DogTrap3RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap3MinOdds || dOdds[i] > Criteria.Dogs.DogTrap3MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 3. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap3MinOdds, Criteria.Dogs.DogTrap3MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 4:
                                if (Criteria.Dogs.DogTrap4RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap4MinOdds || dOdds[i] > Criteria.Dogs.DogTrap4MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 4. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap4MinOdds, Criteria.Dogs.DogTrap4MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 5:
                                if (Criteria.Dogs.DogTrap5RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap5MinOdds || dOdds[i] > Criteria.Dogs.DogTrap5MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 5. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap5MinOdds, Criteria.Dogs.DogTrap5MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 6:
                                if (Criteria.Dogs.DogTrap6RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap6MinOdds || dOdds[i] > Criteria.Dogs.DogTrap6MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 6. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap6MinOdds, Criteria.Dogs.DogTrap6MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 7:
                                if (Criteria.Dogs.DogTrap7RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap7MinOdds || dOdds[i] > Criteria.Dogs.DogTrap7MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 7. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap7MinOdds, Criteria.Dogs.DogTrap7MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                            case 8:
                                if (Criteria.Dogs.DogTrap8RangeEnabled && (dOdds[i] < Criteria.Dogs.DogTrap8MinOdds || dOdds[i] > Criteria.Dogs.DogTrap8MaxOdds))
                                {
                                    if (Parameters.LogDebug)
                                    {
                                        Utils.LogDebug(DebugLog, string.Format("Trap 8. Odds: {0:F2} [{1:F2}-{2:F2}]", new object[] { dOdds[i], Criteria.Dogs.DogTrap8MinOdds, Criteria.Dogs.DogTrap8MaxOdds }));
                                    }
                                    result = false;
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure for this runner is logged and the runner counts as passing. This
                    // includes a null or empty name, a non-digit first character, or an array
                    // shorter than sDogName.
                    Utils.LogError(string.Format("Invalid dog range conversion.\nException: {0}", ex.Message));
                }
                i++;
			}
			// Returns true when every checked runner is in range or no enabled window applies.
			return result;
		}
	}
}
