/*
 * Keeps a sliding window of the last 100 UDP replies, each a reply type paired with an elapsed
 * time in milliseconds, and derives a latency estimate from it. RecordReply adds each reply to
 * per-type running sums and counts and evicts the oldest entry. Per-type recency counters track
 * how many replies have passed since each type was last seen. Recalculate averages only the types
 * seen recently enough, and AverageLatency and SecondTypeReplyCount return the figures from the
 * last Recalculate, so they stay stale until it is called again.
 */
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.FieldBusManagement;

namespace BinaryConversion
{
    // Rough estimate of the UDP communication durations
    internal class UdpReplyWindow
    {
        // Statistics
        // Experimental results
        //  0 - Served     - matched request (without timeout)  - 500 milisec
        //  1 - Timeouted  - first time the timeout has occurred
        //  2 - Timeouted  - second (or so) time the timeout has occurred

        // 100 - timeout strategy - a little more conservative
        private const int DefaultNumberOfRequestToConsider = 100;
        private const int DefaultNumberOfRequestThresholdToEvaluate = 100;
        private const int MultiplicativeTimeoutRatio = 5;
        private const int AdditiveTimeoutRatio = 20;
        private const int MinimumTimeoutRecalculationDelta = 3;

        private const int NumberOfReplyTypes = 3;
        private const uint InitialReplyDurationInMillisecs = 500;

        #region Private members
        /// <summary>
        /// Holds the window in arrival order; because the constructor fills it to capacity, every
        /// later RecordReply evicts exactly one oldest entry.
        /// </summary>
        private Queue<Pair<UDPReplyType, uint>> _lastRequestTypes;
        private int _queueSize;
        private int _currentTimeoutevaluation = 0;
        private int _currentTimeoutOccurences = 0;
        /// <summary>
        /// Indexed by the UDPReplyType value cast to int, so every reply type must map to 0, 1 or
        /// 2.
        /// </summary>
        private int[] _sums = new int[NumberOfReplyTypes];
        private int[] _counts = new int[NumberOfReplyTypes];
        /// <summary>
        /// Number of RecordReply calls since a reply of each type was last recorded: 1 right after
        /// it, plus one for each later call.
        /// </summary>
        private int[] _recalculationDelta = new int[NumberOfReplyTypes];
        private int[] _evaluationsToWatch = new int[NumberOfReplyTypes];
        #endregion

        #region Constructors
        internal UdpReplyWindow()
        {
            _queueSize = DefaultNumberOfRequestToConsider;
            _lastRequestTypes = new Queue<Pair<UDPReplyType, uint>>(DefaultNumberOfRequestToConsider);
            // Seeding with 100 matched replies of 500 ms keeps the window full from the start and
            // makes the first Recalculate give 50000 / 100 = 500, because the other two types
            // start with deltas of 100, above their limits.
            for (int i = 0; i < DefaultNumberOfRequestToConsider; i++)
            {
                RecordReply(new Pair<UDPReplyType, uint>(UDPReplyType.Matched, InitialReplyDurationInMillisecs));
            }

            // A type counts in Recalculate only while its delta is below its limit: a no-reply
            // within the last 4 recorded replies, a not-matched within the last 19, a matched
            // within the last 99.
            _evaluationsToWatch[(int)UDPReplyType.Matched] = DefaultNumberOfRequestThresholdToEvaluate;
            _evaluationsToWatch[(int)UDPReplyType.NoReply] = MultiplicativeTimeoutRatio;
            _evaluationsToWatch[(int)UDPReplyType.NotMatched] = AdditiveTimeoutRatio;
        }
        #endregion

        #region Internal methods
        internal void RecordReply(Pair<UDPReplyType, uint> replyTypeWithElapsedTime)
        {
            int replyType = (int)replyTypeWithElapsedTime.FirstItem;
            int durationInMillisecs = (int)replyTypeWithElapsedTime.SecondItem;

            _sums[replyType] += durationInMillisecs;
            _counts[replyType]++;
            // Reset before the loop below adds one to every type, so the type just recorded ends
            // at 1.
            _recalculationDelta[replyType] = 0;

            _lastRequestTypes.Enqueue(replyTypeWithElapsedTime);
            while (_lastRequestTypes.Count > _queueSize)
            {
                Pair<UDPReplyType, uint> removedResponse = _lastRequestTypes.Dequeue();
                replyType = (int)removedResponse.FirstItem;
                durationInMillisecs = (int)removedResponse.SecondItem;


                _sums[replyType] -= durationInMillisecs;
                _counts[replyType]--;
                // Guards the running totals: if a subtraction ever drives either below zero, both
                // are reset to zero for that type.
                if (_sums[replyType] < 0 || _counts[replyType] < 0)
                {
                    _sums[replyType] = 0;
                    _counts[replyType] = 0;
                }
            }

            for (int i = 0; i < NumberOfReplyTypes; i++)
            {
                _recalculationDelta[i]++;
            }
        }

        internal void Recalculate()
        {
            int average = 0;
            int weightedSum = 0;
            int weightedcount = 0;
            
            for (int j = 0; j < NumberOfReplyTypes; j++)
            {
                // Example: 90 matched replies totalling 45000 ms and 10 no-replies totalling 20000
                // ms, with the no-reply delta at 3, give 65000 / 100 = 650; once that delta
                // reaches 5, only the matched share counts, 45000 / 90 = 500.
                if (_recalculationDelta[j] < _evaluationsToWatch[j])
                {
                    weightedSum += _sums[j];
                    weightedcount += _counts[j];
                }
            }
            // With no included replies the estimate becomes int.MaxValue rather than dividing by
            // zero.
            if (weightedcount <= 0 || weightedSum < 0)
            {
                average = int.MaxValue;
            }
            else
            {
                average = weightedSum / weightedcount;
            }

            _currentTimeoutevaluation = average;
            // Counts every not-matched reply still in the window, regardless of the recency limit.
            _currentTimeoutOccurences = _counts[(int)UDPReplyType.NotMatched];
        }
        #endregion

        #region Internal properties
        /// <summary>
        /// This timeout is calculated as an average of currently considered level of counter;
        /// the latest replies kept in the queue influence it.
        /// </summary>
        internal int AverageLatency
        {
            get { return _currentTimeoutevaluation; }
        }

        internal int SecondTypeReplyCount
        {
            get { return _currentTimeoutOccurences; }
        }
        #endregion
    }
}
