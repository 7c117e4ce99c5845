using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MIVEFEN.Data;
using MIVEFEN.Utils;
using TBE.PluginsInterface;
using Xunit;

// PluginTests2 finds dialogs through Application.OpenForms, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PluginTests
{
    /// <summary>Loads a plug-in as the host does: LoadFile, GetTypes, GetInterface by simple name, CreateInstance, cast.</summary>
    static class PluginHost
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "TheBetEngine.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        public static Assembly LoadDll(string dll) => Assembly.LoadFile(Path.Combine(Root, "bin", "Plugins", dll + ".dll"));

        /// <summary>Loads the plug-in and checks its name.</summary>
        public static T Load<T>(string dll) where T : class, IPluginInterface
        {
            T plugin = null;
            foreach (Type t in LoadDll(dll).GetTypes())
                if (t.GetInterface(typeof(T).Name) != null)
                    plugin = (T)Activator.CreateInstance(t);
            Assert.NotNull(plugin);
            Assert.Equal(dll, plugin.GetName().Trim());
            return plugin;
        }

        /// <summary>Loads the plug-in and checks its name and the type and sport numbers the host filters on.</summary>
        public static T Load<T>(string dll, int type, int sport) where T : class, IPluginInterface
        {
            T plugin = Load<T>(dll);
            Assert.Equal(type, plugin.GetType());
            Assert.Equal(sport, plugin.GetSport());
            return plugin;
        }

        /// <summary>A parameter string as the plug-ins' config dialogs store it.</summary>
        public static string Encode(string plain) => Utils.EDCode(plain, true);

        public static string Decode(string coded) => Utils.EDCode(coded, false);
    }

    /// <summary>
    /// A race as the host holds it: the market with its runners and prices (BetfairRaces), and the tab's
    /// copy of the runners (MonitoredRaces, filled as CopyRunners and UpdateCurrentRank fill it).
    /// Runner i has id 101+i, saddlecloth/trap i+1, back price back[i] and lay price 0.02 above;
    /// rank 1 is the shortest price and equal prices share a rank.
    /// </summary>
    sealed class Race
    {
        public readonly BetfairRaces Global;
        public readonly MonitoredRaces System;
        public readonly BetParameters Parameters = new BetParameters { BetType = 0, ActiveStakePlan = "Level" };
        public readonly BetCriteria Criteria = new BetCriteria
        {
            Title = "Tab1",
            Horses = new HorseBetCriteria { SinglePass = true, BetOnJointFavs = true },
            Dogs = new DogBetCriteria { SinglePass = true, BetOnJointFavs = true }
        };

        public Race(params double[] back) : this(SportTypes.HORSES, back) { }

        public Race(int sport, params double[] back)
        {
            var runners = back.Select((p, i) => new BetfairRunnerInfo
            {
                SelectionID = 101 + i, OrderIndex = i, Saddlecloth = i + 1, Name = "Runner" + (i + 1), DisplayName = "Runner" + (i + 1),
                Back1Price = p, Lay1Price = Math.Round(p + 0.02, 2), MetaData = new Dictionary<string, string>()
            }).ToArray();
            Global = new BetfairRaces
            {
                Sport = sport, Country = 1, MarketType = 1, RaceNumber = 1, NumberOfWinners = 1, NumberOfRunners = back.Length, DeclaredRunners = back.Length,
                Runners = runners, MarketInfo = new BetfairMarketInfo { NumberOfWinners = 1, Runners = runners }
            };
            System = new MonitoredRaces
            {
                Sport = sport, Country = 1, MarketType = 1, RaceNumber = 1, NumRunners = back.Length,
                SelectedRunners = new List<long>(), AttemptedBets = new List<long>(), Bets = new List<RaceSelections>(),
                Runners = runners.Select(r => new MonitoredRunners
                {
                    SelectionID = r.SelectionID, Name = r.Name, DisplayName = r.DisplayName, Saddlecloth = r.Saddlecloth, BFIndex = r.OrderIndex,
                    UnitsByRank = 1.0, CurrentRank = 1 + back.Where(p => p < r.Back1Price).Distinct().Count()
                }).ToList()
            };
        }

        /// <summary>Calls a post-select filter as BettingSystem.35.cs does; returns back, lay and the error.</summary>
        public string[] Filter(IPostSelectPluginInterface plugin, string back, string lay)
        {
            plugin.GetSelections(1, Parameters, Criteria, Global, System, ref back, ref lay, out string error);
            return new[] { back, lay, error };
        }

        /// <summary>Calls a custom selector as BettingSystem.35.cs does; returns back, lay and the error.</summary>
        public string[] Select(ICustomSelectPluginInterface plugin, string back, string lay)
        {
            plugin.GetSelections(1, Parameters, Criteria, Global, System, new List<RaceResult>(), ref back, ref lay, out string error);
            return new[] { back, lay, error };
        }

        /// <summary>
        /// Asks a processor about every runner in rank order, as BettingSystem.24.cs does: the per-race
        /// arrays are indexed by rank position and nRunner is that position. Returns the verdicts in runner order.
        /// </summary>
        public bool[] Process(IProcessingPluginInterface plugin)
        {
            var order = Global.Runners.OrderBy(r => r.Back1Price).ToArray();
            var odds = order.Select(r => r.Back1Price).ToArray();
            var calc = new TBECalculationData
            {
                nRunnerID = order.Select(r => r.SelectionID).ToArray(),
                nRank = order.Select(r => System.Runners.Single(m => m.SelectionID == r.SelectionID).CurrentRank).ToArray(),
                dOdds = odds, dBFOdds1 = odds, dBFWinOdds1 = odds, dBFPlaceOdds1 = odds, dBFBackOdds1 = odds,
                dProjBSPWinOdds = order.Select(r => r.NearSPPrice).ToArray(),
                dActualBSPWinOdds = order.Select(r => r.ActualSPPrice).ToArray(),
                dActualBSPPlaceOdds = order.Select(r => r.ActualSPPrice).ToArray()
            };
            var verdicts = new bool[order.Length];
            for (int i = 0; i < order.Length; i++)
            {
                int row = System.Runners.FindIndex(m => m.SelectionID == order[i].SelectionID);
                calc.nRunner = i;
                calc.sSelectionName = System.Runners[row].Name;
                verdicts[row] = plugin.IsSelection(Parameters, Criteria, Global, System, System.Runners[row], calc);
            }
            return verdicts;
        }
    }
}
