/*
 * Entry point. Exactly four arguments fill every forwarded GlobalModule value, and three fill all
 * but ShutdownApp. Any other count leaves them empty. The launcher form then runs until it closes.
 */
using System;
using System.Windows.Forms;

namespace TBELauncher
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (args.Length == 4)
			{
				GlobalModule.userName = args[0];
				GlobalModule.userPassword = args[1];
				GlobalModule.TBEAccount = args[2];
				GlobalModule.ShutdownApp = args[3];
			}
			else if (args.Length == 3)
			{
				GlobalModule.userName = args[0];
				GlobalModule.userPassword = args[1];
				GlobalModule.TBEAccount = args[2];
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
