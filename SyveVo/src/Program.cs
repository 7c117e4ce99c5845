using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

// Tests begin behind the subscription check by setting GlobalModule.bypass in their own setup.
[assembly: InternalsVisibleTo("MainProgramTests")]

namespace SyveVo
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application. MainForm reads the launcher's arguments.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm(args));
		}
	}
}
