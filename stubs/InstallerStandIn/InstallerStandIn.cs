// Stand-in for the vendor's silent installer (TheBetEngine_{version}_Silent.exe / _Patch_Silent.exe) that
// the update server serves and the launcher runs with /S /D={folder}: it installs nothing, it only records
// that it ran by appending its file name and arguments to InstallerStandIn.log beside itself.
using System;
using System.IO;
using System.Reflection;

static class InstallerStandIn
{
	static void Main(string[] args)
	{
		string self = Assembly.GetEntryAssembly().Location;
		File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "InstallerStandIn.log"), Path.GetFileName(self) + " " + string.Join(" ", args) + Environment.NewLine);
	}
}
