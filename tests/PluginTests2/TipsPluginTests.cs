using System;
using System.IO;
using System.Linq;
using MIVEFEN.Data;
using StandIn;
using TBE.PluginsInterface;
using Xunit;
using static PluginTests.PluginHost;

namespace PluginTests2
{
    /// <summary>Plug-ins that read tips from a page served on 127.0.0.1, a local file or a database.</summary>
    public class TipsPluginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server and folder.
        /// </summary>
        readonly TipsServer server = new TipsServer();
        /// <summary>
        /// The Guid keeps the folders of concurrent runs apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "PluginTests2-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Port 9 on loopback normally has nothing listening, so requests to it fail.
        /// </summary>
        const string Unreachable = "http://127.0.0.1:9/tips.csv";

        public TipsPluginTests() => Directory.CreateDirectory(dir);

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A null result stays null, which the failure cases assert.
        /// </summary>
        static SelectionFileEntry[] OneOff(IOneOffPluginInterface plugin, out string error) =>
            plugin.GetSelections(0, ".", false, false, false, out error)?.ToArray();

        [Fact]
        public void LanmeRo_refuses_without_membership()
        {
            var plugin = Load<IOneOffPluginInterface>("LanmeRo");
            Assert.Equal(PluginType.OneOffSelector, plugin.GetType());
            using (var standIn = StandInProcess.Start())
            {
                // The user name is the stand-in's port (see App.config), whose members search finds no one.
                Assert.True(plugin.Initialise("Tab1", Encode(new Uri(standIn.BaseUrl).Port + "|secret")));
                // The tips address (a dead port) would give null; the check stops first.
                Assert.Empty(OneOff(plugin, out string error));
                Assert.Equal("Membership not located", error);
            }
        }

        [Fact]
        public void LoadSelectionsFromRPNaps_refuses_without_the_authorisation_code()
        {
            var plugin = Load<IOneOffPluginInterface>("LoadSelectionsFromRPNaps");
            Assert.True(plugin.Initialise("Tab1", Encode("not-the-code|WIN|Some Tipster")));
            // Past the check the page download (a dead port, see App.config) would throw.
            Assert.Empty(OneOff(plugin, out string error));
            // The refusal carries an empty error rather than a message.
            Assert.Equal("", error);
        }

        [Fact]
        public void LoadCYMEMEXSelectionsFromURL_reads_csv_and_html_rows_up_to_the_settings_and_fails_on_an_unreachable_url()
        {
            // A plain row and an HTML table row are both read; rows after [SETTINGS] are not.
            // "(3)" is dropped from the name and the course is capitalised.
            server.Pages["tips.csv"] = "14:30,ascot,Dobbin (3)\r\n<tr><td>15:00</td><td>York</td><td>Silver Arrow</td></tr>\r\n[SETTINGS]\r\n16:00,york,Ignored\r\n";
            var plugin = Load<IOneOffPluginInterface>("LoadCYMEMEXSelectionsFromURL");
            Assert.True(plugin.Initialise("Tab1", Encode(server.Url + "tips.csv")));
            var tips = OneOff(plugin, out string error);
            Assert.Equal(new[] { "Ascot Dobbin x", "York Silver Arrow x" }, tips.Select(t => $"{t.Course} {t.Name} {t.Market}"));

            plugin.Initialise("Tab1", Encode(Unreachable));
            // An unreachable address gives null, not an empty list.
            Assert.Null(OneOff(plugin, out error));
            Assert.Equal("PLUGIN: LoadCYMEMEXSelectionsFromURL - cannot retrieve selections", error);
        }

        [Fact]
        public void LoadSelectionsFromFormattedCSV_reads_the_configured_columns_and_fails_on_a_bad_line_or_missing_file()
        {
            string file = Path.Combine(dir, "tips.csv");
            File.WriteAllText(file, "Date,Time,Course,Units,System,Horse\n13/12/2026,14:30,Ascot,2,My System,Dobbin (IRE)\n13/12/2026,15:00,York,1,Other,Arrow\n");
            var plugin = Load<IOneOffPluginInterface>("LoadSelectionsFromFormattedCSV");
            // file|system|date,time,course,name (the last),units,system columns|date format d/m/y|time as is|UTC|one header row
            Assert.True(plugin.Initialise("Tab1", Encode(file + "|MySystem|1|2|3|6|4|5|1|1|True|1")));
            var tip = Assert.Single(OneOff(plugin, out string error));
            // 13/12/2026 is read day-first as 2026-12-13, and "(IRE)" is dropped. "My System" in
            // the file matches the configured "MySystem"; "Other" does not.
            Assert.Equal("2026-12-13 14:30 Dobbin 2", $"{tip.Date} {tip.Time} {tip.Name} {tip.Units}");

            File.AppendAllText(file, "13/12/2026,half past,Ascot,1,My System,Late\n");
            // One unparsable time fails the whole read with null, rather than skipping that row.
            Assert.Null(OneOff(plugin, out error));
            Assert.Equal("PLUGIN: LoadSelectionsFromFormattedCSV - cannot retrieve selections", error);

            File.Delete(file);
            // A missing file also gives null.
            Assert.Null(OneOff(plugin, out error));

            // Course last, then time last: the good row is read, the same row one column short is skipped.
            foreach (var (columns, row) in new[] { ("1|2|6|3|4|5", "13/12/2026,14:30,Dobbin,2,My System,Ascot"), ("1|6|2|3|4|5", "13/12/2026,Ascot,Dobbin,2,My System,14:30") })
            {
                // The second line lacks its last field, which is the column the settings read
                // last.
                File.WriteAllText(file, "header\n" + row + "\n" + row.Substring(0, row.LastIndexOf(',')) + "\n");
                plugin.Initialise("Tab1", Encode(file + "|MySystem|" + columns + "|1|1|True|1"));
                tip = Assert.Single(OneOff(plugin, out error));
                // The course comes back upper-cased.
                Assert.Equal("14:30 ASCOT Dobbin", $"{tip.Time} {tip.Course} {tip.Name}");
            }
        }

        [Fact]
        public void LoadSelectionsFromURL_reads_short_lines_and_drops_everything_on_a_bad_later_line()
        {
            server.Pages["short.csv"] = "13/12/2026 14:30;ascot,Dobbin (IRE),x\n13/12/2026 15:10;york,Arrow,x\n";
            server.Pages["bad.csv"] = "header\n2026-12-13,14:30,Ascot,Dobbin\n" + string.Join(",", Enumerable.Repeat("x", 20)) + "\n";
            var plugin = Load<IOneOffPluginInterface>("LoadSelectionsFromURL");
            // These lines use the short form: "date time;course,name,...".
            Assert.True(plugin.Initialise("Tab1", Encode(server.Url + "short.csv|True|False")));
            // "(IRE)" is dropped and the lower-case courses come back capitalised.
            Assert.Equal(new[] { "2026-12-13 14:30 Ascot Dobbin", "2026-12-13 15:10 York Arrow" }, OneOff(plugin, out string error).Select(t => $"{t.Date} {t.Time} {t.Course} {t.Name}"));

            plugin.Initialise("Tab1", Encode(server.Url + "bad.csv|False|False"));
            // The 20-field line makes the whole read fail, so the good row before it is lost as
            // well.
            Assert.Null(OneOff(plugin, out error));
            Assert.Equal("PLUGIN: LoadSelectionsFromURL cannot retrieve selections", error);
        }

        [Fact]
        public void RaceCYMEMEXSelectionsFromURL_reads_the_tips_page_and_treats_no_tips_as_empty()
        {
            // Tab-separated fields are read as well as commas.
            server.Pages["race.csv"] = "14:30\tAscot\tDobbin\n15:00\tYork\tArrow\n";
            // A "No Tips Today" line gives an empty list with no error, even after a valid row.
            server.Pages["none.csv"] = "14:30,ascot,Dobbin\nNo Tips Today\n";
            var plugin = Load<IPreRacePluginInterface>("RaceCYMEMEXSelectionsFromURL");
            Assert.Equal(PluginType.PreRaceSelector, plugin.GetType());
            Assert.True(plugin.Initialise("Tab1", Encode(server.Url + "race.csv")));
            var tips = plugin.GetSelections(DateTime.Today.AddHours(14.5), "Ascot", 0, ".", out string error);
            // Both rows are returned even though only the 14:30 at Ascot was asked for.
            Assert.Equal(new[] { "Ascot Dobbin", "York Arrow" }, tips.Select(t => $"{t.Course} {t.Name}"));

            plugin.Initialise("Tab1", Encode(server.Url + "none.csv"));
            Assert.Empty(plugin.GetSelections(DateTime.Today.AddHours(14.5), "Ascot", 0, ".", out error));
            Assert.Equal("", error);
        }

        [Fact]
        public void RaceSelectionsFromFile_reads_the_selection_file_and_an_empty_file_gives_none()
        {
            string file = Path.Combine(dir, "race.csv");
            File.WriteAllText(file, "2026-12-13,14:30,Ascot,Dobbin\n2026-12-13,15:00,York,Arrow,2\n");
            var plugin = Load<IPreRacePluginInterface>("RaceSelectionsFromFile");
            Assert.True(plugin.Initialise("Tab1", Encode(file + "|False|False|True")));
            var tips = plugin.GetSelections(new DateTime(2026, 12, 13, 14, 30, 0), "Ascot", 0, ".", out string error);
            // Both rows come back, with the courses upper-cased.
            Assert.Equal(new[] { "ASCOT Dobbin", "YORK Arrow" }, tips.Select(t => $"{t.Course} {t.Name}"));

            File.WriteAllText(file, "");
            // An empty file gives an empty list, not null.
            Assert.Empty(plugin.GetSelections(new DateTime(2026, 12, 13, 14, 30, 0), "Ascot", 0, ".", out error));
        }

        [Fact]
        public void RaceSelectionsFromURL_returns_this_race_only_and_skips_short_rows()
        {
            // The York row has only three fields and is skipped; Arrow runs at 15:00, a different
            // race.
            server.Pages["race.csv"] = "Date,Time,Course,Horse,Units\n2026-12-13,14:30,Ascot,Dobbin,2\n2026-12-13,14:30,York\n2026-12-13,15:00,Ascot,Arrow\n";
            var plugin = Load<IPreRacePluginInterface>("RaceSelectionsFromURL");
            Assert.True(plugin.Initialise("Tab1", Encode(server.Url + "race.csv|True|False|True")));
            var tip = Assert.Single(plugin.GetSelections(new DateTime(2026, 12, 13, 14, 30, 0), "Ascot", 0, ".", out string error));
            Assert.Equal("2026-12-13 14:30 Dobbin 2", $"{tip.Date} {tip.Time} {tip.Name} {tip.Units}");

            plugin.Initialise("Tab1", Encode(Unreachable + "|True|False|True"));
            // An unreachable address gives null, not an empty list.
            Assert.Null(plugin.GetSelections(new DateTime(2026, 12, 13, 14, 30, 0), "Ascot", 0, ".", out error));
            Assert.Equal("PLUGIN: RaceSelectionsFromURL - cannot retrieve selections", error);
        }
    }
}
