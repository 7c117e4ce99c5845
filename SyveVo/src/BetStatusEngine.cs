using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using TBEInterfaces;
using PelmeLin;

namespace SyveVo
{
    /// <summary>
    /// Polls the exchange on a timer for the current (unsettled) bets on watched items, taking them
    /// round-robin in batches, and raises an event with the results. Engine type 0 watches market
    /// IDs, engine type 1 watches bet references.
    /// </summary>
    public class BetStatusEngine : IDisposable
    {
        public IBettingAPI TheAPI;
        public TBEExchangeType Exchange;

        private Timer BetTicker;

        private List<MonitoredItem> ItemsToProcess = new List<MonitoredItem>();
        private object lockItems = new object();
        private int Indexer;

        private bool Busy;

        /// <summary>
        /// Each item is asked for again no sooner than this many milliseconds after it was last
        /// requested.
        /// </summary>
        private int MinGapSuccessiveCalls;
        private int MaxParallelStreams;
        private int MaxItemsPerRequest;
        private int EngineType; // 0:marketID 1:betReference

        public event BetStatusEngineEventHandler OnBetStatusReceived;

        public BetStatusEngine(IBettingAPI theAPI, TBEExchangeType exchange, int maxCallsPerSecond, int minGapSuccessiveCalls, int maxParallelStreams, int maxItemsPerRequest, int engineType)
        {
            TheAPI = theAPI;
            Exchange = exchange;
            MinGapSuccessiveCalls = minGapSuccessiveCalls;
            MaxParallelStreams = maxParallelStreams;
            MaxItemsPerRequest = maxItemsPerRequest;
            EngineType = engineType;

            BetTicker = new Timer(1000 / maxCallsPerSecond);
            BetTicker.Elapsed += BetTicker_Elapsed;
            BetTicker.Start();
        }

        public void Dispose()
        {
            lock (lockItems) ItemsToProcess.Clear();
            if (BetTicker != null) { BetTicker.Dispose(); BetTicker = null; }
        }

        private int GetItemIndex(string itemID)
        {
            for (int i = 0; i < ItemsToProcess.Count; i++)
                if (ItemsToProcess[i].ItemID == itemID) return i;
            return -1;
        }

        /// <summary>
        /// Adds an item to the watch list; null IDs and IDs already listed are ignored.
        /// </summary>
        public void AddItem(string itemID)
        {
            if (itemID == null) return;

            lock (lockItems)
            {
                if (GetItemIndex(itemID) < 0)
                    ItemsToProcess.Add(new MonitoredItem(itemID));
            }
        }

        public void RemoveItem(string itemID)
        {
            if (itemID == null) return;

            lock (lockItems)
            {
                int index = GetItemIndex(itemID);
                if (index >= 0)
                    ItemsToProcess.RemoveAt(index);
            }
        }

        public void Suspend()
        {
            if (BetTicker != null) BetTicker.Enabled = false;
        }

        /// <summary>
        /// A tick returns at once while the previous one is still running. Each stream takes its
        /// own batch and waits for its call before the next is taken.
        /// </summary>
        private void BetTicker_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Busy) return;

            Busy = true;
            try
            {
                for (int i = 0; i < MaxParallelStreams; i++)
                {
                    List<string> itemList = GetItemsToProcess();

                    if (itemList != null)
                        GetBetStatusForStream(itemList);
                }
            }
            catch (Exception ex)
            {
                GlobalModule.DebugLog.LogDebug("BetStatusEngine - " + ex.Message);
            }
            Busy = false;
        }

        /// <summary>
        /// Takes up to MaxItemsPerRequest items idle for at least MinGapSuccessiveCalls, going on
        /// round the list from where the last batch stopped, and stamps their request time.
        /// Returns null when none is due.
        /// </summary>
        private List<string> GetItemsToProcess()
        {
            List<string> returnData = new List<string>();
            lock (lockItems)
            {
                int count = ItemsToProcess.Count;
                if (Indexer >= count) Indexer = 0;
                for (int n = 0; n < count && returnData.Count < MaxItemsPerRequest; n++)
                {
                    MonitoredItem item = ItemsToProcess[Indexer];
                    if (item.DataLastRequested.AddMilliseconds(MinGapSuccessiveCalls) <= DateTime.UtcNow)
                    {
                        returnData.Add(item.ItemID);
                        item.DataLastRequested = DateTime.UtcNow;
                    }
                    Indexer = (Indexer + 1) % count;
                }
            }

            return returnData.Count > 0 ? returnData : null;
        }

        /// <summary>
        /// Waits at most five seconds for the exchange; a late result is thrown away and the
        /// receive times are left alone.
        /// </summary>
        private void GetBetStatusForStream(List<string> itemList)
        {
            HashSet<string> items = new HashSet<string>(itemList);
            Task<List<TBEBet>> t = Task.Factory.StartNew(() => EngineType == 1
                ? TheAPI.ListCurrentBetsByRef(Exchange, items)
                : TheAPI.ListCurrentBetsByMarket(Exchange, items));

            if (!t.Wait(new TimeSpan(0, 0, 5)))
            {
                GlobalModule.DebugLog.LogDebug("BetStatusEngine - timeout on bet scan");
                return;
            }

            if (t.Result != null && OnBetStatusReceived != null)
                OnBetStatusReceived(this, new BetStatusEngineEventArgs(t.Result));

            lock (lockItems)
            {
                foreach (string itemID in itemList)
                {
                    int index = GetItemIndex(itemID);
                    if (index >= 0) ItemsToProcess[index].DataLastReceived = DateTime.UtcNow;
                }
            }
        }
    }
}
