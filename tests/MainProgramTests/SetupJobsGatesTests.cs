using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MainProgramTests
{
	/// <summary>
	/// The start's two gates: no database, and a mandated version on the update server; both show their
	/// form and end the program. A class of its own, since the mandated version is put into this class's stand-in.
	/// </summary>
	public class SetupJobsGatesTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public SetupJobsGatesTests(HarnessFixture program)
		{
			this.program = program;
		}

		[Fact]
		public void MissingDatabaseShowsDatabaseUpdateAndEnds()
		{
			int? exit = program.RunNew(p =>
			{
				File.Delete(Path.Combine(p.Folder, "TheBetEngine.mdb"));
				p.Answers["Update Required"] = DialogResult.OK;
				p.Start();
				p.WaitForExit();
			}, true);
			Assert.Equal(0, exit);
			Assert.Contains("DIALOG Update Required: Access to SyveVo has been suspended until the database", program.Output);
			Assert.DoesNotContain("First Time Setup", program.Output);
		}

		[Fact]
		public void MandatedVersionShowsMandatedUpdateAndEnds()
		{
			int? exit = program.RunNew(p =>
			{
				// versions.txt: latest|database, minimum for a patch|patch, full installer, mandated version.
				File.WriteAllText(Path.Combine(p.StandInData, "downloads", "silent", "versions.txt"), "9.9.9.9|\n2.9.8.0|Patch.exe\nFull.exe\n9.9.9.9\n");
				p.Answers["Update Required"] = DialogResult.OK;
				p.Start();
				p.WaitForExit();
			}, true);
			Assert.Equal(0, exit);
			Assert.Contains("version 9.9.9.9 or later is needed", program.Output);
		}
	}
}
