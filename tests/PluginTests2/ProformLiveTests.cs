using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using TBE.PluginsInterface;
using Xunit;
using static PluginTests.PluginHost;

namespace PluginTests2
{
    /// <summary>
    /// ProformLive reads the local Proform database through the SqlClient stand-in: PRODB.db beside
    /// the program (here the test's folder), made from ProformLive's schema.
    /// </summary>
    public class ProformLiveTests : IDisposable
    {
        /// <summary>
        /// The plug-in looks for PRODB.db beside the program, which here is the test output folder.
        /// </summary>
        readonly string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PRODB.db");
        /// <summary>
        /// Rows and queries both use the UK date, so the race times line up with what the plug-in
        /// compares.
        /// </summary>
        readonly DateTime ukToday = MIVEFEN.Utils.Utils.ConvertFromLocalTimeToUKTime(DateTime.Now).Date;

        public ProformLiveTests()
        {
            // Deleting the file first means no rows are left from an earlier run.
            File.Delete(db);
            using (var con = new SqliteConnection($"Data Source={db}"))
            {
                con.Open();
                Exec(con, File.ReadAllText(Path.Combine(Root, "ProformLive", "Database", "Proform.sql")));
                Exec(con, "INSERT INTO SavedSystems (SS_Name) VALUES ('Sys A'), ('Sys B')");
                // Hours after UK midnight: 14.5 is 14:30 today and 38.5 is 14:30 tomorrow. Only
                // Dobbin and Arrow run in the 14:30 today; Later and Tomorrow differ by time and
                // by date.
                foreach (var row in new[] { (14.5, "Ascot", "Dobbin", "Sys A"), (14.5, "Ascot", "Arrow", "Sys B"), (15.0, "Ascot", "Later", "Sys A"), (38.5, "Ascot", "Tomorrow", "Sys A") })
                {
                    Exec(con, "INSERT INTO SystemQualifiers VALUES (@t, @c, @h, @s)",
                        ("@t", ukToday.AddHours(row.Item1)), ("@c", row.Item2), ("@h", row.Item3), ("@s", row.Item4));
                }
            }
        }

        public void Dispose() => File.Delete(db);

        static void Exec(SqliteConnection con, string sql, params (string, object)[] values)
        {
            using (var cmd = new SqliteCommand(sql, con))
            {
                foreach (var v in values) cmd.Parameters.AddWithValue(v.Item1, v.Item2);
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void Returns_the_selected_systems_qualifiers_for_the_race_and_the_dialog_chooses_systems()
        {
            var plugin = Load<IPreRacePluginInterface>("ProformLive");
            Assert.Equal(PluginType.PreRaceSelector, plugin.GetType());
            // The settings are a JSON list of saved system names.
            Assert.True(plugin.Initialise("Tab1", Encode("[\"Sys A\"]")));
            var tip = Assert.Single(plugin.GetSelections(ukToday.AddHours(14.5), "Ascot", 0, ".", out string error));
            Assert.Equal("Dobbin x", $"{tip.Name} {tip.Market}");

            string saved = DialogDriver.Run(plugin.Config, DialogDriver.ChangeAllAndSave);
            // ChangeAllAndSave ticks every list item, so both systems are saved.
            Assert.Equal("[\"Sys A\",\"Sys B\"]", Decode(saved));
            // With Sys B chosen, its qualifier Arrow joins Dobbin.
            Assert.Equal(new[] { "Arrow", "Dobbin" }, plugin.GetSelections(ukToday.AddHours(14.5), "Ascot", 0, ".", out error).Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void Without_the_database_it_stays_uninitialised()
        {
            // The file is deleted before loading, so the plug-in finds no database.
            File.Delete(db);
            var plugin = Load<IPreRacePluginInterface>("ProformLive");
            Assert.False(plugin.Initialise("Tab1", Encode("[\"Sys A\"]")));
            Assert.Empty(plugin.GetSelections(ukToday.AddHours(14.5), "Ascot", 0, ".", out string error));
            Assert.Equal("PLUGIN: ProformLive not initialised", error);
        }
    }
}
