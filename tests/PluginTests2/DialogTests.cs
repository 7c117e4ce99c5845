using System.Windows.Forms;
using TBE.PluginsInterface;
using Xunit;
using static PluginTests.PluginHost;

namespace PluginTests2
{
    /// <summary>
    /// Each dialog opens from its plug-in's Config(), every field is changed through its control and
    /// Save pressed; the returned string carries the new values and a fresh plug-in reads it back.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Ten triples of tick, min and max. Every field in after differs from before, so a field
        /// that Save does not write makes the test fail.
        /// </summary>
        const string AllOff = "False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3|False|1.5|3";
        const string AllOn = "True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5|True|2.5|2.5";

        [Theory]
        [InlineData("BSPRanges", AllOff, AllOn)]
        [InlineData("CondOddsRange", "1.5|3|2|5|2.5|6|0", "2.5|2.5|2.5|2.5|2.5|2.5|1")]
        [InlineData("FRMethod", "1.6|4.6|10", "2.5|2.5|11")]
        [InlineData("LargestPctVolMover", "2|False|0", "3|True|1")]
        [InlineData("LowestBackOddsWithCutoff", "2|1.50|5.00|False", "3|2.50|2.50|True")]
        [InlineData("LanmeRo", "member|secret", "memberx|secretx")]
        [InlineData("LoadCYMEMEXSelectionsFromURL", "http://127.0.0.1:9/a.csv", "http://127.0.0.1:9/a.csvx")]
        [InlineData("RaceCYMEMEXSelectionsFromURL", "http://127.0.0.1:9/r.csv", "http://127.0.0.1:9/r.csvx")]
        [InlineData("LoadSelectionsFromURL", "http://127.0.0.1:9/t.csv|False|False", "http://127.0.0.1:9/t.csvx|True|True")]
        [InlineData("RaceSelectionsFromURL", "http://127.0.0.1:9/u.csv|False|False|False", "http://127.0.0.1:9/u.csvx|True|True|True")]
        [InlineData("RaceSelectionsFromFile", "/tmp/r.csv|False|False|False", "/tmp/r.csvx|True|True|True")]
        [InlineData("LoadSelectionsFromFormattedCSV", "/tmp/t.csv|MySystem|1|2|3|4|5|6|1|1|True|1", "/tmp/t.csvx|MySystemx|2|3|4|5|6|7|2|0|False|2")]
        public void Save_returns_the_changed_settings_that_Initialise_reads_back(string dll, string before, string after)
        {
            var plugin = Load<IPluginInterface>(dll);
            Assert.True(plugin.IsConfigurable());
            // Initialised first, so the dialog opens showing the before values.
            Assert.True(plugin.Initialise("Tab1", Encode(before)));

            string saved = DialogDriver.Run(plugin.Config, DialogDriver.ChangeAllAndSave);
            Assert.Equal(after, Decode(saved));

            var fresh = Load<IPluginInterface>(dll);
            Assert.True(fresh.Initialise("Tab1", saved));
            // The coded strings are compared, so Encode must give the same text for the same
            // settings.
            Assert.Equal(saved, fresh.GetConfigDetails());
        }

        [Fact]
        public void Cancel_keeps_the_previous_settings()
        {
            var plugin = Load<IPluginInterface>("CondOddsRange");
            plugin.Initialise("Tab1", Encode("1.5|3|2|5|2.5|6|0"));
            string kept = DialogDriver.Run(plugin.Config, form =>
            {
                // Find searches nested controls. [0] throws if the control is renamed.
                form.Controls.Find("txtMinOdds1", true)[0].Text = "9";
                DialogDriver.Press(form, "btnCancel");
            });
            // Cancel returns the settings already held, not the edited text.
            Assert.Equal("1.5|3|2|5|2.5|6|0", Decode(kept));

            // AddRanked reopened after Initialise (as after a restart) shows its ranks.
            plugin = Load<IPluginInterface>("AddRanked");
            // 2 sets bit 1, which means rank 2, shown by chkFav2.
            plugin.Initialise("Tab1", Encode("2"));
            bool shown = false;
            kept = DialogDriver.Run(plugin.Config, form =>
            {
                // Read inside the callback, while the dialog is still open.
                shown = ((CheckBox)form.Controls.Find("chkFav2", true)[0]).Checked;
                DialogDriver.Press(form, "btnCancel");
            });
            Assert.True(shown);
            Assert.Equal("2", Decode(kept));
        }
    }
}
