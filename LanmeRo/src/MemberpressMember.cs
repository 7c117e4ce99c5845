using System.Collections.Generic;

namespace LanmeRo
{
    /// <summary>
    /// One member as the members search returns it; LanmeRoUtils reads only the ids of the active
    /// memberships.
    /// </summary>
    public class MemberpressMember
    {
        public List<ActiveMembership> active_memberships { get; set; }
    }

    public class ActiveMembership
    {
        public int id { get; set; }
    }
}
