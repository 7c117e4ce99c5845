using System.Collections.Generic;
using System.Linq;
using MIVEFEN.Data;
using TBE.PluginsInterface;
using Xunit;
using PluginTests;
using static PluginTests.PluginHost;

namespace PluginTests2
{
    public class SelectionPluginTests
    {
        [Fact]
        public void BSPRanges_passes_runners_whose_favourite_rank_is_on_and_BSP_within_its_range()
        {
            var plugin = Load<IProcessingPluginInterface>("BSPRanges");
            Assert.Equal(PluginType.Processor, plugin.GetType());
            Assert.Equal(SportTypes.HORSES | SportTypes.GREYHOUNDS, plugin.GetSport());
            // Three values cover one rank only and are rejected. The full settings are ten ranks
            // of on|min|max, 30 values.
            Assert.False(plugin.Initialise("Tab1", Encode("True|2|4")));
            // Favourite on at 2-4, 2nd favourite off, 3rd favourite on at 5-10.
            Assert.True(plugin.Initialise("Tab1", Encode("True|2|4|False|1.01|1000|True|5|10|" + string.Join("|", Enumerable.Repeat("False|1.01|1000", 7)))));
            var race = new Race(2.5, 3.0, 6.0, 7.0);
            // The actual BSP is all zero, so the projected prices are the ones checked against the
            // ranges.
            var calc = new TBECalculationData { dProjBSPWinOdds = new[] { 3.5, 3.2, 12.0, 9.0 }, dActualBSPWinOdds = new double[4] };
            bool[] verdicts = race.System.Runners.Select((r, i) =>
            {
                // calc is shared across runners, so its index is set to the runner being judged.
                calc.nRunner = i;
                return plugin.IsSelection(race.Parameters, race.Criteria, race.Global, race.System, r, calc);
            }).ToArray();
            // Rank 1 at 3.5 passes; rank 2 is off; rank 3 at 12 is above 10; rank 4 is off.
            Assert.Equal(new[] { true, false, false, false }, verdicts);
            // The third runner carries the reason it was refused.
            Assert.Contains("outside", race.System.Runners[2].Commentary);
        }

        [Fact]
        public void CondOddsRange_keeps_selections_priced_within_the_range_for_the_number_selected()
        {
            var plugin = Load<IPostSelectPluginInterface>("CondOddsRange");
            Assert.Equal(PluginType.PostSelectFilter, plugin.GetType());
            Assert.True(plugin.Initialise("Tab1", Encode("1.5|3|2|5|1.01|1000|0")));
            var race = new Race(1.8, 2.5, 6.0);

            race.System.SelectedRunners = new List<long> { 101, 102 };
            // Two runners are selected, so the second range (2-5) applies. 101 at 1.8 and 103 at
            // 6.0 fall outside it, and 102 at 2.5 is kept in both back and lay.
            Assert.Equal(new[] { "102", "102_L", "" }, race.Filter(plugin, "101|102|103", "102_L|103"));

            // With no runner selected no range applies, so everything is dropped.
            race.System.SelectedRunners.Clear();
            Assert.Equal(new[] { "", "", "" }, race.Filter(plugin, "101|102|103", "102"));
        }

        [Fact]
        public void FRMethod_backs_the_clear_favourite_and_second_favourites_in_small_fields()
        {
            var plugin = Load<ICustomSelectPluginInterface>("FRMethod");
            Assert.Equal(PluginType.CustomSelector, plugin.GetType());
            Assert.Equal(SportTypes.HORSES, plugin.GetSport());
            Assert.True(plugin.Initialise("Tab1", Encode("1.6|4.6|10")));
            var race = new Race(2.0, 3.0, 3.0, 8.0);

            string back = "101", lay = "";
            // The back string starts with the favourite; the plug-in adds the second favourites.
            plugin.GetSelections(1, race.Parameters, race.Criteria, race.Global, race.System, new List<RaceResult>(), ref back, ref lay, out string error);
            Assert.Equal("101|102|103", back);
            Assert.Equal("", error);

            back = "102";
            // A runner that is not the favourite clears the back list and is named in the error.
            plugin.GetSelections(1, race.Parameters, race.Criteria, race.Global, race.System, new List<RaceResult>(), ref back, ref lay, out error);
            Assert.Equal("", back);
            Assert.Equal("PLUGIN: FRMethod - Runner2 is not the favourite", error);

            // Above MaxRunners only the clear favourite is backed.
            race.System.NumRunners = 11;
            back = "101";
            plugin.GetSelections(1, race.Parameters, race.Criteria, race.Global, race.System, new List<RaceResult>(), ref back, ref lay, out error);
            Assert.Equal("101", back);
        }

        [Fact]
        public void LargestPctVolMover_returns_the_largest_movers_and_refuses_without_single_pass()
        {
            var plugin = Load<IPostSelectPluginInterface>("LargestPctVolMover");
            Assert.True(plugin.Initialise("Tab1", Encode("2|False|0")));
            var race = new Race(2.0, 3.0, 4.0, 5.0);
            // The setting asks for two runners: the largest movements are 10 (102) and 7 (104).
            double[] movement = { 5, 10, 1, 7 };
            for (int i = 0; i < 4; i++) race.System.Runners[i].PctVolMovement = movement[i];

            Assert.Equal(new[] { "102|104", "", "" }, race.Filter(plugin, "101|102|103|104", ""));

            // Turning single pass off makes the plug-in refuse. Back and lay are emptied and the
            // reason is put in the error.
            race.Criteria.Horses.SinglePass = false;
            string[] refused = race.Filter(plugin, "101|102", "103");
            Assert.Equal(new[] { "", "" }, refused.Take(2));
            Assert.StartsWith("PLUGIN: Invalid pre-conditions", refused[2]);
        }

        [Fact]
        public void LowestBackOddsWithCutoff_returns_joint_lowest_and_reports_a_price_outside_the_range()
        {
            var plugin = Load<IPostSelectPluginInterface>("LowestBackOddsWithCutoff");
            Assert.True(plugin.Initialise("Tab1", Encode("1|1.50|3.00|True")));

            // 101 and 102 share the lowest price, 2.0, which lies within 1.50-3.00, so both are
            // returned.
            Assert.Equal(new[] { "101|102", "", "" }, new Race(2.0, 2.0, 4.0).Filter(plugin, "101|102|103", ""));
            // The lowest price, 3.50, is above the 3.00 cutoff, so nothing is returned and the
            // error reports the price.
            Assert.Equal(new[] { "", "", "PLUGIN: Lowest odds (3.50) outside range (1.50-3.00)" }, new Race(3.5, 4.0).Filter(plugin, "101|102", ""));
        }
    }
}
