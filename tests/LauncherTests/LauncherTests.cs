using System.IO;
using System.Linq;
using Xunit;

namespace LauncherTests
{
	public class LauncherTests : IClassFixture<StandIn>
	{
		const string Existing = "TheBetEngine.exe u p a";

		readonly StandIn standIn;

		public LauncherTests(StandIn standIn)
		{
			this.standIn = standIn;
		}

		// The update decision, with TheBetEngine.exe at 0.0.0.0 and the database at version 6: each ends
		// by starting the program (after the installer when it updates) or blocks with its message.
		[Theory]
		[InlineData("0.0.0.0", "6", "0.0.0.0", "0.0.0.0", "", 0, null, new[] { Existing })]
		[InlineData("1.0.0.0", "6", "0.0.0.0", "0.0.0.0", "OK", 0, "A new thing", new[] { "TheBetEngine_1.0.0.0_Patch_Silent.exe /S /D={dir}", Existing })]
		[InlineData("1.0.0.0", "6", "0.0.0.0", "0.0.0.0", "Cancel", 0, "A mended thing", new[] { Existing })]
		[InlineData("1.0.0.0", "6", "1.0.0.0", "1.0.0.0", "OK", 0, "can no longer be used", new[] { "TheBetEngine_1.0.0.0_Silent.exe /S /D={dir}", Existing })]
		[InlineData("1.0.0.0", "6", "1.0.0.0", "1.0.0.0", "Cancel", 255, "can no longer be used", new string[0])]
		[InlineData("0.0.0.0", "7", "0.0.0.0", "0.0.0.0", "OK", 255, "Database file is out of date", new string[0])]
		[InlineData(null, "6", "0.0.0.0", "0.0.0.0", "", 0, null, new[] { Existing })]
		public void UpdateDecision(string latest, string db, string mandated, string patch, string answers, int exit, string shown, string[] started)
		{
			// No Latest: the update server is unreachable.
			string dir = LauncherRun.Folder(latest == null ? "127.0.0.1:1" : standIn.Site);
			if (latest != null) standIn.Versions(latest, db, mandated, patch);

			var run = LauncherRun.Launch(dir, answers, started.Length);

			// A blocked launcher ends with Environment.Exit(-1); one that goes on closes its window (under load Mono
			// may end such a process with a code of its own after the window has closed).
			Assert.Equal(exit == 255, run.Exit == 255);
			if (shown == null) Assert.Equal("", run.Shown); else Assert.Contains(shown, run.Shown);
			Assert.Equal(started, run.Started.Select(s => s.Replace(dir, "{dir}")).ToArray());
			Assert.False(File.Exists(Path.Combine(dir, "TheBetEngine_1.0.0.0_Silent.exe")) || File.Exists(Path.Combine(dir, "TheBetEngine_1.0.0.0_Patch_Silent.exe")));
		}

		[Theory]
		[InlineData("TheBetEngine.exe", "Application file is missing")]
		[InlineData("TheBetEngine.mdb", "Database file is missing")]
		public void MissingFileEndsTheLauncher(string file, string message)
		{
			string dir = LauncherRun.Folder(standIn.Site);
			standIn.Versions("0.0.0.0");
			File.Delete(Path.Combine(dir, file));

			var run = LauncherRun.Launch(dir, "OK", 0);

			Assert.Equal(255, run.Exit);
			Assert.Contains(message, run.Shown);
			Assert.Empty(run.Started);
		}

		// "Ignore this update" with Cancel starts the existing program and is remembered: the next start
		// does not offer the same version again.
		[Fact]
		public void IgnoredUpdateIsNotOfferedAgain()
		{
			string dir = LauncherRun.Folder(standIn.Site);
			standIn.Versions("1.0.0.0");

			var first = LauncherRun.Launch(dir, "Ignore,Cancel", 1);
			var second = LauncherRun.Launch(dir, "", 2);

			Assert.Contains("A new thing", first.Shown);
			Assert.Equal("", second.Shown);
			Assert.Equal(new[] { Existing, Existing }, second.Started);
		}
	}
}
