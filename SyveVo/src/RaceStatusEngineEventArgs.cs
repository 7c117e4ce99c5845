/*
 * Carries the TBERaceDetails list from one polled batch to OnRaceStatusReceived handlers;
 * GetRaceDetails returns the same list reference it was given.
 */
using System;
using System.Collections.Generic;
using PelmeLin;

namespace SyveVo
{
    public class RaceStatusEngineEventArgs : EventArgs
    {
        private List<TBERaceDetails> RaceDetails;

        public RaceStatusEngineEventArgs(List<TBERaceDetails> raceDetails)
        {
            RaceDetails = raceDetails;
        }

        public List<TBERaceDetails> GetRaceDetails()
        {
            return RaceDetails;
        }

    }
}
