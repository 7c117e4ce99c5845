/*
 * Picks the greyhound runners in one monitored Betfair race that pass the dog criteria, and builds
 * two selection-ID strings through out parameters: one for back bets and one for lay bets. A chain
 * of race-level gates runs first: race data, linked tabs and races, late non-runners, liquidity,
 * existing bets, runner count, book percentage, and in-play and BSP state. The first gate that
 * fails writes a reason to theRace.Commentary and returns. For a race that survives, each runner's
 * data is copied from GlobalModule.TodaysBetfairRaces into parallel arrays for the race and, when
 * needed, its associated race. One array is sorted to set the ranking order,
 * ReorderArraysIntoCorrectOrder is handed the rest together with that order, and rank and
 * reverse-rank arrays are computed. The runners are then walked in ranked order through per-runner
 * filters, and each survivor is appended with AddSelection while reasons are written onto
 * theRace.Runners.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using BitFactory.Logging;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace SyveVo
{
	public partial class BettingSystem : XtraUserControl
	{
            /// <summary>
            /// nRace and nAssocRace index GlobalModule.TodaysBetfairRaces, and a negative
            /// nAssocRace means no associated race is given. theRace and assocRace carry the
            /// monitoring state for those races: commentary, attempted and processing IDs, and the
            /// flags for processed BSP and live prices. theRace is read and written throughout.
            /// assocRace is only read, and only for its two processed flags when deciding whether a
            /// paired race has already been handled.
            /// </summary>
            private void GetSystemDogSelections(int nRace, MonitoredRaces theRace, int nAssocRace, MonitoredRaces assocRace, out string backSelectionIDs, out string laySelectionIDs )
            {
                // bAllowJoint is reset from Criteria.Dogs.AllowJointFavs in each of the three
                // ranking branches. It is passed to the ranking helper, to SetReverseRankingValue
                // and, later, to custom processing.
                bool     bAllowJoint              = false;
                // Per-runner arrays for the race itself. Once allocated, each has one slot per
                // entry in MarketInfo.Runners, non-runners included and flagged in bNRs. After the
                // reorder step, position i in every array is read as the runner at nRunnerIDs[i].
                bool[]   bNRs                     = null;
                double[] dOdds1                   = null;
                double[] dOdds2                   = null;
                double[] dOdds3                   = null;
                double[] dNearSPOdds              = null;
                double[] dActualSPOdds            = null;
                double[] dLiveOdds                = null;
                double[] dLiveOdds2               = null;
                double[] dRatios1                 = null;
                double[] dRatios2                 = null;
                double[] dRatios3                 = null;
                double[] dBackOdds1               = null;
                double[] dBackOdds2               = null;
                double[] dBackOdds3               = null;
                double[] dLayOdds1                = null;
                double[] dLayOdds2                = null;
                double[] dLayOdds3                = null;
                double[] dMatchedAmounts          = null;
                double[] dMatchedPercentages      = null;
                long[]   nSelectionIDs            = null;
                int[]    nOrderIndex              = null;
                int[]    nBFIndices               = null;
                long[]   nRatings                 = null;
                string[] sSelectionNames          = null;
                double   dTotalMatched            = 0.0;
                // These Assoc arrays mirror the race arrays for the associated race. They are
                // filled from that race only when it is in use; otherwise they are allocated at
                // the main race's length and left zero-filled.
                bool[]   bAssocNRs                = null;
                double[] dAssocOdds1              = null;
                double[] dAssocOdds2              = null;
                double[] dAssocOdds3              = null;
                double[] dAssocNearSPOdds         = null;
                double[] dAssocActualSPOdds       = null;
                double[] dAssocLiveOdds           = null;
                double[] dAssocRatios1            = null;
                double[] dAssocRatios2            = null;
                double[] dAssocRatios3            = null;
                double[] dAssocBackOdds1          = null;
                double[] dAssocBackOdds2          = null;
                double[] dAssocBackOdds3          = null;
                double[] dAssocLayOdds1           = null;
                double[] dAssocLayOdds2           = null;
                double[] dAssocLayOdds3           = null;
                double[] dAssocMatchedAmounts     = null;
                double[] dAssocMatchedPercentages = null;
                long[]   nAssocSelectionIDs       = null;
                int[]    nAssocOrderIndex         = null;
                int[]    nAssocBFIndices          = null;
                long[]   nAssocRatings            = null;
                string[] sAssocSelectionNames     = null;
                double   dAssocTotalMatched       = 0.0;
                // dOdds receives a copy of the array that defined the ranking, or price level 1
                // for trap and matched ranking. nRunnerIDs receives the selection IDs in ranked
                // order and drives the runner loop.
                double[] dOdds                    = null;
                long[]   nRunnerIDs               = null;
                // Selection IDs are saved in market order before any sort. Array.Sort permutes
                // nSelectionIDs and nAssocSelectionIDs in place along with their keys, so these
                // copies are the only record of the original order.
                long[]   nOrigSelectionIDs        = null;
                long[]   nOrigAssocSelectionIDs   = null;
                // dPointOddsForStake, the dBF arrays, dExtraCheckOdds and the check ratios are
                // outputs of GetOddsForChecking. dPointOddsForStake supplies the odds that the
                // range test, the distance tests and CheckedOdds use.
                double[] dPointOddsForStake       = null;
                double[] dCheckLiveOdds           = null;
                double[] dBFOdds1                 = null;
                double[] dBFOdds2                 = null;
                double[] dBFOdds3                 = null;
                double[] dExtraCheckOdds          = null;
                double[] dCheckRatios1            = null;
                double[] dCheckRatios2            = null;
                double[] dCheckRatios3            = null;
                // The Win and Place arrays are assigned by market role, not by race. For a win
                // market they come from the race and its associated race respectively; for any
                // other market type the two sources swap.
                double[] dWinOdds1                = null;
                double[] dWinOdds2                = null;
                double[] dWinOdds3                = null;
                double[] dPlaceOdds1              = null;
                double[] dPlaceOdds2              = null;
                double[] dPlaceOdds3              = null;
                double[] dProjBSPWinOdds          = null;
                double[] dProjBSPPlaceOdds        = null;
                double[] dActualBSPWinOdds        = null;
                double[] dActualBSPPlaceOdds      = null;
                double[] dWinRatios1              = null;
                double[] dWinRatios2              = null;
                double[] dWinRatios3              = null;
                double[] dPlaceRatios1            = null;
                double[] dPlaceRatios2            = null;
                double[] dPlaceRatios3            = null;
                double[] dCheckMatchedAmounts     = null;
                double[] dCheckMatchedPercentages = null;
                int[]    nCheckBFIndices          = null;
                long[]   nCheckRatings            = null;
                // nRank[i] is the rank of the runner at ranked position i, and nLastRank[i] is its
                // reverse rank. nNumAtRank holds how many runners share the current runner's rank.
                int[]    nRank                    = null;
                int[]    nLastRank                = null;
                int      nNumAtRank               = 1;
                int      i;
                int      j;
                double   dSnap1Odds               = 0.0;
                double   dSnap2Odds               = 0.0;
                double   dSteamerMovement         = 0.0;
                double   dDrifterMovement         = 0.0;
                double   dPctVolMovement          = 0.0;
                string   sSelectionName           = string.Empty;
                BetfairMarketInfo prevMarketInfo  = null;
                BetfairMarketInfo marketInfo      = null;
                bool     bMovementHandled         = false;
                int      nNum                     = 0;
                // nBetType chooses the output list for a passing runner: 0 appends to
                // backSelectionIDs and 1 to laySelectionIDs. It starts at -1, which matches
                // neither, and only the steamer and drifter branches assign it.
                int      nBetType                 = -1;
                // attemptedBets pools the race's attempted and in-progress selection IDs, so the
                // MaxBets and MaxPct caps count them together.
                System.Collections.Generic.List<long> attemptedBets = null;
                bool     bFound;
                double   dBookPct;
                int      nIndex;
                double   dLastUnits;
                string   sAllowableRanking;
                int      nCheckRace;
                int      nSnapIndex;
                double   dOddsRatio;
                double   dDistToFav;
                double   dDistToPrev;
                double   dDistToNext;
                double   dDistToSpecific;
                int      nHighestRank;
                double   dFav;
                double   dCom;
                int      nFav;
                int      nCom;
                // A calculation-data object is created per runner, and only when the custom
                // processor runs for that runner.
                MIVEFEN.Data.TBECalculationData clsCalculationData = null;

                // Both out strings are emptied first, so any return before the runner loop hands
                // back two empty strings. Returns inside the loop keep whatever AddSelection has
                // already appended.
                backSelectionIDs    = string.Empty;
                laySelectionIDs    = string.Empty;
                // The rest of the method indexes Criteria.Dogs and the race's MarketInfo.Runners
                // without further null checks, so this guard must stay ahead of all of them. A
                // market listing zero runners is rejected here too.
                if(	Parameters==null || 
                    Criteria==null || 
                    Criteria.Dogs==null ||
                    GlobalModule.TodaysBetfairRaces[nRace]==null || 
                    GlobalModule.TodaysBetfairRaces[nRace].Runners==null || 
                    GlobalModule.TodaysBetfairRaces[nRace].MarketInfo==null ||
                    GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners==null ||
                    GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length==0)
                {
                    // Most race-level gates assign the commentary directly and return without
                    // logging. Only some of them log under LogDebug.
                    theRace.Commentary = "No race information available";
                    return;
                }
                // The associated race is checked only when an index is given and
                // IsAssocRaceRequired says the criteria need it. The same condition later decides
                // whether the Assoc arrays are filled with real data.
                if(nAssocRace>=0 && this.IsAssocRaceRequired(Criteria,GlobalModule.TodaysBetfairRaces[nRace]))
                {
                    if(	GlobalModule.TodaysBetfairRaces[nAssocRace]==null || 
                        GlobalModule.TodaysBetfairRaces[nAssocRace].Runners==null || 
                        GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo==null ||
                        GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners==null ||
                        GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length==0)
                    {
                        theRace.Commentary = "No associated race information available";
                        return;
                    }
                }
                // LinkSeqIndex is refreshed from GetValidSequentialIndex before CheckSequentialTab
                // runs. Tag holds this tab's number and is cast to int; a tab that is not the
                // active one in a sequential link stops here.
                Parameters.LinkSeqIndex = GetValidSequentialIndex();
                if(!CheckSequentialTab ((int)Tag))
                {
                    theRace.Commentary = "Sequential linked tabs in operation (this tab is not the 'active' tab)";
                    if(Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                    }
                    return;
                }

                // The whole race is rejected when CheckLinkedRaces fails for this MarketID.
                // CheckLinkedBets makes the matching per-selection test inside the runner loop.
                if(!CheckLinkedRaces(theRace.MarketID))
                {
                    theRace.Commentary = "A bet on this race already exists on a linked betting tab";
                    if(Parameters.LogDebug)
                    {
                        Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                    }
                    return;
                }
                // This test runs only when the checkbox is ticked and a first snapshot time has
                // been recorded. With no snapshot taken, NRSinceSnap1 is not consulted and the
                // race continues.
                if(chkDogNoNRSinceSnap1.Checked)
                {
                    if(	!IsBlank(theRace.TimeSnapshot1Taken) && 
                        NRSinceSnap1(theRace)>0)
                    {
                        // This gate goes through SetCommentary, and its log line is written only
                        // while theRace.CommentaryChanged is true.
                        SetCommentary(theRace,"Race contains non-runners declared after first snapshot taken");
                        if(Parameters.LogDebug && theRace.CommentaryChanged)
                        {
                            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                        }
                        return;
                    }
                }
	            // A MinLiquidity below 0.01 switches the liquidity check off. With MinLiquidity
	            // 500 and a market TotalMatched of 320, the race is rejected and both figures go
	            // into the commentary.
	            if(Criteria.Dogs.MinLiquidity>=0.01)
	            {
                    if(GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched<Criteria.Dogs.MinLiquidity)
    	            {
    		            theRace.Commentary = 
    			            string.Format(
    								      "Liquidity too low ({0}) - Min: {1}",
    								      GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.TotalMatched,
                                          Criteria.Dogs.MinLiquidity);
    		            return;
    	            }
	            }                 
                // Any selection already attempted or still being processed blocks the whole race
                // on this pass.
                if(	(
		            theRace.AttemptedBets!=null &&
		            theRace.AttemptedBets.Count>=1)
                    ||
                    (
                    theRace.ProcessingIDs!=null && 
                    theRace.ProcessingIDs.Count>=1))
                {
                    // A commentary of "Bets identified" is left as it is rather than being
                    // replaced by the generic processing message.
                    if(theRace.Commentary!="Bets identified")
                    {
    	                SetCommentary(theRace,"Selections processing/already processed");
                    }
                    if(Parameters.LogDebug && theRace.CommentaryChanged)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
		            }
                    return;
                }
                // attemptedBets starts as a copy of every AttemptedBets entry. ProcessingIDs are
                // then added through AddUniqueIDsToList rather than AddRange, and the combined
                // count feeds both caps below.
                attemptedBets = new System.Collections.Generic.List<long>();
                if(theRace.AttemptedBets!=null)
                {
                    attemptedBets.AddRange(theRace.AttemptedBets);
                }
                if(theRace.ProcessingIDs!=null)
                {
                    AddUniqueIDsToList(theRace.ProcessingIDs,attemptedBets);
                }
                // A MaxBets of 50 or more turns off both this cap and the percentage cap. Below
                // 50, a pooled count that has reached MaxBets ends processing for the race.
                if(Criteria.Dogs.MaxBets < 50)
                {
	                if(attemptedBets.Count>=Criteria.Dogs.MaxBets)
	                {
	                    if(theRace.Commentary!="Bets identified")
	                    {
		                    SetCommentary(theRace,"Selections processing/already processed");
	                    }
	                    if(Parameters.LogDebug && theRace.CommentaryChanged)
		                {
			                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
		                }
		                return;
	                }
                }
                // The percentage cap divides the pooled count by theRace.NumRunners and rounds to
                // a whole percent. For example, 2 IDs over 6 runners gives Math.Round(33.33) = 33,
                // which meets a MaxPct of 30 and stops the race.
                if(	Criteria.Dogs.MaxBets<50 &&
	                Math.Round(((double) attemptedBets.Count/(double) theRace.NumRunners)*100)>=Criteria.Dogs.MaxPct)
	            {
	                if (theRace.Commentary!="Bets identified")
	                {
		                SetCommentary(theRace,"Selections processing/already processed");
	                }
	                if(Parameters.LogDebug && theRace.CommentaryChanged)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
		            }
		            return;
	            }
                // Both runner-count bounds are inclusive and use the Betfair race's
                // NumberOfRunners. With MinRunners 5 and MaxRunners 8, races of 5 to 8 runners
                // continue.
                if(GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners<Criteria.Dogs.MinRunners ||
		            GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners>Criteria.Dogs.MaxRunners)
	            {
		            theRace.Commentary = 
			            string.Format(
						              "The number of runners ({0}) was outside the specified range: {1}-{2}",
						              GlobalModule.TodaysBetfairRaces[nRace].NumberOfRunners,
						              Criteria.Dogs.MinRunners,
						              Criteria.Dogs.MaxRunners);
		            return;
	            }
                // A BookPct of zero or less disables the book check. When Parameters.BetType is 1,
                // the book from GetBookValue must be at least BookPct; for any other bet type it
                // must be at most BookPct. With BookPct 105, a book of 102 fails under BetType 1
                // and passes otherwise.
                if(Criteria.Dogs.BookPct>0)
                {
                    dBookPct = GetBookValue(nRace);
                    if(Parameters.BetType==1)
		            {
                        if(dBookPct<Criteria.Dogs.BookPct)
                        {
                            theRace.Commentary = string.Format("The book % ({0:F2}) is less than the min specified:  {1:F2}",dBookPct,Criteria.Dogs.BookPct);
		                    return;
	                    }
		            }
		            else 
		            {
                        if(dBookPct>Criteria.Dogs.BookPct)
                        {
                            theRace.Commentary = string.Format("The book % ({0:F2}) is greater than the max specified:  {1:F2}",dBookPct,Criteria.Dogs.BookPct);
			                return;
	                    }
	                }
                }
	            // With in-play betting allowed, a market that goes in play but still reports an
	            // InPlayDelay of 0 is treated as not yet in play, so the race waits. For each-way
	            // bets the associated race is also waited on, and it is indexed only when
	            // nAssocRace is non-negative.
	            if(Criteria.Dogs.AllowInPlayBets)
	            {
		            if((GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && theRace.InPlayDelay==0) ||
			            (Criteria.Dogs.EWBet && (nAssocRace >= 0 && GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay==0)))
		            {
			            SetCommentary(theRace,"Waiting for race to go InPlay");
			            if(Parameters.LogDebug && theRace.CommentaryChanged)
			            {
				            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
			            }
			            return;
		            }
	            }
	            // MarketTypes 3 treats the race and its associated race as a pair. Each one counts
	            // as done only when it is an in-play BSP market whose BSP or live prices were
	            // already processed, and the pass ends silently only when both are done.
	            if(Criteria.Dogs.MarketTypes==3)
	            {
		            bool bRaceDone = false;
		            bool bAssocRaceDone = false;
		            if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket &&
		                    GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && 
			                theRace.InPlayDelay>0 && 
			                Criteria.Dogs.AllowInPlayBets)
		            {
			            if(Criteria.Dogs.BetWithBSPOdds && theRace.ProcessedActualBSP==true)
			            {								
				            bRaceDone = true;
			            }
			            else if(Criteria.Dogs.BetWithLiveOdds && theRace.ProcessedLivePrices==true)
			            {						
				            bRaceDone = true;
			            }									
		            }	

		            if(GlobalModule.TodaysBetfairRaces[nAssocRace].BSPMarket && 
				            GlobalModule.TodaysBetfairRaces[nAssocRace].GoesInPlay && 
				            GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.InPlayDelay>0 && 
				            Criteria.Dogs.AllowInPlayBets)
		            {
			            if(Criteria.Dogs.BetWithBSPOdds && assocRace.ProcessedActualBSP==true)
			            {					
				            bAssocRaceDone = true;
			            }
			            if(Criteria.Dogs.BetWithLiveOdds && assocRace.ProcessedLivePrices==true)
			            {						
				            bAssocRaceDone = true;
			            }									
		            }
		            // The return here and the two below leave the commentary unchanged. The
		            // processed flags they test are set further down, once confirmed prices are
		            // found.
		            if(bRaceDone && bAssocRaceDone)
		            {
			            return;
		            }
	            }
	            else 
	            {
		            // For other market types, the race alone decides: once its BSP or live prices
		            // have been processed, later passes stop here.
		            if (GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && 
		                    GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && 
			                theRace.InPlayDelay>0 && 
			                Criteria.Dogs.AllowInPlayBets)
		            {
			            if(Criteria.Dogs.BetWithBSPOdds && theRace.ProcessedActualBSP==true)
			            {
				            return;
			            }
			            if(Criteria.Dogs.BetWithLiveOdds && theRace.ProcessedLivePrices==true)
			            {
				            return;
			            }
		            }
	            }	
                // Arrays are sized by MarketInfo.Runners.Length, which counts non-runners. bNRs
                // carries that status into the reverse ranking and the trap range check.
                dOdds1              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dOdds2              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dOdds3              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dBackOdds1          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dBackOdds2          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dBackOdds3          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dLayOdds1           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dLayOdds2           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dLayOdds3           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dNearSPOdds         = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dActualSPOdds       = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
	            dLiveOdds           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dLiveOdds2          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dRatios1            = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dRatios2            = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dRatios3            = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dMatchedAmounts     = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                dMatchedPercentages = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nSelectionIDs       = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nOrderIndex         = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nBFIndices          = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                nRatings            = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                sSelectionNames     = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                bNRs                = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];

                // One pass per market runner fills slot j of every array. The arrays therefore
                // stay in the market's runner order until the ranking sort.
                for(j=0;j<GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length;j++)
                {
                    bNRs[j]                 = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].NonRunner;
                    nOrderIndex[j]          = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].OrderIndex;
                    // The helpers called here look each runner up by SelectionID within race
                    // nRace.
                    nBFIndices[j]           = GetFCIndex(nRace,GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].SelectionID);
                    nRatings[j]             = GetRating(nRace,GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].SelectionID);
                    nSelectionIDs[j]        = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].SelectionID;
                    sSelectionNames[j]      = GetSelectionByID(nRace,GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].SelectionID,"ZzZz",false);
                    // dTotalMatched sums every runner's matched amount, non-runners included.
                    // After the loop it is passed to GetMatchedPercentages with the per-runner
                    // amounts, and it later goes to custom processing unchanged.
                    dTotalMatched          += GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].TotalAmountMatched;
                    dMatchedAmounts[j]      = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].TotalAmountMatched;
                    dNearSPOdds[j]          = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].NearSPPrice;
                    dActualSPOdds[j]        = GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners[j].ActualSPPrice; 	             

                    // GetBFPriceArrays writes slot j of the three price levels, their ratios, and
                    // the back and lay arrays. It receives the bet type and the ReversePrices
                    // option.
                    GetBFPriceArrays(	nRace,
							            j,
							            Parameters.BetType,
							            Criteria.Dogs.ReversePrices,
							            dOdds1,
							            dOdds2,
							            dOdds3,
							            dRatios1,
							            dRatios2,
							            dRatios3,
							            dBackOdds1,
							            dBackOdds2,
							            dBackOdds3,
							            dLayOdds1,
							            dLayOdds2,
							            dLayOdds3);

		            // Live odds are fetched only when the race's Country value is 3 or lower, live
		            // odds are enabled and IsLiveCommsOK is true. Otherwise the slot stays 0.0,
		            // and CheckOddsExist sees that before any ranking with live odds.
		            if(GlobalModule.TodaysBetfairRaces[nRace].Country<=3 && Parameters.UseLiveOdds && IsLiveCommsOK())
		            {
			            dLiveOdds[j] = GetLiveOddsByID(nRace,nSelectionIDs[j],Criteria.Dogs.LiveOddsType);
		            }
                }
                // Percentages are filled in after the loop because they need the finished
                // dTotalMatched.
                GetMatchedPercentages(nRace,dTotalMatched,dMatchedAmounts,dMatchedPercentages);
                // This is the same condition as the earlier validation, so here the associated
                // race's MarketInfo.Runners is known to be non-null and non-empty.
                if(nAssocRace>=0 && this.IsAssocRaceRequired(Criteria,GlobalModule.TodaysBetfairRaces[nRace]))
	            {
                    dAssocOdds1              = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocOdds2              = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocOdds3              = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocBackOdds1          = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocBackOdds2          = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocBackOdds3          = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocLayOdds1           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocLayOdds2           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocLayOdds3           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocNearSPOdds         = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocActualSPOdds       = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocLiveOdds           = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocRatios1            = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocRatios2            = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocRatios3            = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocMatchedAmounts     = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    dAssocMatchedPercentages = new double[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    nAssocSelectionIDs       = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    nAssocOrderIndex         = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    nAssocBFIndices          = new int[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    nAssocRatings            = new long[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    sAssocSelectionNames     = new string[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];
                    bAssocNRs                = new bool[GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length];

                    // The associated race gets the same per-runner copy as the main race, writing
                    // into the Assoc arrays at the associated market's own runner order and
                    // length.
                    for(j=0;j<GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners.Length;j++)
                    {
                        bAssocNRs[j]            = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].NonRunner;
                        nAssocOrderIndex[j]     = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].OrderIndex;
                        nAssocBFIndices[j]      = GetFCIndex(nAssocRace,GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].SelectionID);
                        nAssocRatings[j]        = GetRating(nAssocRace,GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].SelectionID);
                        nAssocSelectionIDs[j]   = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].SelectionID;
                        sAssocSelectionNames[j] = GetSelectionByID(nRace,GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].SelectionID,"ZzZz",false);
                        dAssocTotalMatched     += GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].TotalAmountMatched;
                        dAssocMatchedAmounts[j] = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].TotalAmountMatched;
                        dAssocNearSPOdds[j]     = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].NearSPPrice;
                        dAssocActualSPOdds[j]   = GlobalModule.TodaysBetfairRaces[nAssocRace].MarketInfo.Runners[j].ActualSPPrice;
                        GetBFPriceArrays(	nAssocRace,
                                            j,
                                            Parameters.BetType,
                                            Criteria.Dogs.ReversePrices,
                                            dAssocOdds1,
                                            dAssocOdds2, 
                                            dAssocOdds3, 
                                            dAssocRatios1,
                                            dAssocRatios2,
                                            dAssocRatios3,
                                            dAssocBackOdds1,
                                            dAssocBackOdds2,
                                            dAssocBackOdds3,
                                            dAssocLayOdds1,
                                            dAssocLayOdds2,
                                            dAssocLayOdds3);

		                if(GlobalModule.TodaysBetfairRaces[nAssocRace].Country<=3 && Parameters.UseLiveOdds && IsLiveCommsOK())
		                {
			                dAssocLiveOdds[j] = GetLiveOddsByID(nRace,nAssocSelectionIDs[j],Criteria.Dogs.LiveOddsType);
		                }
                    }		
	                // The associated race's percentages use its own total, dAssocTotalMatched.
	                GetMatchedPercentages(nAssocRace,dAssocTotalMatched,dAssocMatchedAmounts,dAssocMatchedPercentages);
		        }
                else
                {
                    // When no associated race is in use, the Assoc arrays are allocated at the
                    // main race's length and left zero-filled. GetOddsForChecking,
                    // ReorderArraysIntoCorrectOrder and the Win/Place copies therefore receive
                    // non-null arrays of the same size as the race arrays.
                    dAssocOdds1              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocOdds2              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocOdds3              = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocBackOdds1          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocBackOdds2          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocBackOdds3          = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocLayOdds1           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocLayOdds2           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocLayOdds3           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocNearSPOdds         = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocActualSPOdds       = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocLiveOdds           = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocRatios1            = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocRatios2            = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocRatios3            = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocMatchedAmounts     = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    dAssocMatchedPercentages = new double[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    nAssocSelectionIDs       = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    nAssocOrderIndex         = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    nAssocBFIndices          = new int[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    nAssocRatings            = new long[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    sAssocSelectionNames     = new string[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                    bAssocNRs                = new bool[GlobalModule.TodaysBetfairRaces[nRace].MarketInfo.Runners.Length];
                }
                // AutoSubType 0 ranks runners by odds. Both ID arrays are saved first because
                // Array.Sort(keys, items) reorders nSelectionIDs in step with whichever key array
                // is sorted.
                if(Criteria.Dogs.AutoSubType==0)
                {
                    CopyArray(nSelectionIDs,ref nOrigSelectionIDs,nSelectionIDs.Length);
                    CopyArray(nAssocSelectionIDs,ref nOrigAssocSelectionIDs,nAssocSelectionIDs.Length);
                    // Live-odds ranking applies only to races whose Country value is 3 or lower.
                    // Other races, or criteria without RankWithLiveOdds, use the Betfair and BSP
                    // choices in the else branch.
                    if(	GlobalModule.TodaysBetfairRaces[nRace].Country<=3 && 
		                Criteria.Dogs.RankWithLiveOdds)
		            {				
			            // Live odds are used only when the feed is up and CheckOddsExist accepts
			            // the array. Otherwise GlobalModule.FallbackToBetfairOdds decides between
			            // Betfair prices and giving up.
			            if(IsLiveCommsOK() && CheckOddsExist(dLiveOdds))
			            {
				            if(Parameters.LogDebug)
				            {
					            Utils.LogDebug(DebugLog,string.Format("{0}: Live odds ={1}",nRace,Utils.OutputDArrayString(dLiveOdds)));
				            }
				            // The sort is ascending, so the shortest price takes position 0. Live
				            // odds {4.0, 2.5, 6.0} with IDs {11, 22, 33} become {2.5, 4.0, 6.0}
				            // and {22, 11, 33}. The key array itself is reordered as well, so the
				            // other arrays are now out of step with it until the reorder call.
				            Array.Sort(dLiveOdds,nSelectionIDs);
				            CopyArray(dLiveOdds,ref dOdds,dLiveOdds.Length);
				            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
				            // nNum records which array was sorted and is passed to
				            // ReorderArraysIntoCorrectOrder. The codes are 1 for price level 1, 2
				            // for live odds, 4 for matched amounts, 5 for names, 6 for projected
				            // SP, 7 for actual SP and 11 for lay level 1. Negative codes mark
				            // sorts on the associated race's arrays.
				            nNum = 2;
			            }
			            else if(GlobalModule.FallbackToBetfairOdds)
			            {
				            // The fallback ranks on Betfair prices: lay level 1 when
				            // GlobalModule.RankWithLayOdds is set, otherwise price level 1.
				            if(GlobalModule.RankWithLayOdds)
				            {
					            Array.Sort(dLayOdds1,nSelectionIDs);
					            CopyArray(dLayOdds1,ref dOdds,dLayOdds1.Length);
					            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
					            nNum = 11;
				            }
				            else 
				            {						
					            Array.Sort(dOdds1,nSelectionIDs);
					            CopyArray(dOdds1,ref dOdds,dOdds1.Length);
					            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
					            nNum = 1;
				            }
			            }
			            else 
			            {
				            // With no working live odds and no fallback allowed, the race is
				            // abandoned for this pass.
				            theRace.Commentary = "Live odds requested but not available. No fallback specified";
				            if(Parameters.LogDebug)
				            {
					            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				            }
				            return;
			            }
		            }
		            else 
		            {
			            // For a win market, RankWithPlaceForWin ranks on the associated market
			            // whenever an associated index is given. The sort then runs on the Assoc
			            // arrays, so nRunnerIDs receives the associated market's selection IDs.
			            if(GlobalModule.TodaysBetfairRaces[nRace].MarketType==(int)TBE.Common.MarketTypes.Win) // Win
			            {		             
				            if (Criteria.Dogs.RankWithPlaceForWin && nAssocRace>=0)
				            { 					
					            // BSP ranking needs the race to be a BSP market. Once InPlayDelay
					            // is positive the actual SP is used; before that, the projected
					            // near SP is used.
					            if(Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket) 
					            {
						            if(theRace.InPlayDelay>0)
						            {
							            Array.Sort(dAssocActualSPOdds,nAssocSelectionIDs);
							            CopyArray(dAssocActualSPOdds,ref dOdds,dAssocActualSPOdds.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -7;
						            }
						            else 
						            {
							            Array.Sort(dAssocNearSPOdds,nAssocSelectionIDs);
							            CopyArray(dAssocNearSPOdds,ref dOdds,dAssocNearSPOdds.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -6;
						            }
					            }
					            else
					            {
						            // Without BSP ranking, the associated market's lay level 1 or
						            // price level 1 is sorted, depending on
						            // GlobalModule.RankWithLayOdds.
						            if(GlobalModule.RankWithLayOdds)
						            {
							            Array.Sort(dAssocLayOdds1,nAssocSelectionIDs);
							            CopyArray(dAssocLayOdds1,ref dOdds,dAssocLayOdds1.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -11;
						            }
						            else 
						            {					
							            Array.Sort(dAssocOdds1,nAssocSelectionIDs);
							            CopyArray(dAssocOdds1,ref dOdds,dAssocOdds1.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -1;
						            }
					            }
				            }
				            else if(Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket) 
				            {
					            // BSP ranking on the race's own market follows the same rule:
					            // actual SP once InPlayDelay is positive, projected near SP
					            // before.
					            if(theRace.InPlayDelay>0)
					            {
						            Array.Sort(dActualSPOdds,nSelectionIDs);
						            CopyArray(dActualSPOdds,ref dOdds,dActualSPOdds.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 7;
					            }
					            else 
					            {
						            Array.Sort(dNearSPOdds,nSelectionIDs);
						            CopyArray(dNearSPOdds,ref dOdds,dNearSPOdds.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 6;
					            }					
				            }
				            else
				            {
					            // The default ranking on the race's own market uses lay level 1 or
					            // price level 1.
					            if(GlobalModule.RankWithLayOdds)
					            {
						            Array.Sort(dLayOdds1,nSelectionIDs);
						            CopyArray(dLayOdds1,ref dOdds,dLayOdds1.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 11;
					            }
					            else 
					            {					
						            Array.Sort(dOdds1,nSelectionIDs);
						            CopyArray(dOdds1,ref dOdds,dOdds1.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 1;
					            }
				            }
			            }
			            else
			            {
				            // Place and other non-win markets mirror the win branch. Here
				            // RankWithWinForPlace ranks on the associated market's arrays when an
				            // associated index is given.
				            if (Criteria.Dogs.RankWithWinForPlace && nAssocRace>=0)
				            { 
					            if(Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket) 
					            {
						            if(theRace.InPlayDelay>0)
						            {
							            Array.Sort(dAssocActualSPOdds,nAssocSelectionIDs);
							            CopyArray(dAssocActualSPOdds,ref dOdds,dAssocActualSPOdds.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -7;
						            }
						            else 
						            {
							            Array.Sort(dAssocNearSPOdds,nAssocSelectionIDs);
							            CopyArray(dAssocNearSPOdds,ref dOdds,dAssocNearSPOdds.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -6;
						            }
					            }
					            else
					            {
						            if(GlobalModule.RankWithLayOdds)
						            {
							            Array.Sort(dAssocLayOdds1,nAssocSelectionIDs);
							            CopyArray(dAssocLayOdds1,ref dOdds,dAssocLayOdds1.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -11;
						            }
						            else 
						            {					
							            Array.Sort(dAssocOdds1,nAssocSelectionIDs);
							            CopyArray(dAssocOdds1,ref dOdds,dAssocOdds1.Length);
							            CopyArray(nAssocSelectionIDs,ref nRunnerIDs,nAssocSelectionIDs.Length);
							            nNum = -1;
						            }
					            }
				            }
				            else if(Criteria.Dogs.RankWithBSPOdds && GlobalModule.TodaysBetfairRaces[nRace].BSPMarket) 
				            {
					            if(theRace.InPlayDelay>0)
					            {
						            Array.Sort(dActualSPOdds,nSelectionIDs);
						            CopyArray(dActualSPOdds,ref dOdds,dActualSPOdds.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 7;
					            }
					            else 
					            {
						            Array.Sort(dNearSPOdds,nSelectionIDs);
						            CopyArray(dNearSPOdds,ref dOdds,dNearSPOdds.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 6;
					            }
				            }
				            else
				            {
					            if(GlobalModule.RankWithLayOdds)
					            {
						            Array.Sort(dLayOdds1,nSelectionIDs);
						            CopyArray(dLayOdds1,ref dOdds,dLayOdds1.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 11;
					            }
					            else 
					            {
						            Array.Sort(dOdds1,nSelectionIDs);
						            CopyArray(dOdds1,ref dOdds,dOdds1.Length);
						            CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
						            nNum = 1;
					            }
				            }
			            }
		            }
		            // Every parallel array is passed by ref, together with the ranked nRunnerIDs
		            // and the saved original ID orders. The runner loop reads dWinOdds1[i],
		            // nRank[i], dPointOddsForStake[i] and the other arrays at the same i as
		            // nRunnerIDs[i], so all of them must be in ranked order after this call.
		            ReorderArraysIntoCorrectOrder(	nRace,
										            nAssocRace,
										            nNum,
										            ref dLiveOdds,
										            ref dLiveOdds2,
										            ref dOdds1,
										            ref dOdds2,
										            ref dOdds3,
										            ref dBackOdds1,
										            ref dBackOdds2,
										            ref dBackOdds3,
										            ref dLayOdds1,
										            ref dLayOdds2,
										            ref dLayOdds3,
										            ref dRatios1,
										            ref dRatios2,
										            ref dRatios3,
										            ref dNearSPOdds,
										            ref dActualSPOdds,
										            ref dMatchedAmounts,
										            ref dMatchedPercentages,
										            ref nSelectionIDs,
										            ref nOrderIndex,
										            ref nBFIndices,
										            ref nRatings,
										            ref sSelectionNames,
										            ref dAssocOdds1,
										            ref dAssocOdds2,
										            ref dAssocOdds3,
										            ref dAssocBackOdds1,
										            ref dAssocBackOdds2,
										            ref dAssocBackOdds3,
										            ref dAssocLayOdds1,
										            ref dAssocLayOdds2,
										            ref dAssocLayOdds3,
										            ref dAssocRatios1,
										            ref dAssocRatios2,
										            ref dAssocRatios3,
										            ref dAssocNearSPOdds,
										            ref dAssocActualSPOdds,
										            ref dAssocMatchedAmounts,
										            ref dAssocMatchedPercentages,
										            ref nAssocSelectionIDs,
										            ref nAssocOrderIndex,
										            ref nAssocBFIndices,
										            ref nAssocRatings,
										            ref sAssocSelectionNames,
										            ref bNRs,
										            ref bAssocNRs,
										            nRunnerIDs,
										            nOrigSelectionIDs,
										            nOrigAssocSelectionIDs);
                    // Debug output of the arrays after reordering, for the race and its associated
                    // race.
                    OutputReorderedDebugArrays(	nRace,
									            dOdds1,
									            dNearSPOdds,
									            dActualSPOdds,
									            dLiveOdds,
									            dLiveOdds2,
									            dMatchedAmounts,
									            nSelectionIDs,
									            nOrderIndex,
									            nRatings,
									            sSelectionNames,
									            dAssocOdds1,
									            dAssocNearSPOdds,
									            dAssocActualSPOdds,
									            dAssocMatchedAmounts,
									            nAssocSelectionIDs,
									            nAssocOrderIndex,
									            nAssocRatings,
									            sAssocSelectionNames,
									            nAssocRace);

                    // dOdds and nRunnerIDs are logged separately so the ranking key can be matched
                    // against the IDs position by position.
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Odds to be used for ranking={1}",nRace,Utils.OutputDArrayString(dOdds)));
		            }
		            if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: SelectionIDs to be used for ranking={1}",nRace,Utils.OutputIArrayString(nRunnerIDs)));
		            }
                    bAllowJoint = Criteria.Dogs.AllowJointFavs;
                    if(	Criteria.Dogs.SelectionType==1 &&
		                Criteria.Dogs.AllRunners)
		            {
		                bAllowJoint = true;    // because even if there is only one runner at a particular rank we need the unit we place at higher ranks to be adjusted according to all runners at a specific rank
		            }
                    // Ranks come from the sorted dOdds, so nRank[i] belongs to nRunnerIDs[i].
                    // bAllowJoint controls whether equal odds may share a rank.
                    nRank = new int[dOdds.Length];
                    SetRankingValueByOdds(bAllowJoint,dOdds,ref nRank); 
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Ranking={1}",nRace,Utils.OutputIArrayString(nRank)));
                    }
                    nLastRank = new int[nRank.Length];
	                // SetReverseRankingValue builds nLastRank from nRank, bNRs and bAllowJoint. In
	                // the runner loop, nLastRank feeds GetLastFavUnitsByRank.
	                SetReverseRankingValue(nRank,bNRs,bAllowJoint,ref nLastRank);
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: LastRanking={1}",nRace,Utils.OutputIArrayString(nLastRank)));
		            }
	            }
	            else if(Criteria.Dogs.AutoSubType==1)  // Dog Trap
	            {
                    // Trap selection saves the original ID orders in the same way before its own
                    // sort.
                    CopyArray(nSelectionIDs,ref nOrigSelectionIDs,nSelectionIDs.Length);
                    CopyArray(nAssocSelectionIDs,ref nOrigAssocSelectionIDs,nAssocSelectionIDs.Length);
                    // Trap ranking sorts by the selection-name text with the default string
                    // comparer, reordering nSelectionIDs in step with the names.
                    Array.Sort(sSelectionNames,nSelectionIDs);
                    CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
                    nNum = 5;
     	            ReorderArraysIntoCorrectOrder(	nRace,
										            nAssocRace,
										            nNum,
										            ref dLiveOdds,
										            ref dLiveOdds2,
										            ref dOdds1,
										            ref dOdds2,
										            ref dOdds3,
										            ref dBackOdds1,
										            ref dBackOdds2,
										            ref dBackOdds3,
										            ref dLayOdds1,
										            ref dLayOdds2,
										            ref dLayOdds3,
										            ref dRatios1,
										            ref dRatios2,
										            ref dRatios3,
										            ref dNearSPOdds,
										            ref dActualSPOdds,
										            ref dMatchedAmounts,
										            ref dMatchedPercentages,
										            ref nSelectionIDs,
										            ref nOrderIndex,
										            ref nBFIndices,
										            ref nRatings,
										            ref sSelectionNames,
										            ref dAssocOdds1,
										            ref dAssocOdds2,
										            ref dAssocOdds3,
										            ref dAssocBackOdds1,
										            ref dAssocBackOdds2,
										            ref dAssocBackOdds3,
										            ref dAssocLayOdds1,
										            ref dAssocLayOdds2,
										            ref dAssocLayOdds3,
										            ref dAssocRatios1,
										            ref dAssocRatios2,
										            ref dAssocRatios3,
										            ref dAssocNearSPOdds,
										            ref dAssocActualSPOdds,
										            ref dAssocMatchedAmounts,
										            ref dAssocMatchedPercentages,
										            ref nAssocSelectionIDs,
										            ref nAssocOrderIndex,
										            ref nAssocBFIndices,
										            ref nAssocRatings,
										            ref sAssocSelectionNames,
										            ref bNRs,
										            ref bAssocNRs,
										            nRunnerIDs,
										            nOrigSelectionIDs,
										            nOrigAssocSelectionIDs);
                    // This ranking does not come from odds, so dOdds is filled from the reordered
                    // price level 1. Custom processing later receives it as dRankOdds.
                    CopyArray(dOdds1,ref dOdds,dOdds1.Length);
                    OutputReorderedDebugArrays(	nRace,
									            dOdds1,
									            dNearSPOdds,
									            dActualSPOdds,
									            dLiveOdds,
									            dLiveOdds2,
									            dMatchedAmounts,
									            nSelectionIDs,
									            nOrderIndex,
									            nRatings,
									            sSelectionNames,
									            dAssocOdds1,
									            dAssocNearSPOdds,
									            dAssocActualSPOdds,
									            dAssocMatchedAmounts,
									            nAssocSelectionIDs,
									            nAssocOrderIndex,
									            nAssocRatings,
									            sAssocSelectionNames,
									            nAssocRace);

                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Matched amounts to be used for ranking={1}",nRace,Utils.OutputDArrayString(dMatchedAmounts)));
		            }
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Odds to be used for ranking={1}",nRace,Utils.OutputDArrayString(dOdds)));
		            }
                    if(Parameters.LogDebug)
		            {
                        Utils.LogDebug(DebugLog,string.Format("{0}: SelectionIDs to be used for ranking={1}",nRace,Utils.OutputIArrayString(nRunnerIDs)));
		            }
                    // The joint-favourite flag is worked out exactly as in the odds branch.
                    bAllowJoint = Criteria.Dogs.AllowJointFavs;
                    if(	Criteria.Dogs.SelectionType==1 &&
			            Criteria.Dogs.AllRunners)
		            {
			            bAllowJoint = true;    // because even if there is only one runner at a particular rank we need the unit we place at higher ranks to be adjusted according to all runners at a specific
		            }
                    nRank = new int[sSelectionNames.Length];
                    // SetRankingValueByTrap derives the ranks from the sorted names, and nRank is
                    // sized to the name array.
                    this.SetRankingValueByTrap(sSelectionNames,ref nRank); 
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Ranking={1}",nRace,Utils.OutputIArrayString(nRank)));
                    }
                    nLastRank = new int[nRank.Length];
	                this.SetReverseRankingValue(nRank,bNRs,bAllowJoint,ref nLastRank);
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: LastRanking={1}",nRace,Utils.OutputIArrayString(nLastRank)));
		            }
	            }
	            else  // Auto Matched
	            {
                    // Matched ranking orders runners by money matched, largest first.
                    CopyArray(nSelectionIDs,ref nOrigSelectionIDs,nSelectionIDs.Length);
                    CopyArray(nAssocSelectionIDs,ref nOrigAssocSelectionIDs,nAssocSelectionIDs.Length);
                    // An ascending sort followed by reversing both arrays gives descending order.
                    // Amounts {100, 900, 400} with IDs {1, 2, 3} end as {900, 400, 100} and {2, 3,
                    // 1}, so the most-backed runner is ranked first.
                    Array.Sort(dMatchedAmounts,nSelectionIDs);
                    Array.Reverse(dMatchedAmounts);
                    Array.Reverse(nSelectionIDs);
                    CopyArray(nSelectionIDs,ref nRunnerIDs,nSelectionIDs.Length);
                    nNum = 4;		
                    ReorderArraysIntoCorrectOrder(	nRace,
										            nAssocRace,
										            nNum,
										            ref dLiveOdds,
										            ref dLiveOdds2,
										            ref dOdds1,
										            ref dOdds2,
										            ref dOdds3,
										            ref dBackOdds1,
										            ref dBackOdds2,
										            ref dBackOdds3,
										            ref dLayOdds1,
										            ref dLayOdds2,
										            ref dLayOdds3,
										            ref dRatios1,
										            ref dRatios2,
										            ref dRatios3,
										            ref dNearSPOdds,
										            ref dActualSPOdds,
										            ref dMatchedAmounts,
										            ref dMatchedPercentages,
										            ref nSelectionIDs,
										            ref nOrderIndex,
										            ref nBFIndices,
										            ref nRatings,
										            ref sSelectionNames,
										            ref dAssocOdds1,
										            ref dAssocOdds2,
										            ref dAssocOdds3,
										            ref dAssocBackOdds1,
										            ref dAssocBackOdds2,
										            ref dAssocBackOdds3,
										            ref dAssocLayOdds1,
										            ref dAssocLayOdds2,
										            ref dAssocLayOdds3,
										            ref dAssocRatios1,
										            ref dAssocRatios2,
										            ref dAssocRatios3,
										            ref dAssocNearSPOdds,
										            ref dAssocActualSPOdds,
										            ref dAssocMatchedAmounts,
										            ref dAssocMatchedPercentages,
										            ref nAssocSelectionIDs,
										            ref nAssocOrderIndex,
										            ref nAssocBFIndices,
										            ref nAssocRatings,
										            ref sAssocSelectionNames,
										            ref bNRs,
										            ref bAssocNRs,
										            nRunnerIDs,
										            nOrigSelectionIDs,
										            nOrigAssocSelectionIDs);

                    // As in the trap branch, dOdds is taken from the reordered price level 1 so
                    // later checks and custom processing have odds in ranked order.
                    CopyArray(dOdds1,ref dOdds,dOdds1.Length);
                    OutputReorderedDebugArrays(	nRace,
									            dOdds1,
									            dNearSPOdds,
									            dActualSPOdds,
									            dLiveOdds,
									            dLiveOdds2,
									            dMatchedAmounts,
									            nSelectionIDs,
									            nOrderIndex,
									            nRatings,
									            sSelectionNames,
									            dAssocOdds1,
									            dAssocNearSPOdds,
									            dAssocActualSPOdds,
									            dAssocMatchedAmounts,
									            nAssocSelectionIDs,
									            nAssocOrderIndex,
									            nAssocRatings,
									            sAssocSelectionNames,
									            nAssocRace);
                    
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Matched amounts to be used for ranking={1}",nRace,Utils.OutputDArrayString(dMatchedAmounts)));
		            }
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Odds to be used for ranking={1}",nRace,Utils.OutputDArrayString(dOdds)));
		            }
                    if(Parameters.LogDebug)
		            {
    			        Utils.LogDebug(DebugLog,string.Format("{0}: SelectionIDs to be used for ranking={1}",nRace,Utils.OutputIArrayString(nRunnerIDs)));
		            }
                    bAllowJoint = Criteria.Dogs.AllowJointFavs;
                    if(	Criteria.Dogs.SelectionType==1 &&
			            Criteria.Dogs.AllRunners)
		            {
			            bAllowJoint = true;    // because even if there is only one runner at a particular rank we need the unit we place at higher ranks to be adjusted according to all runners at a specific
		            }
                    nRank = new int[dMatchedAmounts.Length];
                    // Ranks follow the descending matched amounts; whether ties may share a rank
                    // is again controlled by bAllowJoint.
                    SetRankingValueByMatchedAmount(bAllowJoint,dMatchedAmounts,ref nRank);
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: Ranking={1}",nRace,Utils.OutputIArrayString(nRank)));
                    }
                    nLastRank = new int[nRank.Length];
                    SetReverseRankingValue(nRank,bNRs,bAllowJoint,ref nLastRank);
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: LastRanking={1}",nRace,Utils.OutputIArrayString(nLastRank)));
		            }
                }
                // For a win market, the race supplies the win arrays and the associated race the
                // place arrays; for other markets the roles swap. dCheckLiveOdds comes from the
                // race itself in both branches. CopyArray receives the destination array by ref.
                if(GlobalModule.TodaysBetfairRaces[nRace].MarketType==(int)TBE.Common.MarketTypes.Win) // Win
                {				
                    CopyArray(dLiveOdds,ref dCheckLiveOdds,dLiveOdds.Length);
                    CopyArray(dNearSPOdds,ref dProjBSPWinOdds,dNearSPOdds.Length);
                    CopyArray(dActualSPOdds,ref dActualBSPWinOdds,dActualSPOdds.Length);
                    CopyArray(nRatings,ref nCheckRatings,nRatings.Length);
                    CopyArray(dOdds1,ref dWinOdds1,dOdds1.Length);
                    CopyArray(dOdds2,ref dWinOdds2,dOdds2.Length);
                    CopyArray(dOdds3,ref dWinOdds3,dOdds3.Length);
                    CopyArray(dRatios1,ref dWinRatios1,dRatios1.Length);
                    CopyArray(dRatios2,ref dWinRatios2,dRatios2.Length);
                    CopyArray(dRatios3,ref dWinRatios3,dRatios3.Length);
                    CopyArray(dAssocNearSPOdds,ref dProjBSPPlaceOdds,dAssocNearSPOdds.Length);
                    CopyArray(dAssocActualSPOdds,ref dActualBSPPlaceOdds,dAssocActualSPOdds.Length);
                    CopyArray(dAssocOdds1,ref dPlaceOdds1,dAssocOdds1.Length);
                    CopyArray(dAssocOdds2,ref dPlaceOdds2,dAssocOdds2.Length);
                    CopyArray(dAssocOdds3,ref dPlaceOdds3,dAssocOdds3.Length);
                    CopyArray(dAssocRatios1,ref dPlaceRatios1,dAssocRatios1.Length);
                    CopyArray(dAssocRatios2,ref dPlaceRatios2,dAssocRatios2.Length);
                    CopyArray(dAssocRatios3,ref dPlaceRatios3,dAssocRatios3.Length);
                }
                else 
                {			
                    CopyArray(dLiveOdds,ref dCheckLiveOdds,dLiveOdds.Length);
                    CopyArray(dAssocNearSPOdds,ref dProjBSPWinOdds,dAssocNearSPOdds.Length);
                    CopyArray(dAssocActualSPOdds,ref dActualBSPWinOdds,dAssocActualSPOdds.Length);
                    // In this branch nCheckRatings comes from the associated race's ratings,
                    // matching the swapped win and place roles.
                    CopyArray(nAssocRatings,ref nCheckRatings,nAssocRatings.Length);
                    CopyArray(dAssocOdds1,ref dWinOdds1,dAssocOdds1.Length);
                    CopyArray(dAssocOdds2,ref dWinOdds2,dAssocOdds2.Length);
                    CopyArray(dAssocOdds3,ref dWinOdds3,dAssocOdds3.Length);
                    CopyArray(dAssocRatios1,ref dWinRatios1,dAssocRatios1.Length);
                    CopyArray(dAssocRatios2,ref dWinRatios2,dAssocRatios2.Length);
                    CopyArray(dAssocRatios3,ref dWinRatios3,dAssocRatios3.Length);
                    CopyArray(dNearSPOdds,ref dProjBSPPlaceOdds,dNearSPOdds.Length);
                    CopyArray(dActualSPOdds,ref dActualBSPPlaceOdds,dActualSPOdds.Length);
                    CopyArray(dOdds1,ref dPlaceOdds1,dOdds1.Length);
                    CopyArray(dOdds2,ref dPlaceOdds2,dOdds2.Length);
                    CopyArray(dOdds3,ref dPlaceOdds3,dOdds3.Length);
                    CopyArray(dRatios1,ref dPlaceRatios1,dRatios1.Length);
                    CopyArray(dRatios2,ref dPlaceRatios2,dRatios2.Length);
                    CopyArray(dRatios3,ref dPlaceRatios3,dRatios3.Length);
                }
                // UpdateCurrentRank stores the ranks on theRace before validity is checked, so a
                // race rejected for invalid rankings still carries them.
                UpdateCurrentRank(theRace,nSelectionIDs,nRank,nLastRank);
                if(!AreRankingsValid(nRank))
                {
                    theRace.Commentary = "Invalid rankings";
                    if(Parameters.LogDebug)
		            {
			            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                    }
                    return;
                }
                // Any cross-market ranking or betting that involves BSP needs prices from both
                // markets. With in-play betting allowed it waits for actual BSP; otherwise it
                // waits for projected BSP.
                if(Criteria.Dogs.RankWithWinForPlace || Criteria.Dogs.RankWithPlaceForWin || Criteria.Dogs.WinForPlace || Criteria.Dogs.PlaceForWin)
                {
                    if(Criteria.Dogs.RankWithBSPOdds || Criteria.Dogs.BetWithBSPOdds)
	                {		
		                if(Criteria.Dogs.AllowInPlayBets)
		                {
			                if(!HasGotValidOdds(dActualSPOdds) || !HasGotValidOdds(dAssocActualSPOdds))
			                {
				                theRace.Commentary = "Waiting for Win and Place BSP odds to be published";
				                if(Parameters.LogDebug)
				                {
					                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				                }
				                return;
			                }
		                }
		                else 
		                {
			                if(!HasGotValidOdds(dNearSPOdds) || !HasGotValidOdds(dAssocNearSPOdds))
			                {
				                theRace.Commentary = "Waiting for projected Win and Place BSP odds to be published";
				                if(Parameters.LogDebug)
				                {
					                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				                }
				                return;
			                }
		                }
	                }
                }
	            // The limit for the clear-favourite test is TopRankValue when SelectionType is 1
	            // and WithinTopX for any other selection type.
	            if(Criteria.Dogs.ClearFavs)
	            {
		            if(Criteria.Dogs.SelectionType==1)
		            {
			            if(!GetClearFavs(nRace,nRank,Criteria.Dogs.TopRankValue))
			            {
				            theRace.Commentary = string.Format("Check for clear favourites failed - Limit:{0}",Criteria.Dogs.TopRankValue);
   				            if(Parameters.LogDebug)
				            {
					            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				            }
				            return;
			            }
		            }
		            else 
		            {
			            if(!GetClearFavs(nRace,nRank,Criteria.Dogs.WithinTopX))
			            {
				            theRace.Commentary = string.Format("Check for clear favourites failed - Limit: {0}",Criteria.Dogs.WithinTopX);
   				            if(Parameters.LogDebug)
				            {
					            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				            }
				            return;
			            }
		            }
	            }
                // For a win market, the race's arrays go into the first argument slots and the
                // associated race's into the second. The later call swaps them, so
                // GetOddsForChecking always receives the win market's data first. Its ref outputs
                // feed the range, ratio and distance filters below.
                if(GlobalModule.TodaysBetfairRaces[nRace].MarketType==(int)TBE.Common.MarketTypes.Win)
                {
                    GetOddsForChecking(	nRace,
								        theRace,
								        Criteria.Dogs.UseOdds,
								        Criteria.Dogs.BetWithLiveOdds,
								        Criteria.Dogs.PlaceForWin,
								        Criteria.Dogs.WinForPlace,
								        Criteria.Dogs.BetWithBSPOdds,
								        dLiveOdds,
								        dOdds1,
								        dOdds2,
								        dOdds3,
								        dAssocOdds1,
								        dAssocOdds2,
								        dAssocOdds3,
								        dNearSPOdds,
								        dAssocNearSPOdds,
								        dActualSPOdds,
								        dAssocActualSPOdds,
								        dRatios1,
								        dRatios2,
								        dRatios3,
								        dAssocRatios1,
								        dAssocRatios2,
								        dAssocRatios3,
								        ref  dPointOddsForStake,
								        ref  dBFOdds1,
								        ref  dBFOdds2,
								        ref  dBFOdds3,
								        ref  dExtraCheckOdds,
								        ref  dCheckRatios1,
								        ref  dCheckRatios2,
								        ref  dCheckRatios3);
			        // The matched figures used in the checks come from the race itself, whichever
			        // market type it is.
			        CopyArray(dMatchedAmounts,ref dCheckMatchedAmounts,dMatchedAmounts.Length);	
			        CopyArray(dMatchedPercentages,ref dCheckMatchedPercentages,dMatchedAmounts.Length);
			        CopyArray(nOrderIndex,ref nCheckBFIndices,nOrderIndex.Length);
                }
                else 
                {
                    // Place-market call: the associated race's arrays fill the win slots and the
                    // race's own arrays fill the place slots.
                    GetOddsForChecking(	nRace,
								        theRace,
								        Criteria.Dogs.UseOdds,
								        Criteria.Dogs.BetWithLiveOdds,
								        Criteria.Dogs.PlaceForWin,
								        Criteria.Dogs.WinForPlace,
								        Criteria.Dogs.BetWithBSPOdds,
								        dLiveOdds,
                                        dAssocOdds1,
								        dAssocOdds2,
								        dAssocOdds3,
								        dOdds1,
								        dOdds2,
								        dOdds3,
								        dAssocNearSPOdds,
								        dNearSPOdds,
								        dAssocActualSPOdds,
								        dActualSPOdds,
								        dAssocRatios1,
								        dAssocRatios2,
								        dAssocRatios3,
								        dRatios1,
								        dRatios2,
								        dRatios3,
								        ref  dPointOddsForStake,
								        ref  dBFOdds1,
								        ref  dBFOdds2,
								        ref  dBFOdds3,
								        ref  dExtraCheckOdds,
								        ref  dCheckRatios1,
								        ref  dCheckRatios2,
								        ref  dCheckRatios3);
			        CopyArray(dMatchedAmounts,ref dCheckMatchedAmounts,dMatchedAmounts.Length);	
			        CopyArray(dMatchedPercentages,ref dCheckMatchedPercentages,dMatchedAmounts.Length);
			        CopyArray(nOrderIndex,ref nCheckBFIndices,nOrderIndex.Length);
                }
	            // This block applies only to BSP markets that go in play, already have a positive
	            // InPlayDelay, and allow in-play betting.
	            if(GlobalModule.TodaysBetfairRaces[nRace].BSPMarket && 
		            GlobalModule.TodaysBetfairRaces[nRace].GoesInPlay && 
		            theRace.InPlayDelay>0 && 
		            Criteria.Dogs.AllowInPlayBets)
	            {
	                // Actual BSP is required for the race itself. It is also required for the
	                // associated race when betting each way or when RequireBSPFromBothMarkets
	                // holds.
	                if(Criteria.Dogs.BetWithBSPOdds || RequireBSPFromBothMarkets(nRace,theRace))
	                {
                        if(	!ActualBSPPricesExist(dActualSPOdds) ||
                            (	(Criteria.Dogs.EWBet || RequireBSPFromBothMarkets(nRace,theRace)) && 
                                 !ActualBSPPricesExist(dAssocActualSPOdds)))
                        {
                            theRace.Commentary = "Confirmed BSP prices not received";
                            if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                            }
		                    return;
                        }
		                // Win-for-place and place-for-win betting additionally need actual BSP on
		                // both markets.
		                if(	(Criteria.Dogs.WinForPlace || Criteria.Dogs.PlaceForWin) &&
                            (	!ActualBSPPricesExist(dActualSPOdds) ||
                                !ActualBSPPricesExist(dAssocActualSPOdds)))
		                {
			                theRace.Commentary = "Confirmed BSP prices not received";
			                if(Parameters.LogDebug)
			                {
				                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
			                }
			                return;
		                }
		                // Marking BSP as processed makes the in-play test near the top return on
		                // every later pass for this race.
		                theRace.ProcessedActualBSP = true;
	                }
	                else if (Criteria.Dogs.BetWithLiveOdds)
	                {
		                // When trackside prices are missing, a Betfair fallback lets processing
		                // continue with a commentary but without setting ProcessedLivePrices, so
		                // the race is checked again on the next pass. Without a fallback the race
		                // stops.
		                if(!ActualLivePricesExist(dCheckLiveOdds))
		                {
                            if(GlobalModule.FallbackToBetfairOdds)
                            {
			                    theRace.Commentary = "Trackside prices not received - falling back to Betfair odds";
			                    if(Parameters.LogDebug)
			                    {
				                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                                }
			                }
		                    else 
                            {
			                    theRace.Commentary = "Trackside prices not received";
			                    if(Parameters.LogDebug)
			                    {
				                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                                }
			                    return;
                            }
		                }
		                else 
		                {
                            // ProcessedLivePrices is set only once live prices are confirmed;
                            // later passes then return at the in-play test near the top.
                            theRace.ProcessedLivePrices = true;
		                }
	                }
                    else	// all odds selections
                    {
                        // When neither BSP nor live odds are used, ActualPricesExist must confirm
                        // current market prices.
                        if(!ActualPricesExist(nRace,false))
                        {
			                theRace.Commentary = "Current market prices not available";
			                if(Parameters.LogDebug)
			                {
				                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
                            }
			                return;
		                }
                    }
	            }			
	            // The odds range check works by rank for ranked selection, and by trap name and
	            // non-runner flags for trap selection. Either failure stops the whole race.
	            if(Criteria.Dogs.AutoSubType!=(int)AutoSelection.DogTrap)	// not used for dog trap
	            {
		            if(!CheckDogRanges(nRank,dPointOddsForStake))
		            {
    			            theRace.Commentary = "Failed dog odds range test";
				            if(Parameters.LogDebug)
				            {
					            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				            }
				            return;
		            }
	            }
	            else 
	            {     
		            if(!CheckDogTrapRanges(sSelectionNames,bNRs,dPointOddsForStake))
		            {
    			            theRace.Commentary = "Failed dog trap range test";
				            if(Parameters.LogDebug)
				            {
					            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Commentary));
				            }
				            return;
		            }
	            }
                // The race commentary is cleared before the loop, and from here reasons go on each
                // runner's Commentary. bFound is reset for every runner, and each filter below
                // runs only while it is still true.
                i               = 0;
                bFound          = true;
                theRace.Commentary = string.Empty;
                // An empty dPointOddsForStake sets this message, but the loop still runs over
                // nRunnerIDs.
                if(dPointOddsForStake.Length==0)
                {
                    theRace.Commentary = "No odds to process!";
                }
                // i walks the ranked positions. nRunnerIDs[i], nRank[i], nLastRank[i] and every
                // reordered array are all read at the same i.
                while(i<nRunnerIDs.Length)
                {
                    bFound = true;
                    // j indexes the Betfair race's Runners list and is used only to take the
                    // display name.
                    j      = Utils.GetRunnerIndexByID(nRace,nRunnerIDs[i]);
                    if(j>=0)
                    {
                        sSelectionName = GlobalModule.TodaysBetfairRaces[nRace].Runners[j].Name;
                    }
                    // nIndex finds the runner in theRace.Runners. A runner not found there skips
                    // every check and is only logged.
                    nIndex  = GetRunnerIndex3ByID(theRace,nRunnerIDs[i]);
                    if(nIndex>=0)
                    {
                        // Units start from the rank-based value and are replaced by the
                        // reverse-rank value when LastRanking is on and that value is positive.
                        theRace.Runners[nIndex].UnitsByRank = GetFavUnitsByRank(2,nRank[i],true);
                        dLastUnits = GetLastFavUnitsByRank(2,nLastRank[i],true);
                        if(Criteria.Dogs.LastRanking>0 && dLastUnits>0.0)
                        {
                            theRace.Runners[nIndex].UnitsByRank = dLastUnits;
                        }
	                    // StopAfterXBets ends the whole method, not just this runner. It triggers
	                    // once attempted bets, processing IDs or either output string reaches the
	                    // limit, and IDs appended earlier in this pass are kept. With a limit of 2
	                    // and two IDs already in backSelectionIDs, the third ranked runner is
	                    // never examined.
	                    if(bFound && Criteria.Dogs.StopAfterXBets>0)
                        {
		                    if(	(theRace.AttemptedBets!=null && theRace.AttemptedBets.Count>=Criteria.Dogs.StopAfterXBets) ||
			                    (theRace.ProcessingIDs!=null && theRace.ProcessingIDs.Count>=Criteria.Dogs.StopAfterXBets) ||
			                    GetSelectionCount(backSelectionIDs)>=Criteria.Dogs.StopAfterXBets ||
			                    GetSelectionCount(laySelectionIDs)>=Criteria.Dogs.StopAfterXBets)
		                    {
			                    string sMsg = string.Format("Stop after {0} set and count already reached. Processing cut-short",Criteria.Dogs.StopAfterXBets);
			                    if(Parameters.LogDebug && theRace.CommentaryChanged)
			                    {
				                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,sMsg));
			                    }
			                    return;
		                    }
                        }
	                    // Runners already being processed or already attempted are skipped. The
	                    // logged text is whatever commentary the runner already carried.
	                    if(bFound && theRace.ProcessingIDs!=null && theRace.ProcessingIDs.Contains(nRunnerIDs[i]))
	                    {						
		                    bFound = false;
		                    if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                    }
	                    }
	                    if(bFound && theRace.AttemptedBets!=null && theRace.AttemptedBets.Contains(nRunnerIDs[i]))
	                    {						
		                    bFound = false;
		                    if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                    }
	                    }
                        // There are many element we need to check here including:
	                    // Ratings, Odds Range (point and tick), etc
	                    if(bFound && chkDogUseRatings.Checked)
	                    {
		                    // A MinRating or MaxRating of zero disables that bound, and both
		                    // bounds are inclusive.
		                    if((Criteria.Dogs.MinRating>0 && theRace.Runners[nIndex].Rating<Criteria.Dogs.MinRating) ||
			                    (Criteria.Dogs.MaxRating>0 && theRace.Runners[nIndex].Rating>Criteria.Dogs.MaxRating))
		                    {
			                    bFound = false;
			                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Invalid rating ({1}",sSelectionName,theRace.Runners[nIndex].Rating);
			                    if(Parameters.LogDebug)
			                    {
				                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
			                    }
		                    }
	                    }
	                    // Advanced overrides can replace the criteria's allowable ranking with one
	                    // that GetAllowableRanking derives from the runner's own Rank text. Both
	                    // global override flags must be on and the text must be non-blank after
	                    // trimming.
	                    sAllowableRanking = Criteria.Dogs.AllowableRanking;
	                    if(	bFound &&
		                    GlobalModule.EnableOverrides &&
		                    GlobalModule.EnableAdvOverrides &&
		                    theRace.Runners[nIndex].Rank!=null &&
		                    theRace.Runners[nIndex].Rank.Trim()!=string.Empty)
	                    {
		                    sAllowableRanking = GetAllowableRanking(theRace.Runners[nIndex].Rank.Trim());
	                    }
	                    // IsAllowableRanking tests this runner's numeric rank against the chosen
	                    // ranking text.
	                    if(	bFound &&
		                    !IsAllowableRanking(nRank[i],sAllowableRanking))
	                    {
		                    bFound = false;
		                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Rank {1} not allowable. Allowable Rankings: {2}",sSelectionName,nRank[i],sAllowableRanking);
		                    if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                    }
	                    }
	                    // The count of runners sharing this rank is used by the joint-favourite
	                    // test here and is passed to AddSelection along with SplitStakeForJF.
	                    nNumAtRank = GetNumAtCurrentRank(nRank[i],nRank);
	                    if(	bFound					&&
		                    !Criteria.Dogs.BetOnJointFavs &&
		                    nNumAtRank>1)
	                    {
		                    bFound = false;
		                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Betting on joint fav is disallowed",sSelectionName);
		                    if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                    }
	                    }
	                    if(bFound)
                        {
                            // Steamer and drifter tests compare the first snapshot stored for this
                            // tab with the current market. GetSnapshotRaceIndex decides, from the
                            // snapshot win/place options, whether the race or its associated race
                            // is used.
                            if(Criteria.Dogs.SteamerEnabled || Criteria.Dogs.DrifterEnabled)
                            {
                                nCheckRace = GetSnapshotRaceIndex(nRace,nAssocRace,Criteria.Dogs.SnapshotWinForPlace,Criteria.Dogs.SnapshotPlaceForWin);
                                if(GlobalModule.TodaysBetfairRaces[nCheckRace].Snapshot1!=null)
                                {
                                    // Snapshot1 is keyed by the tab number taken from Tag; a
                                    // negative index means this tab has no snapshot for that race.
                                    nSnapIndex = GlobalModule.TodaysBetfairRaces[nCheckRace].Snapshot1.IndexOfKey((int)Tag);
	                                if(nSnapIndex>=0)
	                                {
		                                prevMarketInfo = (BetfairMarketInfo)GlobalModule.TodaysBetfairRaces[nCheckRace].Snapshot1.GetByIndex(nSnapIndex);
		                                marketInfo     = GlobalModule.TodaysBetfairRaces[nCheckRace].MarketInfo;	
		                                // A return of 0 from GetSnapshotMovement means the
		                                // movement was computed. The snapshot odds and movements
		                                // are stored on the runner before any range test.
		                                if(GetSnapshotMovement(nRace,nCheckRace,nRunnerIDs[i],prevMarketInfo,marketInfo,out dSteamerMovement,out dDrifterMovement,out dPctVolMovement,out dSnap1Odds,out dSnap2Odds)==0)
		                                {
                                            bMovementHandled                           = false;
			                                theRace.Runners[nIndex].Snap1Odds          = dSnap1Odds;
			                                theRace.Runners[nIndex].Snap2Odds          = dSnap2Odds;
			                                theRace.Runners[nIndex].SteamerMovement    = dSteamerMovement;
			                                theRace.Runners[nIndex].DrifterMovement    = dDrifterMovement;
			                                theRace.Runners[nIndex].PctVolMovement     = dPctVolMovement;
			                                if(Criteria.Dogs.SteamerEnabled)
			                                {
				                                // A steamer shows a movement of zero or below,
				                                // meaning the price shortened. The absolute value
				                                // must be at least SteamerMvt and, when
				                                // SteamerMvtMax is positive, no more than it. With
				                                // SteamerMvt 0.5 and SteamerMvtMax 2.0, a movement
				                                // of -1.2 becomes 1.2 and qualifies, while -2.5
				                                // becomes 2.5 and is rejected.
				                                if(dSteamerMovement<=0.0)
				                                {
                                                    dSteamerMovement = Math.Abs(dSteamerMovement);
					                                if(	dSteamerMovement>=Criteria.Dogs.SteamerMvt &&
						                                (Criteria.Dogs.SteamerMvtMax<=0 ||
						                                (Criteria.Dogs.SteamerMvtMax>0 && dSteamerMovement<=Criteria.Dogs.SteamerMvtMax)))
					                                {
						                                theRace.Runners[nIndex].SDIndicator = "S";
						                                if(Parameters.LogDebug)
						                                {
							                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,string.Format("{0} - steamer. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",sSelectionName,dSnap1Odds,dSnap2Odds,dSteamerMovement,Criteria.Dogs.SteamerMvt,Criteria.Dogs.SteamerMvtMax,Criteria.Dogs.SteamerMeasure==0?"":"%")));
						                                }
						                                // Steamer bet type 0 backs and 1 lays. Any other
						                                // value rejects the runner even though it moved
						                                // within range.
						                                if(Criteria.Dogs.SteamerBetType==0)	// Back
                                                        {
							                                nBetType = 0;
                                                        }
						                                else if (Criteria.Dogs.SteamerBetType==1)	// Lay
                                                        {
							                                nBetType = 1;
                                                        }
						                                else 
                                                        {
							                                bFound	               = false;
							                                theRace.Runners[nIndex].Commentary = string.Format("{0}: Could not find steamer bet type",sSelectionName);
							                                if(Parameters.LogDebug)
							                                {
								                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
							                                }
						                                }
						                                bMovementHandled = true;
					                                }
					                                else
					                                {
						                                bFound	= false;
						                                theRace.Runners[nIndex].SDIndicator = string.Empty;
						                                theRace.Runners[nIndex].Commentary = string.Format("{0} - Steamed outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",sSelectionName,dSnap1Odds,dSnap2Odds,dSteamerMovement,Criteria.Dogs.SteamerMvt,Criteria.Dogs.SteamerMvtMax,Criteria.Dogs.SteamerMeasure==0?"":"%");
						                                if(Parameters.LogDebug)
						                                {
							                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
						                                }
						                                bMovementHandled = true;
					                                }
				                                }
				                                else if(!Criteria.Dogs.DrifterEnabled)
				                                {
					                                bFound = false;
					                                theRace.Runners[nIndex].SDIndicator = string.Empty;
					                                theRace.Runners[nIndex].Commentary = string.Format("{0} - looking for steamer but selection drifted. Snap1:{1:F2} Snap2:{2:F2}",sSelectionName,dSnap1Odds,dSnap2Odds);
					                                if(Parameters.LogDebug)
					                                {
						                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
					                                }
					                                bMovementHandled = true;
				                                }
			                                }
			                                // The drifter test runs only when the steamer branch
			                                // did not settle the runner. A drifter needs a
			                                // movement of zero or above, at least DrifterMvt and,
			                                // when DrifterMvtMax is positive, no more than it.
			                                // With DrifterMvt 1.0 and DrifterMvtMax 0, a movement
			                                // of 3.4 qualifies.
			                                if(bFound && !bMovementHandled && Criteria.Dogs.DrifterEnabled)
			                                {
				                                if(dDrifterMovement>=0)	
				                                {
					                                if(	dDrifterMovement>=Criteria.Dogs.DrifterMvt &&
						                                (Criteria.Dogs.DrifterMvtMax<=0 ||
						                                (Criteria.Dogs.DrifterMvtMax>0 && dDrifterMovement<=Criteria.Dogs.DrifterMvtMax)))
					                                {
						                                theRace.Runners[nIndex].SDIndicator = "D";
						                                if(Parameters.LogDebug)
						                                {
							                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,string.Format("{0} - drifter. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",sSelectionName,dSnap1Odds,dSnap2Odds,dDrifterMovement,Criteria.Dogs.DrifterMvt,Criteria.Dogs.DrifterMvtMax,Criteria.Dogs.DrifterMeasure==0?"":"%")));
						                                }
						                                // Drifter bet type 0 backs and 1 lays. Any other
						                                // value rejects the runner.
						                                if(Criteria.Dogs.DrifterBetType==0)	// Back
						                                {
							                                nBetType = 0;
						                                }
						                                else if (Criteria.Dogs.DrifterBetType==1)	// Lay
						                                {
							                                nBetType = 1;
						                                }
						                                else 
						                                {
							                                bFound	               = false;
							                                theRace.Runners[nIndex].Commentary = string.Format("{0}: Could not find drifter bet type",sSelectionName);
							                                if(Parameters.LogDebug)
							                                {
								                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
							                                }
						                                }
						                                bMovementHandled = true;
					                                }
					                                else
					                                {
						                                bFound                  = false;
						                                theRace.Runners[nIndex].SDIndicator = string.Empty;
						                                theRace.Runners[nIndex].Commentary = string.Format("{0} - Drifted outside range. Snap1:{1:F2} Snap2:{2:F2}, Mvt:{3:F2} [Limit:{4:F2}-{5:F2}{6}]",sSelectionName,dSnap1Odds,dSnap2Odds,dDrifterMovement,Criteria.Dogs.DrifterMvt,Criteria.Dogs.DrifterMvtMax,Criteria.Dogs.DrifterMeasure==0?"":"%");
						                                if(Parameters.LogDebug)
						                                {
							                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
						                                }
						                                bMovementHandled = true;
					                                }
				                                }
				                                else if(!Criteria.Dogs.SteamerEnabled)
				                                {
					                                bFound = false;
					                                theRace.Runners[nIndex].SDIndicator = string.Empty;
					                                theRace.Runners[nIndex].Commentary = string.Format("{0} - looking for drifter but selection steamed. Snap1:{1:F2} Snap2:{2:F2}",sSelectionName,dSnap1Odds,dSnap2Odds);
					                                if(Parameters.LogDebug)
					                                {
						                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
					                                }
					                                bMovementHandled = true;
				                                }
			                                }
		                                }
		                                else 
		                                {
			                                // When the movement could not be computed, the runner
			                                // is rejected and its snapshot figures are zeroed, so
			                                // no values from an earlier pass remain on it.
			                                bFound = false;
                                            bMovementHandled = true;
                                            theRace.Runners[nIndex].Snap1Odds          = 0.0;
                                            theRace.Runners[nIndex].Snap2Odds          = 0.0;
                                            theRace.Runners[nIndex].SteamerMovement    = 0.0;
                                            theRace.Runners[nIndex].DrifterMovement    = 0.0;
                                            theRace.Runners[nIndex].SDIndicator = string.Empty;
			                                theRace.Runners[nIndex].Commentary = string.Format("{0} - Snapshot required but not present",sSelectionName);
			                                if(Parameters.LogDebug)
			                                {
				                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
			                                }
		                                }
	                                }
	                                else 
	                                {
		                                // This tab has no entry in the race's Snapshot1, so the
		                                // runner is rejected the same way.
		                                bFound = false;
                                        bMovementHandled = true;
                                        theRace.Runners[nIndex].Snap1Odds          = 0.0;
                                        theRace.Runners[nIndex].Snap2Odds          = 0.0;
                                        theRace.Runners[nIndex].SteamerMovement    = 0.0;
                                        theRace.Runners[nIndex].DrifterMovement    = 0.0;
                                        theRace.Runners[nIndex].SDIndicator = string.Empty;
		                                theRace.Runners[nIndex].Commentary = string.Format("{0} - Snapshot required but not present",sSelectionName);
		                                if(Parameters.LogDebug)
		                                {
			                                Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                                }
	                                }
                                }
                                else 
                                {
		                            // The race has no Snapshot1 at all, so the runner is rejected
		                            // the same way.
		                            bFound = false;
                                    bMovementHandled = true;
                                    theRace.Runners[nIndex].Snap1Odds          = 0.0;
                                    theRace.Runners[nIndex].Snap2Odds          = 0.0;
                                    theRace.Runners[nIndex].SteamerMovement    = 0.0;
                                    theRace.Runners[nIndex].DrifterMovement    = 0.0;
	                                theRace.Runners[nIndex].SDIndicator = string.Empty;
		                            theRace.Runners[nIndex].Commentary = string.Format("{0} - Snapshot required but not present",sSelectionName);
		                            if(Parameters.LogDebug)
		                            {
			                            Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                            }
	                            }
                            }
                        }
	                    // Bet-placement odds are computed for every located runner, whatever
	                    // bFound holds. Modes 0 and 7 use BSP when betting at BSP (actual once
	                    // InPlayDelay is positive, projected before) and price level 1 otherwise.
	                    // Modes 1 to 3 pick a price level. Mode 4 uses the fixed BetOdds, or level
	                    // 1 when UseBestForExact is set. Modes 5 and 6 adjust level 1 by sure or
	                    // profit ticks and percentages, and modes 8 and 9 apply those adjustments
	                    // to BSP or level 1.
	                    if(	Criteria.Dogs.UseOdds==0 ||
		                    Criteria.Dogs.UseOdds==7)
	                    {
		                    if(Criteria.Dogs.BetWithBSPOdds)
		                    {
			                    if(theRace.InPlayDelay>0)
			                    {
                                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(dActualBSPWinOdds[i],2);
			                    }
                                else 
                                {
                                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(dProjBSPWinOdds[i],2);
			                    }
		                    }
		                    else 
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(dWinOdds1[i],2);
		                    }
	                    }
                        if(Criteria.Dogs.UseOdds==1)
	                    {
		                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(dWinOdds1[i],2);
	                    }
                        if(Criteria.Dogs.UseOdds==2)
	                    {
		                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(dWinOdds2[i],2);
	                    }
                        if(Criteria.Dogs.UseOdds==3)
	                    {
		                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(dWinOdds3[i],2);
	                    }
	                    if(Criteria.Dogs.UseOdds==4)
	                    {
		                    // Exact-odds mode always stores BetOdds in BetPlacementExactOddsWin,
		                    // even when the placement price comes from level 1.
		                    theRace.Runners[nIndex].BetPlacementOddsWin = Criteria.UseBestForExact?Math.Round(dWinOdds1[i],2):Math.Round(Criteria.Dogs.BetOdds,2);
		                    theRace.Runners[nIndex].BetPlacementExactOddsWin = Math.Round(Criteria.Dogs.BetOdds,2);
	                    }
	                    if(Criteria.Dogs.UseOdds==5)
	                    {
		                    // Modes 5 and 6 pass nBetType to the odds adjustment, while modes 8
		                    // and 9 pass Parameters.BetType.
		                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dWinOdds1[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,nBetType,Criteria.Dogs.ReversePrices),2);
	                    }
	                    if(Criteria.Dogs.UseOdds==6)
	                    {
		                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dWinOdds1[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,nBetType,Criteria.Dogs.ReversePrices),2);
	                    }
	                    if(Criteria.Dogs.UseOdds==8)
	                    {
		                    if(Criteria.Dogs.BetWithBSPOdds)
		                    {
			                    if(theRace.InPlayDelay>0)
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dActualBSPWinOdds[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
			                    }
			                    else 
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dProjBSPWinOdds[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
			                    }
		                    }
		                    else 
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetSureOdds(dWinOdds1[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
		                    }
	                    }
	                    if(Criteria.Dogs.UseOdds==9)
	                    {
		                    if(Criteria.Dogs.BetWithBSPOdds)
		                    {
			                    if(theRace.InPlayDelay>0)
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dActualBSPWinOdds[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
			                    }
			                    else 
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dProjBSPWinOdds[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
			                    }
		                    }
		                    else 
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsWin = Math.Round(GetProfitOdds(dWinOdds1[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
		                    }
	                    }
	                    // Place odds are read only when position i exists in the place arrays,
	                    // which can be shorter when the two markets list different numbers of
	                    // runners. Otherwise place odds are set to 0.0 and both lengths are
	                    // logged.
	                    if(i>=dPlaceOdds1.Length)
	                    {
		                    theRace.Runners[nIndex].BetPlacementOddsPlace = 0.0;
		                    if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: Incompatible runner count (win/place) [{1} :{2}/{3}]",nRace,i,dWinOdds1.Length,dPlaceOdds1.Length));
		                    }
	                    }
	                    else 
	                    {
		                    // The same UseOdds modes as for win odds apply here, reading the place
		                    // arrays.
		                    if(	Criteria.Dogs.UseOdds==0 ||
			                    Criteria.Dogs.UseOdds==7)
		                    {
			                    if(Criteria.Dogs.BetWithBSPOdds)
			                    {
				                    if(theRace.InPlayDelay>0)
				                    {
					                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(dActualBSPPlaceOdds[i],2);
				                    }
				                    else 
				                    {
					                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(dProjBSPPlaceOdds[i],2);
				                    }
			                    }
			                    else 
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds1[i],2);
			                    }
		                    }
		                    if(Criteria.Dogs.UseOdds==1)
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds1[i],2);
		                    }
		                    if(Criteria.Dogs.UseOdds==2)
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds2[i],2);
		                    }
		                    if(Criteria.Dogs.UseOdds==3)
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(dPlaceOdds3[i],2);
		                    }
		                    if(Criteria.Dogs.UseOdds==4)
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsPlace = Criteria.UseBestForExact?Math.Round(dPlaceOdds1[i],2):Math.Round(Criteria.Dogs.BetOdds,2);
			                    theRace.Runners[nIndex].BetPlacementExactOddsPlace = Math.Round(Criteria.Dogs.BetOdds,2);
		                    }
		                    if(Criteria.Dogs.UseOdds==5)
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dPlaceOdds1[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,nBetType,Criteria.Dogs.ReversePrices),2);
		                    }
		                    if(Criteria.Dogs.UseOdds==6)
		                    {
			                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dPlaceOdds1[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,nBetType,Criteria.Dogs.ReversePrices),2);
		                    }
		                    if(Criteria.Dogs.UseOdds==8)
		                    {
			                    if(Criteria.Dogs.BetWithBSPOdds)
			                    {
				                    if(theRace.InPlayDelay>0)
				                    {
					                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dActualBSPPlaceOdds[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
				                    }
				                    else 
				                    {
					                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dProjBSPPlaceOdds[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
				                    }
			                    }
			                    else 
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetSureOdds(dPlaceOdds1[i],Criteria.Dogs.SureTicks,Criteria.Dogs.SurePct,Criteria.Dogs.AdjustSureOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
			                    }
		                    }
		                    if(Criteria.Dogs.UseOdds==9)
		                    {
			                    if(Criteria.Dogs.BetWithBSPOdds)
			                    {
				                    if(theRace.InPlayDelay>0)
				                    {
					                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dActualBSPPlaceOdds[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
				                    }
				                    else 
				                    {
					                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dProjBSPPlaceOdds[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
				                    }
			                    }
			                    else 
			                    {
				                    theRace.Runners[nIndex].BetPlacementOddsPlace = Math.Round(GetProfitOdds(dPlaceOdds1[i],Criteria.Dogs.ProfitTicks,Criteria.Dogs.ProfitPct,Criteria.Dogs.AdjustProfitOdds,Parameters.BetType,Criteria.Dogs.ReversePrices),2);
			                    }
		                    }
	                    }
	                    // For every mode except 0, a placement price above 1000 counts as no
	                    // usable odds. The win field is tested for win markets and the place field
	                    // for place markets.
	                    if(bFound && Criteria.Dogs.UseOdds!=0)
	                    {
		                    if ((theRace.MarketType==(int)TBE.Common.MarketTypes.Win && theRace.Runners[nIndex].BetPlacementOddsWin>1000.0) || 
			                    (theRace.MarketType==(int)TBE.Common.MarketTypes.Place && theRace.Runners[nIndex].BetPlacementOddsPlace>1000.0))
		                    {
			                    bFound = false;
			                    theRace.Runners[nIndex].Commentary = string.Format("{0} - No valid odds available for bet placement",sSelectionName);
			                    if(Parameters.LogDebug)
			                    {
				                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
			                    }
		                    }
	                    }
                        // CheckedOdds is recorded for every located runner, whether it was
                        // rejected or not.
                        theRace.Runners[nIndex].CheckedOdds = Math.Round(dPointOddsForStake[i],2);
                        if(bFound)
	                    {
		                    // Unless BypassOdds is set, both branches test dPointOddsForStake
		                    // inclusively against MinOdds and MaxOdds, after rounding every value
		                    // to two places away from zero. The branches differ only in the flag
		                    // passed to OddsRangeCommentary. For example, odds of 3.456 round to
		                    // 3.46 and fail a MaxOdds of 3.45.
		                    if(Criteria.Dogs.BetWithLiveOdds)
		                    {
			                    if(Criteria.Dogs.BypassOdds)
			                    {
				                    if(Parameters.LogDebug)
				                    {
					                    Utils.LogDebug(DebugLog,string.Format("{0} - Bypassing odds check",nRace));
				                    }
			                    }
			                    if(	!Criteria.Dogs.BypassOdds &&
				                    (Math.Round(dPointOddsForStake[i],2,MidpointRounding.AwayFromZero)<Math.Round(Criteria.Dogs.MinOdds,2,MidpointRounding.AwayFromZero) ||
				                    Math.Round(dPointOddsForStake[i],2,MidpointRounding.AwayFromZero)>Math.Round(Criteria.Dogs.MaxOdds,2,MidpointRounding.AwayFromZero)))
			                    {
				                    bFound = false;
				                    theRace.Runners[nIndex].Commentary = string.Format("{0} - {1}",sSelectionName,OddsRangeCommentary(dPointOddsForStake[i],Math.Round(Criteria.Dogs.MinOdds,2,MidpointRounding.AwayFromZero),Math.Round(Criteria.Dogs.MaxOdds,2,MidpointRounding.AwayFromZero),true));
				                    if(Parameters.LogDebug)
				                    {
					                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
				                    }
			                    }
		                    }
		                    else 
		                    {
			                    if(Criteria.Dogs.BypassOdds)
			                    {
				                    if(Parameters.LogDebug)
				                    {
					                    Utils.LogDebug(DebugLog,string.Format("{0} - Bypassing odds check",nRace));
				                    }
			                    }
			                    if(!Criteria.Dogs.BypassOdds)
			                    {
				                    if(	
					                    Math.Round(dPointOddsForStake[i],2,MidpointRounding.AwayFromZero)<Math.Round(Criteria.Dogs.MinOdds,2,MidpointRounding.AwayFromZero) ||
					                    Math.Round(dPointOddsForStake[i],2,MidpointRounding.AwayFromZero)>Math.Round(Criteria.Dogs.MaxOdds,2,MidpointRounding.AwayFromZero))
				                    {
					                    bFound = false;
					                    theRace.Runners[nIndex].Commentary = string.Format("{0} - {1}",sSelectionName,OddsRangeCommentary(dPointOddsForStake[i],Math.Round(Criteria.Dogs.MinOdds,2,MidpointRounding.AwayFromZero),Math.Round(Criteria.Dogs.MaxOdds,2,MidpointRounding.AwayFromZero),false));
					                    if(Parameters.LogDebug)
					                    {
						                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
					                    }
				                    }
			                    }
		                    }
	                    }
	                    // The odds-ratio limit is skipped when betting at live odds. GetOddsRatio
	                    // picks the check-ratio set that matches UseOdds for position i.
	                    if(bFound && Criteria.Dogs.MaxOddsRatio>0.0 && !Criteria.Dogs.BetWithLiveOdds)
	                    {
		                    dOddsRatio = GetOddsRatio(Criteria.Dogs.UseOdds,i,dCheckRatios1,dCheckRatios2,dCheckRatios3);
		                    if(dOddsRatio>Criteria.Dogs.MaxOddsRatio)
		                    {
			                    bFound = false;
			                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Odds ratio ({1:F2}) exceeded maximum ({2:F2})",sSelectionName,dOddsRatio,Criteria.Dogs.MaxOddsRatio);
			                    if(Parameters.LogDebug)
			                    {
				                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
			                    }
		                    }
	                    }
	                    // MinMatched is a money amount when MinMatchedUnits is GBP, compared after
	                    // rounding both sides to two places. Otherwise it is compared with the
	                    // runner's matched percentage.
	                    if(bFound && Criteria.Dogs.MinMatched>0.0)
	                    {
		                    if(Criteria.Dogs.MinMatchedUnits==(int)MoneyUnits.GBP)
		                    {
			                    if(Math.Round(dCheckMatchedAmounts[i],2,MidpointRounding.AwayFromZero)<Math.Round(Criteria.Dogs.MinMatched,2,MidpointRounding.AwayFromZero))
			                    {
				                    bFound = false;
				                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Insufficient money matched",sSelectionName);
				                    if(Parameters.LogDebug)
				                    {
					                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
				                    }
			                    }
		                    }
		                    else 
		                    {
			                    if(dCheckMatchedPercentages[i]<Criteria.Dogs.MinMatched)
			                    {
				                    bFound = false;
				                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Insufficient % money matched",sSelectionName);
				                    if(Parameters.LogDebug)
				                    {
					                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
				                    }
			                    }
		                    }
	                    }
	                    // The distance tests rely on ranks and are skipped for trap selection. A
	                    // threshold of zero disables that bound, and each distance is an absolute
	                    // value rounded to two places.
	                    if(Criteria.Dogs.AutoSubType!=(int)AutoSelection.DogTrap)	// not used for dog trap
                        {
                            // Distance to the favourite stays 0 for rank 1 runners. Matched
                            // ranking measures matched money or percentage; other rankings use
                            // point odds or tick counts. nRank[0] is the rank at the first ranked
                            // position. In point units, a favourite at 2.00 and this runner at
                            // 5.50 give 3.50.
                            dDistToFav = 0.0;
			                if(nRank[i]>1)
			                {
				                if(Criteria.Dogs.AutoSubType==(int)AutoSelection.Matched)	
				                {									
					                if(Criteria.Dogs.DistToFavUnits==(int)DistToUnits.Units)
					                {
						                dFav   = GetValueByRank(dCheckMatchedAmounts,nRank,nRank[i]);
						                dCom   = GetValueByRank(dCheckMatchedAmounts,nRank,nRank[0]);
						                // In each distance calculation, a negative lookup from
						                // either side makes the distance -1 before the absolute
						                // value is taken.
						                dDistToFav = (dFav<0 || dCom<0)?-1:dFav-dCom;
					                }
					                else 
					                {
						                dFav = GetValueByRank(dCheckMatchedPercentages,nRank,nRank[i]);
						                dCom = GetValueByRank(dCheckMatchedPercentages,nRank,nRank[0]);
						                dDistToFav = (dFav<0 || dCom<0)?-1:dFav-dCom;
					                }
				                }
				                else 
				                {
					                if(Criteria.Dogs.DistToFavUnits==(int)DistToUnits.Units)
					                {
						                dFav   = GetPointOddsByRank(dPointOddsForStake,nRank,nRank[i]);
						                dCom   = GetPointOddsByRank(dPointOddsForStake,nRank,nRank[0]);
						                dDistToFav = (dFav<0 || dCom<0)?-1:dFav-dCom;
					                }
					                else 
					                {
						                // Tick distances subtract the whole tick positions from
						                // GetTickOddsByRank and then convert the result to double.
						                nFav = GetTickOddsByRank(dPointOddsForStake,nRank,nRank[i]);
						                nCom = GetTickOddsByRank(dPointOddsForStake,nRank,nRank[0]);
						                dDistToFav = (nFav<0 || nCom<0)?-1:Convert.ToDouble(nFav-nCom);
					                }
				                }
				                dDistToFav = Math.Round(Math.Abs(dDistToFav),2,MidpointRounding.AwayFromZero);
			                }
			                if(	bFound &&
				                Criteria.Dogs.MinDistToFav>0.0 && 						
				                (dDistToFav<Math.Round(Criteria.Dogs.MinDistToFav,2,MidpointRounding.AwayFromZero)))
			                {
				                bFound = false;
				                theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to favourite ({1:F2}) below min distance ({2:F2})",sSelectionName,dDistToFav,Criteria.Dogs.MinDistToFav);
			                }
			                if(	bFound &&
				                Criteria.Dogs.MaxDistToFav>0.0 && 						
				                (dDistToFav>Math.Round(Criteria.Dogs.MaxDistToFav,2,MidpointRounding.AwayFromZero)))
			                {
				                bFound = false;
				                theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to favourite ({1:F2}) above max distance ({2:F2})",sSelectionName,dDistToFav,Criteria.Dogs.MaxDistToFav);
			                }
			                // Distance to the rank just above this one. A runner ranked 3 at 5.50,
			                // with rank 2 at 4.00, gives 1.50. Rank 1 runners keep 0.
			                dDistToPrev = 0.0;
			                if(nRank[i]>1)
			                {
				                if(Criteria.Dogs.AutoSubType==(int)AutoSelection.Matched)	
				                {									
					                if(Criteria.Dogs.DistToPrevUnits==(int)DistToUnits.Units)
					                {
						                dFav   = GetValueByRank(dCheckMatchedAmounts,nRank,nRank[i]);
						                dCom   = GetValueByRank(dCheckMatchedAmounts,nRank,(nRank[i]-1));
						                dDistToPrev = (dFav<0 || dCom<0)?-1:dFav-dCom;
					                }
					                else 
					                {
						                dFav = GetValueByRank(dCheckMatchedPercentages,nRank,nRank[i]);
						                dCom = GetValueByRank(dCheckMatchedPercentages,nRank,(nRank[i]-1));
						                dDistToPrev = (dFav<0 || dCom<0)?-1:dFav-dCom;
					                }
				                }
				                else 
				                {
					                if(Criteria.Dogs.DistToPrevUnits==(int)DistToUnits.Units)
					                {
						                dFav   = GetPointOddsByRank(dPointOddsForStake,nRank,nRank[i]);
						                dCom   = GetPointOddsByRank(dPointOddsForStake,nRank,(nRank[i]-1));
						                dDistToPrev = (dFav<0 || dCom<0)?-1:dFav-dCom;
					                }
					                else 
					                {
						                nFav = GetTickOddsByRank(dPointOddsForStake,nRank,nRank[i]);
						                nCom = GetTickOddsByRank(dPointOddsForStake,nRank,(nRank[i]-1));
						                dDistToPrev = (nFav<0 || nCom<0)?-1:Convert.ToDouble(nFav-nCom);
					                }
				                }
				                dDistToPrev = Math.Round(Math.Abs(dDistToPrev),2,MidpointRounding.AwayFromZero);
			                }
			                if(	bFound &&
				                Criteria.Dogs.MinDistToPrev>0.0 && 						
				                (dDistToPrev<Math.Round(Criteria.Dogs.MinDistToPrev,2,MidpointRounding.AwayFromZero)))
			                {
				                bFound = false;
				                theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to previous dog ({1:F2}) below min distance ({2:F2})",sSelectionName,dDistToPrev,Criteria.Dogs.MinDistToPrev);
			                }
			                if(	bFound &&
				                Criteria.Dogs.MaxDistToPrev>0.0 && 						
				                (dDistToPrev>Math.Round(Criteria.Dogs.MaxDistToPrev,2,MidpointRounding.AwayFromZero)))
			                {
				                bFound = false;
				                theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to previous dog ({1:F2}) above max distance ({2:F2})",sSelectionName,dDistToPrev,Criteria.Dogs.MaxDistToPrev);
			                }
			                // Distance to the rank just below, computed only below the highest
			                // rank present in nRank. Rank 2 at 4.00, with rank 3 at 5.50, gives
			                // 1.50; the runner at the highest rank keeps 0.
			                nHighestRank = GetHighestRank(nRank);
			                dDistToNext = 0.0;
			                if(nRank[i]<nHighestRank)
			                {
				                if(Criteria.Dogs.AutoSubType==(int)AutoSelection.Matched)	
				                {									
					                if(Criteria.Dogs.DistToNextUnits==(int)DistToUnits.Units)
					                {
						                dFav   = GetValueByRank(dCheckMatchedAmounts,nRank,nRank[i]);
						                dCom   = GetValueByRank(dCheckMatchedAmounts,nRank,(nRank[i]+1));
						                dDistToNext = (dFav<0 || dCom<0)?-1:dCom-dFav;
					                }
					                else 
					                {
						                dFav = GetValueByRank(dCheckMatchedPercentages,nRank,nRank[i]);
						                dCom = GetValueByRank(dCheckMatchedPercentages,nRank,(nRank[i]+1));
						                dDistToNext = (dFav<0 || dCom<0)?-1:dCom-dFav;
					                }
				                }
				                else 
				                {
					                if(Criteria.Dogs.DistToNextUnits==(int)DistToUnits.Units)
					                {
						                dFav   = GetPointOddsByRank(dPointOddsForStake,nRank,nRank[i]);
						                dCom   = GetPointOddsByRank(dPointOddsForStake,nRank,(nRank[i]+1));
						                dDistToNext = (dFav<0 || dCom<0)?-1:dCom-dFav;
					                }
					                else 
					                {
						                nFav = GetTickOddsByRank(dPointOddsForStake,nRank,nRank[i]);
						                nCom = GetTickOddsByRank(dPointOddsForStake,nRank,(nRank[i]+1));
						                dDistToNext = (nFav<0 || nCom<0)?-1:Convert.ToDouble(nCom-nFav);
					                }
				                }
				                dDistToNext = Math.Round(Math.Abs(dDistToNext),2,MidpointRounding.AwayFromZero);
			                }
			                if(	bFound &&
				                Criteria.Dogs.MinDistToNext>0.0 && 						
				                (dDistToNext<Math.Round(Criteria.Dogs.MinDistToNext,2,MidpointRounding.AwayFromZero)))
			                {
				                bFound = false;
				                theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to next dog ({1:F2}) below min distance ({2:F2})",sSelectionName,dDistToNext,Criteria.Dogs.MinDistToNext);
			                }
			                if(	bFound &&
				                Criteria.Dogs.MaxDistToNext>0.0 && 						
				                (dDistToNext>Math.Round(Criteria.Dogs.MaxDistToNext,2,MidpointRounding.AwayFromZero)))
			                {
				                bFound = false;
				                theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to next dog ({1:F2}) above max distance ({2:F2})",sSelectionName,dDistToNext,Criteria.Dogs.MaxDistToNext);
			                }
				            // Distance to the rank set in SpecificRank. A runner that holds that
				            // rank keeps 0 and skips both limits below.
				            dDistToSpecific = 0.0;
				            if(nRank[i]!=Criteria.Dogs.SpecificRank)
				            {
					            if(Criteria.Dogs.AutoSubType==(int)AutoSelection.Matched)	
					            {									
						            if(Criteria.Dogs.DistToSpecificUnits==(int)DistToUnits.Units)
						            {
							            dFav = GetValueByRank(dCheckMatchedAmounts,nRank,nRank[i]);
							            dCom = GetValueByRank(dCheckMatchedAmounts,nRank,Criteria.Dogs.SpecificRank);
							            dDistToSpecific = (dFav<0 || dCom<0)?-1:dFav-dCom;
						            }
						            else 
						            {
							            dFav = GetValueByRank(dCheckMatchedPercentages,nRank,nRank[i]);
							            dCom = GetValueByRank(dCheckMatchedPercentages,nRank,Criteria.Dogs.SpecificRank);
							            dDistToSpecific = (dFav<0 || dCom<0)?-1:dFav-dCom;
						            }
					            }
					            else 
					            {
						            if(Criteria.Dogs.DistToSpecificUnits==(int)DistToUnits.Units)
						            {
							            dFav = GetPointOddsByRank(dPointOddsForStake,nRank,nRank[i]);
							            dCom = GetPointOddsByRank(dPointOddsForStake,nRank,Criteria.Dogs.SpecificRank);
							            dDistToSpecific = (dFav<0 || dCom<0)?-1:dFav-dCom;
						            }
						            else 
						            {
							            nFav = GetTickOddsByRank(dPointOddsForStake,nRank,nRank[i]);
							            nCom = GetTickOddsByRank(dPointOddsForStake,nRank,Criteria.Dogs.SpecificRank);
							            dDistToSpecific = (nFav<0 || nCom<0)?-1:Convert.ToDouble(nFav-nCom);
						            }
					            }
					            dDistToSpecific = Math.Round(Math.Abs(dDistToSpecific),2,MidpointRounding.AwayFromZero);
				            }
				            if(	bFound &&
					            nRank[i]!=Criteria.Dogs.SpecificRank &&
					            Criteria.Dogs.MinDistToSpecific>0.0 && 						
					            (dDistToSpecific<Math.Round(Criteria.Dogs.MinDistToSpecific,2,MidpointRounding.AwayFromZero)))
				            {
					            bFound = false;
					            theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to specific ranking ({1:F2}) below min distance ({2:F2})",sSelectionName,dDistToSpecific,Criteria.Dogs.MinDistToSpecific);
				            }
				            if(	bFound &&
					            nRank[i]!=Criteria.Dogs.SpecificRank &&
					            Criteria.Dogs.MaxDistToSpecific>0.0 && 						
					            (dDistToSpecific>Math.Round(Criteria.Dogs.MaxDistToSpecific,2,MidpointRounding.AwayFromZero)))
				            {
					            bFound = false;
					            theRace.Runners[nIndex].Commentary = string.Format("{0}: Distance to specific ranking ({1:F2}) above max distance ({2:F2})",sSelectionName,dDistToSpecific,Criteria.Dogs.MaxDistToSpecific);
				            }
	                    }
	                    // Custom processing runs only for runners still selected, with the
	                    // checkbox ticked and a processor present. The processor is initialised on
	                    // first use with the criteria title and parameters. If it is still not
	                    // initialised afterwards, the runner passes on unchanged.
	                    if(	bFound &&
		                    chkDogCustomProcessing.Checked==true)
	                    {
		                    if(DogCustomProcessor!=null)
		                    {
			                    if(!DogCustomProcessor.IsInitialised())
			                    {
				                    DogCustomProcessor.Initialise(Criteria.Title,Criteria.Dogs.CustomProcParams);
			                    }
			                    if(DogCustomProcessor.IsInitialised())
			                    {
				                    // The race and the runner are flagged as custom-processed
				                    // before IsSelection decides, so the flags are set even when
				                    // the processor rejects the runner.
				                    theRace.HasBeenCustomProcessed = true;
                                    theRace.Runners[nIndex].HasBeenCustomProcessed = true;
				                    // The calculation data stores references to the ranked arrays,
				                    // not copies, together with the race-wide totals and the
				                    // runner's ranked position i.
				                    clsCalculationData = new MIVEFEN.Data.TBECalculationData();
				                    clsCalculationData.bAllowJoint			= bAllowJoint;
				                    clsCalculationData.dRankOdds            = dOdds;
				                    clsCalculationData.dOdds				= dPointOddsForStake;
				                    clsCalculationData.dLiveOdds			= dCheckLiveOdds;
				                    clsCalculationData.dBFOdds1				= dBFOdds1;
				                    clsCalculationData.dBFOdds2				= dBFOdds2;
				                    clsCalculationData.dBFOdds3				= dBFOdds3;
				                    clsCalculationData.dBFWinOdds1			= dWinOdds1;
				                    clsCalculationData.dBFWinOdds2			= dWinOdds2;
				                    clsCalculationData.dBFWinOdds3			= dWinOdds3;
				                    clsCalculationData.dBFPlaceOdds1		= dPlaceOdds1;
				                    clsCalculationData.dBFPlaceOdds2		= dPlaceOdds2;
				                    clsCalculationData.dBFPlaceOdds3		= dPlaceOdds3;
				                    clsCalculationData.dProjBSPWinOdds		= dProjBSPWinOdds;
				                    clsCalculationData.dProjBSPPlaceOdds	= dProjBSPPlaceOdds;
				                    clsCalculationData.dActualBSPWinOdds	= dActualBSPWinOdds;
				                    clsCalculationData.dActualBSPPlaceOdds	= dActualBSPPlaceOdds;
				                    clsCalculationData.dRatios1				= dCheckRatios1;
				                    clsCalculationData.dRatios2				= dCheckRatios2;
				                    clsCalculationData.dRatios3				= dCheckRatios3;
				                    clsCalculationData.dWinRatios1			= dWinRatios1;
				                    clsCalculationData.dWinRatios2			= dWinRatios2;
				                    clsCalculationData.dWinRatios3			= dWinRatios3;
				                    clsCalculationData.dPlaceRatios1		= dPlaceRatios1;
				                    clsCalculationData.dPlaceRatios2		= dPlaceRatios2;
				                    clsCalculationData.dPlaceRatios3		= dPlaceRatios3;
				                    clsCalculationData.dMatchedAmounts      = dCheckMatchedAmounts;
				                    clsCalculationData.dMatchedPercentages  = dCheckMatchedPercentages;
				                    clsCalculationData.dBFBackOdds1			= dBackOdds1;
				                    clsCalculationData.dBFBackOdds2			= dBackOdds2;
				                    clsCalculationData.dBFBackOdds3			= dBackOdds3;
				                    clsCalculationData.dBFLayOdds1			= dLayOdds1;
				                    clsCalculationData.dBFLayOdds2			= dLayOdds2;
				                    clsCalculationData.dBFLayOdds3			= dLayOdds3;
				                    clsCalculationData.dTotalMatched		= dTotalMatched;
				                    clsCalculationData.nRunnerID			= nRunnerIDs;
				                    clsCalculationData.nBFIndex				= nCheckBFIndices;
				                    clsCalculationData.nRating				= nCheckRatings;
				                    clsCalculationData.nRank				= nRank;
				                    clsCalculationData.nLastRank			= nLastRank;
				                    clsCalculationData.dSnap1Odds			= dSnap1Odds;
				                    clsCalculationData.dSnap2Odds			= dSnap2Odds;
				                    clsCalculationData.dSteamerMovement		= dSteamerMovement;
				                    clsCalculationData.dDrifterMovement		= dDrifterMovement;
				                    clsCalculationData.nRunner				= i;
				                    clsCalculationData.sSelectionName		= sSelectionName;
				                    // The result of IsSelection replaces bFound outright.
				                    bFound	= DogCustomProcessor.IsSelection(Parameters,
												                                Criteria,
												                                GlobalModule.TodaysBetfairRaces[nRace],
												                                theRace,
												                                theRace.Runners[nIndex],
												                                clsCalculationData);
				                    if(!bFound && Parameters.LogDebug)
				                    {
					                    Utils.LogDebug(DebugLog,theRace.Runners[nIndex].Commentary);
				                    }
			                    }
		                    }			
	                    }
	                    if(bFound)
	                    {
		                    // A selection already bet on a linked tab is rejected here, after
		                    // every other filter.
		                    bFound = CheckLinkedBets(theRace.MarketID,nRunnerIDs[i]);
		                    if(!bFound)
		                    {
			                    theRace.Runners[nIndex].Commentary = string.Format("{0} - a bet on this selection already exists on a linked betting tab",theRace.Runners[nIndex].Name);
			                    if(Parameters.LogDebug)
			                    {
				                    Utils.LogDebug(DebugLog,theRace.Runners[nIndex].Commentary);
			                    }
		                    }
	                    }
	                    if(bFound)
	                    {
                            // A passing runner is appended to the back or lay string according to
                            // nBetType. AddSelection receives the stop limit, the stake-split flag
                            // and the count at this rank, and takes the target string by ref.
                            if(nBetType==0)
                            {
		                        AddSelection(nRunnerIDs[i],Criteria.Dogs.StopAfterXBets,Criteria.Dogs.SplitStakeForJF,nNumAtRank,ref backSelectionIDs);
                            }
                            else if(nBetType==1)
                            {
		                        AddSelection(nRunnerIDs[i],Criteria.Dogs.StopAfterXBets,Criteria.Dogs.SplitStakeForJF,nNumAtRank,ref laySelectionIDs);
                            }
		                    // This message is written for every runner that reaches this point.
		                    theRace.Runners[nIndex].Commentary = string.Format("{0} - Passed all selection criteria",sSelectionName);
		                    if(Parameters.LogDebug)
		                    {
			                    Utils.LogDebug(DebugLog,string.Format("{0}: {1}",nRace,theRace.Runners[nIndex].Commentary));
		                    }
	                    }
                    }
                    else if(Parameters.LogDebug)
                    {
                        // The runner has no entry in theRace.Runners; the name logged is whatever
                        // sSelectionName currently holds.
                        Utils.LogDebug(DebugLog,string.Format("{0}: {1} - Failed to find runner index",nRace,sSelectionName));
                    }
                    i++;
                }
			}
    }
}
