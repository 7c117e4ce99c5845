/*
 * Polls an exchange API for cleared bets on a set of monitored IDs and raises
 * OnClearedBetStatusReceived with the results. A System.Timers.Timer ticks every 1000 /
 * maxCallsPerSecond ms. Each tick takes up to MaxParallelStreams batches from ItemsToProcess, one
 * after another. Each batch holds at most MaxItemsPerRequest IDs that have not been requested
 * within MinGapSuccessiveCalls ms, chosen round-robin from Indexer. Each batch becomes one API
 * call that is awaited for up to five seconds; the bets then go to the handlers and the items'
 * receive times are stamped. AddItem, RemoveItem and batch selection share ItemsToProcess under
 * lockItems.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using TBEInterfaces;
using PelmeLin;
using TelteDex;

namespace SyveVo
{
    public class ClearedBetStatusEngine : IDisposable
    {
        // **********************************************************************************************************************
        // **********************************************************************************************************************
        // ************************************************************************************************* ClearedBetStatusEngine
        // **********************************************************************************************************************
        // **********************************************************************************************************************

        public IBettingAPI TheAPI;
        public TBEExchangeType Exchange;

        private System.Timers.Timer BetTicker;

        private List<string> Processing = new List<string>();
        private object lockItems = new object();
        /// <summary>
        /// Position in ItemsToProcess where the next batch scan starts; it carries across ticks so
        /// items are taken round-robin.
        /// </summary>
        private int Indexer;

        private string ID;
        /// <summary>
        /// Busy makes an overlapping tick return at once; Active makes a nested GetItemsToProcess
        /// return null.
        /// </summary>
        private bool Active;
        private bool Busy;

        /// <summary>
        /// Minimum milliseconds between two requests for the same item.
        /// </summary>
        private int MinGapSuccessiveCalls = 10000;
        private int MaxParallelStreams = 1;
        private int MaxItemsPerRequest = 1;

        private int EngineType; // 0:marketIDLimited 1:eventIDLimited

        private int SkipThreshold = 15;

        public List<MonitoredItem> ItemsToProcess { get; set; }

        /// <summary>
        /// Initialise starts the timer before ItemsToProcess and TheAPI are assigned; ticks in that
        /// gap see a null list, so GetItemsToProcess returns null and no call is made.
        /// </summary>
        public ClearedBetStatusEngine(IBettingAPI theAPI, TBEExchangeType exchange, int maxCallsPerSecond, int minGapSuccessiveCalls, int maxParallelStreams, int maxItemsPerRequest, int engineType)
        {
            ID = Guid.NewGuid().ToString();
            Initialise(maxCallsPerSecond);
            MinGapSuccessiveCalls = minGapSuccessiveCalls;
            MaxParallelStreams = maxParallelStreams;
            MaxItemsPerRequest = maxItemsPerRequest;
            EngineType = engineType;
            TheAPI = theAPI;
            Exchange = exchange;
            ItemsToProcess = new List<MonitoredItem>();
        }

        /// <summary>
        /// Raised on the timer's thread-pool thread, not a UI thread, once for each successful call
        /// that returns a non-null list.
        /// </summary>
        public event ClearedBetStatusEngineEventHandler OnClearedBetStatusReceived;

        /// <summary>
        /// Initialises the fields with the default values.
        /// </summary>
        public void Initialise(int maxCallsPerSecond)
        {
            SetBetTicker(maxCallsPerSecond);
            Start();
        }

        /// <summary>
        /// Close down the status engine.
        /// </summary>
        public void Dispose()
        {
            // Once the timer is disposed and set to null, Start, Suspend and Restart must not be
            // called.
            ItemsToProcess.Clear();
            if (BetTicker != null) { BetTicker.Dispose(); BetTicker = null; }
        }

        /// <summary>
        /// Linear search for the first item with this ID; returns -1 for no match, a null list or
        /// an empty list.
        /// </summary>
        public int GetItemIndex(string itemID)
        {
            int itemIndex = -1;

            if (ItemsToProcess == null || ItemsToProcess.Count == 0) return -1;

            try
            {
                for (int i = 0; itemIndex == -1 && i < ItemsToProcess.Count; i++)
                    if (ItemsToProcess[i].ItemID == itemID) itemIndex = i;
            }
            catch { itemIndex = -1; }

            return itemIndex;
        }

        public int GetQueueLength()
        {
            if (ItemsToProcess == null) return 0;
            return ItemsToProcess.Count;
        }

        public void DumpQueue()
        {
            foreach (MonitoredItem item in ItemsToProcess)
            {
                Console.WriteLine(String.Format("{0}\t{1:HH:mm:ss.fff}\t{2:HH:mm:ss.fff}", item.ItemID, item.DataLastRequested, item.DataLastReceived));
            }
        }

        /// <summary>
        /// Add an item to the monitoring list.
        /// </summary>
        /// <param name="itemID"></param>
        public void AddItem(string itemID)
        {
            // A null ID is ignored and an ID already listed is not added again, so AddItem never
            // creates a duplicate.
            if (itemID == null) return;

            lock (lockItems)
            {
                try
                {
                    if (GetItemIndex(itemID) < 0)
                    {
                        MonitoredItem newMI = new MonitoredItem(itemID);

                        ItemsToProcess.Add(newMI);
                    }
                    return;
                }
                catch
                {
                    return;
                }
            }
        }

        public void RemoveItem(string itemID)
        {
            if (itemID == null) return;

            lock (lockItems)
            {
                try
                {
                    int index = GetItemIndex(itemID);
                    if (index >= 0)
                        ItemsToProcess.RemoveAt(index);
                    return;
                }
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Start the bet tick if not already started.
        /// </summary>
        public void Start()
        {
            // Start moves the scan back to the head of the list; Restart only re-enables the timer
            // and keeps the position.
            Indexer = 0;
            BetTicker.Enabled = true;
        }

        /// <summary>
        /// Suspend the bet ticker.
        /// </summary>
        public void Suspend()
        {
            BetTicker.Enabled = false;
        }

        public void Restart()
        {
            BetTicker.Enabled = true;
        }

        private void SetBetTicker(int maxCallsPerSecond)
        {
            BetTicker = new System.Timers.Timer();
            // maxCallsPerSecond must be from 1 to 1000: integer division gives 1000 / 4 = 250 ms,
            // zero divides by zero, and above 1000 the interval is 0, which System.Timers.Timer
            // rejects.
            BetTicker.Interval = 1000 / maxCallsPerSecond;
            BetTicker.Elapsed += new ElapsedEventHandler(BetTicker_Elapsed);
            BetTicker.Start();
        }

        /// <summary>
        /// Called each time the bet ticker timer elapses. Gets all the items waiting to be handled from the list and creates threads for each stream to be handled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BetTicker_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on thread-pool threads and can overlap when a tick outlasts the
            // interval; the overlapping tick leaves here.
            if (Busy) return;

            Busy = true;

            try
            {
                // Each pass takes a fresh batch under the lock and then makes its call outside it.
                // A slow call delays the passes after it, and any exception, including one from a
                // faulted API task, ends the tick's remaining passes.
                for (int i = 0; i < MaxParallelStreams; i++)
                {
                    DateTime lastRefresh;
                    List<string> itemList;
                    lock (lockItems) itemList = GetItemsToProcess(out lastRefresh);

                    if (itemList != null && itemList.Count > 0)
                        GetBetStatusForStream(itemList, lastRefresh);
                }
            }
            catch (Exception)
            {
                // Something amiss 
            }
            Busy = false;
        }
        /// <summary>
        /// Parse the list for items and select up to the maximum for individual api calls.
        /// </summary>
        /// <returns></returns>
        private List<string> GetItemsToProcess(out DateTime lastRefresh)
        {
            // lastRefresh starts at now and drops to the oldest previous request time among the
            // chosen items.
            lastRefresh = DateTime.UtcNow;

            if (ItemsToProcess == null || ItemsToProcess.Count == 0) return null;
            if (Active) return null; // Already cooking.
            Active = true;
            List<string> returnData = new List<string>();
            // Clamps the start after removals, so with three items and Indexer 3 the scan starts
            // at 2.
            if (Indexer >= ItemsToProcess.Count) Indexer = ItemsToProcess.Count - 1;
            int startingIndex = Indexer;
            int itemIndex = 0;
            int currentItemCount = 0;
            bool listScaned = false;
            // Stops when the batch is full or the position is back at its start. With items A, B,
            // C, Indexer 1, MaxItemsPerRequest 2 and B and C due, the batch is B, C and Indexer
            // wraps to 0, so A leads the next scan.
            while (ItemsToProcess.Count > 0 && currentItemCount < MaxItemsPerRequest && !listScaned)
            {
                try
                {
                    // An item is due only if its last request is at least MinGapSuccessiveCalls ms
                    // old; stamping DataLastRequested now keeps it out of batches for that long,
                    // even if the call later times out.
                    if (ItemsToProcess[Indexer].DataLastRequested.AddMilliseconds(MinGapSuccessiveCalls) <= DateTime.UtcNow)
                    {
                        if (ItemsToProcess[Indexer].DataLastRequested < lastRefresh)
                            lastRefresh = ItemsToProcess[Indexer].DataLastRequested;

                        currentItemCount++;
                        returnData.Add(ItemsToProcess[Indexer].ItemID);
                        ItemsToProcess[Indexer].DataLastRequested = DateTime.UtcNow;
                    }
                    Indexer++;
                    if (Indexer >= ItemsToProcess.Count) Indexer = 0;
                    itemIndex++;
                }
                catch
                {
                    Indexer = 0;
                }
                if (Indexer == startingIndex) listScaned = true;
            }
            if (returnData.Count > 0)
                Console.WriteLine("{0:HH:mm:ss.fff} - {1} - CBSE: {2} items added - LastRefresh: {3:HH:mm:ss.fff}", DateTime.UtcNow, ID, returnData.Count, lastRefresh);

            // An empty batch becomes null, which the caller treats as nothing to do.
            if (returnData.Count == 0) returnData = null;

            Active = false;

            return returnData;
        }

        /// <summary>
        /// Thread handling of cleared bet refresh
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="lastRefresh"></param>
        private void GetBetStatusForStream(List<string> itemList, DateTime lastRefresh)
        {
            if (itemList == null || itemList.Count == 0) return;

            Task<List<TBEBet>> t;
            HashSet<string> items = null;
            HashSet<string> eventItems = null;

            // EngineType 1 queries by reference IDs and any other value by market IDs. The HashSet
            // drops duplicate IDs, and the window runs from one minute before lastRefresh to now,
            // so it overlaps the previous request by a minute.
            if (EngineType == 1)
            {
                eventItems = new HashSet<string>(itemList);
                t = Task.Factory.StartNew<List<TBEBet>>((arg) => {
                    HashSet<string> d = (HashSet<string>)arg;
                    return TheAPI.ListClearedBetsByRef(Exchange,
                                                       d,
                                                       lastRefresh.AddMinutes(-1),
                                                       DateTime.UtcNow);
                }
                , eventItems);
            }
            else
            {
                items = new HashSet<string>(itemList);
                t = Task.Factory.StartNew<List<TBEBet>>((arg) => {
                    HashSet<string> d = (HashSet<string>)arg;
                    return TheAPI.ListClearedBetsByMarket(Exchange,
                                                       d,
                                                       lastRefresh.AddMinutes(-1),
                                                       DateTime.UtcNow);
                }
                    , items);
            }
            // On timeout the task keeps running, but its result is dropped and no receive times
            // are stamped; a faulted task makes Wait throw into BetTicker_Elapsed's catch.
            bool tComplete = t.Wait(new TimeSpan(0, 0, 5));
            if (tComplete)
            {
                if (t.Status == TaskStatus.RanToCompletion)
                {
                    if (t.Result != null)
                    {
                        if (OnClearedBetStatusReceived != null)
                            OnClearedBetStatusReceived(this, new ClearedBetStatusEngineEventArgs(t.Result));
                    }
                    // Receive times are stamped after any completed call, even one that returned
                    // no bets.
                    for (int i = 0; i < itemList.Count; i++)
                        UpdateRefreshTime(itemList[i]);
                }
            }
            else
            {
                GlobalModule.DebugLog.LogDebug("ClearedBetStatusEngine - timeout on bet scan");
            }
        }

        /// <summary>
        /// Update the item list with the date/time the last update was recorded.
        /// </summary>
        /// <param name="itemID"></param>
        private void UpdateRefreshTime(string itemID)
        {
            // An item removed since its batch was taken is not found and is skipped.
            int targetIndex = GetItemIndex(itemID);
            if (targetIndex >= 0)
            {
                try
                {
                    ItemsToProcess[targetIndex].DataLastReceived = DateTime.UtcNow;
                }
                catch
                {
                }
            }
        }
    }
}
