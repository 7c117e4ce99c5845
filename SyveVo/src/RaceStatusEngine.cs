/*
 * Polls an IBettingAPI for race details on a timer, going round-robin through a queue of race IDs.
 * AddRace and RemoveRace edit the queue under lockRaces. On each tick, for each stream,
 * GetRacesToProcess picks up to MaxRacesPerRequest races whose last request is at least
 * MinGapSuccessiveCalls milliseconds old and stamps them as requested. GetRaceStatusForStream then
 * calls the API synchronously. Non-null results are raised through OnRaceStatusReceived, and every
 * race in the batch gets DataLastReceived stamped. The timer is created and started inside the
 * constructor through Initialise, so ticking begins as soon as the object exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timers = System.Timers;
using System.Threading.Tasks;
using TBEInterfaces;
using PelmeLin;

namespace SyveVo
{
    public class RaceStatusEngine : IDisposable
    {
        public IBettingAPI TheAPI;

        public List<MonitoredStatusRace> RacesToProcess { get; set; }

        private Timers.Timer RaceTicker;

        private List<string> Processing = new List<string>();

        public event RaceStatusEngineEventHandler OnRaceStatusReceived;

        private object lockRaces = new object();
        private string ID;

        /// <summary>
        /// Position where the next round-robin scan starts; it carries over between ticks so a
        /// queue longer than one batch is served in turn.
        /// </summary>
        private int Indexer;
        /// <summary>
        /// Set while GetRacesToProcess scans, so a call that arrives during a scan gets null
        /// instead of a second batch.
        /// </summary>
        private bool Active = false;
        /// <summary>
        /// Set for the whole of a tick; ticks that fire while it is set return at once and are
        /// dropped, not queued.
        /// </summary>
        private bool Busy;

        /// <summary>
        /// Minimum milliseconds between two requests for the same race; this default and the ones
        /// below are replaced by the constructor arguments.
        /// </summary>
        private int MinGapSuccessiveCalls = 10000;
        private int MaxParallelStreams = 1;
        private int MaxRacesPerRequest = 1;
        private int SkipThreshold = 15;

        public RaceStatusEngine(IBettingAPI theAPI, int maxCallsPerSecond, int minGapSuccessiveCalls, int maxParallelStreams, int maxMarketsPerRequest)
        {
            ID = Guid.NewGuid().ToString();
            Initialise(maxCallsPerSecond);
            MinGapSuccessiveCalls = minGapSuccessiveCalls;
            MaxParallelStreams = maxParallelStreams;
            MaxRacesPerRequest = maxMarketsPerRequest;
            TheAPI = theAPI;
            RacesToProcess = new List<MonitoredStatusRace>();
        }
        public void Initialise(int maxCallsPerSecond)
        {
            SetRaceTicker(maxCallsPerSecond);
            Start();
        }
        public void Dispose()
        {
            if (RaceTicker != null)
            {
                RaceTicker.Dispose();
                RaceTicker = null;
            }
        }
        /// <summary>
        /// Linear scan that stops at the first matching RaceID; gives -1 when the ID is absent, the
        /// list is null or empty, or indexing throws. It takes no lock itself; AddRace and
        /// RemoveRace call it while holding lockRaces.
        /// </summary>
        public int GetRaceIndex(string raceID)
        {
            int index = -1;
            if (RacesToProcess == null || RacesToProcess.Count == 0) return -1;
            try
            {
                for (int i = 0; index == -1 && i < RacesToProcess.Count; i++)
                {
                    if (RacesToProcess[i].RaceID == raceID) index = i;
                }
            }
            catch
            {
                index = -1;
            }
            return index;
        }
        public int GetQueueLength()
        {
            if (RacesToProcess == null) return 0;
            return RacesToProcess.Count;
        }
        public void DumpQueue()
        {
            foreach (MonitoredStatusRace race in RacesToProcess)
            {
                // One console line per race: ID, then last-request and last-receipt times to the
                // millisecond, tab-separated.
                Console.WriteLine(string.Format("{0}\t{1:HH:mm:ss.fff}\t{2:HH:mm:ss.fff}", race.RaceID, race.DataLastRequested, race.DataLastReceived));
            }
        }
        public void AddRace(string raceID)
        {
            if (raceID == null) return;
            lock (lockRaces)
            {
                try
                {
                    // IDs already queued are ignored, so each race appears at most once.
                    if (GetRaceIndex(raceID) < 0)
                    {
                        MonitoredStatusRace monitoredrace = new MonitoredStatusRace(raceID);
                        RacesToProcess.Add(monitoredrace);
                    }
                }
                catch
                {
                }
            }
        }
        public void RemoveRace(string raceID)
        {
            if (raceID == null) return;
            lock (lockRaces)
            {
                try
                {
                    int marketIndex = GetRaceIndex(raceID);
                    if (marketIndex >= 0) RacesToProcess.RemoveAt(marketIndex);
                }
                catch
                {
                }
            }
        }
        public void Start()
        {
            // Resetting Indexer makes the scan restart from the head; Restart leaves it alone and
            // resumes where polling stopped.
            Indexer = 0;
            RaceTicker.Enabled = true;
        }
        public void Suspend()
        {
            RaceTicker.Enabled = false;
        }
        public void Restart()
        {
            RaceTicker.Enabled = true;
        }
        private void SetRaceTicker(int maxCallsPerSecond)
        {
            RaceTicker = new System.Timers.Timer();
            // Integer milliseconds between ticks, e.g. 4 calls per second gives 250 and 3 gives
            // 333.
            RaceTicker.Interval = 1000 / maxCallsPerSecond;
            RaceTicker.Elapsed += RaceTicker_Elapsed;
            RaceTicker.Start();
        }
        private void RaceTicker_Elapsed(object sender, Timers.ElapsedEventArgs e)
        {
            if (Busy) return;
            Busy = true;
            try
            {
                // Streams run one after another inside a single tick and each blocks on its API
                // call, so a later stream gets the races found after the earlier batch.
                for (int stream = 0; stream < MaxParallelStreams; stream++)
                {
                    List<string> racesToProcess;
                    // Only selection is locked; the API call happens outside the lock, so queue
                    // edits are not held up by the network.
                    lock (lockRaces) racesToProcess = GetRacesToProcess();
                    if (racesToProcess != null && racesToProcess.Count > 0)
                    {
                        GetRaceStatusForStream(racesToProcess);
                    }
                }
            }
            finally
            {
                Busy = false;
            }
        }
        private List<string> GetRacesToProcess()
        {
            if (RacesToProcess == null || RacesToProcess.Count == 0) return null;
            if (Active) return null;
            Active = true;
            List<string> racesToSend = new List<string>();
            // Pulls Indexer back into range after the queue has shrunk; an empty queue already
            // returned null above.
            if (Indexer >= RacesToProcess.Count) Indexer = RacesToProcess.Count - 1;
            int startIndexer = Indexer;
            int tested = 0;
            int count = 0;
            bool finished = false;
            // Stops when the batch is full or the scan wraps back to startIndexer. Example: three
            // races all due, Indexer 1, batch size 2 gives races 1 and 2 and leaves Indexer at 0.
            while (RacesToProcess.Count > 0 && count < MaxRacesPerRequest && !finished)
            {
                try
                {
                    if (RacesToProcess[Indexer].DataLastRequested.AddMilliseconds(MinGapSuccessiveCalls) <= DateTime.Now)
                    {
                        count++;
                        racesToSend.Add(RacesToProcess[Indexer].RaceID);
                        // Stamped before the call is made, so this race is not picked again for
                        // MinGapSuccessiveCalls ms even if the request fails.
                        RacesToProcess[Indexer].DataLastRequested = DateTime.Now;
                    }
                    Indexer++;
                    if (Indexer >= RacesToProcess.Count) Indexer = 0;
                    tested++;
                }
                catch
                {
                    // Any indexing error restarts the scan from the head.
                    Indexer = 0;
                }
                if (Indexer == startIndexer) finished = true;
            }
            // The caller expects null, not an empty list, when nothing is due.
            if (racesToSend.Count == 0) racesToSend = null;
            Active = false;
            return racesToSend;
        }
        private void GetRaceStatusForStream(List<string> raceList)
        {
            // Runs the API call on a task, but the Wait below blocks the timer thread until it
            // returns; exceptions are turned into a null result.
            Task<List<TBERaceDetails>> task = Task.Factory.StartNew(arg =>
            {
                List<TBERaceDetails> statusList;
                try
                {
                    statusList = this.TheAPI.GetRaceDetails(raceList);
                }
                catch
                {
                    statusList = null;
                }
                return statusList;
            }, raceList);
            task.Wait();

            // Exceptions are caught inside the task, so it normally ends RanToCompletion and
            // refresh times are stamped even when the result is null; the event fires only for
            // non-null results.
            if (task.Status == TaskStatus.RanToCompletion)
            {
                if (task.Result != null && OnRaceStatusReceived != null) OnRaceStatusReceived(this, new RaceStatusEngineEventArgs(task.Result));
                // Handlers run synchronously on the timer thread before these stamps are written.
                for (int marketIndex = 0; marketIndex < raceList.Count; marketIndex++)
                {
                    UpdateRefreshTime(raceList[marketIndex]);
                }
            }
        }

        private void UpdateRefreshTime(string marketID)
        {
            // Looks the race up again by ID because it may have been removed or moved during the
            // call; races no longer queued are skipped.
            int index = GetRaceIndex(marketID);
            if (index >= 0)
            {
                try
                {
                    RacesToProcess[index].DataLastReceived = DateTime.Now;
                }
                catch
                {
                }
            }
        }
    }
}
