/*
 * Data classes that Json.NET fills from versions.json through public setters and parameterless
 * constructors. Latest, LatestDB, MinMandated and MinPatch drive the launcher's update decisions.
 * Each Updates entry, spanning From to To, supplies the additions, fixes and changes lists shown
 * in the release notes.
 */
using System.Collections.Generic;

namespace TBELauncher
{
	public class TBEVersionInfo
	{
		public string Latest { get; set; }
		public string LatestDB { get; set; }
		public string MinMandated { get; set; }
		public string MinPatch { get; set; }
		public string PatchInstaller { get; set; }
		public string FullInstaller { get; set; }
		public List<TBEVersionUpdate> Updates { get; set; }

		public TBEVersionInfo()
		{
		}
	}

	public class TBEVersionUpdate
	{
		public string From { get; set; }
		public string To { get; set; }
		public List<TBEVersionAddition> Additions { get; set; }
		public List<TBEVersionFix> Fixes { get; set; }
		public List<TBEVersionChange> Changes { get; set; }

		public TBEVersionUpdate()
		{
		}
	}

	public class TBEVersionAddition
	{
		public string Text { get; set; }

		public TBEVersionAddition()
		{
		}
	}

	public class TBEVersionFix
	{
		public string Text { get; set; }

		public TBEVersionFix()
		{
		}
	}

	public class TBEVersionChange
	{
		public string Text { get; set; }

		public TBEVersionChange()
		{
		}
	}
}
