/*
 * Keeps a bounded, lock-protected queue of timestamps, one per recorded event, and turns the
 * number of recent timestamps into a rate per second, minute, hour or millisecond.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.Utility
{
    internal class DeviceStatistic
    {
        private readonly object _queueLock = new object();
        private readonly Queue<DateTime> _statisticsQueue = new Queue<DateTime>();

        internal DeviceStatistic(string statisticName, int maxMessagesInQueue = 100)
        {
            StatisticName = statisticName;
            MaxMessagesInQueue = maxMessagesInQueue;
        }

        internal string StatisticName { get; }

        internal int MaxMessagesInQueue { get; set; }

        /// <summary>
        /// Records the current local time, then drops the oldest entries until the count is back at
        /// the limit; lowering MaxMessagesInQueue only trims the queue on the next call.
        /// </summary>
        internal void AddToStatistic()
        {
            lock (_queueLock)
            {
                _statisticsQueue.Enqueue(DateTime.Now);
                while (_statisticsQueue.Count > MaxMessagesInQueue)
                {
                    _statisticsQueue.Dequeue();
                }
            }
        }

        internal void Reset()
        {
            lock (_queueLock)
            {
                _statisticsQueue.Clear();
            }
        }

        internal double GetStatisticOverTimeSpan(TimeSpan timeSpan, TimeType returnTypeType = TimeType.Seconds)
        {
            var minDateTime = DateTime.Now.Subtract(timeSpan);

            // Counts entries newer than the window start, so the count can never exceed the queue
            // limit: with 500 kept, a ten-second window reads at most 50 per second.
            var queueMessages = GetAmountOfQueueMessages(x => x > minDateTime);

            switch (returnTypeType)
            {
                // Example: 30 entries inside a one-minute span gives 30 / 60 = 0.5 for Seconds and
                // 30 / 1 = 30 for Minutes.
                case TimeType.Seconds: return queueMessages / timeSpan.TotalSeconds;
                case TimeType.Hours: return queueMessages / timeSpan.TotalHours;
                case TimeType.Milliseconds: return queueMessages / timeSpan.TotalMilliseconds;
                case TimeType.Minutes: return queueMessages / timeSpan.TotalMinutes;
                // Any other TimeType falls back to a per-second rate.
                default: return queueMessages / timeSpan.TotalSeconds;
            }
        }

        internal int GetAmountOfQueueMessages(Func<DateTime, bool> dateTimePredicate)
        {
            lock (_queueLock)
            {
                return _statisticsQueue.Count(dateTimePredicate);
            }
        }
    }
}
