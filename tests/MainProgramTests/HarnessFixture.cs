using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using StandIn;
using Xunit;
using Xunit.Sdk;

// The programs are windows under one X display and each keeps a stand-in server: one class at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MainProgramTests
{
	/// <summary>
	/// The class fixture of a main-program test class. The program takes its folders (Plugins, Settings, Logs, the
	/// database...) from the entry exe's folder and its addresses from that exe's appSettings, and it keeps static
	/// state and may end its process (Environment.Exit); so each test class runs it in a child process of its own:
	/// this exe copied into a fresh folder beside the program (<see cref="Folder"/>), with the appSettings pointed
	/// at a stand-in server (stubs/StandInServer) this fixture starts. The test bodies run in that child
	/// (<see cref="Run"/>), where the program is started behind the subscription check (<see cref="MainProgram"/>).
	/// </summary>
	public sealed class HarnessFixture : IDisposable
	{
		internal const string ChildVariable = "MAINPROGRAMTESTS_CHILD";
		internal const string StandInVariable = "MAINPROGRAMTESTS_STANDIN";
		internal const string RootVariable = "MAINPROGRAMTESTS_ROOT";
		internal const string DataVariable = "MAINPROGRAMTESTS_DATA";
		internal const string ResultMark = "\u0001RESULT ";

		/// <summary>True in the child process, where the test bodies run.</summary>
		internal static readonly bool InChild = Environment.GetEnvironmentVariable(ChildVariable) != null;

		static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

		StandInProcess standIn;
		string data;
		int logStart;
		Process child;
		BlockingCollection<string> lines;
		readonly StringBuilder output = new StringBuilder();
		readonly List<string> folders = new List<string>();

		/// <summary>The stand-in server's "http://127.0.0.1:PORT" (parent side; in the child: MainProgram.StandInUrl).</summary>
		public string StandInUrl => standIn?.BaseUrl;

		/// <summary>
		/// Runs body in this class's program process with the program started behind the check (MainProgram.Start
		/// with the stand-in's user) before the first body; later tests of the class share that program.
		/// </summary>
		public void Run(Action<MainProgram> body, [CallerMemberName] string test = null)
		{
			if (InChild)
			{
				InThisChild(p =>
				{
					if (!p.Started) p.Start();
					body(p);
				});
				return;
			}
			RunInChild(body, test, false);
		}

		/// <summary>
		/// Runs body in a fresh program process whose program is not started yet: body prepares the folder
		/// (MainProgram.Folder) and calls p.Start(...) itself. The next Run/RunNew gets a fresh process again (also a
		/// second RunNew in the same test). With expectExit the program may end its process: the result is then its
		/// exit code (null if it did not end).
		/// </summary>
		public int? RunNew(Action<MainProgram> body, bool expectExit = false, [CallerMemberName] string test = null)
		{
			if (InChild)
			{
				InThisChild(body);
				return null;
			}
			StopChild();
			int? exit = RunInChild(body, test, expectExit);
			StopChild();
			return exit;
		}

		/// <summary>Thrown in the child after the body it was asked for: the rest of the test method runs in the parent.</summary>
		internal sealed class BodyDone : Exception { }

		int calls;
		string lastTest;

		/// <summary>The child runs the test method again and in it only the n-th Run/RunNew body (the one the parent is at).</summary>
		void InThisChild(Action<MainProgram> body)
		{
			if (calls++ != MainProgram.Current.Call) return;
			body(MainProgram.Current);
			throw new BodyDone();
		}

		/// <summary>The stand-in server's request log (one line per request) since the current test began, parent side.</summary>
		public string StandInLog => standIn?.Log.Substring(logStart);

		/// <summary>What the program process wrote so far (dialogs it saw: "DIALOG title: text"; its standard error too), for asserts on a process that ended.</summary>
		public string Output { get { lock (output) return output.ToString(); } }

		int? RunInChild(Delegate body, string test, bool expectExit)
		{
			Type type = body.Method.DeclaringType;
			while (type.DeclaringType != null) type = type.DeclaringType;
			if (child == null || child.HasExited) StartChild(type);
			lock (output) output.Clear();
			logStart = standIn.Log.Length;
			calls = test == lastTest ? calls + 1 : 0;
			lastTest = test;
			child.StandardInput.WriteLine($"{type.FullName} {test} {calls}");
			string line;
			while (lines.TryTake(out line, TimeSpan.FromMinutes(3)))
			{
				if (line == null)
				{
					child.WaitForExit();
					if (expectExit) return child.ExitCode;
					throw new XunitException($"The program process ended (exit code {child.ExitCode}) during {test}:\n{Output}");
				}
				if (!line.StartsWith(ResultMark))
				{
					lock (output) output.AppendLine(line);
					continue;
				}
				string result = line.Substring(ResultMark.Length);
				if (result == "OK") return null;
				throw new XunitException(Encoding.UTF8.GetString(Convert.FromBase64String(result)) + "\nProgram process output:\n" + Output);
			}
			string shown = Output;
			StopChild();
			throw new XunitException($"{test} did not end within 3 minutes:\n{shown}");
		}

		/// <summary>A fresh program folder: this exe with its config pointed at the stand-in, the program and its libraries, Plugins, Sounds and a new database.</summary>
		string Folder()
		{
			string root = StandInProcess.RepoRoot();
			string dir = Path.Combine(Path.GetTempPath(), "MainProgramTests", Guid.NewGuid().ToString("N"));
			folders.Add(dir);
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(Bin).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
			{
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			}
			Copy(Path.Combine(root, "bin", "Plugins"), Path.Combine(dir, "Plugins"));
			Copy(Path.Combine(root, "bin", "Sounds"), Path.Combine(dir, "Sounds"));
			// The program's appSettings with every outside address at the stand-in (as README's sed line does).
			string host = new Uri(standIn.BaseUrl).Authority;
			XDocument settings = XDocument.Load(Path.Combine(root, "SyveVo", "App.config"));
			foreach (XElement add in settings.Descendants("add"))
			{
				string key = (string)add.Attribute("key"), value = (string)add.Attribute("value");
				if (key == "BetfairIdentityUrl") value = $"http://{host}/api/";
				else if (key.StartsWith("TimeServer")) value = "127.0.0.1";
				else if (key.EndsWith("Site") && !value.Contains("/") || key.EndsWith("Server")) value = host;
				else value = Regex.Replace(Regex.Replace(value, @"^https?://[a-z0-9.-]+", "http://" + host), @"^https://\{0\}", "http://{0}");
				add.SetAttributeValue("value", value);
			}
			string own = Path.Combine(Bin, "MainProgramTests.exe.config");
			XDocument config = File.Exists(own) ? XDocument.Load(own) : new XDocument(new XElement("configuration"));
			config.Root.AddFirst(settings.Root.Element("appSettings"));
			config.Save(Path.Combine(dir, "MainProgramTests.exe.config"));
			using (SqliteConnection con = new SqliteConnection($"Data Source={Path.Combine(dir, "TheBetEngine.mdb")}"))
			{
				con.Open();
				new SqliteCommand(File.ReadAllText(Path.Combine(root, "SyveVo", "Database", "TheBetEngine.sql")), con).ExecuteNonQuery();
			}
			return dir;
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string sub in Directory.GetDirectories(from)) Copy(sub, Path.Combine(to, Path.GetFileName(sub)));
		}

		void StartChild(Type testClass)
		{
			if (standIn == null)
			{
				// The stand-in serves a copy of tests/data/standin, so a test may PUT pages into it (or write files there);
				// a test class with a static PrepareStandInData(string folder) edits the copy before the server starts.
				data = Path.Combine(Path.GetTempPath(), "MainProgramTests", Guid.NewGuid().ToString("N"));
				folders.Add(data);
				Copy(Path.Combine(StandInProcess.RepoRoot(), "tests", "data", "standin"), data);
				testClass.GetMethod("PrepareStandInData", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(null, new object[] { data });
				standIn = StandInProcess.Start(data);
			}
			string dir = Folder();
			ProcessStartInfo psi = new ProcessStartInfo("mono", $"--debug \"{Path.Combine(dir, "MainProgramTests.exe")}\"")
			{
				WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
			};
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			psi.EnvironmentVariables[ChildVariable] = "1";
			psi.EnvironmentVariables[StandInVariable] = standIn.BaseUrl;
			psi.EnvironmentVariables[RootVariable] = StandInProcess.RepoRoot();
			psi.EnvironmentVariables[DataVariable] = data;
			child = Process.Start(psi);
			BlockingCollection<string> mine = lines = new BlockingCollection<string>();
			Process p = child;
			new System.Threading.Thread(() =>
			{
				string line;
				while ((line = p.StandardOutput.ReadLine()) != null) mine.Add(line);
				p.WaitForExit();
				mine.Add(null);
			}) { IsBackground = true }.Start();
			new System.Threading.Thread(() =>
			{
				string line;
				while ((line = p.StandardError.ReadLine()) != null) lock (output) output.AppendLine(line);
			}) { IsBackground = true }.Start();
		}

		void StopChild()
		{
			if (child == null) return;
			try
			{
				if (!child.HasExited)
				{
					child.StandardInput.Close();
					if (!child.WaitForExit(10000)) child.Kill();
				}
			}
			catch (Exception) { }
			child.Dispose();
			child = null;
		}

		public void Dispose()
		{
			StopChild();
			standIn?.Dispose();
			foreach (string dir in folders)
			{
				try { Directory.Delete(dir, true); } catch (Exception) { }
			}
		}
	}
}
