/*
 * Checks each post-select filter plugin and the LayTrader custom selector against races built in
 * memory. Each test loads a plugin by name through PluginHost.Load and initialises it for "Tab1",
 * either with the plugin's own Config() or with a settings string passed through Encode. It then
 * builds a Race from a sport and back prices; runners are numbered 101, 102 and so on, in the
 * order the prices are given. Filter, or Select for the selector, returns three strings: the back
 * list, the lay list and a message. A failed precondition empties both lists and fills the
 * message. Race fields are changed between calls in a test, so the asserts depend on running in
 * order.
 */
using System.Collections;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using Xunit;
using static PluginTests.PluginHost;

namespace PluginTests
{
    /// <summary>The post-select filters and the custom selector: the host hands them its back and lay selections for a race.</summary>
    public class PostSelectTests
    {
        /// <summary>
        /// A bitwise OR of the two sport flags, so a plugin loaded with this value is set up for
        /// both horses and greyhounds.
        /// </summary>
        const int Both = SportTypes.HORSES | SportTypes.GREYHOUNDS;

        /// <summary>
        /// Loads the named plugin as a post-select filter. The sport defaults to both flags, and
        /// tests that need one sport pass it in.
        /// </summary>
        static IPostSelectPluginInterface Filter(string dll, int sport = Both) => Load<IPostSelectPluginInterface>(dll, PluginType.PostSelectFilter, sport);

        [Fact]
        public void AddFav_appends_the_joint_favourites_to_a_list_that_lacks_one()
        {
            var plugin = Filter("AddFav");
            Assert.True(plugin.Initialise("Tab1", plugin.Config()));
            var race = new Race(SportTypes.HORSES, 3.0, 2.0, 5.0, 2.0);
            // With prices 3, 2, 5, 2, runners 102 and 104 are joint favourites at 2.0. The back
            // list lacks both, so they are appended. The lay list already holds 102_1, so it is
            // left unchanged.
            Assert.Equal(new[] { "101_1|103_1|102_1|104_1", "102_1", "" }, race.Filter(plugin, "101_1|103_1", "102_1"));
            // Empty selections stay empty, and no message is produced.
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "", ""));
            race.Global.Sport = 4;
            Assert.Equal(new[] { "", "", "PLUGIN: Invalid pre-conditions : Race type must be horse or dogs" }, race.Filter(plugin, "101_1", "102_1"));
        }

        [Fact]
        public void AddRanked_appends_the_runners_of_the_ticked_ranks()
        {
            var plugin = Filter("AddRanked");
            // The settings "1|4" are rejected by Initialise, while the single value 5 is accepted.
            Assert.False(plugin.Initialise("Tab1", Encode("1|4")));
            // 5 is binary 101, which sets the first and third bits.
            Assert.True(plugin.Initialise("Tab1", Encode("5")));   // ranks 1 and 3
            var race = new Race(SportTypes.GREYHOUNDS, 3.0, 2.0, 5.0, 4.0);
            // The greyhound prices 3, 2, 5, 4 rank 102 first, 101 second and 104 third. Ranks 1
            // and 3 add 102 and 104 to each list where they are missing.
            Assert.Equal(new[] { "101_1|102_1|104_1", "104_1|102_1", "" }, race.Filter(plugin, "101_1", "104_1"));
        }

        [Fact]
        public void CondNumSelections_keeps_as_many_selections_as_the_field_size_band_allows()
        {
            var plugin = Filter("CondNumSelections");
            // The settings read as min|max|count triples over field size: 1-6 keeps 2, 7-14 keeps
            // 3, 15-20 keeps 4 and 21-50 keeps 5. The eight prices make an eight-runner field, so
            // three selections are kept.
            Assert.True(plugin.Initialise("Tab1", Encode("1|6|2|7|14|3|15|20|4|21|50|5")));
            var race = new Race(SportTypes.HORSES, 2, 3, 4, 5, 6, 7, 8, 9);
            Assert.Equal(new[] { "101|102|103", "", "" }, race.Filter(plugin, "101|102|103|104|105", ""));
            race.Global.NumberOfRunners = 5;
            // Five runners fall in the 1-6 band, so the back list is cut to two. The single lay
            // selection is within the limit.
            Assert.Equal(new[] { "101|102", "103", "" }, race.Filter(plugin, "101|102|103", "103"));
            race.Global.NumberOfRunners = 60;
            // Sixty runners match no band, so both lists are emptied without a message.
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "101|102", "103"));
        }

        [Fact]
        public void DutchToTargetROI_widens_the_dutch_from_the_outsiders_while_the_ROI_holds()
        {
            var plugin = Filter("DutchToTargetROI");
            Assert.True(plugin.Initialise("Tab1", Encode("100|0|1000|0|True|True")));
            // Runner 102 at 2.0 is the favourite, and the dutch builds up from the longest prices.
            var race = new Race(SportTypes.HORSES, 6.0, 2.0, 10.0, 4.0, 8.0);
            // {8,10} 344%, {6,8,10} 155%, {4,6,8,10} 56% is below the minimum; the favourite is ignored.
            Assert.Equal(new[] { "101|105|103", "", "" }, race.Filter(plugin, "101|102", "104"));
            // Top to bottom from the favourite, which has no back price: no ROI, so nothing is backed.
            Assert.True(plugin.Initialise("Tab1", Encode("100|0|1000|1|True|False")));
            race.Global.Runners[1].Back1Price = 0;
            // Runners[1] is 102, the favourite, so zeroing its back price leaves the top-down
            // search no ROI to reach.
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "101|102", ""));
            // Changing the bet type away from back makes the plugin refuse the race.
            race.Parameters.BetType = 1;
            Assert.Equal(new[] { "", "", "PLUGIN: DutchToTargetROI - Bet Type must be BACK" }, race.Filter(plugin, "101", ""));
        }

        [Fact]
        public void IncludesFav_drops_a_list_without_the_favourite()
        {
            var plugin = Filter("IncludesFav");
            Assert.True(plugin.Initialise("Tab1", plugin.Config()));
            var race = new Race(SportTypes.GREYHOUNDS, 3.0, 2.0, 5.0);
            // Runner 102 at 2.0 is the favourite. The back list 101|103 lacks it and is dropped,
            // while the lay list containing 102_1 is kept.
            Assert.Equal(new[] { "", "103_1|102_1", "" }, race.Filter(plugin, "101|103", "103_1|102_1"));
            race.Global.Sport = 4;
            Assert.Equal(new[] { "", "", "PLUGIN: Invalid pre-conditions : Race type must be horse or dogs" }, race.Filter(plugin, "102", ""));
        }

        [Fact]
        public void LargestMover_keeps_the_selections_with_the_largest_steamer_movement()
        {
            var plugin = Filter("LargestMover");
            Assert.True(plugin.Initialise("Tab1", Encode("2|False|False")));
            var race = new Race(SportTypes.HORSES, 2, 3, 4, 5);
            double[] moves = { 5, -20, 10, 1 };
            // Runners[i] is runner 101 + i, so 102 has the largest movement in size (20), then 103
            // (10).
            for (int i = 0; i < 4; i++) race.System.Runners[i].SteamerMovement = moves[i];
            // Keeping two selections leaves 102 and 103, ranked by size of movement with the sign
            // ignored.
            Assert.Equal(new[] { "102|103", "", "" }, race.Filter(plugin, "101|102|103|104", ""));
            // Turning Single Pass off breaks a precondition, so nothing is returned.
            race.Criteria.Horses.SinglePass = false;
            Assert.Equal(new[] { "", "", "PLUGIN: Invalid pre-conditions - Check \"Single Pass\" and \"Bet on Joint Favs\" settings" }, race.Filter(plugin, "101", ""));
        }

        [Fact]
        public void MinBookValue_keeps_the_selections_only_when_the_ranked_book_reaches_the_minimum()
        {
            var plugin = Filter("MinBookValue");
            Assert.True(plugin.Initialise("Tab1", Encode("1|3|90")));
            // Book values here are 100 divided by price. The ranked prices 2, 4, 5 give 50 + 25 +
            // 20 = 95, which reaches the minimum of 90.
            var race = new Race(SportTypes.HORSES, 5.0, 2.0, 10.0, 4.0);   // ranks 1-3: 50 + 25 + 20
            Assert.Equal(new[] { "101|102", "103", "" }, race.Filter(plugin, "101|102", "103"));
            Assert.True(plugin.Initialise("Tab1", Encode("1|3|150")));
            // The same 95 falls short of a minimum of 150, so both lists are emptied and the
            // message shows the two values.
            Assert.Equal(new[] { "", "", "PLUGIN: MinBookValue - Book value (95.00) is less than minimum (150.00)" }, race.Filter(plugin, "101|102", ""));
            race.Global.Runners[3].Back1Price = 0;   // no price offered: left out, ranks 1-3 are 50 + 20 + 10
            Assert.Equal(new[] { "", "", "PLUGIN: MinBookValue - Book value (80.00) is less than minimum (150.00)" }, race.Filter(plugin, "101|102", ""));
        }

        [Fact]
        public void UpToMaxBookValue_keeps_the_leading_selections_while_the_book_stays_under_the_maximum()
        {
            var plugin = Filter("UpToMaxBookValue");
            Assert.True(plugin.Initialise("Tab1", Encode("80")));
            // Prices 2, 4, 5, 10 give books of 50, 25, 20 and 10. The cumulative totals are 50, 75
            // and 95, so the third runner would pass 80.
            var race = new Race(SportTypes.HORSES, 2.0, 4.0, 5.0, 10.0);   // 50, 75, 95
            Assert.Equal(new[] { "101|102", "", "" }, race.Filter(plugin, "101|102|103|104", ""));
            Assert.True(plugin.Initialise("Tab1", Encode("40")));
            // The favourite's book of 50 is already over 40, so the ranked list yields nothing.
            Assert.Equal(new[] { "", "", "PLUGIN: UpToMaxBookValue - Book value of 1st fav (50.00) greater than specified maximum (40.00)" }, race.Filter(plugin, "101|102", ""));
            Assert.Equal(new[] { "103_1|104_1", "", "" }, race.Filter(plugin, "103_1|104_1", ""));   // their own books: 20 + 10
        }

        [Fact]
        public void UpToMaxDutchROI_dutches_the_favourites_while_the_ROI_is_in_range()
        {
            var plugin = Filter("UpToMaxDutchROI");
            Assert.True(plugin.Initialise("Tab1", Encode("5|50|True")));
            // The ROI of a dutch is 1 / (sum of 1/price) − 1. For {2, 4} the sum is 0.5 + 0.25 =
            // 0.75, giving 1.333, which is 33%.
            var race = new Race(SportTypes.HORSES, 4.0, 2.0, 6.0, 8.0, 10.0);
            // {2} 100% is above the maximum, {2,4} 33%, {2,4,6} 9%, {2,4,6,8} -4% ends the search.
            Assert.Equal(new[] { "102|101|103", "", "" }, race.Filter(plugin, "101", "104"));
            Assert.True(plugin.Initialise("Tab1", Encode("5|0|True")));
            // A maximum ROI of zero is rejected when filtering, even though Initialise accepted
            // it.
            Assert.Equal(new[] { "", "", "PLUGIN: UpToMaxDutchROI - MaxROI needs to be higher than zero" }, race.Filter(plugin, "101", ""));
        }

        [Fact]
        public void MaxBookValue_drops_the_selections_when_the_ranked_book_exceeds_the_maximum()
        {
            var plugin = Filter("MaxBookValue");
            Assert.True(plugin.Initialise("Tab1", Encode("1|2|80")));
            // Prices 2, 4, 5 give books of 50, 25 and 20. Ranks 1-2 total 75, which is within 80.
            var race = new Race(SportTypes.GREYHOUNDS, 2.0, 4.0, 5.0);   // ranks 1-2: 50 + 25
            Assert.Equal(new[] { "103", "101", "" }, race.Filter(plugin, "103", "101"));
            Assert.True(plugin.Initialise("Tab1", Encode("1|2|70")));
            // The same 75 exceeds 70, so the selections are dropped with the message.
            Assert.Equal(new[] { "", "", "PLUGIN: MaxBookValue - Book value (75.00) exceeds maximum (70.00)" }, race.Filter(plugin, "103", ""));
        }

        [Fact]
        public void LayTrader_lays_the_runner_that_drifted_most_since_the_tabs_snapshot()
        {
            var plugin = Load<ICustomSelectPluginInterface>("LayTrader", PluginType.CustomSelector, SportTypes.HORSES);
            Assert.True(plugin.Initialise("Tab1", ""));
            var race = new Race(SportTypes.HORSES, 4.48, 4.58, 4.98, 5.98);   // lay 4.5, 4.6, 5.0, 6.0 now
            double[] snapLay = { 3.0, 4.0, 2.0, 4.5 };
            // A second race supplies the snapshot's market info, with all back prices at 2. Its
            // lay prices are then overwritten to show what was offered when the snapshot was
            // taken.
            var snap = new Race(SportTypes.HORSES, 2, 2, 2, 2).Global.MarketInfo;
            for (int i = 0; i < 4; i++) snap.Runners[i].Lay1Price = snapLay[i];
            // The snapshot is stored in a SortedList under key 1.
            race.Global.Snapshot1 = new SortedList { { 1, snap } };
            // The LayTrader precondition needs all runners ticked, as the message in the later
            // assert spells out.
            race.Criteria.Horses.AllRunners = true;
            // 103 was below 3.0 at the snapshot and 104 is above 5.0 now; 101 drifted 1.5, 102 0.6.
            Assert.Equal(new[] { "", "101", "" }, race.Select(plugin, "104", "101|102|103|104"));
            // Switching to greyhounds fails the horse-racing precondition.
            race.Global.Sport = SportTypes.GREYHOUNDS;
            Assert.Equal(new[] { "", "", "PLUGIN: LayTrader - Invalid pre-conditions - Horse racing required and all runners must be ticked" }, race.Select(plugin, "", "101|102"));
        }

        [Fact]
        public void NoNonRunners_drops_the_selections_of_a_race_with_fewer_runners_than_declared()
        {
            var plugin = Filter("NoNonRunners", SportTypes.HORSES);
            Assert.True(plugin.Initialise("Tab1", plugin.Config()));
            var race = new Race(SportTypes.HORSES, 2, 3, 4, 5);
            // With no non-runner, both lists pass through unchanged.
            Assert.Equal(new[] { "101", "102", "" }, race.Filter(plugin, "101", "102"));
            race.Global.Runners[3].NonRunner = true;
            // Both runner counts drop from four to three, alongside the non-runner flag on 104.
            race.Global.NumberOfRunners = race.System.NumRunners = 3;
            Assert.Equal(new[] { "", "", "PLUGIN: Race contains non-runners" }, race.Filter(plugin, "101", "102"));
            race.Global.Sport = SportTypes.GREYHOUNDS;
            Assert.Equal(new[] { "", "", "PLUGIN: Invalid pre-conditions : Only UK/IRE horse races are supported" }, race.Filter(plugin, "101", ""));
        }

        [Fact]
        public void SelectedRaceNumber_passes_only_the_ticked_race_numbers()
        {
            var plugin = Filter("SelectedRaceNumber");
            // 5 is binary 101, so races 1 and 3 are ticked.
            Assert.True(plugin.Initialise("Tab1", Encode("5")));   // races 1 and 3
            var race = new Race(SportTypes.GREYHOUNDS, 2, 3, 4);
            race.Global.RaceNumber = 3;
            Assert.Equal(new[] { "101", "102", "" }, race.Filter(plugin, "101", "102"));
            race.Global.RaceNumber = 2;
            Assert.Equal(new[] { "", "", "PLUGIN: SelectedRaceNumber - Invalid race number" }, race.Filter(plugin, "101", "102"));
        }

        [Fact]
        public void SelectedTraps_keeps_the_selections_in_the_ticked_traps()
        {
            var plugin = Filter("SelectedTraps", SportTypes.GREYHOUNDS);
            Assert.True(plugin.Initialise("Tab1", Encode("5")));   // traps 1 and 3
            var race = new Race(SportTypes.GREYHOUNDS, 2, 3, 4, 5, 6, 7);
            // With traps 1 and 3 ticked, the back list keeps 101 and 103 and loses the _1 suffix.
            // The lay selection 104 is in trap 4, so it is dropped.
            Assert.Equal(new[] { "101|103", "", "" }, race.Filter(plugin, "101_1|102_1|103_1", "104"));
            // A zero mask ticks no trap, so any selection gives the "No valid selections" message.
            Assert.True(plugin.Initialise("Tab1", Encode("0")));
            Assert.Equal(new[] { "", "", "PLUGIN: SelectedTraps - No valid selections" }, race.Filter(plugin, "101", ""));
        }

        [Fact]
        public void SingleRunnerInRange_keeps_a_single_selection_when_it_alone_is_in_the_live_odds_range()
        {
            var plugin = Filter("SingleRunnerInRange", SportTypes.HORSES);
            Assert.True(plugin.Initialise("Tab1", plugin.Config()));
            var race = new Race(SportTypes.HORSES, 2, 3, 4, 5);
            double[] trackside = { 1.5, 3.0, 6.0, 8.0 };
            // Runners[i] is runner 101 + i. Only 102, at 3.0, lies in the 2-5 range set below.
            for (int i = 0; i < 4; i++) race.Global.Runners[i].TracksideOdds = trackside[i];
            var horses = race.Criteria.Horses;
            horses.BetWithLiveOdds = true;
            horses.LiveOddsType = 0;   // On Course (SL)
            horses.MinOdds = 2;
            horses.MaxOdds = 5;
            Assert.Equal(new[] { "102", "", "" }, race.Filter(plugin, "102_1", ""));
            // Two selections are never a single one, so the list is emptied.
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "101|102", ""));
            // 103, at 6.0, is outside the range, so it is dropped even though it is the only
            // selection.
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "103_1", ""));   // 102 is the one in range
            race.Global.Runners[3].TracksideOdds = 4.0;
            // Runner 104 at 4.0 puts a second runner in range, so 102 alone no longer qualifies.
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "102_1", ""));
            // First Show is not an accepted live odds type, so the precondition fails.
            horses.LiveOddsType = 1;   // First Show (SL)
            Assert.Equal(new[] { "", "", "PLUGIN: Invalid pre-conditions : Must use Live odds for checks and Live odds type of On-Course or Bookie" }, race.Filter(plugin, "102", ""));
        }

        [Fact]
        public void UpToMaxCombinedLiability_lays_selections_in_order_until_the_liability_limit()
        {
            var plugin = Filter("UpToMaxCombinedLiability");
            Assert.True(plugin.Initialise("Tab1", Encode("1|3|5|False")));
            var race = new Race(SportTypes.HORSES, 2.0, 4.0, 7.0);   // lay 2.02, 4.02, 7.02: one winner, so each liability alone
            // The loss on a lay at price p is p − 1 per unit stake, giving 1.02, 3.02 and 6.02.
            // The first two stay within 5, but 6.02 does not.
            Assert.Equal(new[] { "", "101|102", "" }, race.Filter(plugin, "", "101|102|103"));
            Assert.True(plugin.Initialise("Tab1", Encode("3|3|5|False")));
            // Raising the first setting from 1 to 3 needs three qualifying selections, and only
            // two stay within the limit.
            Assert.Equal(new[] { "", "", "PLUGIN: UpToMaxCombinedLiability - Too few qualifying selections (2)" }, race.Filter(plugin, "", "101|102|103"));
        }

        [Fact]
        public void UpToMaxCombinedOdds_takes_at_most_MaxSelections_within_the_combined_odds()
        {
            var plugin = Filter("UpToMaxCombinedOdds");
            Assert.True(plugin.Initialise("Tab1", Encode("1|2|20|0|False")));
            var race = new Race(SportTypes.HORSES, 2.0, 3.0, 4.0);
            // At most two selections are taken, and 2 + 3 = 5 is within 20, so 101 and 102 are
            // kept.
            Assert.Equal(new[] { "101|102", "", "" }, race.Filter(plugin, "101|102|103", ""));
            Assert.True(plugin.Initialise("Tab1", Encode("2|3|4|0|False")));   // 2 + 3 is over 4
            Assert.Equal(new[] { "", "", "PLUGIN: UpToMaxCombinedOdds - Too few qualifying selections (1)" }, race.Filter(plugin, "101|102|103", ""));
        }
    }
}
