/*
 * Describes one update step from one version string to another, with separate lists of additions,
 * fixes and changes whose items each hold only text.
 */
using System.Collections.Generic;

namespace MIVEFEN.Utils
{
    public class MIVEFENVersionUpdate
    {
        // Properties
        public string From { get; set; }
        public string To { get; set; }
        /// <summary>
        /// Like the other two lists, it is null until assigned.
        /// </summary>
        public List<MIVEFENVersionAddition> Additions { get; set; }
        public List<MIVEFENVersionFix> Fixes { get; set; }
        public List<MIVEFENVersionChange> Changes { get; set; }
    }

    /// <summary>
    /// Each of these classes wraps one text line, so additions, fixes and changes are kept apart by
    /// type.
    /// </summary>
    public class MIVEFENVersionAddition
    {
        // Properties
        public string Text { get; set; }
    }

    public class MIVEFENVersionFix
    {
        // Properties
        public string Text { get; set; }
    }

    public class MIVEFENVersionChange
    {
        // Properties
        public string Text { get; set; }
    }
}
