/*
 * Process-wide static state shared by the launcher's forms: the command-line values forwarded to
 * the program, the generated release-notes HTML and the skip-update flag.
 */
namespace TBELauncher
{
	internal sealed class GlobalModule
	{
		internal static string userName = string.Empty;
		internal static string userPassword = string.Empty;
		internal static string TBEAccount = string.Empty;
		internal static string ShutdownApp = string.Empty;
		internal static string UpdateHTML = string.Empty;
		internal static bool IgnoreUpdate = false;
	}
}
