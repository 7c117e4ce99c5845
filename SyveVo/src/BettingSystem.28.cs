/*
 * Decides whether a race passes this betting system's saved filters, turns stored pipe-delimited
 * lists of linked system titles into sorted tab indices and back, loads runners for the first
 * monitored race once, and packs the day and month check boxes into bitmasks. Filtering reads only
 * Criteria and its Dogs and Horses sections. The linking methods read and rewrite Parameters and
 * look titles up in GlobalModule.bettingSystems through FindTabNumber, so those systems must be
 * loaded before linking runs. Each index list is rebuilt from scratch on every call and its name
 * string regenerated from the live titles, so stored titles that no longer match any system drop
 * out.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using MIVEFEN.Data;
using System.Windows.Forms;
using TelteDex;

namespace SyveVo
{
    public partial class BettingSystem : DevExpress.XtraEditors.XtraUserControl
    {
        #region "Start-up/Shut down"

        /// <summary>
        /// Returns true only when all twelve check flags end up true. Flags start false except BSP
        /// and IP, which start true and are cleared only by a failing test, so a sport outside
        /// Criteria.Sport, or a country with no branch below, leaves several flags false and
        /// rejects the race. Bitmask arguments are tested as subsets: a value passes when every bit
        /// it carries is selected, so a zero value passes any such test. Race type lists are
        /// matched by looking for "|ALL|" or the value wrapped in pipes.
        /// </summary>
        private bool IsValidRace(int sport, int country, bool bspEnabled, bool ipEnabled, int courseType, int raceClass, int handicap, ulong raceType, ulong altRaceType, ulong raceDistance, ulong course1, ulong course2, ulong course3, ulong course4, ulong course5, int marketType, int numPlaces, int declaredRunners, DateTime UTCStartTime, int meetingTimeType)
        {
            DateTime UTCTimeFrom;
            DateTime UTCTimeTo;
            bool bResult = false;

            bool bCountryOK = false;
            // BSP and IP are restrictions that fail only when the system demands them and the
            // market lacks them, so they start as passed.
            bool bBSPOnlyOK = true;
            bool bIPOnlyOK = true;
            bool bMarketTypeOK = false;
            bool bRaceTypeOK = false;
            bool bRaceDistanceOK = false;
            bool bCourseTypeOK = false;
            bool bCourseOK = false;
            bool bRaceClassOK = false;
            bool bRaceTimeOK = false;
            bool bDeclaredOK = false;
            
            bool bDayNightOK = false;

            // OR-ing the race's sport into the selection leaves it unchanged only when every bit
            // of sport is already selected; with Criteria.Sport 3, sport 2 gives 3 and passes,
            // sport 4 gives 7 and fails.
            if (((sport | Criteria.Sport) == Criteria.Sport))
            {   // Is sport selected?
                // Sport 2 takes the greyhound branch; every other selected sport value is filtered
                // with the horse criteria.
                if (sport == 2)
                {    // GREYHOUNDS
                    // Dogs have no class, declared-runner or day/night filter, so these are passed
                    // up front to keep the final conjunction from failing on them.
                    bRaceClassOK = true;
                    bDeclaredOK = true;
                    bDayNightOK = true;
                    
                    if (((country | Criteria.Dogs.Country) == Criteria.Dogs.Country))
                    {   // Is country selected?
                        bCountryOK = true;
                    }
                    // With BSPOnly set, a market without BSP enabled fails; with BSPOnly off the
                    // market passes whatever bspEnabled is.
                    if ((bool)(Criteria.Dogs.BSPOnly == true) && (bool)(bspEnabled == false))
                    {   // Is market are for BSP-Only?
                        bBSPOnlyOK = false;
                    }
                    // If the market is Interactive Prices for this race and only IP is selected...
                    if ((bool)(Criteria.Dogs.IPOnly == true) && (bool)(ipEnabled == false))
                    {
                        bIPOnlyOK = false;
                    }
                    // AND with the selected mask returns marketType unchanged only when all its
                    // bits are selected; marketType 2 with MarketTypes 3 passes, with MarketTypes
                    // 1 it gives 0 and fails.
                    if ((marketType & Criteria.Dogs.MarketTypes) == marketType)
                    {
                        bMarketTypeOK = true;
                    }
                    if ((courseType & Criteria.Dogs.CourseType) == courseType)
                    {
                        bCourseTypeOK = true;
                    }
                    // Only the two country values below have dog course, race type and distance
                    // filters; any other country leaves those flags false, so the race is rejected
                    // even if its country bit was selected.
                    if (country == 1)
                    {
                        // Only course1 is consulted for dogs, and a course1 of zero passes because
                        // 0 AND anything is 0.
                        if ((course1 & Criteria.Dogs.UKCourses) == course1)
                        {  // Is the course selected?
                            bCourseOK = true;
                        }
                        // "|ALL|" in the list accepts every type; otherwise the type is matched
                        // with pipes on both sides, so type 1 matches "|1|" but not "|12|".
                        if ((bool)Criteria.Dogs.RaceType.Contains("|ALL|") ||
                            (bool)Criteria.Dogs.RaceType.Contains(string.Format("|{0}|", raceType)))
                        {  // Is the race type selected?
                            bRaceTypeOK = true;
                        }
                        if ((raceDistance & Criteria.Dogs.RaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                    }
                    else if (country == 16)
                    {
                        if ((course1 & Criteria.Dogs.AUSCourses) == course1)
                        {  // Is the course selected?
                            bCourseOK = true;
                        }

                        // An empty AUS type list is written back into the saved criteria as
                        // "|ALL|", so this check has a lasting side effect and an empty list ends
                        // up selecting every type instead of none.
                        if (string.IsNullOrEmpty(Criteria.Dogs.AUSRaceType))
                        {
                            Criteria.Dogs.AUSRaceType = "|ALL|";
                        }

                        if ((bool)Criteria.Dogs.AUSRaceType.Contains("|ALL|") ||
                            (bool)Criteria.Dogs.AUSRaceType.Contains(string.Format("|{0}|", raceType)))
                        {  // Is the race type selected?
                            bRaceTypeOK = true;
                        }
                        if ((raceDistance & Criteria.Dogs.AUSRaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                    }
                    // Check that race time given is between time from and time to..
                    if (Criteria.Dogs.RaceTimes == false)
                    {
                        bRaceTimeOK = true;
                    }
                    else
                    {
                        GetDogRaceTimeFilters(Criteria.Dogs, out UTCTimeFrom, out UTCTimeTo, true);

                        if ((UTCStartTime >= UTCTimeFrom) && (UTCStartTime <= UTCTimeTo))
                        {  // Is the race selected based on race time?
                            bRaceTimeOK = true;
                        }
                    }
                }
                else
                {   // HORSES
                    // Horses pass on time by default; only the custom race times block below can
                    // clear this flag.
                    bRaceTimeOK = true;
                    if (((country | Criteria.Horses.Country) == Criteria.Horses.Country))
                    {   // Is country selected?
                        bCountryOK = true;
                    }
                    if ((bool)(Criteria.Horses.BSPOnly == true) && (bool)(bspEnabled == false))
                    {   // Is market are for BSP-Only?
                        bBSPOnlyOK = false;
                    }
                    // If the market is Interactive Prices for this race and only IP is selected...
                    if ((bool)(Criteria.Horses.IPOnly == true) && (bool)(ipEnabled == false))
                    {
                        bIPOnlyOK = false;
                    }
                    // The market type must first be a subset of the selection; after that only the
                    // values 1 and 2 can pass, so any other value, including 0, fails here.
                    if ((marketType & Criteria.Horses.MarketTypes) == marketType)
                    {
                        if (marketType == 1)
                        {      // 'WIN RACES ONLY' - e/w bets?
                            bMarketTypeOK = true;
                        }
                        else if ((marketType == 2) && ((bool)(Criteria.Horses.EWBet == true) || (!Criteria.Horses.EWBet && numPlaces >= Criteria.Horses.MinPlaces && numPlaces <= Criteria.Horses.MaxPlaces)))
                        {    // E/W TYPE BETS?
                            bMarketTypeOK = true;
                        }
                    }

                    // Custom race times replace the AM/PM test: day/night is passed at once and
                    // the start time must fall inside the inclusive window from
                    // GetHorseRaceTimeFilters, with the outcome written to bRaceTimeOK either way.
                    if (Criteria.CustomRaceTimes)
                    {     // AM / PM?
                        bDayNightOK = true;
                        // Check that race time given is between time from and time to..
                        GetHorseRaceTimeFilters(Criteria, out UTCTimeFrom, out UTCTimeTo, true);

                        if ((UTCStartTime >= UTCTimeFrom) && (UTCStartTime <= UTCTimeTo))
                        {  // Is the race selected based on race time?
                            bRaceTimeOK = true;
                        }
                        else
                        {
                            bRaceTimeOK = false;
                        }
                    }


                    // Only these two country values apply AM/PM, declared-runner, handicap and
                    // class filters; the other horse country branches set those flags true
                    // unconditionally.
                    if ((country == 1) || (country == 2))
                    {     // United Kingdom and Irish Racing?
                        // Check that race time is between the AM/PM time..
                        if ((!Criteria.CustomRaceTimes) && Criteria.DayRaces && (meetingTimeType & 1) == 1)
                        {     // AM
                            bDayNightOK = true;
                        }
                        else if ((!Criteria.CustomRaceTimes) && Criteria.EveningRaces && (meetingTimeType & 2) == 2)
                        {    // PM
                            bDayNightOK = true;
                        }

                        // Check that declared runners are in specified range..
                        if ((declaredRunners == 0) || ((declaredRunners > 0) && (declaredRunners >= Criteria.Horses.MinDeclared) && (declaredRunners <= Criteria.Horses.MaxDeclared)))
                        {
                            bDeclaredOK = true;
                        }
                        
                        // Three exclusive race type modes: handicap flags decide by the handicap
                        // value alone (1 or 0; any other value fails); failing that,
                        // GrpGrdNonExplicit matches the list against raceType or altRaceType;
                        // otherwise only raceType is matched. A null list fails in the last two
                        // modes.
                        if (Criteria.Horses.Handicap || Criteria.Horses.NonHandicap)
                        {  // Handicap filter selected (Handicap and/or Non-Handicap)?
                            // The single & on bools evaluates both sides without short-circuiting,
                            // which gives the same result as && here.
                            if ((Criteria.Horses.Handicap & (handicap == 1)) || (Criteria.Horses.NonHandicap & (handicap == 0)))
                            {  // Is the race type selected?
                                bRaceTypeOK = true;
                            }
                        }
                        else if (Criteria.Horses.GrpGrdNonExplicit)
                        {  // Grp, Gdn or Non can be exluded from the filter only if Hcp and/or Non-Hcp is filtered...
                            if (Criteria.Horses.UKRaceType != null)
                            {
                                if ((bool)Criteria.Horses.UKRaceType.Contains("|ALL|") ||
                                    (bool)Criteria.Horses.UKRaceType.Contains(string.Format("|{0}|", raceType)) ||
                                    (bool)Criteria.Horses.UKRaceType.Contains(string.Format("|{0}|", altRaceType)))
                                {  // Is the race type selected?
                                    bRaceTypeOK = true;
                                }
                            }
                        }                        
                        else
                        {
                            if (Criteria.Horses.UKRaceType != null)
                            {
                                if ((bool)Criteria.Horses.UKRaceType.Contains("|ALL|") || (bool)Criteria.Horses.UKRaceType.Contains(string.Format("|{0}|", raceType)))
                                {  // Is the race type selected?
                                    bRaceTypeOK = true;
                                }
                            }
                        }
                        
                        // Distance and course type use the same subset test as the other masks, so
                        // an unselected distance bit rejects the race even when everything else
                        // matches.
                        if ((raceDistance & Criteria.Horses.UKRaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                        if ((courseType & Criteria.Horses.CourseType) == courseType)
                        {
                            bCourseTypeOK = true;
                        }
                        // The course mask is chosen by country; both use only course1, and a zero
                        // course1 passes.
                        if ((country == 1 && ((course1 & Criteria.Horses.UKCourses) == course1)) ||
                            (country == 2 && ((course1 & Criteria.Horses.IRECourses) == course1)))
                        {  // Is the course type selected?
                            bCourseOK = true;
                        }
                        // Race class is checked only for country 1, through IsValidClass; country
                        // 2 passes unconditionally.
                        if (country == 2 || (country == 1 && IsValidClass(raceClass)))
                        {  // Is the race class selected?
                            bRaceClassOK = true;
                        }
                    }
                    else if (country == 4)
                    {   // American Racing?
                        // This branch has no course type, class, declared-runner or day/night
                        // filter, so these are set true and the outcome depends on race type,
                        // distance and course.
                        bCourseTypeOK = true;
                        bRaceClassOK = true;
                        bDeclaredOK = true;
                        bDayNightOK = true;

                        if (Criteria.Horses.USARaceType != null)
                        {
                            if ((bool)Criteria.Horses.USARaceType.Contains("|ALL|") || (bool)Criteria.Horses.USARaceType.Contains(string.Format("|{0}|", raceType)))
                            {  // Is the race type selected?
                                bRaceTypeOK = true;
                            }
                        }
                        if ((raceDistance & Criteria.Horses.USARaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                        // && binds tighter than ||, so each course word is tested on its own and
                        // one non-zero word inside its mask is enough; all four words zero fails,
                        // unlike the single-word subset tests. With course1 0 and course2 8, the
                        // race passes when USACourses2 has bit 8 set.
                        if ((course1 > 0) && ((course1 & Criteria.Horses.USACourses1) == course1) ||
                            (course2 > 0) && ((course2 & Criteria.Horses.USACourses2) == course2) ||
                            (course3 > 0) && ((course3 & Criteria.Horses.USACourses3) == course3) ||
                            (course4 > 0) && ((course4 & Criteria.Horses.USACourses4) == course4))
                        {  // Is the course type selected?
                            bCourseOK = true;
                        }
                    }
                    else if (country == 8)
                    {   // South African Racing?
                        bCourseTypeOK = true;
                        bRaceClassOK = true;
                        bDeclaredOK = true;
                        bDayNightOK = true;
                        if (Criteria.Horses.RSARaceType != null)
                        {
                            if ((bool)Criteria.Horses.RSARaceType.Contains("|ALL|") || (bool)Criteria.Horses.RSARaceType.Contains(string.Format("|{0}|", raceType)))
                            {  // Is the race type selected?
                                bRaceTypeOK = true;
                            }
                        }
                        if ((raceDistance & Criteria.Horses.RSARaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                        // Single-word course check, so a zero course1 passes here, unlike the
                        // multi-word branches.
                        if ((course1 & Criteria.Horses.RSACourses) == course1)
                        {  // Is the course type selected?
                            bCourseOK = true;
                        }
                    }
                    else if (country == 16)
                    {   // Australian Racing?
                        bCourseTypeOK = true;
                        bRaceClassOK = true;
                        bDeclaredOK = true;
                        bDayNightOK = true;

                        if (Criteria.Horses.AUSRaceType != null)
                        {
                            if ((bool)Criteria.Horses.AUSRaceType.Contains("|ALL|") || (bool)Criteria.Horses.AUSRaceType.Contains(string.Format("|{0}|", raceType)))
                            {  // Is the race type selected?
                                bRaceTypeOK = true;
                            }
                        }
                        if ((raceDistance & Criteria.Horses.AUSRaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                        // Same per-word rule as the American branch, extended to five words.
                        if ((course1 > 0) && ((course1 & Criteria.Horses.AUSCourses1) == course1) ||
                            (course2 > 0) && ((course2 & Criteria.Horses.AUSCourses2) == course2) ||
                            (course3 > 0) && ((course3 & Criteria.Horses.AUSCourses3) == course3) ||
                            (course4 > 0) && ((course4 & Criteria.Horses.AUSCourses4) == course4) ||
                            (course5 > 0) && ((course5 & Criteria.Horses.AUSCourses5) == course5))
                        {  // Is the course type selected?
                            bCourseOK = true;
                        }
                    }
                    else if (country == 32)
                    {   // New Zealand Racing?
                        bCourseTypeOK = true;
                        bRaceClassOK = true;
                        bDeclaredOK = true;
                        bDayNightOK = true;

                        if (Criteria.Horses.AUSRaceType != null)
                        {
                            if ((bool)Criteria.Horses.AUSRaceType.Contains("|ALL|") || (bool)Criteria.Horses.AUSRaceType.Contains(string.Format("|{0}|", raceType)))
                            {  // Is the race type selected?
                                bRaceTypeOK = true;
                            }
                        }
                        if ((raceDistance & Criteria.Horses.AUSRaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                        // As with the other multi-word masks, each course word only counts when
                        // its value is non-zero. New Zealand also reuses the AUS race type and distance
                        // filters.
                        if ((course1 > 0) && ((course1 & Criteria.Horses.NZCourses) == course1) || (course2 > 0) && ((course2 & Criteria.Horses.NZCourses2) == course2))
                        {  // Is the course type selected?
                            bCourseOK = true;
                        }
                    }
                    else if (country == 64)
                    {   // UAE Racing?
                        bCourseTypeOK = true;
                        bRaceClassOK = true;
                        bDeclaredOK = true;
                        bDayNightOK = true;

                        if (Criteria.Horses.UAERaceType != null)
                        {
                            if ((bool)Criteria.Horses.UAERaceType.Contains("|ALL|") || (bool)Criteria.Horses.UAERaceType.Contains(string.Format("|{0}|", raceType)))
                            {  // Is the race type selected?
                                bRaceTypeOK = true;
                            }
                        }
                        if ((raceDistance & Criteria.Horses.UAERaceDistance) == raceDistance)
                        {  // Is the race distance selected?
                            bRaceDistanceOK = true;
                        }
                        if ((course1 & Criteria.Horses.UAECourses) == course1)
                        {  // Is the course type selected?
                            bCourseOK = true;
                        }
                    }
                    else
                    {
                        // Any other horse country rejects the race; these flags are already false
                        // from initialisation, so the assignments only restate that.
                        bRaceTypeOK = false;
                        bRaceDistanceOK = false;
                        bCourseTypeOK = false;
                        bCourseOK = false;
                        bRaceClassOK = false;
                        bDeclaredOK = false;
                        bDayNightOK = false;
                    }
                }
            }
            // All twelve flags must hold; a UK horse race that matches everything else still fails
            // if its meeting time bits match neither the selected day nor evening races.
            if (bCountryOK && bBSPOnlyOK && bIPOnlyOK && bMarketTypeOK && bRaceTypeOK && bRaceDistanceOK &&
                bCourseTypeOK && bCourseOK && bRaceClassOK && bRaceTimeOK && bDeclaredOK && bDayNightOK)
                bResult = true;

            return bResult;
        }

        /// <summary>
        /// Rebuilds Parameters.LinkedSystems from the pipe-delimited Parameters.LinkedSystemNames,
        /// then rewrites the names from the resolved indices, so the two stay in step. The list is
        /// never left null by this method: it is created if missing and cleared on every call.
        /// </summary>
        public void LinkLimits()
        {
            int i;
            string[] names;

            // A lone "|" encodes an empty list, so it is normalised to empty along with null.
            if (Parameters.LinkedSystemNames == null || Parameters.LinkedSystemNames == "|")
            {
                Parameters.LinkedSystemNames = string.Empty;
            }

            if (Parameters.LinkedSystemNames != string.Empty)
            {
                // The string is expected in the form "|A|B|": the first and last characters are
                // cut off before splitting, so "|A|B|" yields A and B.
                names = Parameters.LinkedSystemNames.Trim().Substring(1, Parameters.LinkedSystemNames.Length - 2).Split('|');

                if (Parameters.LinkedSystems == null)
                    Parameters.LinkedSystems = new List<int>();

                Parameters.LinkedSystems.Clear();
                for (i = 0; i < names.Length; i++)
                {
                    // Names with no matching system title come back as -1 and are dropped.
                    int d = FindTabNumber(names[i]);
                    if (d >= 0)
                    {
                        Parameters.LinkedSystems.Add(d);
                    }
                }
                // Sorting puts the indices in tab order, so the rebuilt string follows tab order
                // rather than stored order; "|Beta|Alpha|" with Alpha at tab 0 and Beta at tab 3
                // becomes [0, 3] and "|Alpha|Beta|".
                Parameters.LinkedSystems.Sort();

                if (Parameters.LinkedSystems != null && Parameters.LinkedSystems.Count > 0)
                {
                    Parameters.LinkedSystemNames = string.Empty;
                    for (i = 0; i < Parameters.LinkedSystems.Count; i++)
                    {
                        // Titles are read back from the live systems, so the stored names always
                        // match the current titles of the resolved tabs.
                        Parameters.LinkedSystemNames += string.Format("|{0}", GlobalModule.bettingSystems[Parameters.LinkedSystems[i]].Criteria.Title);
                    }
                    Parameters.LinkedSystemNames += "|";
                }
                else
                {
                    // When no name resolves, both the string and the list are emptied.
                    Parameters.LinkedSystemNames = string.Empty;
                    Parameters.LinkedSystems.Clear();
                }
            }
            else
            {
                if (Parameters.LinkedSystems == null)
                    Parameters.LinkedSystems = new List<int>();

                Parameters.LinkedSystems.Clear();
            }
        }

        /// <summary>
        /// Same name-to-index resolution as LinkLimits, for LinkedBetNames and LinkedBets, but it
        /// runs only while bet or race linking is switched on and leaves LinkedBets null rather
        /// than empty whenever nothing is linked. fromUI decides whether the on/off state is read
        /// from this control's check boxes or from the saved LinkBets and LinkRaces flags.
        /// </summary>
        public void LinkBetSystems(bool fromUI = false)
        {
            int i;
            string[] names;

            if (fromUI)
            {
                // With both linking options off, the stored names are discarded, not just ignored,
                // so turning linking back on starts from an empty list.
                if (this.chkLinkedBets.Checked == false && this.chkLinkedRaces.Checked == false)
                {
                    Parameters.LinkedBetNames = string.Empty;
                    Parameters.LinkedBets = null;
                    return;
                }
            }
            else
            {
                if (Parameters.LinkBets == false && Parameters.LinkRaces == false)
                {
                    Parameters.LinkedBetNames = string.Empty;
                    Parameters.LinkedBets = null;
                    return;
                }
            }

            if (Parameters.LinkedBetNames == null || Parameters.LinkedBetNames == "|")
            {
                Parameters.LinkedBetNames = string.Empty;
            }

            if (Parameters.LinkedBetNames != string.Empty)
            {
                names = Parameters.LinkedBetNames.Trim().Substring(1, Parameters.LinkedBetNames.Length - 2).Split('|');

                if (Parameters.LinkedBets == null)
                {
                    Parameters.LinkedBets = new List<int>();
                }
                else
                {
                    Parameters.LinkedBets.Clear();
                }

                for (i = 0; i < names.Length; i++)
                {
                    int d = FindTabNumber(names[i]);
                    if (d >= 0)
                    {
                        Parameters.LinkedBets.Add(d);
                    }
                }
                if ((Parameters.LinkedBets != null) && (Parameters.LinkedBets.Count > 0))
                {
                    Parameters.LinkedBets.Sort();
                }
                if (Parameters.LinkedBets != null && Parameters.LinkedBets.Count > 0)
                {
                    Parameters.LinkedBetNames = string.Empty;
                    for (i = 0; i < Parameters.LinkedBets.Count; i++)
                    {
                        Parameters.LinkedBetNames += string.Format("|{0}", GlobalModule.bettingSystems[Parameters.LinkedBets[i]].Criteria.Title);
                    }
                    Parameters.LinkedBetNames += "|";
                }
                else
                {
                    // A non-empty name string that resolves to no tab is wiped here, so later
                    // calls see nothing linked.
                    Parameters.LinkedBetNames = string.Empty;
                    Parameters.LinkedBets = null;
                }
            }
            else
            {
                Parameters.LinkedBets = null;
            }
        }


        /// <summary>
        /// Builds Parameters.LinkedTabsForStaking from the same LinkedBetNames string used for
        /// linked bets, adds this tab's number to the group, then writes the matching titles into
        /// LinkedTabsForStakingNames.
        /// </summary>
        public void LinkTabsForStaking(int tabNumber, string tabName)
        {
            int i;
            string[] names;

            if (Parameters.LinkedBetNames == null || Parameters.LinkedBetNames == "|")
            {
                Parameters.LinkedBetNames = string.Empty;
            }

            if (Parameters.LinkedBetNames != string.Empty)
            {
                names = Parameters.LinkedBetNames.Trim().Substring(1, Parameters.LinkedBetNames.Length - 2).Split('|');

                if (Parameters.LinkedTabsForStaking == null)
                {
                    Parameters.LinkedTabsForStaking = new List<int>();
                }

                Parameters.LinkedTabsForStaking.Clear();

                for (i = 0; i < names.Length; i++)
                {
                    int d = FindTabNumber(names[i]);
                    if (d >= 0)
                    {
                        Parameters.LinkedTabsForStaking.Add(d);
                    }
                }

                // The caller's tab joins the group only when some linked tab was found; linked
                // tabs [4, 1] with tabNumber 2 become [1, 2, 4] after sorting.
                if (Parameters.LinkedTabsForStaking.Count > 0)
                {
                    Parameters.LinkedTabsForStaking.Add(tabNumber);
                    Parameters.LinkedTabsForStaking.Sort();
                }

                // If no name resolved, the loop adds nothing and the names string ends as a single
                // "|".
                Parameters.LinkedTabsForStakingNames = string.Empty;
                for (i = 0; i < Parameters.LinkedTabsForStaking.Count; i++)
                {
                    Parameters.LinkedTabsForStakingNames += string.Format("|{0}", GlobalModule.bettingSystems[Parameters.LinkedTabsForStaking[i]].Criteria.Title);
                }
                Parameters.LinkedTabsForStakingNames += "|";
            }
            else
            {
                Parameters.LinkedTabsForStakingNames = string.Empty;
                Parameters.LinkedTabsForStaking = null;
            }
        }

        /// <summary>
        /// Linear search over the first GlobalModule.NumSystems systems by exact, case-sensitive
        /// title comparison; the loop stops at the first hit, so duplicate titles resolve to the
        /// lowest index, and -1 means no match.
        /// </summary>
        int FindTabNumber(string sTabName)
        {
            int TabNumber = -1;

            for (int i = 0; TabNumber == -1 && i < GlobalModule.NumSystems; i++)
            {
                if (GlobalModule.bettingSystems[i].Criteria.Title == sTabName)
                {
                    TabNumber = i;
                }
            }

            return TabNumber;
        }

        /// <summary>
        /// Acts once per set LoadFirstRace flag: the flag is cleared only after runners were
        /// actually copied, so if today's races, this system's races or the matching race's runners
        /// are not yet available, a later call tries again.
        /// </summary>
        public void LoadFirstRace()
        {
            bool bAutoSelectRunners = false;
            if (Parameters.LoadFirstRace)
            {
                if (GlobalModule.TodaysBetfairRaces != null)
                {
                    if (GlobalModule.TodaysBetfairRaces.Count > 0)
                    {
                        if (Races != null && Races.Count > 0)
                        {
                            // The first monitored race is located in today's list by ID; a
                            // negative result means it is not there and nothing is loaded.
                            int iTodaysRaceNumber = GetTodaysRaceByID(Races[0].ID);

                            if (iTodaysRaceNumber >= 0 && GlobalModule.TodaysBetfairRaces[iTodaysRaceNumber].Runners != null)
                            {
                                // The race's runners are replaced with a fresh list before
                                // copying, so earlier runners are dropped rather than merged.
                                Races[0].Runners = new List<MonitoredRunners>();

                                // Auto-selection applies only when the selection type for the
                                // race's sport is 0 and AutoSelectRunners is on; sport values
                                // other than 1 and 2 never auto-select.
                                if ((Races[0].Sport == 1 && Criteria.Horses.SelectionType == 0) || (Races[0].Sport == 2 && Criteria.Dogs.SelectionType == 0))
                                {
                                    if (Criteria.AutoSelectRunners)
                                    {
                                        bAutoSelectRunners = true;
                                    }
                                }
                                CopyRunners(Races[0], GlobalModule.TodaysBetfairRaces[iTodaysRaceNumber].Runners, Races[0].Runners, bAutoSelectRunners);
                                ReloadFirstRace();
                                Parameters.LoadFirstRace = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Packs the seven day check boxes into a mask, Sunday 1 through Saturday 64, doubling each
        /// day; Monday and Friday give 2 + 32 = 34.
        /// </summary>
        int GetRaceDays()
        {
            int iResult = 0;
            if (this.chkSunday.Checked)
                iResult = 1;
            if (this.chkMonday.Checked)
                iResult = iResult + 2;
            if (this.chkTuesday.Checked)
                iResult = iResult + 4;
            if (this.chkWednesday.Checked)
                iResult = iResult + 8;
            if (this.chkThursday.Checked)
                iResult = iResult + 16;
            if (this.chkFriday.Checked)
                iResult = iResult + 32;
            if (this.chkSaturday.Checked)
                iResult = iResult + 64;
            // No day ticked is stored as 127, all seven bits, so an empty selection means every
            // day rather than none.
            if (iResult == 0)
                iResult = 127;

            return iResult;
        }

        /// <summary>
        /// Inverse of GetRaceDays: each box is ticked when its bit is set in Criteria.RaceDays, so
        /// a stored 127 ticks all seven.
        /// </summary>
        void SetRaceDays()
        {
            this.chkSunday.Checked = Convert.ToBoolean((Criteria.RaceDays & 1) == 1);
            this.chkMonday.Checked = Convert.ToBoolean((Criteria.RaceDays & 2) == 2);
            this.chkTuesday.Checked = Convert.ToBoolean((Criteria.RaceDays & 4) == 4);
            this.chkWednesday.Checked = Convert.ToBoolean((Criteria.RaceDays & 8) == 8);
            this.chkThursday.Checked = Convert.ToBoolean((Criteria.RaceDays & 16) == 16);
            this.chkFriday.Checked = Convert.ToBoolean((Criteria.RaceDays & 32) == 32);
            this.chkSaturday.Checked = Convert.ToBoolean((Criteria.RaceDays & 64) == 64);
        }

        /// <summary>
        /// Same scheme for months, January 1 through December 2048; March and December give 4 +
        /// 2048 = 2052.
        /// </summary>
        int GetRaceMonths()
        {
            int iResult = 0;
            if (this.chkJan.Checked)
                iResult = 1;
            if (this.chkFeb.Checked)
                iResult = iResult + 2;
            if (this.chkMar.Checked)
                iResult = iResult + 4;
            if (this.chkApr.Checked)
                iResult = iResult + 8;
            if (this.chkMay.Checked)
                iResult = iResult + 16;
            if (this.chkJun.Checked)
                iResult = iResult + 32;
            if (this.chkJul.Checked)
                iResult = iResult + 64;
            if (this.chkAug.Checked)
                iResult = iResult + 128;
            if (this.chkSep.Checked)
                iResult = iResult + 256;
            if (this.chkOct.Checked)
                iResult = iResult + 512;
            if (this.chkNov.Checked)
                iResult = iResult + 1024;
            if (this.chkDec.Checked)
                iResult = iResult + 2048;
            // No month ticked becomes 4095, all twelve bits, meaning every month.
            if (iResult == 0)
                iResult = 4095;

            return iResult;
        }

        /// <summary>
        /// Inverse of GetRaceMonths, ticking each month whose bit is set in Criteria.RaceMonths, so
        /// a stored 4095 ticks all twelve.
        /// </summary>
        void SetRaceMonths()
        {
            this.chkJan.Checked = Convert.ToBoolean((Criteria.RaceMonths & 1) == 1);
            this.chkFeb.Checked = Convert.ToBoolean((Criteria.RaceMonths & 2) == 2);
            this.chkMar.Checked = Convert.ToBoolean((Criteria.RaceMonths & 4) == 4);
            this.chkApr.Checked = Convert.ToBoolean((Criteria.RaceMonths & 8) == 8);
            this.chkMay.Checked = Convert.ToBoolean((Criteria.RaceMonths & 16) == 16);
            this.chkJun.Checked = Convert.ToBoolean((Criteria.RaceMonths & 32) == 32);
            this.chkJul.Checked = Convert.ToBoolean((Criteria.RaceMonths & 64) == 64);
            this.chkAug.Checked = Convert.ToBoolean((Criteria.RaceMonths & 128) == 128);
            this.chkSep.Checked = Convert.ToBoolean((Criteria.RaceMonths & 256) == 256);
            this.chkOct.Checked = Convert.ToBoolean((Criteria.RaceMonths & 512) == 512);
            this.chkNov.Checked = Convert.ToBoolean((Criteria.RaceMonths & 1024) == 1024);
            this.chkDec.Checked = Convert.ToBoolean((Criteria.RaceMonths & 2048) == 2048);
        }


        #endregion "Start-up/Shut down"

    }
}
