using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SyveVo;
using Xunit;

namespace MainProgramTests
{
	/// <summary>
	/// App-key activation at the start: this class's stand-in admits listed app keys only, so the program's
	/// key needs activation (a new user) and MainForm_Load shows the Activation form.
	/// </summary>
	public class SetupJobsActivationTests : IClassFixture<HarnessFixture>
	{
		readonly HarnessFixture program;

		public SetupJobsActivationTests(HarnessFixture program)
		{
			this.program = program;
		}

		static void PrepareStandInData(string folder)
		{
			string markets = Path.Combine(folder, "markets.json");
			// This only works if markets.json contains "minStake"; without it Replace changes
			// nothing and no key needs activation.
			File.WriteAllText(markets, File.ReadAllText(markets).Replace("\"minStake\"", "\"appKeys\": [\"listed-key\"], \"minStake\""));
		}

		/// <summary>
		/// Only visible forms count, so a closed Activation that has not yet been disposed is not
		/// picked up.
		/// </summary>
		static Activation Open() => Application.OpenForms.OfType<Activation>().FirstOrDefault(f => f.Visible);

		/// <summary>
		/// Reads private designer fields; a renamed control makes this throw.
		/// </summary>
		static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

		[Fact]
		public void NewUserActivatesTheAppKeyWithACode() => program.RunNew(p =>
		{
			// The code is admitted before the program starts so that the form's OK succeeds.
			p.StandIn("admitCode?code=sub-token-1");
			p.Start();
			p.WaitFor(() => Open() != null, 60, "the Activation form");
			p.Invoke(() =>
			{
				Activation f = Open();
				((Control)Field(f, "txtCode")).Text = "sub-token-1";
				// BeginInvoke lets this Invoke return before any modal dialog that the click opens
				// would block it.
				f.BeginInvoke(new System.Action(() => ((Button)Field(f, "btnOK")).PerformClick()));
			});
			// The check on LoadingRaces stops a partly filled race list from counting.
			p.WaitFor(() => GlobalModule.bettingSystems?[0].Races?.Count > 0 && !GlobalModule.LoadingRaces, 90, "races once the app key is active");
			Assert.True(GlobalModule.newUserDetected);
			Assert.Equal("sub-token-1", GlobalModule.ActivationCode);
		});

		[Fact]
		public void CancelledActivationEndsTheProgram()
		{
			int? exit = program.RunNew(p =>
			{
				p.Answers["Activation"] = DialogResult.Cancel;
				p.Start();
				p.WaitForExit();
			}, true);
			// Cancelling ends the program normally, with exit code 0.
			Assert.Equal(0, exit);
			// The harness writes a "DIALOG <title>" line for each dialog it answers.
			Assert.Contains("DIALOG Activation", program.Output);
		}
	}
}
