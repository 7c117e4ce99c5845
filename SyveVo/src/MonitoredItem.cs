using System;

namespace SyveVo
{
    /// <summary>
    /// One market ID or bet reference a bet status engine polls. Both times start at
    /// DateTime.MinValue, so a new item is taken on the next tick.
    /// </summary>
    public class MonitoredItem
    {
        public MonitoredItem(string itemID)
        {
            ItemID = itemID;
        }

        public string ItemID { get; set; }
        public DateTime DataLastRequested { get; set; }
        public DateTime DataLastReceived { get; set; }
    }
}
