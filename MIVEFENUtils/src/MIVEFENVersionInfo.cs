/*
 * Holds version details as plain strings, with no parsing or checks, plus a list of update records
 * that each describe one step between versions.
 */
using System.Collections.Generic;

namespace MIVEFEN.Utils
{
    public class MIVEFENVersionInfo
    {
        // Properties
        public string Latest { get; set; }
        public string LatestDB { get; set; }
        public string MinMandated { get; set; }
        public string MinPatch { get; set; }
        public string PatchInstaller { get; set; }
        public string FullInstaller { get; set; }
        /// <summary>
        /// Starts null unless assigned, since nothing here creates the list.
        /// </summary>
        public List<MIVEFENVersionUpdate> Updates { get; set; }
    }
}
