using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SyveVo;

namespace MainProgramTests
{
	/// <summary>
	/// The main program (SyveVo's MainForm) in this process, driven by a test body (see HarnessFixture): started on a UI
	/// thread of its own with a message loop, from this folder (Application.StartupPath), against the stand-in server.
	/// Dialogs it shows are recorded (<see cref="Dialogs"/>) and answered by the rules in <see cref="Answers"/>.
	/// </summary>
	public sealed class MainProgram
	{
		/// <summary>The stand-in server's user (tests/data/standin, stubs/StandInServer).</summary>
		public const string User = "tester", Password = "secret1", Account = "account1";

		internal static MainProgram Current;

		/// <summary>Which Run/RunNew call of the test method to run (HarnessFixture.InThisChild).</summary>
		internal int Call;

		Thread ui;
		Control marshal;
		readonly List<string> dialogs = new List<string>();
		readonly HashSet<Form> seen = new HashSet<Form>(), answered = new HashSet<Form>();

		/// <summary>The program's folder (its StartupPath): Plugins, Settings, Logs, TheBetEngine.mdb, TheBetEngine.cfg...</summary>
		public string Folder => AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>The checkout (tests/data/standin/markets.json is the stand-in's data file).</summary>
		public static string Root => Environment.GetEnvironmentVariable(HarnessFixture.RootVariable);

		/// <summary>The stand-in's data folder: this class's copy of tests/data/standin (markets.json, pages; a PUT stores its body here).</summary>
		public string StandInData => Environment.GetEnvironmentVariable(HarnessFixture.DataVariable);

		/// <summary>"http://127.0.0.1:PORT" of the stand-in server the program is pointed at.</summary>
		public string StandInUrl => Environment.GetEnvironmentVariable(HarnessFixture.StandInVariable);

		/// <summary>
		/// A part of a dialog's "title: text" -> the answer given when it shows. By default the first-run FirstTimeForm is
		/// answered OK, and so is the warning a tab that starts ACTIVE shows while its races are not loaded yet.
		/// </summary>
		public Dictionary<string, DialogResult> Answers { get; } = new Dictionary<string, DialogResult>
		{
			{ "First Time Setup", DialogResult.OK }, { "Please wait until all races have been loaded", DialogResult.OK }
		};

		public MainForm Form { get; private set; }

		public bool Started => ui != null;

		/// <summary>"title: text" of every modal dialog seen so far, in order.</summary>
		public string[] Dialogs { get { lock (dialogs) return dialogs.ToArray(); } }

		/// <summary>
		/// Creates MainForm(args) (default: the stand-in's user, password and account) on a new STA thread and runs its
		/// message loop. behindCheck sets GlobalModule.bypass first, so the start begins behind the subscription check.
		/// Returns at once; wait with WaitFor (e.g. p.WaitFor(() => p.Form.Visible)).
		/// </summary>
		public void Start(bool behindCheck = true, params string[] args)
		{
			if (args.Length == 0) args = new[] { User, Password, Account };
			GlobalModule.bypass = behindCheck;
			Exception failed = null;
			ManualResetEvent ready = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				try
				{
					Application.EnableVisualStyles();
					marshal = new Control();
					IntPtr handle = marshal.Handle;
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
					timer.Tick += (s, e) => AnswerDialogs();
					timer.Start();
					Form = new MainForm(args);
				}
				catch (TargetInvocationException ex) when (ex.InnerException is HarnessFixture.BodyDone)
				{
				}
				catch (Exception ex)
				{
					failed = ex;
				}
				ready.Set();
				if (failed == null) Application.Run(Form);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
			ready.WaitOne();
			if (failed != null) throw new InvalidOperationException("MainForm could not be created", failed);
		}

		void AnswerDialogs()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList())
			{
				string text = $"{f.Text}: {DialogText(f)}".Replace("\r", "").Replace("\n", " ");
				if (seen.Add(f))
				{
					lock (dialogs) dialogs.Add(text);
					Console.WriteLine("DIALOG " + text);
				}
				KeyValuePair<string, DialogResult> rule = Answers.FirstOrDefault(a => text.Contains(a.Key));
				if (rule.Key != null)
				{
					answered.Add(f);
					Button button = AllControls(f).OfType<Button>().FirstOrDefault(b => b.DialogResult == rule.Value);
					if (button != null) button.PerformClick(); else f.DialogResult = rule.Value;
				}
			}
		}

		static string DialogText(Form f)
		{
			object text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
			return text as string ?? string.Join(" ", AllControls(f).Where(c => !(c is Button) && !string.IsNullOrEmpty(c.Text)).Select(c => c.Text));
		}

		static IEnumerable<Control> AllControls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

		/// <summary>Runs f on the program's UI thread (also while a dialog is open) and returns its result.</summary>
		public T Invoke<T>(Func<T> f)
		{
			return (T)marshal.Invoke(f);
		}

		public void Invoke(Action a)
		{
			marshal.Invoke(a);
		}

		/// <summary>Waits until condition (run on the UI thread) holds; fails with the dialogs seen after seconds.</summary>
		public void WaitFor(Func<bool> condition, int seconds = 60, string what = null)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!Invoke(condition))
			{
				if (!ui.IsAlive) throw new InvalidOperationException("The program's UI thread ended while waiting for " + what);
				if (DateTime.Now > end) throw new TimeoutException($"Waited {seconds}s for {what ?? "a condition"}; dialogs: {string.Join(" | ", Dialogs)}\n{Logs("Error")}");
				Thread.Sleep(200);
			}
		}

		/// <summary>The program's logs of a kind ("Error", "Debug", "JSON", "Prices") so far.</summary>
		public string Logs(string kind)
		{
			string dir = Path.Combine(Folder, "Logs");
			return Directory.Exists(dir) ? string.Join("\n", Directory.GetFiles(dir, $"*_{kind}_*").Select(f => File.ReadAllText(f))) : "";
		}

		/// <summary>Answers an open modal dialog whose "title: text" contains part (clicks its button with that result), and any later one.</summary>
		public void Answer(string part, DialogResult result)
		{
			Answers[part] = result;
			Invoke(() => AnswerDialogs());
		}

		/// <summary>Sends a control request to the stand-in server, e.g. "settle?marketId=1.300000001&amp;winner=1001".</summary>
		public string StandIn(string request)
		{
			using (WebClient wc = new WebClient()) return wc.UploadString(StandInUrl + "/control/" + request, "");
		}

		/// <summary>For a program that ends its process (HarnessFixture.RunNew with expectExit): waits for that end.</summary>
		public void WaitForExit(int seconds = 60)
		{
			if (ui.Join(seconds * 1000)) Thread.Sleep(5000);
			throw new TimeoutException("The program did not end its process; dialogs: " + string.Join(" | ", Dialogs));
		}

		/// <summary>Closes the main window (answering its questions with Yes) and waits for its message loop to end.</summary>
		public void Close(int seconds = 30)
		{
			Answers["Are you sure you want to exit?"] = DialogResult.Yes;
			Invoke(() => Form.Close());
			if (!ui.Join(seconds * 1000)) throw new TimeoutException("The program did not close; dialogs: " + string.Join(" | ", Dialogs));
		}

		/// <summary>
		/// The program process (started by HarnessFixture): reads "Class Method Call" lines, runs each test method here
		/// (its Call-th Run/RunNew body then runs in this process) and answers with a result line.
		/// </summary>
		static void Main()
		{
			Current = new MainProgram();
			// When the program ends its process, Mono finalises the dialogs it closed without Dispose after the display
			// connection is gone (an ObjectDisposedException on the finalizer thread, and then an exit code 255).
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { foreach (Form f in Current.seen.Concat(new[] { Current.Form })) if (f != null) GC.SuppressFinalize(f); };
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] parts = line.Split(' ');
				string result = "OK";
				try
				{
					Current.Call = int.Parse(parts[2]);
					Type type = typeof(MainProgram).Assembly.GetType(parts[0], true);
					ConstructorInfo ctor = type.GetConstructors().First();
					object test = ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(HarnessFixture) ? new HarnessFixture() : null).ToArray());
					type.GetMethod(parts[1]).Invoke(test, null);
				}
				catch (TargetInvocationException ex) when (ex.InnerException is HarnessFixture.BodyDone)
				{
				}
				catch (Exception ex)
				{
					Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
					result = Convert.ToBase64String(Encoding.UTF8.GetBytes(inner.ToString()));
				}
				Console.WriteLine(HarnessFixture.ResultMark + result);
			}
			Environment.Exit(0);
		}
	}
}
