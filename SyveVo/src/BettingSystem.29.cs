/*
 * Copies the settings shown on this control into the shared Parameters and Criteria objects.
 * Parameters holds the money-management and session settings. Criteria holds the race-selection
 * and staking rules, with separate Horses and Dogs sections. Text fields are parsed through the
 * Utils helpers, each with a fallback value, and several results are then clamped or swapped for
 * defaults. Percentage profit targets become money amounts based on a session start bank. That
 * happens only at session start or when _ResetTargets is set. The method also writes back to the
 * form: it unchecks plugin options that have no plugin chosen, clears the matching fields, and
 * shows the computed targets on labels.
 */
using BetfairNGHorses;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using BitFactory.Logging;
using DevExpress.XtraEditors;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using MIVEFEN.Utils;
using PelmeLin;

namespace SyveVo
{
	public partial class BettingSystem : XtraUserControl
	{
		/// <summary>
		/// Reads and writes WinForms and DevExpress controls, so it must run on the thread that
		/// owns the form. Calling it again is expected. Plain values are simply re-read each time.
		/// Percentage targets are only recalculated when SessionRaceCount is 0 or _ResetTargets is
		/// set. Any change it makes to the form, such as an unchecked box or an emptied plugin
		/// name, has already settled by the next call.
		/// </summary>
		public void LoadGlobals()
		{
			// These three are stored as combo positions, not text. Their meaning depends on the
			// order of the items in each combo, and a combo with nothing selected gives -1.
			Parameters.Status = cbStatus.SelectedIndex;
			Parameters.Mode = cbMode.SelectedIndex;
			Parameters.BetType = cbBetType.SelectedIndex;
			// The stake plan is stored by its displayed name rather than its index, so renaming or
			// reordering plans changes which one is matched.
			Parameters.ActiveStakePlan = cbStakePlan.Text;
			Parameters.NRAwaitResult = chkAwaitResult.Checked;
			Parameters.Commission = chkCommission.Checked;
			Parameters.CarryForward = chkCarryLosses.Checked;
			Parameters.CarryForwardCounts = chkCarryCounts.Checked;

			// Each CheckInt call passes 0 as the fallback. An empty or unparsable limit box
			// therefore arrives as 0, and the code that reads these limits has to treat 0
			// accordingly.
			Parameters.RaceLimit = Utils.CheckInt(txtRaceLimit.Text, 0);
			Parameters.RemainingRaceLimit = Utils.CheckInt(txtRacesRemainingLimit.Text, 0);
			Parameters.BetLimit = Utils.CheckInt(txtBetLimit.Text, 0);
			Parameters.WinLimit = Utils.CheckInt(txtWinLimit.Text, 0);
			Parameters.ConsecutiveWins = chkConsecutiveWins.Checked;
			Parameters.LossLimit = Utils.CheckInt(txtLossLimit.Text, 0);
			Parameters.ConsecutiveLosses = chkConsecutiveLosses.Checked;
			// The raw text is kept alongside the parsed number. That lets the '%' form be shown or
			// saved again exactly as the user typed it.
			Parameters.ProfitTargetString = txtProfitTarget.Text;
			// The flag follows the text: set when it holds a '%'. The numeric value is then read as
			// a percentage of the start bank rather than as a money amount.
			Parameters.ProfitTargetIsPct = Parameters.ProfitTargetString.Contains("%");
			// The same parsed number serves both cases. In percentage mode it is divided by 100
			// further down; otherwise it is used directly as a money amount.
			double profitTarget = Utils.ConvertStringOrPctToDouble(txtProfitTarget.Text, 0D);
			if (Parameters.ProfitTargetIsPct)
			{
				// A percentage target is turned into money only at session start (no races counted
				// yet) or after a requested reset. Mid-session, editing the percentage leaves the
				// earlier money amount in place until _ResetTargets is set again.
				if (_ResetTargets || Parameters.SessionRaceCount == 0)
				{
					// A start bank below 0.01 counts as not yet set, and the start of a session
					// always refreshes it. The source is the virtual bank when UseVirtualBank is
					// on, otherwise GlobalModule.balance.
					if (Parameters.SessionStartBank < 0.01 || Parameters.SessionRaceCount == 0)
					{
						Parameters.SessionStartBank = Parameters.UseVirtualBank ? Parameters.CurrentBank : GlobalModule.balance;
					}
					// Worked example: a parsed value of 5 with a start bank of 200.00 gives 200 ×
					// 0.05 = 10.00. Math.Round to 2 places uses .NET's default midpoint rule,
					// which rounds halves to even.
					Parameters.ProfitTarget = Math.Round(Parameters.SessionStartBank * (profitTarget / 100.0), 2);
					if (GlobalModule.LogErrors)
						Utils.LogDebug(DebugLog, String.Format("Cycle Profit Target set to {0:F2}", Parameters.ProfitTarget));
					// The flag is cleared inside the first percentage block that runs. The session
					// and linked blocks below therefore see it as false. Mid-session, a reset only
					// recalculates the first percentage target in this order.
					_ResetTargets = false;
				}
				// The label shows the money figure the percentage resolved to. It stays visible
				// only while the target is in percentage form.
				labProfitTarget.Text = Parameters.ProfitTarget.ToString("F2");
				labProfitTarget.Visible = true;
			}
			else
			{
				// With no '%', the parsed amount is taken on every call, so edits apply at once.
				// The label is hidden because the text box already shows the figure.
				Parameters.ProfitTarget = profitTarget;
				labProfitTarget.Visible = false;
			}

			// Stop losses are read as plain numbers with a 0 fallback; no percentage handling
			// applies to them. The 0F literal is widened to a double.
			Parameters.StopLoss = Utils.ConvertStringToDouble(txtStopLoss.Text, 0F);
			Parameters.Sliding = chkSliding.Checked;
			Parameters.Action = cbAction.SelectedIndex;
			Parameters.SessionProfitTargetString = txtSessionProfitTarget.Text;
			// The session target follows the same percentage rule as the cycle target above. It
			// also shares SessionStartBank, so all percentage targets are measured against the
			// same bank.
			Parameters.SessionProfitTargetIsPct = Parameters.SessionProfitTargetString.Contains("%");
			profitTarget = Utils.ConvertStringOrPctToDouble(txtSessionProfitTarget.Text, 0D);
			if (Parameters.SessionProfitTargetIsPct)
			{
				if (_ResetTargets || Parameters.SessionRaceCount == 0)
				{
					// When the cycle block above has already refreshed the start bank, this reads
					// the same source again and gets the same value, so the figures stay
					// consistent.
					if (Parameters.SessionStartBank < 0.01 || Parameters.SessionRaceCount == 0)
					{
						Parameters.SessionStartBank = Parameters.UseVirtualBank ? Parameters.CurrentBank : GlobalModule.balance;
					}
					// Example: a session value of 10 against a start bank of 200.00 yields 20.00.
					Parameters.SessionProfitTarget = Math.Round(Parameters.SessionStartBank * (profitTarget / 100.0), 2);
					if (GlobalModule.LogErrors)
						Utils.LogDebug(DebugLog, String.Format("Session Profit Target set to {0:F2}", Parameters.SessionProfitTarget));
					// Clearing the flag here matters only when the cycle target was not in
					// percentage form and so did not clear it first.
					_ResetTargets = false;
				}
				labSessionProfitTarget.Text = Parameters.SessionProfitTarget.ToString("F2");
				labSessionProfitTarget.Visible = true;
			}
			else
			{
				// A plain number is used as the money target on every call, just as for the cycle
				// target.
				Parameters.SessionProfitTarget = profitTarget;
				labSessionProfitTarget.Visible = false;
			}

			Parameters.SessionStopLoss = Utils.ConvertStringToDouble(txtSessionStopLoss.Text, 0F);
			Parameters.SessionSliding = chkSessionSliding.Checked;
			Parameters.SessionAction = cbSessionAction.SelectedIndex;
			Parameters.LinkedProfitTargetString = txtLinkedProfitTarget.Text;
			// The linked target is the third user of the shared percentage scheme and start bank.
			// It is recalculated under the same conditions as the two above.
			Parameters.LinkedProfitTargetIsPct = Parameters.LinkedProfitTargetString.Contains("%");
			profitTarget = Utils.ConvertStringOrPctToDouble(txtLinkedProfitTarget.Text, 0D);
			if (Parameters.LinkedProfitTargetIsPct)
			{
				// With _ResetTargets already cleared by an earlier block, this runs mid-session
				// only if neither earlier target was in percentage form.
				if (_ResetTargets || Parameters.SessionRaceCount == 0)
				{
					if (Parameters.SessionStartBank < 0.01 || Parameters.SessionRaceCount == 0)
					{
						Parameters.SessionStartBank = Parameters.UseVirtualBank ? Parameters.CurrentBank : GlobalModule.balance;
					}
					// Example: 2.5 against a start bank of 400.00 gives 10.00.
					Parameters.LinkedProfitTarget = Math.Round(Parameters.SessionStartBank * (profitTarget / 100.0), 2);
					if (GlobalModule.LogErrors)
						Utils.LogDebug(DebugLog, String.Format("Linked Profit Target set to {0:F2}", Parameters.LinkedProfitTarget));
					_ResetTargets = false;
				}
				labLinkedProfitTarget.Text = Parameters.LinkedProfitTarget.ToString("F2");
				labLinkedProfitTarget.Visible = true;
			}
			else
			{
				Parameters.LinkedProfitTarget = profitTarget;
				labLinkedProfitTarget.Visible = false;
			}

			// The linked stop loss and action are read independently of whether any linking
			// checkbox below is ticked.
			Parameters.LinkedStopLoss = Utils.ConvertStringToDouble(txtLinkedStopLoss.Text, 0F);
			Parameters.LinkedAction = cbLinkedAction.SelectedIndex;
			Parameters.LinkLimits = chkLinkLimits.Checked;
			Parameters.LinkBets = chkLinkedBets.Checked;
			Parameters.LinkRaces = chkLinkedRaces.Checked;
			Parameters.LinkSequential = chkLinkSequential.Checked;
			Parameters.RestrictLimits = chkRestrictedLimits.Checked;
			Parameters.LogDebug = chkDebug.Checked;
			// The live-odds setting comes from a helper rather than a single control, so it
			// reflects whatever UsingLiveOdds inspects.
			Parameters.UseLiveOdds = UsingLiveOdds();
			// The splitter position is saved with the other settings so the layout can be
			// restored.
			Parameters.SplitPosition = splitCriteria.SplitterPosition;

			Criteria.Auto = chkAuto.Checked;
			// The sport comes from a helper and decides which of the Horses or Dogs sections
			// applies elsewhere.
			Criteria.Sport = GetSportValue();

			// race selection
			Criteria.AutoInclude = rgAutoInclude.SelectedIndex;
			// The custom include text and qualifying sequence are stored as raw strings; nothing
			// here parses them.
			Criteria.CustomAutoInclude = txtCustomAutoInclude.Text;
			Criteria.QualifyingRaceSeq = txtQualifyingRaceSeq.Text;
			Criteria.AutoSelectRunners = chkAutoSelectRunners.Checked;
			Criteria.DeselectWin = chkDeselectWin.Checked;
			Criteria.DeselectPlace = chkDeselectPlace.Checked;
			// Race days and months are collected by helpers from their own controls.
			Criteria.RaceDays = GetRaceDays();
			Criteria.RaceMonths = GetRaceMonths();
			Criteria.AutoRacesEnabled = chkAutoRaces.Checked;
			Criteria.AutoRacesTime = timeAutoRacesTime.Text;
			// SpinEdit values are decimals. The int casts drop any fractional part, so 2.9 becomes
			// 2.
			Criteria.AutoRacesRetry = (int)spinAutoRacesRetry.Value;
			Criteria.AutoRacesInterval = (int)spinAutoRacesInterval.Value;
            Criteria.AutoRacesAdjustTimes = chkAutoRacesAdjustTimes.Checked;
			// Stores the raw URL text as typed.
			Criteria.AutoRacesURL = txtAutoRacesURL.Text;

			// Control Panel
			Criteria.DisplayHorseNumbers = chkDisplayHorseNumber.Checked;
			Criteria.SortByHorseNumbers = chkSortHorseNumbers.Checked;
			Criteria.RankWeightsWithGaps = chkRankWeightWithGaps.Checked;
			Criteria.RankDSLRWithGaps = chkRankDSLRWithGaps.Checked;
			// The combo index is shifted by one, so the first item means 1. With nothing selected
			// (-1) the value becomes 0.
			Criteria.MinMeetings = cbMinMeetings.SelectedIndex + 1;
			Criteria.MaxMatching = chkMaximiseMatching.Checked;
			Criteria.BelowMinNoMaxMatching = chkBelowMinNoMaxMatch.Checked;
			// The skip counts come from spinners and are whole numbers after the cast.
			Criteria.SkipOnWin = (int)spinSkipOnWin.Value;
			Criteria.SkipOnLoss = (int)spinSkipOnLoss.Value;
			Criteria.AutoActivateManualTab = chkAutoActivateManualTab.Checked;
			Criteria.AutoHideNonSelectedRaces = chkAutoHide.Checked;
			// Stake bounds fall back to 0 when the text does not parse.
			Criteria.MinStake = Utils.ConvertStringToDouble(txtMinStake.Text, 0);
			Criteria.MaxStake = Utils.ConvertStringToDouble(txtMaxStake.Text, 0);
			Criteria.BetfairMinAt1000 = chkBetfairMinAt1000.Checked;
			// These three time limits and the race-completion percentage come straight from
			// spinners with no range check here.
			Criteria.SkipPreOffTime = (int)spinPreOffMaxTime.Value;
			Criteria.SkipInPlayBeforeTime = (int)spinInPlayMinTime.Value;
			Criteria.SkipInPlayTime = (int)spinInPlayMaxTime.Value;
			Criteria.RacePctComplete = (int)spinRacePctComplete.Value;
			Criteria.UnlimitedLiability = chkUnlimitedLiability.Checked;
			Criteria.FilePrefix = txtFilePrefix.Text;
			Criteria.AdjustTimes = chkAdjustTime.Checked;
			Criteria.Duplicates = chkDuplicates.Checked;
			// TipsURL reads the same text box as AutoRacesURL, so after this call both fields
			// always hold the same string.
			Criteria.TipsURL = txtAutoRacesURL.Text;
			Criteria.AutoSelectMustRun = chkAutoSelectMustRun.Checked;
			Criteria.ExcludeWin = chkExcludeWin.Checked;
			Criteria.ExcludePlace = chkExcludePlace.Checked;
			Criteria.DayRaces = chkDay.Checked;
			Criteria.EveningRaces = chkEvening.Checked;
			Criteria.CustomRaceTimes = chkCustomRaceTime.Checked;
			Criteria.CustomRaceTimeFrom = tedCustomRaceTimeFrom.Text;
			Criteria.CustomRaceTimeTo = tedCustomRaceTimeTo.Text;
			// If no time band is ticked, both day and evening are switched on. An empty choice
			// therefore means all times rather than no races.
			if (!Criteria.DayRaces && !Criteria.EveningRaces && !Criteria.CustomRaceTimes)
			{
				Criteria.DayRaces = true;
				Criteria.EveningRaces = true;
			}
			Criteria.UseBestForExact = chkUseBestForExact.Checked;
			// The fallback here is 1.01, and anything lower is raised to 1.01. Example: an entry
			// of 1.00 ends up as 1.01.
			Criteria.BelowMinLayOdds = Utils.ConvertStringToDouble(txtBelowMinLayOdds.Text, 1.01);
			if (Criteria.BelowMinLayOdds < 1.01)
				Criteria.BelowMinLayOdds = 1.01;
			// The stop-if-less action and limit are stored even when the checkbox is off.
			Criteria.StopIfLessThanX = chkStopIfLessThanX.Checked;
			Criteria.StopIfLessAction = cbStopIfLessAction.SelectedIndex;
			Criteria.StopIfLessLimit = (int)spinStopIfLess.Value;
			Criteria.WinOnBet = chkWinOnBet.Checked;
			// The no-result settlement choice is stored as a combo index.
			Criteria.NoResultSettlement = cbNoResultSettlement.SelectedIndex;

			// Horse Panel
			Criteria.Horses.SelectionType = rgHorseSelectionType.SelectedIndex;
			// Horse selection type and sub-type are radio-group positions, so their meaning
			// follows the button order.
			Criteria.Horses.AutoSubType = rgHorseAutoSubType.SelectedIndex;
			Criteria.Horses.Ranking = GetHorseRankingValue();
			Criteria.Horses.LastRanking = GetHorseLastRankingValue();
			// TopRankValue is derived from the Ranking just read, so it must follow that
			// assignment.
			Criteria.Horses.TopRankValue = GetTopRankValue(Criteria.Horses.Ranking);
			Criteria.Horses.FlagsAreMandated = chkHorseMandated.Checked;
			// Country and course type are gathered by helpers from their own controls.
			Criteria.Horses.Country = GetHorseCountryValue();
			Criteria.Horses.CourseType = GetHorseCourseTypeValue();
			// Declared-runner and place counts are whole numbers taken from spinners.
			Criteria.Horses.MinDeclared = (int)spinMinDeclared.Value;
			Criteria.Horses.MaxDeclared = (int)spinMaxDeclared.Value;
			Criteria.Horses.MinPlaces = (int)spinHorseMinPlaces.Value;
			Criteria.Horses.MaxPlaces = (int)spinHorseMaxPlaces.Value;
			Criteria.Horses.BSPOnly = chkHorseBSPOnly.Checked;
			Criteria.Horses.IPOnly = chkHorseIPOnly.Checked;
			// Handicap and non-handicap are separate flags; both may be on or off at once.
			Criteria.Horses.Handicap = chkHcap.Checked;
			Criteria.Horses.NonHandicap = chkNonHcap.Checked;
			if (!Criteria.DayRaces && !Criteria.EveningRaces && !Criteria.CustomRaceTimes)
			{
				Criteria.DayRaces = true;
				Criteria.EveningRaces = true;
				Criteria.CustomRaceTimes = false;
			}
			// These race-class and race-type strings are not read from any control here; they keep
			// whatever value they already hold. A null, empty or "||" value, or one not starting
			// with '|', is replaced by "|ALL|". The null and empty tests come first, so
			// Substring(0, 1) never runs on an empty string.
			if (Criteria.Horses.UKRaceClasses == null || Criteria.Horses.UKRaceClasses == "||" || Criteria.Horses.UKRaceClasses == String.Empty || Criteria.Horses.UKRaceClasses.Substring(0, 1) != "|")
				Criteria.Horses.UKRaceClasses = "|ALL|";
			if (Criteria.Horses.UKRaceType == null || Criteria.Horses.UKRaceType == "||" || Criteria.Horses.UKRaceType == String.Empty || Criteria.Horses.UKRaceType.Substring(0, 1) != "|")
				Criteria.Horses.UKRaceType = "|ALL|";
			if (Criteria.Horses.USARaceType == null || Criteria.Horses.USARaceType == "||" || Criteria.Horses.USARaceType == String.Empty || Criteria.Horses.USARaceType.Substring(0, 1) != "|")
				Criteria.Horses.USARaceType = "|ALL|";
			if (Criteria.Horses.AUSRaceType == null || Criteria.Horses.AUSRaceType == "||" || Criteria.Horses.AUSRaceType == String.Empty || Criteria.Horses.AUSRaceType.Substring(0, 1) != "|")
				Criteria.Horses.AUSRaceType = "|ALL|";
			if (Criteria.Horses.UAERaceType == null || Criteria.Horses.UAERaceType == "||" || Criteria.Horses.UAERaceType == String.Empty || Criteria.Horses.UAERaceType.Substring(0, 1) != "|")
				Criteria.Horses.UAERaceType = "|ALL|";
			// A distance of 0 is replaced by 2^63 − 1. Math.Pow(2, 63) is exact in a double, so
			// Convert.ToUInt64 gives 9223372036854775808. Subtracting 1 leaves
			// 9223372036854775807, which has bits 0 to 62 set.
			if (Criteria.Horses.UKRaceDistance == 0)
				Criteria.Horses.UKRaceDistance = (Convert.ToUInt64(Math.Pow(2, 63)) - 1);
			// Market types, gender and flags are built by helpers from their own controls.
			Criteria.Horses.MarketTypes = GetHorseMarketTypeValue();
			Criteria.Horses.Gender = GetHorseGenderValue();
			Criteria.Horses.Flags = GetHorseFlagsValue();
			// The filter type is a radio-group position. NegateFlags reverses how the flags are
			// applied.
			Criteria.Horses.FlagsType = rgHorseFilterType.SelectedIndex;
			Criteria.Horses.NegateFlags = chkHorseFlagsNegate.Checked;
			// Days-since-last-run bounds are read as integers with a 0 fallback.
			Criteria.Horses.MinDSLR = Utils.CheckInt(txtHorseMinDSLR.Text, 0);
			Criteria.Horses.MaxDSLR = Utils.CheckInt(txtHorseMaxDSLR.Text, 0);
			// The ranking text is kept for display and also parsed into its ranking form. Both
			// must come from the same box so they stay in step.
			Criteria.Horses.DisplayDSLRRank = txtHorseDSLRRank.Text;
			Criteria.Horses.DSLRRank = GetAllowableRanking(txtHorseDSLRRank.Text);
			Criteria.Horses.MinAge = (int)spinHorseMinAge.Value;
			Criteria.Horses.MaxAge = (int)spinHorseMaxAge.Value;
			// Stored for display; the parsed form is produced by GetAllowableRanking on the next
			// line.
			Criteria.Horses.DisplayWeightRank = txtHorseWeightRank.Text;
			Criteria.Horses.WeightRank = GetAllowableRanking(txtHorseWeightRank.Text);
			Criteria.Horses.MinWeight = (int)spinHorseMinWeight.Value;		// values 98-191
			if (Criteria.Horses.MinWeight < 98 || Criteria.Horses.MinWeight > 191)	// avoid giving duff default on start-up
				Criteria.Horses.MinWeight = 98;
			Criteria.Horses.MaxWeight = (int)spinHorseMaxWeight.Value;		// values 98-191
			if (Criteria.Horses.MaxWeight < 98 || Criteria.Horses.MaxWeight > 191)	// avoid giving duff default on start-up
				Criteria.Horses.MaxWeight = 191;
			// The forecast-odds source and movement type are stored as combo indexes.
			Criteria.Horses.FCOddsSource = cbHorseFCOddsSource.SelectedIndex;
			// Forecast bounds and the four movement bounds fall back to 0 on bad text.
			Criteria.Horses.MinFC = Utils.ConvertStringToDouble(txtHorseMinFC.Text, 0);
			Criteria.Horses.MaxFC = Utils.ConvertStringToDouble(txtHorseMaxFC.Text, 0);
			Criteria.Horses.FCMvtType = cbHorseFCMvtType.SelectedIndex;
			Criteria.Horses.MinFCNegMvt = Utils.ConvertStringToDouble(txtHorseMinFCNegMvt.Text, 0);
			Criteria.Horses.MaxFCNegMvt = Utils.ConvertStringToDouble(txtHorseMaxFCNegMvt.Text, 0);
			Criteria.Horses.MinFCPosMvt = Utils.ConvertStringToDouble(txtHorseMinFCPosMvt.Text, 0);
			Criteria.Horses.MaxFCPosMvt = Utils.ConvertStringToDouble(txtHorseMaxFCPosMvt.Text, 0);
			// The last-run checks are separate flags for one, two and three runs back.
			Criteria.Horses.Check1LR = chkHorse1LR.Checked;
			Criteria.Horses.Check2LR = chkHorse2LR.Checked;
			Criteria.Horses.Check3LR = chkHorse3LR.Checked;
            // The finishing-position lists are kept as typed and also parsed by GetAllowableForm.
            // Display and logic read different fields.
            Criteria.Horses.FinPos1LRList = txtHorseFinPos1LR.Text;
			Criteria.Horses.FinPos2LRList = txtHorseFinPos2LR.Text;
			Criteria.Horses.FinPos3LRList = txtHorseFinPos3LR.Text;
			Criteria.Horses.FinPos1LR = GetAllowableForm(txtHorseFinPos1LR.Text);
            Criteria.Horses.FinPos2LR = GetAllowableForm(txtHorseFinPos2LR.Text);
			Criteria.Horses.FinPos3LR = GetAllowableForm(txtHorseFinPos3LR.Text);
			// These flags are copied directly from their checkboxes.
			Criteria.Horses.ExcludeNoForm = chkExcludeNoForm.Checked;
			Criteria.Horses.AllowMultiple = chkHorseAllowMultiple.Checked;
			Criteria.Horses.AllRunners = chkHorseAllRunners.Checked;
			Criteria.Horses.AllowJointFavs = chkHorseJointFavs.Checked;
			Criteria.Horses.ClearFavs = chkHorseClearFavs.Checked;
			Criteria.Horses.RankWithWinForPlace = chkHorseRankWinForPlace.Checked;
			Criteria.Horses.RankWithPlaceForWin = chkHorseRankPlaceForWin.Checked;
			// Ranking on live odds and ranking on BSP odds are separate flags; nothing here stops
			// both being set.
			Criteria.Horses.RankWithLiveOdds = chkHorseRankWithLiveOdds.Checked;
			Criteria.Horses.RankWithBSPOdds = chkHorseRankWithBSP.Checked;
			Criteria.Horses.AllowInPlayBets = chkHorseAllowInPlay.Checked;
			// The live-odds type is a radio-group position.
			Criteria.Horses.LiveOddsType = rgHorseLiveOdds.SelectedIndex;
			// Odds bounds fall back to 0 when the text does not parse.
			Criteria.Horses.MinOdds = Utils.ConvertStringToDouble(txtHorseMinOdds.Text, 0);
			Criteria.Horses.MaxOdds = Utils.ConvertStringToDouble(txtHorseMaxOdds.Text, 0);
            Criteria.Horses.BypassOdds = chkHorseBypassOdds.Checked;
			// Runner counts come from spinners as whole numbers.
			Criteria.Horses.MinRunners = (int)spinHorseMinRunners.Value;
			Criteria.Horses.MaxRunners = (int)spinHorseMaxRunners.Value;
			// The minimum matched amount and its unit choice are stored separately, so the number
			// only makes sense together with MinMatchedUnits.
			Criteria.Horses.MinMatched = Utils.ConvertStringToDouble(txtHorseMinMatched.Text, 0);
			Criteria.Horses.MinMatchedUnits = cbHorseMinMatchedUnits.SelectedIndex;
			// These market-quality limits all fall back to 0 on bad input.
			Criteria.Horses.MaxRF = Utils.ConvertStringToDouble(txtHorseMaxRF.Text, 0);
			Criteria.Horses.BookPct = Utils.ConvertStringToDouble(txtHorseBookPct.Text, 0);
			Criteria.Horses.MinLiquidity = Utils.ConvertStringToDouble(txtHorseMinLiquidity.Text, 0);
            Criteria.Horses.MaxLiability = Utils.ConvertStringToDouble(txtMaxLiability.Text, 0);
			Criteria.Horses.MaxOddsRatio = Utils.ConvertStringToDouble(txtHorseOddsRatio.Text, 0);
			// Each distance bound is paired with a unit combo set a few lines down. The numbers
			// alone do not say which unit they use.
			Criteria.Horses.MinDistToFav = Utils.ConvertStringToDouble(txtHorseMinDistToFav.Text, 0);
			Criteria.Horses.MinDistToPrev = Utils.ConvertStringToDouble(txtHorseMinDistToPrev.Text, 0);
			Criteria.Horses.MinDistToNext = Utils.ConvertStringToDouble(txtHorseMinDistToNext.Text, 0);
			Criteria.Horses.MinDistToSpecific = Utils.ConvertStringToDouble(txtHorseMinDistToSpecific.Text, 0);
			Criteria.Horses.MaxDistToFav = Utils.ConvertStringToDouble(txtHorseMaxDistToFav.Text, 0);
			Criteria.Horses.MaxDistToPrev = Utils.ConvertStringToDouble(txtHorseMaxDistToPrev.Text, 0);
			Criteria.Horses.MaxDistToNext = Utils.ConvertStringToDouble(txtHorseMaxDistToNext.Text, 0);
			Criteria.Horses.MaxDistToSpecific = Utils.ConvertStringToDouble(txtHorseMaxDistToSpecific.Text, 0);
			Criteria.Horses.DistToFavUnits = cbHorseDistToFavUnits.SelectedIndex;
			Criteria.Horses.DistToPrevUnits = cbHorseDistToPrevUnits.SelectedIndex;
			Criteria.Horses.DistToNextUnits = cbHorseDistToNextUnits.SelectedIndex;
			Criteria.Horses.DistToSpecificUnits = cbHorseDistToSpecificUnits.SelectedIndex;
			// As with MinMeetings, the index is shifted by one so the first item means rank 1.
			Criteria.Horses.SpecificRank = cbHorseSpecificRank.SelectedIndex + 1;
            // The ranking and conditional-selection lists are kept as text for display.
            Criteria.Horses.RankingList = txtHorseAllowableRanking.Text;
			Criteria.Horses.CondSelectionList = txtHorseCondSelect.Text;
			// The parsed allowable ranking feeds GetTopRanking, so WithinTopX must be computed
			// after it.
			Criteria.Horses.AllowableRanking = GetAllowableRanking(txtHorseAllowableRanking.Text);
			Criteria.Horses.ConditionalSelection = GetAllowableRanking(txtHorseCondSelect.Text);
			Criteria.Horses.WithinTopX = GetTopRanking(Criteria.Horses.AllowableRanking);           
            Criteria.Horses.MinRating = Utils.CheckInt(txtHorseMinRating.Text, 0);
			Criteria.Horses.MaxRating = Utils.CheckInt(txtHorseMaxRating.Text, 0);
			// These rating and order flags are copied from their checkboxes.
			Criteria.Horses.UseOR = chkHorseOR.Checked;
			Criteria.Horses.BetWithLiveOdds = chkHorseBetWithLiveOdds.Checked;
			Criteria.Horses.BetWithBSPOdds = chkHorseBetWithBSPOdds.Checked;
			Criteria.Horses.WinForPlace = chkHorseWinForPlace.Checked;
			Criteria.Horses.PlaceForWin = chkHorsePlaceForWin.Checked;
			Criteria.Horses.SinglePass = chkHorseSinglePass.Checked;
			Criteria.Horses.SingleMatch = chkHorseSingleMatch.Checked;
			Criteria.Horses.UseRatings = chkHorseUseRatings.Checked;
			Criteria.Horses.ReorderRatings = chkHorseReorderRatings.Checked;
			Criteria.Horses.OrderRatingsHToL = chkHorseOrderRatingsHToL.Checked;
			// The bet time is built from separate minute and second spinners by CalculateBetTime.
			Criteria.Horses.TimeToBet = CalculateBetTime((int)spinHorseTimeToBetMins.Value, (int)spinHorseTimeToBetSecs.Value);
			Criteria.Horses.UseOdds = cbHorseUseOdds.SelectedIndex;
			// UseOdds selects how the odds box is read. Any option not handled below leaves
			// BetOdds, the tick counts and the percentage fields as they were before this call.
			if (Criteria.Horses.UseOdds == (int)BASE.BettingOption.EnteredOdds)
			{
				// For entered odds, the box holds the price itself and both tick counts are set to
				// 4.
				Criteria.Horses.BetOdds = Utils.ConvertStringToDouble(txtHorseBetOdds.Text, 0);
				Criteria.Horses.SureTicks = 4;
				Criteria.Horses.ProfitTicks = 4;
			}
			else if (Criteria.Horses.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjBFLevel || Criteria.Horses.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjOtherBkmrLevel)
			{
				// For the adjusted Betfair and other-bookmaker levels, a marker in the text picks
				// the mode. '!' gives mode 2, '%' gives mode 1, and a bare number gives mode 0,
				// where the number is a tick count. '!' is tested first, so text holding both
				// markers takes the '!' path, and its '%' is left in the string given to the
				// converter.
				if (txtHorseBetOdds.Text.Contains("!"))
				{
					String oddsStr = txtHorseBetOdds.Text.Replace("!", "");
					Criteria.Horses.AdjustSureOdds = 2;
					Criteria.Horses.SureTicks = 4;			// Surelock level
					// Example: "!85" is stored as mode 2 with SurePct taken from "85".
					Criteria.Horses.SurePct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else if (txtHorseBetOdds.Text.Contains("%"))
				{
					String oddsStr = txtHorseBetOdds.Text.Replace("%", "");
					Criteria.Horses.AdjustSureOdds = 1;     // default
					Criteria.Horses.SureTicks = 4;			// Surelock level
					// Example: "90%" is stored as mode 1 with SurePct taken from "90".
					Criteria.Horses.SurePct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else
				{
					String oddsStr = txtHorseBetOdds.Text;
					Criteria.Horses.AdjustSureOdds = 0;
					// Example: "3" gives SureTicks 3 and SurePct 100. The int cast truncates, so
					// "3.7" would give 3.
					Criteria.Horses.SureTicks = (int)Utils.ConvertStringToDouble(oddsStr, 0);	// this may be a tick out of XX Tick option
					Criteria.Horses.SurePct = 100.0D;
				}
				Criteria.Horses.BetOdds = 1.01D;            // set to a default which is not used
				Criteria.Horses.ProfitTicks = 4;			// Profitlock level
			}
			else if (Criteria.Horses.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjValueLevel || Criteria.Horses.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjStarsLevel)
			{
				if (txtHorseBetOdds.Text.Contains("!"))
				{
					String oddsStr = txtHorseBetOdds.Text.Replace("!", "");
					Criteria.Horses.AdjustProfitOdds = 2;
					Criteria.Horses.ProfitTicks = 4;		// Profitlock level
					// With '!', ProfitPct takes the number left after the marker is removed.
					Criteria.Horses.ProfitPct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else if (txtHorseBetOdds.Text.Contains("%"))
				{
					String oddsStr = txtHorseBetOdds.Text.Replace("%", "");
					Criteria.Horses.AdjustProfitOdds = 1;   // default
					Criteria.Horses.ProfitTicks = 4;		// Profitlock level
					// With '%', the number before the sign becomes ProfitPct and ProfitTicks stays
					// at 4.
					Criteria.Horses.ProfitPct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else
				{
					String oddsStr = txtHorseBetOdds.Text;
					Criteria.Horses.AdjustProfitOdds = 0;
					// A bare number is read as a tick count and truncated, and ProfitPct is set to
					// 100.
					Criteria.Horses.ProfitTicks = (int)Utils.ConvertStringToDouble(oddsStr, 0);		// this may be a tick out of XX Tick option
					Criteria.Horses.ProfitPct = 100.0D;
				}
				Criteria.Horses.BetOdds = 1.01D;            // set to a default which is not used
				Criteria.Horses.SureTicks = 4;			// Surelock level
			}
			Criteria.Horses.UseLivePos = chkHorseUseLivePos.Checked;
			// These option flags are copied straight from their checkboxes.
			Criteria.Horses.ReversePrices = chkHorseRevPrices.Checked;
			Criteria.Horses.GroupBet = chkHorseGroupBet.Checked;
			Criteria.Horses.EWBet = chkHorseEWBet.Checked;
			// Each-way win and place shares come from spinners; nothing here checks that they add
			// up to any total.
			Criteria.Horses.EWWinPct = (int)spinHorseEWWinPct.Value;
			Criteria.Horses.EWPlacePct = (int)spinHorseEWPlacePct.Value;
			Criteria.Horses.EWPlaceOddsLimit = Utils.ConvertStringToDouble(txtHorseEWPlaceOddsLimit.Text, 0);
			Criteria.Horses.UseBandedEW = chkEWBanded.Checked;
			Criteria.Horses.Dutch = chkHorseDutch.Checked;
			// The dutch bet type is a radio-group position.
			Criteria.Horses.DutchBetType = rgHorseDutchType.SelectedIndex;
			Criteria.Horses.DutchBookIgnore = chkHorseDutchBookIgnore.Checked;
			// Each dutch book and ROI bound falls back to 0 and is floored at 0. Example: -5
			// becomes 0. Nothing here checks that a minimum stays below its maximum.
			Criteria.Horses.DutchBackMinBook = Utils.ConvertStringToDouble(txtHorseDutchBackMinBook.Text, 0);
			if(Criteria.Horses.DutchBackMinBook < 0.0) { Criteria.Horses.DutchBackMinBook = 0.0; }
			Criteria.Horses.DutchBackMaxBook = Utils.ConvertStringToDouble(txtHorseDutchBackMaxBook.Text, 0);
			if (Criteria.Horses.DutchBackMaxBook < 0.0) { Criteria.Horses.DutchBackMaxBook = 0.0; }
            Criteria.Horses.DutchLayMinBook = Utils.ConvertStringToDouble(txtHorseDutchLayMinBook.Text, 0);
            if (Criteria.Horses.DutchLayMinBook < 0.0) { Criteria.Horses.DutchLayMinBook = 0.0; }
            Criteria.Horses.DutchLayMaxBook = Utils.ConvertStringToDouble(txtHorseDutchLayMaxBook.Text, 0);
			if (Criteria.Horses.DutchLayMaxBook < 0.0) { Criteria.Horses.DutchLayMaxBook = 0.0; }
			Criteria.Horses.DutchROI = Utils.ConvertStringToDouble(txtHorseDutchROI.Text, 0);
			if (Criteria.Horses.DutchROI < 0.0) { Criteria.Horses.DutchROI = 0.0; }
			Criteria.Horses.DutchMaxROI = Utils.ConvertStringToDouble(txtHorseDutchMaxROI.Text, 0);
			if (Criteria.Horses.DutchMaxROI < 0.0) { Criteria.Horses.DutchMaxROI = 0.0; }
			// Unlike the dutch values above, the multiplier is not floored.
			Criteria.Horses.DutchMaxMultiplier = Utils.ConvertStringToDouble(txtHorseDutchMaxMultiplier.Text, 0);
			Criteria.Horses.MinBets = (int)spinHorseMinBets.Value;
			// MinBets of 0 or less becomes 1, MaxBets of 0 or less becomes 50, and MaxPct below 1
			// becomes 100. Nothing here checks that MinBets does not exceed MaxBets.
			if (Criteria.Horses.MinBets <= 0) { Criteria.Horses.MinBets = 1; }
			Criteria.Horses.MaxBets = (int)spinHorseMaxBets.Value;
			if (Criteria.Horses.MaxBets <= 0) { Criteria.Horses.MaxBets = 50; }
			Criteria.Horses.MaxPct = (int)spinHorseMaxPct.Value;
			if (Criteria.Horses.MaxPct < 1) { Criteria.Horses.MaxPct = 100; }
			// Copied as is; 0 is stored without substitution.
			Criteria.Horses.StopAfterXBets = (int)spinHorseStopAfterXBets.Value;
			Criteria.Horses.BetOnJointFavs = chkHorseBetJointFavs.Checked;
			Criteria.Horses.SplitStakeForJF = chkHorseSplitStake.Checked;
			// The unmatched-bet action is a combo index. The two BSP choices are radio-group
			// positions.
			Criteria.Horses.UnmatchedAction = cbHorseUnmatchedAction.SelectedIndex;
			Criteria.Horses.BSPBetting = rgHorseBSPMin.SelectedIndex;
			Criteria.Horses.BSPMaxBetting = rgHorseBSPMax.SelectedIndex;
			// BSP odds limit and liability fall back to 0 when the text does not parse.
			Criteria.Horses.BSPOddsLimit = Utils.ConvertStringToDouble(txtHorseBSPOddsLimit.Text, 0);
			Criteria.Horses.BSPLiability = Utils.ConvertStringToDouble(txtHorseBSPMaxLiability.Text, 0);
			Criteria.Horses.BSPFixedLiability = chkHorseFixedBSPLiability.Checked;
			// Stake units for ranks 1 to 10, plus three L fields, each falling back to 0 when the
			// text does not parse.
			Criteria.Horses.Horse1Units = Utils.ConvertStringToDouble(txtHorse1Units.Text, 0);
			Criteria.Horses.Horse2Units = Utils.ConvertStringToDouble(txtHorse2Units.Text, 0);
			Criteria.Horses.Horse3Units = Utils.ConvertStringToDouble(txtHorse3Units.Text, 0);
			Criteria.Horses.Horse4Units = Utils.ConvertStringToDouble(txtHorse4Units.Text, 0);
			Criteria.Horses.Horse5Units = Utils.ConvertStringToDouble(txtHorse5Units.Text, 0);
			Criteria.Horses.Horse6Units = Utils.ConvertStringToDouble(txtHorse6Units.Text, 0);
			Criteria.Horses.Horse7Units = Utils.ConvertStringToDouble(txtHorse7Units.Text, 0);
			Criteria.Horses.Horse8Units = Utils.ConvertStringToDouble(txtHorse8Units.Text, 0);
			Criteria.Horses.Horse9Units = Utils.ConvertStringToDouble(txtHorse9Units.Text, 0);
			Criteria.Horses.Horse10Units = Utils.ConvertStringToDouble(txtHorse10Units.Text, 0);
			Criteria.Horses.HorseLUnits = Utils.ConvertStringToDouble(txtHorseLUnits.Text, 0);
			Criteria.Horses.Horse2LUnits = Utils.ConvertStringToDouble(txtHorse2LUnits.Text, 0);
			Criteria.Horses.Horse3LUnits = Utils.ConvertStringToDouble(txtHorse3LUnits.Text, 0);
			// Each rank has its own enable flag and odds window. The bounds are stored even when
			// the range is off.
			Criteria.Horses.Horse1RangeEnabled = chkHorse1RangeEnabled.Checked;
			Criteria.Horses.Horse1MinOdds = Utils.ConvertStringToDouble(txtHorse1Min.Text, 0);
			Criteria.Horses.Horse1MaxOdds = Utils.ConvertStringToDouble(txtHorse1Max.Text, 0);
			Criteria.Horses.Horse2RangeEnabled = chkHorse2RangeEnabled.Checked;
			Criteria.Horses.Horse2MinOdds = Utils.ConvertStringToDouble(txtHorse2Min.Text, 0);
			Criteria.Horses.Horse2MaxOdds = Utils.ConvertStringToDouble(txtHorse2Max.Text, 0);
			Criteria.Horses.Horse3RangeEnabled = chkHorse3RangeEnabled.Checked;
			Criteria.Horses.Horse3MinOdds = Utils.ConvertStringToDouble(txtHorse3Min.Text, 0);
			Criteria.Horses.Horse3MaxOdds = Utils.ConvertStringToDouble(txtHorse3Max.Text, 0);
			Criteria.Horses.Horse4RangeEnabled = chkHorse4RangeEnabled.Checked;
			Criteria.Horses.Horse4MinOdds = Utils.ConvertStringToDouble(txtHorse4Min.Text, 0);
			Criteria.Horses.Horse4MaxOdds = Utils.ConvertStringToDouble(txtHorse4Max.Text, 0);
			Criteria.Horses.Horse5RangeEnabled = chkHorse5RangeEnabled.Checked;
			Criteria.Horses.Horse5MinOdds = Utils.ConvertStringToDouble(txtHorse5Min.Text, 0);
			Criteria.Horses.Horse5MaxOdds = Utils.ConvertStringToDouble(txtHorse5Max.Text, 0);
			Criteria.Horses.Horse6RangeEnabled = chkHorse6RangeEnabled.Checked;
			Criteria.Horses.Horse6MinOdds = Utils.ConvertStringToDouble(txtHorse6Min.Text, 0);
			Criteria.Horses.Horse6MaxOdds = Utils.ConvertStringToDouble(txtHorse6Max.Text, 0);
			Criteria.Horses.Horse7RangeEnabled = chkHorse7RangeEnabled.Checked;
			Criteria.Horses.Horse7MinOdds = Utils.ConvertStringToDouble(txtHorse7Min.Text, 0);
			Criteria.Horses.Horse7MaxOdds = Utils.ConvertStringToDouble(txtHorse7Max.Text, 0);
			Criteria.Horses.Horse8RangeEnabled = chkHorse8RangeEnabled.Checked;
			Criteria.Horses.Horse8MinOdds = Utils.ConvertStringToDouble(txtHorse8Min.Text, 0);
			Criteria.Horses.Horse8MaxOdds = Utils.ConvertStringToDouble(txtHorse8Max.Text, 0);
			Criteria.Horses.Horse9RangeEnabled = chkHorse9RangeEnabled.Checked;
			Criteria.Horses.Horse9MinOdds = Utils.ConvertStringToDouble(txtHorse9Min.Text, 0);
			Criteria.Horses.Horse9MaxOdds = Utils.ConvertStringToDouble(txtHorse9Max.Text, 0);
			Criteria.Horses.Horse10RangeEnabled = chkHorse10RangeEnabled.Checked;
			Criteria.Horses.Horse10MinOdds = Utils.ConvertStringToDouble(txtHorse10Min.Text, 0);
			Criteria.Horses.Horse10MaxOdds = Utils.ConvertStringToDouble(txtHorse10Max.Text, 0);
			// GetTopHorseRange runs after all ten ranges have been stored.
			Criteria.Horses.HorseTopRange = GetTopHorseRange();
			// Test and live result sources are radio-group positions.
			Criteria.Horses.TestResultsSource = rgHorseTestResultsSource.SelectedIndex;
			Criteria.Horses.LiveResultsSource = rgHorseLiveResultsSource.SelectedIndex;
			Criteria.Horses.Snapshot1Type = rgHorseSnap1Type.SelectedIndex;
			// The fixed snapshot time is saved as 24-hour "HH:mm" text. The relative time is built
			// from minutes and seconds.
			Criteria.Horses.Snapshot1FixedTime = tedHorseSnap1Fixed.Time.ToString("HH:mm");
			Criteria.Horses.Snapshot1Time = CalculateBetTime((int)spinHorseSnap1Mins.Value, (int)spinHorseSnap1Secs.Value);
			Criteria.Horses.SnapshotWinForPlace = chkHorseSnapWinForPlace.Checked;
			Criteria.Horses.SnapshotPlaceForWin = chkHorseSnapPlaceForWin.Checked;
			Criteria.Horses.Snapshot1Odds = cbHorseSnap1Odds.SelectedIndex;
			// The fallback is 1, and an explicit 0 is also replaced by 1.0, so a snapshot
			// adjustment of zero can never be stored.
			Criteria.Horses.Snapshot1Adj = Utils.ConvertStringToDouble(txtHorseSnap1Adj.Text, 1);
			if (Criteria.Horses.Snapshot1Adj == 0.0)
				Criteria.Horses.Snapshot1Adj = 1.0;
			Criteria.Horses.Snapshot2Odds = cbHorseSnap2Odds.SelectedIndex;
			// Same rule for the second snapshot: unparsable text gives 1, and 0 becomes 1.0.
			Criteria.Horses.Snapshot2Adj = Utils.ConvertStringToDouble(txtHorseSnap2Adj.Text, 1);
			if (Criteria.Horses.Snapshot2Adj == 0.0)
				Criteria.Horses.Snapshot2Adj = 1.0;
			Criteria.Horses.SnapshotSinglePass = chkHorseSnapshotSinglePass.Checked;
			Criteria.Horses.NoNRSinceSnapshot1 = chkHorseNoNRSinceSnap1.Checked;
			// Steamer and drifter settings each have an enable flag, a measure index, a movement
			// range, a negate flag and a bet type. The numbers are stored even when disabled.
			Criteria.Horses.SteamerEnabled = chkHorseSteamerEnabled.Checked;
			Criteria.Horses.SteamerMeasure = cbHorseSteamerMeasure.SelectedIndex;
			Criteria.Horses.SteamerMvt = Utils.ConvertStringToDouble(txtHorseSteamerMvt.Text, 0);
			Criteria.Horses.SteamerMvtMax = Utils.ConvertStringToDouble(txtHorseSteamerMvtMax.Text, 0);
			Criteria.Horses.SteamerNegate = chkHorseSteamerNegate.Checked;
			Criteria.Horses.SteamerBetType = cbHorseSteamerBetType.SelectedIndex;
			Criteria.Horses.DrifterEnabled = chkHorseDrifterEnabled.Checked;
			Criteria.Horses.DrifterMeasure = cbHorseDrifterMeasure.SelectedIndex;
			Criteria.Horses.DrifterMvt = Utils.ConvertStringToDouble(txtHorseDrifterMvt.Text, 0);
			Criteria.Horses.DrifterMvtMax = Utils.ConvertStringToDouble(txtHorseDrifterMvtMax.Text, 0);
			Criteria.Horses.DrifterNegate = chkHorseDrifterNegate.Checked;
			Criteria.Horses.DrifterBetType = cbHorseDrifterBetType.SelectedIndex;
			// A plugin option ticked with no plugin chosen is unchecked on the form itself. The
			// flag read next is then false, and the user sees the box cleared.
			if (chkHorseOneOffSelection.Checked && cbHorseOneOffSelection.Text == String.Empty)
			{
				chkHorseOneOffSelection.Checked = false;
			}
			Criteria.Horses.OneOffSelection = chkHorseOneOffSelection.Checked;
			if (!Criteria.Horses.OneOffSelection)
			{
				// When the one-off selection is off, its time box is reset through GetFixedTime
				// with "11:00" and the plugin name is emptied. The strings saved below then hold
				// these defaults.
				GetFixedTime("11:00", "00:00", out DateTime tod, false);
				timeHorseOneOffSelection.Time = tod;
				cbHorseOneOffSelection.Text = String.Empty;
			}
			Criteria.Horses.OneOffSelectTime = timeHorseOneOffSelection.Text;
			Criteria.Horses.OneOffSelectRetry = (int)spinHorseOneOffRetry.Value;
			Criteria.Horses.OneOffSelectInterval = (int)spinHorseOneOffInterval.Value;
			Criteria.Horses.OneOffSelectPlugin = cbHorseOneOffSelection.Text;
			// The same rule applies to pre-race selection: ticked but empty means unticked.
			if (chkHorsePreRaceSelection.Checked && cbHorsePreRaceSelection.Text == String.Empty)
			{
				chkHorsePreRaceSelection.Checked = false;
			}
			Criteria.Horses.PreRaceSelection = chkHorsePreRaceSelection.Checked;
			if (!Criteria.Horses.PreRaceSelection)
			{
				// When pre-race selection is off, the minute and second spinners are zeroed, so
				// the stored time is 0.
				spinHorsePreRaceSelectMins.Value = 0;
				spinHorsePreRaceSelectSecs.Value = 0;
				cbHorsePreRaceSelection.Text = String.Empty;
			}
			// The stored time is in seconds. Example: 2 minutes and 30 seconds give 2 × 60 + 30 =
			// 150.
			Criteria.Horses.PreRaceSelectTime = (int)spinHorsePreRaceSelectMins.Value * 60 + (int)spinHorsePreRaceSelectSecs.Value;
			Criteria.Horses.PreRaceSelectPlugin = cbHorsePreRaceSelection.Text;
			// Custom processing, custom selection and post-select filtering below all follow the
			// same pattern. A ticked box with no plugin is unticked. An unticked box has its
			// plugin text cleared. The flag and plugin name are then read back.
			if (chkHorseCustomProcessing.Checked && cbHorseCustomProcessing.Text == String.Empty)
			{
				chkHorseCustomProcessing.Checked = false;
			}
			Criteria.Horses.CustomProcessing = chkHorseCustomProcessing.Checked;
			if (!Criteria.Horses.CustomProcessing)
			{
				cbHorseCustomProcessing.Text = String.Empty;
			}
			Criteria.Horses.CustomProcPlugin = cbHorseCustomProcessing.Text;
			if (chkHorseCustomSelection.Checked && cbHorseCustomSelection.Text == String.Empty)
			{
				chkHorseCustomSelection.Checked = false;
			}
			Criteria.Horses.CustomSelection = chkHorseCustomSelection.Checked;
			if (!Criteria.Horses.CustomSelection)
			{
				cbHorseCustomSelection.Text = String.Empty;
			}
			Criteria.Horses.CustomSelectPlugin = cbHorseCustomSelection.Text;
			if (chkHorsePostSelectFiltering.Checked && cbHorsePostSelectFiltering.Text == String.Empty)
			{
				chkHorsePostSelectFiltering.Checked = false;
			}
			Criteria.Horses.PostSelectFilter = chkHorsePostSelectFiltering.Checked;
			if (!Criteria.Horses.PostSelectFilter)
			{
				cbHorsePostSelectFiltering.Text = String.Empty;
			}
			Criteria.Horses.PostSelectFilterPlugin = cbHorsePostSelectFiltering.Text;

			// Dog Panel
			Criteria.Dogs.SelectionType = rgDogSelectionType.SelectedIndex;
			// Dog selection type and sub-type are radio-group positions, as for horses.
			Criteria.Dogs.AutoSubType = rgDogAutoSubType.SelectedIndex;
			Criteria.Dogs.Ranking = GetDogRankingValue();
			Criteria.Dogs.LastRanking = GetDogLastRankingValue();
			// The top values for rank and trap are each derived from the value just read, so they
			// must follow those assignments.
			Criteria.Dogs.TopRankValue = GetTopRankValue(Criteria.Dogs.Ranking);
			Criteria.Dogs.Traps = GetDogTrapValue();
			Criteria.Dogs.TopTrapRankValue = GetTopRankValue(Criteria.Dogs.Traps);
			// For dogs, AllRunners is not a checkbox. It turns on when the ranking value or the
			// trap value is 255 or more.
			Criteria.Dogs.AllRunners = (Criteria.Dogs.Ranking >= 255 || Criteria.Dogs.Traps >= 255 ? true : false);
			Criteria.Dogs.Country = GetDogCountryValue();
			Criteria.Dogs.CourseType = GetDogCourseTypeValue();
			// As with the horse race types, this string is only normalised here, with bad or empty
			// values replaced by "|ALL|".
			if (Criteria.Dogs.RaceType == null || Criteria.Dogs.RaceType == "||" || Criteria.Dogs.RaceType == String.Empty || Criteria.Dogs.RaceType.Substring(0, 1) != "|")
				Criteria.Dogs.RaceType = "|ALL|";
			// A distance of 0 becomes 2^63 − 1, the same constant as for horses.
			if (Criteria.Dogs.RaceDistance == 0)
				Criteria.Dogs.RaceDistance = (Convert.ToUInt64(Math.Pow(2, 63)) - 1);
			Criteria.Dogs.MarketTypes = GetDogMarketTypeValue();
			Criteria.Dogs.RaceTimes = chkDogRaceTimes.Checked;
			// Start and end times are stored as 24-hour "HH:mm" text. RaceTimes decides whether
			// they apply.
			Criteria.Dogs.StartTime = tedDogStartTime.Time.ToString("HH:mm");
			Criteria.Dogs.EndTime = tedDogEndTime.Time.ToString("HH:mm");
			Criteria.Dogs.BSPOnly = chkDogBSPOnly.Checked;
			Criteria.Dogs.IPOnly = chkDogIPOnly.Checked;
			// Rank and trap have separate allow-multiple flags.
			Criteria.Dogs.RankAllowMultiple = chkDogAllowMultiple.Checked;
			Criteria.Dogs.TrapAllowMultiple = chkDogTrapAllowMultiple.Checked;
			Criteria.Dogs.AllowJointFavs = chkDogJointFavs.Checked;
			Criteria.Dogs.ClearFavs = chkDogClearFavs.Checked;
			Criteria.Dogs.RankWithWinForPlace = chkDogRankWinForPlace.Checked;
			Criteria.Dogs.RankWithPlaceForWin = chkDogRankPlaceForWin.Checked;
			Criteria.Dogs.RankWithLiveOdds = chkDogRankWithLiveOdds.Checked;
			Criteria.Dogs.RankWithBSPOdds = chkDogRankWithBSP.Checked;
			Criteria.Dogs.AllowInPlayBets = chkDogAllowInPlay.Checked;
			// Odds, matched amount, book and liability bounds fall back to 0 when the text does
			// not parse.
			Criteria.Dogs.MinOdds = Utils.ConvertStringToDouble(txtDogMinOdds.Text, 0);
			Criteria.Dogs.MaxOdds = Utils.ConvertStringToDouble(txtDogMaxOdds.Text, 0);
			Criteria.Dogs.BypassOdds = chkDogBypassOdds.Checked;
			Criteria.Dogs.MinMatched = Utils.ConvertStringToDouble(txtDogMinMatched.Text, 0);
			Criteria.Dogs.MinMatchedUnits = cbDogMinMatchedUnits.SelectedIndex;
			Criteria.Dogs.BookPct = Utils.ConvertStringToDouble(txtDogBookPct.Text, 0);
			Criteria.Dogs.MinLiquidity = Utils.ConvertStringToDouble(txtDogMinLiquidity.Text, 0);
            Criteria.Dogs.MaxLiability = Utils.ConvertStringToDouble(txtDogMaxLiability.Text, 0);
			Criteria.Dogs.MaxOddsRatio = Utils.ConvertStringToDouble(txtDogOddsRatio.Text, 0);
			Criteria.Dogs.MinRunners = (int)spinDogMinRunners.Value;
			Criteria.Dogs.MaxRunners = (int)spinDogMaxRunners.Value;
			// Each dog distance bound pairs with the unit combo set just below, as for horses.
			Criteria.Dogs.MinDistToFav = Utils.ConvertStringToDouble(txtDogMinDistToFav.Text, 0);
			Criteria.Dogs.MinDistToPrev = Utils.ConvertStringToDouble(txtDogMinDistToPrev.Text, 0);
			Criteria.Dogs.MinDistToNext = Utils.ConvertStringToDouble(txtDogMinDistToNext.Text, 0);
			Criteria.Dogs.MinDistToSpecific = Utils.ConvertStringToDouble(txtDogMinDistToSpecific.Text, 0);
			Criteria.Dogs.MaxDistToFav = Utils.ConvertStringToDouble(txtDogMaxDistToFav.Text, 0);
			Criteria.Dogs.MaxDistToPrev = Utils.ConvertStringToDouble(txtDogMaxDistToPrev.Text, 0);
			Criteria.Dogs.MaxDistToNext = Utils.ConvertStringToDouble(txtDogMaxDistToNext.Text, 0);
			Criteria.Dogs.MaxDistToSpecific = Utils.ConvertStringToDouble(txtDogMaxDistToSpecific.Text, 0);
			Criteria.Dogs.DistToFavUnits = cbDogDistToFavUnits.SelectedIndex;
			Criteria.Dogs.DistToPrevUnits = cbDogDistToPrevUnits.SelectedIndex;
			Criteria.Dogs.DistToNextUnits = cbDogDistToNextUnits.SelectedIndex;
			Criteria.Dogs.DistToSpecificUnits = cbDogDistToSpecificUnits.SelectedIndex;
			// The index is shifted by one so the first item means rank 1.
			Criteria.Dogs.SpecificRank = cbDogSpecificRank.SelectedIndex + 1;
            Criteria.Dogs.RankingList = txtDogAllowableRanking.Text;
			Criteria.Dogs.CondSelectionList = txtDogCondSelect.Text;
			// The parsed allowable ranking must exist before WithinTopX is derived from it.
			Criteria.Dogs.AllowableRanking = GetAllowableRanking(txtDogAllowableRanking.Text);
			Criteria.Dogs.ConditionalSelection = GetAllowableRanking(txtDogCondSelect.Text);
			Criteria.Dogs.WithinTopX = GetTopRanking(Criteria.Dogs.AllowableRanking);
			Criteria.Dogs.MinRating = Utils.CheckInt(txtDogMinRating.Text, 0);
			Criteria.Dogs.MaxRating = Utils.CheckInt(txtDogMaxRating.Text, 0);
			Criteria.Dogs.BetWithBSPOdds = chkDogBetWithBSPOdds.Checked;
			Criteria.Dogs.WinForPlace = chkDogWinForPlace.Checked;
			Criteria.Dogs.PlaceForWin = chkDogPlaceForWin.Checked;
			Criteria.Dogs.SinglePass = chkDogSinglePass.Checked;
			Criteria.Dogs.SingleMatch = chkDogSingleMatch.Checked;
			Criteria.Dogs.UseRatings = chkDogUseRatings.Checked;
			// For dogs, reordering of ratings is always off; only the high-to-low order comes from
			// the form.
			Criteria.Dogs.ReorderRatings = false;
			Criteria.Dogs.OrderRatingsHToL = chkDogOrderRatingsHToL.Checked;
			Criteria.Dogs.TimeToBet = CalculateBetTime((int)spinDogTimeToBetMins.Value, (int)spinDogTimeToBetSecs.Value);
			// The dog odds box is read with the same marker rules as the horse one. An unhandled
			// option leaves the previous odds and tick settings in place.
			Criteria.Dogs.UseOdds = cbDogUseOdds.SelectedIndex;
			if (Criteria.Dogs.UseOdds == (int)BASE.BettingOption.EnteredOdds)
			{
				Criteria.Dogs.BetOdds = Utils.ConvertStringToDouble(txtDogBetOdds.Text, 0);
				Criteria.Dogs.SureTicks = 4;
				Criteria.Dogs.ProfitTicks = 4;
			}
			else if (Criteria.Dogs.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjBFLevel || Criteria.Dogs.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjOtherBkmrLevel)
			{
				// '!' is checked before '%', and a bare number is read as a tick count.
				if (txtDogBetOdds.Text.Contains("!"))
				{
					String oddsStr = txtDogBetOdds.Text.Replace("!", "");
					Criteria.Dogs.AdjustSureOdds = 2;
					Criteria.Dogs.SureTicks = 4;			// Surelock level
					Criteria.Dogs.SurePct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else if (txtDogBetOdds.Text.Contains("%"))
				{
					String oddsStr = txtDogBetOdds.Text.Replace("%", "");
					Criteria.Dogs.AdjustSureOdds = 1;       // default
					Criteria.Dogs.SureTicks = 4;			// Surelock level
					Criteria.Dogs.SurePct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else
				{
					String oddsStr = txtDogBetOdds.Text;
					Criteria.Dogs.AdjustSureOdds = 0;
					// Example: "2" gives SureTicks 2 with SurePct 100.
					Criteria.Dogs.SureTicks = (int)Utils.ConvertStringToDouble(oddsStr, 0);	// this may be a tick out of XX Tick option
					Criteria.Dogs.SurePct = 100.0D;
				}
				Criteria.Dogs.BetOdds = 1.01D;						// set to a default which is not used
				Criteria.Dogs.ProfitTicks = 4;						// Profitlock level
			}
            else if (Criteria.Dogs.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjValueLevel || Criteria.Dogs.UseOdds == (int)BASE.BettingOption.EnteredOddsAtAdjStarsLevel)
			{
				// The value and stars levels write the Profit fields, and the Sure side stays at 4
				// ticks.
				if (txtDogBetOdds.Text.Contains("!"))
				{
					String oddsStr = txtDogBetOdds.Text.Replace("!", "");
					Criteria.Dogs.AdjustProfitOdds = 2;
					Criteria.Dogs.ProfitTicks = 4;				// Profitlock level
					Criteria.Dogs.ProfitPct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else if (txtDogBetOdds.Text.Contains("%"))
				{
					String oddsStr = txtDogBetOdds.Text.Replace("%", "");
					Criteria.Dogs.AdjustProfitOdds = 1;       // default
					Criteria.Dogs.ProfitTicks = 4;				// Profitlock level
					Criteria.Dogs.ProfitPct = Utils.ConvertStringToDouble(oddsStr, 0);
				}
				else
				{
					String oddsStr = txtDogBetOdds.Text;
					Criteria.Dogs.AdjustProfitOdds = 0;
					// A bare number is truncated to whole ticks, so "5.9" gives 5.
					Criteria.Dogs.ProfitTicks = (int)Utils.ConvertStringToDouble(oddsStr, 0);       // this may be a tick out of XX Tick option
					Criteria.Dogs.ProfitPct = 100.0D;
				}
				Criteria.Dogs.BetOdds = 1.01D;                      // set to a default which is not used
				Criteria.Dogs.SureTicks = 4;                        // Surelock level
			}
			Criteria.Dogs.ReversePrices = chkDogRevPrices.Checked;
			Criteria.Dogs.GroupBet = chkDogGroupBet.Checked;
			Criteria.Dogs.EWBet = chkDogEWBet.Checked;
			// Each-way shares come from spinners and the place odds limit falls back to 0.
			Criteria.Dogs.EWWinPct = (int)spinDogEWWinPct.Value;
			Criteria.Dogs.EWPlacePct = (int)spinDogEWPlacePct.Value;
			Criteria.Dogs.EWPlaceOddsLimit = Utils.ConvertStringToDouble(txtDogEWPlaceOddsLimit.Text, 0);
			Criteria.Dogs.BetOnJointFavs = chkDogBetJointFavs.Checked;
			Criteria.Dogs.SplitStakeForJF = chkDogSplitStake.Checked;
			Criteria.Dogs.UnmatchedAction = cbDogUnmatchedAction.SelectedIndex;
			Criteria.Dogs.Dutch = chkDogDutch.Checked;
			Criteria.Dogs.DutchBetType = rgDogDutchType.SelectedIndex;
			Criteria.Dogs.DutchBookIgnore = chkDogDutchBookIgnore.Checked;
			// Dog dutch books and ROI values are floored at 0 in the same way as the horse ones.
			Criteria.Dogs.DutchBackMinBook = Utils.ConvertStringToDouble(txtDogDutchBackMinBook.Text, 0);
			if (Criteria.Dogs.DutchBackMinBook < 0.0) { Criteria.Dogs.DutchBackMinBook = 0.0; }
			Criteria.Dogs.DutchBackMaxBook = Utils.ConvertStringToDouble(txtDogDutchBackMaxBook.Text, 0);
			if (Criteria.Dogs.DutchBackMaxBook < 0.0) { Criteria.Dogs.DutchBackMaxBook = 0.0; }
			Criteria.Dogs.DutchLayMinBook = Utils.ConvertStringToDouble(txtDogDutchLayMinBook.Text, 0);
			if (Criteria.Dogs.DutchLayMinBook < 0.0) { Criteria.Dogs.DutchLayMinBook = 0.0; }
			Criteria.Dogs.DutchLayMaxBook = Utils.ConvertStringToDouble(txtDogDutchLayMaxBook.Text, 0);
			if (Criteria.Dogs.DutchLayMaxBook < 0.0) { Criteria.Dogs.DutchLayMaxBook = 0.0; }
			Criteria.Dogs.DutchROI = Utils.ConvertStringToDouble(txtDogDutchROI.Text, 0);
			if (Criteria.Dogs.DutchROI < 0.0) { Criteria.Dogs.DutchROI = 0.0; }
			Criteria.Dogs.DutchMaxROI = Utils.ConvertStringToDouble(txtDogDutchMaxROI.Text, 0);
			if (Criteria.Dogs.DutchMaxROI < 0.0) { Criteria.Dogs.DutchMaxROI = 0.0; }
			Criteria.Dogs.DutchMaxMultiplier = Utils.ConvertStringToDouble(txtDogDutchMaxMultiplier.Text, 0);
			// The same substitutions apply: MinBets 1, MaxBets 50 and MaxPct 100 when the entries
			// are too low.
			Criteria.Dogs.MinBets = (int)spinDogMinBets.Value;
			if (Criteria.Dogs.MinBets <= 0) { Criteria.Dogs.MinBets = 1; }
			Criteria.Dogs.MaxBets = (int)spinDogMaxBets.Value;
			if (Criteria.Dogs.MaxBets <= 0) { Criteria.Dogs.MaxBets = 50; }
			Criteria.Dogs.MaxPct = (int)spinDogMaxPct.Value;
			if (Criteria.Dogs.MaxPct < 1) { Criteria.Dogs.MaxPct = 100; }
			Criteria.Dogs.StopAfterXBets = (int)spinDogStopAfterXBets.Value;
			Criteria.Dogs.BSPBetting = rgDogBSPMin.SelectedIndex;
			Criteria.Dogs.BSPMaxBetting = rgDogBSPMax.SelectedIndex;
			Criteria.Dogs.BSPOddsLimit = Utils.ConvertStringToDouble(txtDogBSPOddsLimit.Text, 0);
			Criteria.Dogs.BSPLiability = Utils.ConvertStringToDouble(txtDogBSPMaxLiability.Text, 0);
			Criteria.Dogs.BSPFixedLiability = chkDogFixedBSPLiability.Checked;
			// Rank units run from 1 to 8 plus two L fields. Trap units run from 1 to 10.
			Criteria.Dogs.Dog1Units = Utils.ConvertStringToDouble(txtDog1Units.Text, 0);
			Criteria.Dogs.Dog2Units = Utils.ConvertStringToDouble(txtDog2Units.Text, 0);
			Criteria.Dogs.Dog3Units = Utils.ConvertStringToDouble(txtDog3Units.Text, 0);
			Criteria.Dogs.Dog4Units = Utils.ConvertStringToDouble(txtDog4Units.Text, 0);
			Criteria.Dogs.Dog5Units = Utils.ConvertStringToDouble(txtDog5Units.Text, 0);
			Criteria.Dogs.Dog6Units = Utils.ConvertStringToDouble(txtDog6Units.Text, 0);
			Criteria.Dogs.Dog7Units = Utils.ConvertStringToDouble(txtDog7Units.Text, 0);
			Criteria.Dogs.Dog8Units = Utils.ConvertStringToDouble(txtDog8Units.Text, 0);
			Criteria.Dogs.DogLUnits = Utils.ConvertStringToDouble(txtDogLUnits.Text, 0);
			Criteria.Dogs.Dog2LUnits = Utils.ConvertStringToDouble(txtDog2LUnits.Text, 0);
			Criteria.Dogs.DogTrap1Units = Utils.ConvertStringToDouble(txtDogTrap1Units.Text, 0);
			Criteria.Dogs.DogTrap2Units = Utils.ConvertStringToDouble(txtDogTrap2Units.Text, 0);
			Criteria.Dogs.DogTrap3Units = Utils.ConvertStringToDouble(txtDogTrap3Units.Text, 0);
			Criteria.Dogs.DogTrap4Units = Utils.ConvertStringToDouble(txtDogTrap4Units.Text, 0);
			Criteria.Dogs.DogTrap5Units = Utils.ConvertStringToDouble(txtDogTrap5Units.Text, 0);
			Criteria.Dogs.DogTrap6Units = Utils.ConvertStringToDouble(txtDogTrap6Units.Text, 0);
			Criteria.Dogs.DogTrap7Units = Utils.ConvertStringToDouble(txtDogTrap7Units.Text, 0);
			Criteria.Dogs.DogTrap8Units = Utils.ConvertStringToDouble(txtDogTrap8Units.Text, 0);
			Criteria.Dogs.DogTrap9Units = Utils.ConvertStringToDouble(txtDogTrap9Units.Text, 0);
			Criteria.Dogs.DogTrap10Units = Utils.ConvertStringToDouble(txtDogTrap10Units.Text, 0);
			// Each rank range has an enable flag and bounds that are stored even when off.
			Criteria.Dogs.Dog1RangeEnabled = chkDog1RangeEnabled.Checked;
			Criteria.Dogs.Dog1MinOdds = Utils.ConvertStringToDouble(txtDog1Min.Text, 0);
			Criteria.Dogs.Dog1MaxOdds = Utils.ConvertStringToDouble(txtDog1Max.Text, 0);
			Criteria.Dogs.Dog2RangeEnabled = chkDog2RangeEnabled.Checked;
			Criteria.Dogs.Dog2MinOdds = Utils.ConvertStringToDouble(txtDog2Min.Text, 0);
			Criteria.Dogs.Dog2MaxOdds = Utils.ConvertStringToDouble(txtDog2Max.Text, 0);
			Criteria.Dogs.Dog3RangeEnabled = chkDog3RangeEnabled.Checked;
			Criteria.Dogs.Dog3MinOdds = Utils.ConvertStringToDouble(txtDog3Min.Text, 0);
			Criteria.Dogs.Dog3MaxOdds = Utils.ConvertStringToDouble(txtDog3Max.Text, 0);
			Criteria.Dogs.Dog4RangeEnabled = chkDog4RangeEnabled.Checked;
			Criteria.Dogs.Dog4MinOdds = Utils.ConvertStringToDouble(txtDog4Min.Text, 0);
			Criteria.Dogs.Dog4MaxOdds = Utils.ConvertStringToDouble(txtDog4Max.Text, 0);
			Criteria.Dogs.Dog5RangeEnabled = chkDog5RangeEnabled.Checked;
			Criteria.Dogs.Dog5MinOdds = Utils.ConvertStringToDouble(txtDog5Min.Text, 0);
			Criteria.Dogs.Dog5MaxOdds = Utils.ConvertStringToDouble(txtDog5Max.Text, 0);
			Criteria.Dogs.Dog6RangeEnabled = chkDog6RangeEnabled.Checked;
			Criteria.Dogs.Dog6MinOdds = Utils.ConvertStringToDouble(txtDog6Min.Text, 0);
			Criteria.Dogs.Dog6MaxOdds = Utils.ConvertStringToDouble(txtDog6Max.Text, 0);
			Criteria.Dogs.Dog7RangeEnabled = chkDog7RangeEnabled.Checked;
			Criteria.Dogs.Dog7MinOdds = Utils.ConvertStringToDouble(txtDog7Min.Text, 0);
			Criteria.Dogs.Dog7MaxOdds = Utils.ConvertStringToDouble(txtDog7Max.Text, 0);
			Criteria.Dogs.Dog8RangeEnabled = chkDog8RangeEnabled.Checked;
			Criteria.Dogs.Dog8MinOdds = Utils.ConvertStringToDouble(txtDog8Min.Text, 0);
			Criteria.Dogs.Dog8MaxOdds = Utils.ConvertStringToDouble(txtDog8Max.Text, 0);
			// GetTopDogRange runs after the eight rank ranges are stored.
			Criteria.Dogs.DogTopRange = GetTopDogRange();
			// Trap ranges cover traps 1 to 8, each with its own enable flag.
			Criteria.Dogs.DogTrap1RangeEnabled = chkDogTrap1RangeEnabled.Checked;
			Criteria.Dogs.DogTrap1MinOdds = Utils.ConvertStringToDouble(txtDogTrap1Min.Text, 0);
			Criteria.Dogs.DogTrap1MaxOdds = Utils.ConvertStringToDouble(txtDogTrap1Max.Text, 0);
			Criteria.Dogs.DogTrap2RangeEnabled = chkDogTrap2RangeEnabled.Checked;
			Criteria.Dogs.DogTrap2MinOdds = Utils.ConvertStringToDouble(txtDogTrap2Min.Text, 0);
			Criteria.Dogs.DogTrap2MaxOdds = Utils.ConvertStringToDouble(txtDogTrap2Max.Text, 0);
			Criteria.Dogs.DogTrap3RangeEnabled = chkDogTrap3RangeEnabled.Checked;
			Criteria.Dogs.DogTrap3MinOdds = Utils.ConvertStringToDouble(txtDogTrap3Min.Text, 0);
			Criteria.Dogs.DogTrap3MaxOdds = Utils.ConvertStringToDouble(txtDogTrap3Max.Text, 0);
			Criteria.Dogs.DogTrap4RangeEnabled = chkDogTrap4RangeEnabled.Checked;
			Criteria.Dogs.DogTrap4MinOdds = Utils.ConvertStringToDouble(txtDogTrap4Min.Text, 0);
			Criteria.Dogs.DogTrap4MaxOdds = Utils.ConvertStringToDouble(txtDogTrap4Max.Text, 0);
			Criteria.Dogs.DogTrap5RangeEnabled = chkDogTrap5RangeEnabled.Checked;
			Criteria.Dogs.DogTrap5MinOdds = Utils.ConvertStringToDouble(txtDogTrap5Min.Text, 0);
			Criteria.Dogs.DogTrap5MaxOdds = Utils.ConvertStringToDouble(txtDogTrap5Max.Text, 0);
			Criteria.Dogs.DogTrap6RangeEnabled = chkDogTrap6RangeEnabled.Checked;
			Criteria.Dogs.DogTrap6MinOdds = Utils.ConvertStringToDouble(txtDogTrap6Min.Text, 0);
			Criteria.Dogs.DogTrap6MaxOdds = Utils.ConvertStringToDouble(txtDogTrap6Max.Text, 0);
			Criteria.Dogs.DogTrap7RangeEnabled = chkDogTrap7RangeEnabled.Checked;
			Criteria.Dogs.DogTrap7MinOdds = Utils.ConvertStringToDouble(txtDogTrap7Min.Text, 0);
			Criteria.Dogs.DogTrap7MaxOdds = Utils.ConvertStringToDouble(txtDogTrap7Max.Text, 0);
			Criteria.Dogs.DogTrap8RangeEnabled = chkDogTrap8RangeEnabled.Checked;
			Criteria.Dogs.DogTrap8MinOdds = Utils.ConvertStringToDouble(txtDogTrap8Min.Text, 0);
			Criteria.Dogs.DogTrap8MaxOdds = Utils.ConvertStringToDouble(txtDogTrap8Max.Text, 0);
			// GetTopDogTrapRange runs after the trap ranges are stored.
			Criteria.Dogs.DogTrapTopRange = GetTopDogTrapRange();
			Criteria.Dogs.Snapshot1Type = rgDogSnap1Type.SelectedIndex;
			Criteria.Dogs.Snapshot1FixedTime = tedDogSnap1Fixed.Time.ToString("HH:mm");
			Criteria.Dogs.Snapshot1Time = CalculateBetTime((int)spinDogSnap1Mins.Value, (int)spinDogSnap1Secs.Value);
			Criteria.Dogs.SnapshotWinForPlace = chkDogSnapWinForPlace.Checked;
			Criteria.Dogs.SnapshotPlaceForWin = chkDogSnapPlaceForWin.Checked;
			Criteria.Dogs.Snapshot1Odds = cbDogSnap1Odds.SelectedIndex;
			// Unparsable text and 0 both end up as 1.0 for each snapshot adjustment.
			Criteria.Dogs.Snapshot1Adj = Utils.ConvertStringToDouble(txtDogSnap1Adj.Text, 1);
			if (Criteria.Dogs.Snapshot1Adj == 0.0)
				Criteria.Dogs.Snapshot1Adj = 1.0;
			Criteria.Dogs.Snapshot2Odds = cbDogSnap2Odds.SelectedIndex;
			Criteria.Dogs.Snapshot2Adj = Utils.ConvertStringToDouble(txtDogSnap2Adj.Text, 1);
			if (Criteria.Dogs.Snapshot2Adj == 0.0)
				Criteria.Dogs.Snapshot2Adj = 1.0;
			Criteria.Dogs.SnapshotSinglePass = chkDogSnapshotSinglePass.Checked;
			Criteria.Dogs.NoNRSinceSnapshot1 = chkDogNoNRSinceSnap1.Checked;
			// Steamer and drifter values are copied even when their enable flag is off.
			Criteria.Dogs.SteamerEnabled = chkDogSteamerEnabled.Checked;
			Criteria.Dogs.SteamerMeasure = cbDogSteamerMeasure.SelectedIndex;
			Criteria.Dogs.SteamerMvt = Utils.ConvertStringToDouble(txtDogSteamerMvt.Text, 0);
			Criteria.Dogs.SteamerMvtMax = Utils.ConvertStringToDouble(txtDogSteamerMvtMax.Text, 0);
			Criteria.Dogs.SteamerNegate = chkDogSteamerNegate.Checked;
			Criteria.Dogs.SteamerBetType = cbDogSteamerBetType.SelectedIndex;
			Criteria.Dogs.DrifterEnabled = chkDogDrifterEnabled.Checked;
			Criteria.Dogs.DrifterMeasure = cbDogDrifterMeasure.SelectedIndex;
			Criteria.Dogs.DrifterMvt = Utils.ConvertStringToDouble(txtDogDrifterMvt.Text, 0);
			Criteria.Dogs.DrifterMvtMax = Utils.ConvertStringToDouble(txtDogDrifterMvtMax.Text, 0);
			Criteria.Dogs.DrifterNegate = chkDogDrifterNegate.Checked;
			Criteria.Dogs.DrifterBetType = cbDogDrifterBetType.SelectedIndex;
			Criteria.Dogs.TestResultsSource = rgDogTestResultsSource.SelectedIndex;
			Criteria.Dogs.LiveResultsSource = rgDogLiveResultsSource.SelectedIndex;
			// A ticked option with no plugin is unticked on the form, as for horses.
			if (chkDogOneOffSelection.Checked && cbDogOneOffSelection.Text == String.Empty)
			{
				chkDogOneOffSelection.Checked = false;
			}
			Criteria.Dogs.OneOffSelection = chkDogOneOffSelection.Checked;
			if (!Criteria.Dogs.OneOffSelection)
			{
				// The dog one-off time resets through GetFixedTime with "10:00", not the horse
				// default of "11:00".
				GetFixedTime("10:00", "00:00", out DateTime tod, false);
				timeDogOneOffSelection.Time = tod;
				cbDogOneOffSelection.Text = String.Empty;
			}
			Criteria.Dogs.OneOffSelectTime = timeDogOneOffSelection.Text;
			Criteria.Dogs.OneOffSelectRetry = (int)spinDogOneOffRetry.Value;
			Criteria.Dogs.OneOffSelectInterval = (int)spinDogOneOffInterval.Value;
			Criteria.Dogs.OneOffSelectPlugin = cbDogOneOffSelection.Text;
			if (chkDogPreRaceSelection.Checked && cbDogPreRaceSelection.Text == String.Empty)
			{
				chkDogPreRaceSelection.Checked = false;
			}
			Criteria.Dogs.PreRaceSelection = chkDogPreRaceSelection.Checked;
			if (!Criteria.Dogs.PreRaceSelection)
			{
				// When pre-race selection is off, the spinners are zeroed so the stored time in
				// seconds is 0.
				spinDogPreRaceSelectMins.Value = 0;
				spinDogPreRaceSelectSecs.Value = 0;
				cbDogPreRaceSelection.Text = String.Empty;
			}
			// Example: 1 minute 15 seconds gives 1 × 60 + 15 = 75.
			Criteria.Dogs.PreRaceSelectTime = (int)spinDogPreRaceSelectMins.Value * 60 + (int)spinDogPreRaceSelectSecs.Value;
			Criteria.Dogs.PreRaceSelectPlugin = cbDogPreRaceSelection.Text;
			// The remaining dog plugin options follow the same untick-or-clear pattern before
			// their flags and names are stored.
			if (chkDogCustomProcessing.Checked && cbDogCustomProcessing.Text == String.Empty)
			{
				chkDogCustomProcessing.Checked = false;
			}
			Criteria.Dogs.CustomProcessing = chkDogCustomProcessing.Checked;
			if (!Criteria.Dogs.CustomProcessing)
			{
				cbDogCustomProcessing.Text = String.Empty;
			}
			Criteria.Dogs.CustomProcPlugin = cbDogCustomProcessing.Text;
			if (chkDogCustomSelection.Checked && cbDogCustomSelection.Text == String.Empty)
			{
				chkDogCustomSelection.Checked = false;
			}
			Criteria.Dogs.CustomSelection = chkDogCustomSelection.Checked;
			if (!Criteria.Dogs.CustomSelection)
			{
				cbDogCustomSelection.Text = String.Empty;
			}
			Criteria.Dogs.CustomSelectPlugin = cbDogCustomSelection.Text;
			if (chkDogPostSelectFiltering.Checked && cbDogPostSelectFiltering.Text == String.Empty)
			{
				chkDogPostSelectFiltering.Checked = false;
			}
			Criteria.Dogs.PostSelectFilter = chkDogPostSelectFiltering.Checked;
			if (!Criteria.Dogs.PostSelectFilter)
			{
				cbDogPostSelectFiltering.Text = String.Empty;
			}
			Criteria.Dogs.PostSelectFilterPlugin = cbDogPostSelectFiltering.Text;
		}
	}
}
