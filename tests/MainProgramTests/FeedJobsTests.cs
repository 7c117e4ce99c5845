using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MIVEFEN.Data;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	/// <summary>
	/// The program's feed, results, clock, update and licence-pulse jobs against the stand-in server: pages and feeds
	/// from tests/data/standin, and those keyed by today's date and a race's start time PUT to the stand-in.
	/// </summary>
	public class FeedJobsTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public FeedJobsTests(HarnessFixture program)
		{
			this.program = program;
		}

		static object Call(MainProgram p, string method, params object[] args) =>
			p.Invoke(() => typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p.Form, args));

		static void Put(MainProgram p, string path, string body)
		{
			using (WebClient wc = new WebClient()) wc.UploadString(p.StandInUrl + path, "PUT", body);
		}

		static int Race(MainProgram p, string marketId)
		{
			p.WaitFor(() => !GlobalModule.LoadingRaces && GlobalModule.TodaysBetfairRaces?.Any(r => r.MarketID == marketId && r.Runners != null) == true, 120, "today's races");
			return p.Invoke(() => GlobalModule.TodaysBetfairRaces.FindIndex(r => r.MarketID == marketId));
		}

		[Fact]
		public void SportingLifeMeetingsGoingAndLiveShowReachTheRunners() => program.Run(p =>
		{
			int n = Race(p, "1.300000001");
			BetfairRaces race = GlobalModule.TodaysBetfairRaces[n];
			// The meetings page lists the race at its UK start time (the race card and live show are static files).
			Put(p, "/racing/abc-guide", $"<table><tr><td><a href=\"/racing/racecards/2026-12-13/ascot/racecard/900001/ascot-handicap-hurdle\">{race.UKStartTime:HH:mm} Ascot</a></td></tr></table>");
			Call(p, "LoadLiveShowsInfoFromSL");
			Assert.True(GlobalModule.LiveShowsSLDataLoaded);
			Assert.Equal(p.StandInUrl + "/racing/racecards/2026-12-13/ascot/live-show/900001/ascot-handicap-hurdle", race.SLLiveShowsURL);

			Call(p, "GetTracksideOdds", n);
			Call(p, "GetLiveGoing", n);
			p.WaitFor(() => race.Going == "good to soft" && race.Runners.All(r => r.TracksideOdds < 1001), 30, "going and trackside odds");
			BetfairRunnerInfo prince = race.Runners.Single(r => r.Name == "Prince Valiant");
			Assert.Equal((3.5, 3.25, 3.75), (prince.FirstShow, prince.TracksideOdds, prince.SLBookieOdds));
			Assert.Equal("OK", GlobalModule.SLStatus);
		});

		[Fact]
		public void SportingLifeUnreachableOrWithoutTableLoadsNothing() => program.Run(p =>
		{
			Put(p, "/racing/abc-guide", "<p>Racing A-Z is unavailable</p>");
			p.Invoke(() => GlobalModule.LiveShowsSLDataLoaded = false);
			Call(p, "LoadLiveShowsInfoFromSL");
			Assert.Equal(("OK", 0, false), (GlobalModule.SLStatus, GlobalModule.TodaysSLRaces.Count, GlobalModule.LiveShowsSLDataLoaded));

			string page = GlobalModule.SLTodaysRunners;
			GlobalModule.SLTodaysRunners = p.StandInUrl + "/racing/no-such-page";
			Call(p, "LoadLiveShowsInfoFromSL");
			GlobalModule.SLTodaysRunners = page;
			Assert.Equal(("Unknown", false), (GlobalModule.SLStatus, GlobalModule.LiveShowsSLDataLoaded));

			// A live show that does not answer pauses the live odds (the reset timer ends the pause).
			int n = Race(p, "1.300000001");
			p.Invoke(() => GlobalModule.TodaysBetfairRaces[n].SLLiveShowsURL = p.StandInUrl + "/racing/no-such-show");
			Call(p, "GetTracksideOdds", n);
			p.WaitFor(() => GlobalModule.SLOddsHiatus, 30, "the live odds pause");
		});

		[Fact]
		public void GreyhoundResultsFeedSettlesTheRace() => program.Run(p =>
		{
			// The second tab also takes UK greyhounds, so the next race load brings today's UK dog races.
			Race(p, "1.300000001");
			p.Invoke(() =>
			{
				GlobalModule.bettingSystems[1].Criteria.Sport |= 2;
				GlobalModule.bettingSystems[1].Criteria.Dogs.Country |= 1;
			});
			Call(p, "GetRaceFlags");
			Call(p, "LoadSpecifiedRaces");
			int n = Race(p, "1.300000021");
			BetfairRaces race = GlobalModule.TodaysBetfairRaces[n];
			// The results list names the race by its UK date, time and track; its result page is a static file.
			Put(p, "/Results.aspx", $"<table><tr class=\"rgRow\"><td>Romford</td><td>A5</td><td>{race.UKStartTime:dd/MM/yyyy}</td><td>{race.UKStartTime:HH:mm}</td><td>400m</td><td><a href=\"RaceResult.aspx?raceId=700001\">Result</a></td></tr></table>");
			p.Invoke(() => GlobalModule.OutstandingDogResults.Add(race.TheDogsID));
			Call(p, "GetGreyhoundResults");
			p.WaitFor(() => !GlobalModule.OutstandingDogResults.Contains(race.TheDogsID), 30, "the GBGB result");
			Assert.Equal("2. Dark Arrow, 1. Swift Blaze, 3. Rapid Rocket, 4. Lucky Lad, 5. Misty Moon, 6. Bold Buster", ((TheDogsFeedItem)GlobalModule.DogResults[race.TheDogsID]).Winner);
			// The race is suspended without having gone in play: its result is the feed's first finisher, which is offered
			// to every tab's CheckWinner.
			Call(p, "ProcessSuspendedMarket", 2, n, -1, DateTime.UtcNow, new DateTime(1900, 1, 1), false);
			Assert.Equal(1, race.CheckedResults & 1);
			Assert.Equal("2. Dark Arrow", race.Winner);
			Assert.Contains(GlobalModule.RaceResults, r => r.MarketID == race.MarketID && r.Winner == "2. Dark Arrow");

			// An outstanding race listed first whose result page has no result does not stop the feed reaching this race.
			string early = Utils.GetShortName($"{race.UKStartTime:yyyy-MM-dd}00:01Romford");
			Put(p, "/Results.aspx", $"<table><tr class=\"rgRow\"><td>Romford</td><td>A5</td><td>{race.UKStartTime:dd/MM/yyyy}</td><td>00:01</td><td>400m</td><td><a href=\"NoResult.aspx\">Result</a></td></tr><tr class=\"rgAltRow\"><td>Romford</td><td>A5</td><td>{race.UKStartTime:dd/MM/yyyy}</td><td>{race.UKStartTime:HH:mm}</td><td>400m</td><td><a href=\"RaceResult.aspx?raceId=700001\">Result</a></td></tr></table>");
			p.Invoke(() => { GlobalModule.OutstandingDogResults.Add(early); GlobalModule.OutstandingDogResults.Add(race.TheDogsID); });
			Call(p, "GetGreyhoundResults");
			p.WaitFor(() => !GlobalModule.OutstandingDogResults.Contains(race.TheDogsID), 30, "the GBGB result");
			Assert.Equal("2. Dark Arrow, 1. Swift Blaze, 3. Rapid Rocket, 4. Lucky Lad, 5. Misty Moon, 6. Bold Buster", ((TheDogsFeedItem)GlobalModule.DogResults[race.TheDogsID]).Winner);
		});

		[Fact]
		public void ClockSyncReadsTheTimeServer() => program.Run(p =>
		{
			// The sync runs on systems before Windows 8 only (this OS's version text reads as later). A time server on
			// 127.0.0.1 (the TimeServer settings) answers 1.5 s ahead, within ClockWarning: the clock is not set.
			GlobalModule.WIN8 = false;
			using (UdpClient ntp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
			{
				new Thread(() =>
				{
					IPEndPoint from = null;
					byte[] packet = ntp.Receive(ref from);
					ulong ms = (ulong)(DateTime.UtcNow.AddMilliseconds(1500) - new DateTime(1900, 1, 1)).TotalMilliseconds;
					byte[] seconds = BitConverter.GetBytes((uint)(ms / 1000)), fraction = BitConverter.GetBytes((uint)((ms % 1000) * 0x100000000UL / 1000));
					Array.Reverse(seconds);
					Array.Reverse(fraction);
					seconds.CopyTo(packet, 40);
					fraction.CopyTo(packet, 44);
					ntp.Send(packet, packet.Length, from);
				}) { IsBackground = true }.Start();
				p.Invoke(() => GlobalModule.ClockLastSyncedAt = new DateTime(1900, 1, 1));
				Call(p, "SyncClock");
				p.WaitFor(() => GlobalModule.ClockLastSyncedAt.Year > 1900, 20, "the clock sync");
			}
			Assert.InRange(GlobalModule.ClockDifference, 1000, 2000);

			// No time server answers: every server fails and the last sync is cleared.
			Call(p, "SyncClock");
			p.WaitFor(() => GlobalModule.ClockLastSyncedAt.Year == 1900, 60, "the failed clock sync");
			GlobalModule.WIN8 = true;
		});

		[Fact]
		public void FailedLicencePulseShowsNoViolationBanner() => program.Run(p =>
		{
			// In front of the check the pulse goes to the remote database: its hidden credentials stop it before it connects.
			GlobalModule.bypass = false;
			Call(p, "bwRecordPulse_DoWork", null, null);
			GlobalModule.bypass = true;
			Assert.Equal(0, GlobalModule.LicenceViolation);
			Control banner = (Control)typeof(MainForm).GetField("labMsgToUser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p.Form);
			p.WaitFor(() => p.Form.Visible, 120, "the main window");
			Call(p, "timOnePerSec_Tick", null, EventArgs.Empty);
			Assert.False(p.Invoke(() => banner.Visible));
			// Two pulses over the account's tab count in a row show it.
			GlobalModule.LicenceViolation = 2;
			Call(p, "timOnePerSec_Tick", null, EventArgs.Empty);
			GlobalModule.LicenceViolation = 0;
			Assert.True(p.Invoke(() => banner.Visible));
		});

		[Fact]
		public void UpdateCheckAndLauncherSelfUpdate() => program.RunNew(p =>
		{
			// A launcher staged by its own update (UpdateLauncher\) and one downloaded as TBELauncher.new.
			Directory.CreateDirectory(Path.Combine(p.Folder, "UpdateLauncher"));
			File.WriteAllText(Path.Combine(p.Folder, "TBELauncher.exe"), "old");
			File.WriteAllText(Path.Combine(p.Folder, "UpdateLauncher", "TBELauncher.exe"), "staged");
			File.WriteAllText(Path.Combine(p.Folder, "TBELauncher.new"), "new");
			p.Start();
			p.WaitFor(() => !File.Exists(Path.Combine(p.Folder, "TBELauncher.new")), 120, "the launcher update");
			Assert.Equal("new", File.ReadAllText(Path.Combine(p.Folder, "TBELauncher.exe")));
			Assert.False(File.Exists(Path.Combine(p.Folder, "UpdateLauncher", "TBELauncher.exe")));

			// The update server's latest version is this one, then a later one (put back for the class's next program).
			string versions = Path.Combine(p.StandInData, "downloads", "silent", "versions.json"), today = File.ReadAllText(versions);
			Assert.False((bool)Call(p, "CheckForUpdates"));
			File.WriteAllText(versions, today.Replace("\"Latest\": \"2.9.8.9\"", "\"Latest\": \"2.9.9.0\""));
			Assert.True((bool)Call(p, "CheckForUpdates"));
			File.WriteAllText(versions, today);
		});
	}
}
