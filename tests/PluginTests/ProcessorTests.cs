using System.Linq;
using TBE.PluginsInterface;
using Xunit;
using static PluginTests.PluginHost;

namespace PluginTests
{
    /// <summary>The processors, asked by the host about each runner.</summary>
    public class ProcessorTests
    {
        /// <summary>
        /// The sport must match exactly, as in Load.
        /// </summary>
        static IProcessingPluginInterface Processor(string dll, int sport) => Load<IProcessingPluginInterface>(dll, PluginType.Processor, sport);

        [Fact]
        public void ExperiencedJockey_rejects_claimers_amateurs_and_missing_jockeys()
        {
            var plugin = Processor("ExperiencedJockey", SportTypes.HORSES);
            Assert.True(plugin.Initialise("Tab1", plugin.Config()));
            var race = new Race(SportTypes.HORSES, 2, 3, 4, 5);
            var meta = race.Global.Runners.Select(r => r.MetaData).ToArray();
            // Claim 0 passes. A "Mr" name, a claim of 3 and an empty name all fail.
            meta[0]["JOCKEY_CLAIM"] = "0"; meta[0]["JOCKEY_NAME"] = "R Moore";
            meta[1]["JOCKEY_NAME"] = "Mr P Mullins";
            meta[2]["JOCKEY_CLAIM"] = "3"; meta[2]["JOCKEY_NAME"] = "A Kid";
            meta[3]["JOCKEY_NAME"] = "";
            Assert.Equal(new[] { true, false, false, false }, race.Process(plugin));
            Assert.Equal("Runner2 - Amateur jockey (Mr P Mullins)", race.System.Runners[1].Commentary);
            Assert.Equal("Runner4 - No jockey data available", race.System.Runners[3].Commentary);
            Assert.False(plugin.RequiresAssocRaceInfo());
        }

        [Fact]
        public void BSPAndMarketOdds_passes_runners_whose_projected_BSP_and_market_price_are_both_in_range()
        {
            var plugin = Processor("BSPAndMarketOdds", SportTypes.HORSES | SportTypes.GREYHOUNDS);
            // Runner1 passes the projected BSP check (2.2 in 2-5) but its 2.0 market price is
            // below 2.5. Only runner2 (3.3, 3.0) passes both.
            Assert.True(plugin.Initialise("Tab1", Encode("True|2|5|True|2.5|6")));
            var race = new Race(SportTypes.HORSES, 2.0, 3.0, 4.0, 8.0);
            double[] bsp = { 2.2, 3.3, 5.5, 7.0 };
            for (int i = 0; i < 4; i++) race.Global.Runners[i].NearSPPrice = bsp[i];
            Assert.Equal(new[] { false, true, false, false }, race.Process(plugin));
            Assert.Equal("Runner1 - passed BSP odds check; failed market odds check", race.System.Runners[0].Commentary);
            Assert.True(plugin.RequiresAssocRaceInfo());
            // In play the actual BSP is needed, and none is published yet.
            race.Criteria.Horses.AllowInPlayBets = true;
            Assert.Equal(new[] { false, false, false, false }, race.Process(plugin));
            Assert.Equal("Runner2 - waiting for win BSP prices to be published", race.System.Runners[1].Commentary);
        }

        [Fact]
        public void RaceGenderChecks_passes_the_runners_of_a_race_of_the_allowed_genders_only()
        {
            var plugin = Processor("RaceGenderChecks", SportTypes.HORSES);
            Assert.True(plugin.Initialise("Tab1", Encode("True|1|False|0|0|0|0")));   // male-only races
            var race = new Race(SportTypes.HORSES, 2, 3, 4);
            string[] sex = { "g", "c", "h" };
            for (int i = 0; i < 3; i++) race.Global.Runners[i].BFSex = sex[i];
            Assert.Equal(new[] { true, true, true }, race.Process(plugin));
            // One runner of the wrong gender fails every runner in the race.
            race.Global.Runners[2].BFSex = "m";   // a mare
            Assert.Equal(new[] { false, false, false }, race.Process(plugin));
            Assert.Equal("Runner1 - race contains runners with wrong gender", race.System.Runners[0].Commentary);
            // Only Global.Sport changes, so the horse check reads the market.
            race.Global.Sport = SportTypes.GREYHOUNDS;
            Assert.Equal(new[] { false, false, false }, race.Process(plugin));
            Assert.Equal("Runner1 - plugin only applies to horse racing", race.System.Runners[0].Commentary);
        }

        [Fact]
        public void MaxDistance_rejects_runners_priced_too_far_from_the_favourite()
        {
            var plugin = Processor("MaxDistance", SportTypes.HORSES | SportTypes.GREYHOUNDS);
            // Three fields are refused, and nine are accepted.
            Assert.False(plugin.Initialise("Tab1", Encode("1.5|0|0")));
            Assert.True(plugin.Initialise("Tab1", Encode("1.5|0|0|0|0|0|0|0|1")));   // 1.5 points from the favourite
            var race = new Race(SportTypes.HORSES, 3.0, 2.0, 4.0, 6.0);
            // The favourite is 2.0: 3.0 is 1 away and passes, while 4.0 (2 away) and 6.0 fail.
            Assert.Equal(new[] { true, true, false, false }, race.Process(plugin));
            Assert.Equal("Runner3 - Distance to favourite (2) outside range", race.System.Runners[2].Commentary);
            // 1.5 points from the 3rd favourite (4.0), checked for the favourite too whatever the tab's own specific rank.
            Assert.True(plugin.Initialise("Tab1", Encode("0|0|0|1.5|0|0|0|0|3")));
            race.Criteria.Horses.SpecificRank = 1;
            // Measured from 4.0: 3.0 and 4.0 are within 1.5, while 2.0 and 6.0 are 2 away.
            Assert.Equal(new[] { true, false, true, false }, race.Process(plugin));
            Assert.False(plugin.RequiresAssocRaceInfo());
            Assert.False(plugin.RequiresBSPOnBothMarkets(race.Parameters, race.Criteria, race.Global, race.System));
        }
    }
}
