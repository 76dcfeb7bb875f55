/*
 * Collects rate counters for a device: three fixed ones for sent, received and thrown packages,
 * each keeping its last 500 timestamps, plus named custom counters held in a list under their own
 * lock. Recording, resetting, creating and removing counters raise StatisticsUpdated,
 * StatisticsAdded or StatisticsRemoved so that listeners can refresh. The message methods render
 * rates as "Name: value/Unit" lines. Custom counters are found by exact name, and looking up an
 * unknown name creates a counter for it, so querying, resetting or recording a new name also adds
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.Utility
{
    public class RemoteDeviceStatisticsHandler : IRemoteDeviceStatisticsHandler
    {
        private readonly DeviceStatistic _receivedPackageStatistic = new DeviceStatistic("Received packages", 500);

        private readonly object _customStatisticsLock = new object();
        private readonly List<DeviceStatistic> _customStatistics = new List<DeviceStatistic>();

        private readonly DeviceStatistic _sentPackageStatistic = new DeviceStatistic("Sent packages", 500);
        private readonly DeviceStatistic _thrownPackageStatistic = new DeviceStatistic("Thrown packages", 500);

        internal RemoteDeviceStatisticsHandler()
        {
        }

        /// <summary>
        /// Matches names with ordinal, case-sensitive equality. On a hit, it changes the limit only
        /// when forceSetMaxMessages is set. On a miss, it appends a new counter and raises
        /// StatisticsAdded while it still holds the list lock.
        /// </summary>
        private DeviceStatistic GetCustomStatistic(string name, int maxMessages = 100, bool forceSetMaxMessages = false)
        {
            lock (_customStatisticsLock)
            {
                var result = _customStatistics.FirstOrDefault(x => x.StatisticName == name);

                if (result != null)
                {
                    if (forceSetMaxMessages)
                    {
                        result.MaxMessagesInQueue = maxMessages;
                    }

                    return result;
                }

                var resultToReturn = new DeviceStatistic(name, maxMessages);
                _customStatistics.Add(resultToReturn);

                StatisticsAdded?.Invoke(this, EventArgs.Empty);

                return resultToReturn;
            }
        }

        private string TimeTypeToString(TimeType timeType)
        {
            switch (timeType)
            {
                case TimeType.Hours: return "Hour";
                case TimeType.Milliseconds: return "Millisecond";
                case TimeType.Minutes: return "Minute";
                case TimeType.Seconds: return "Second";
                // An unknown TimeType gives an empty unit, so the message ends in a bare slash
                // while the rate itself is computed per second.
                default: return string.Empty;
            }
        }

        internal void AddToSentPackageStatistic()
        {
            _sentPackageStatistic.AddToStatistic();
            // Every single record raises an update, so listeners are notified once per package.
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        internal void AddToReceivedPackageStatistic()
        {
            _receivedPackageStatistic.AddToStatistic();
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        internal void AddToThrownPackageStatistic()
        {
            _thrownPackageStatistic.AddToStatistic();
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        internal void ResetSentPackageStatistic()
        {
            _sentPackageStatistic.Reset();
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        internal void ResetReceivedPackageStatistic()
        {
            _receivedPackageStatistic.Reset();
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        internal void ResetThrownPackageStatistic()
        {
            _thrownPackageStatistic.Reset();
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        internal void ResetStatistics()
        {
            // The fixed counters rely on their own queue locks; only the custom list needs
            // guarding while it is walked.
            _receivedPackageStatistic.Reset();
            _sentPackageStatistic.Reset();
            _thrownPackageStatistic.Reset();

            lock (_customStatisticsLock)
            {
                foreach (var customStatistic in _customStatistics)
                {
                    customStatistic.Reset();
                }
            }

            // Raised once for the whole reset rather than once per counter.
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler StatisticsUpdated;

        public event EventHandler StatisticsRemoved;

        public event EventHandler StatisticsAdded;

        public void AddToCustomStatistic(string name)
        {
            GetCustomStatistic(name).AddToStatistic();
            StatisticsUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void CreateCustomStatistic(string name, int maxMessages = 100)
        {
            // Calling it again for an existing name updates that counter's limit instead of adding
            // a duplicate: creating "x" with 100 and then with 20 leaves one counter capped at 20.
            GetCustomStatistic(name, maxMessages, true);
        }

        public void ResetCustomStatistic(string name)
        {
            // Unlike the other reset methods, this raises no StatisticsUpdated, and it creates the
            // counter first if the name is unknown.
            GetCustomStatistic(name).Reset();
        }

        public void RemoveAllCustomStatistics()
        {
            lock (_customStatisticsLock)
            {
                _customStatistics.Clear();
            }

            // Raised even when the list was already empty.
            StatisticsRemoved?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveCustomStatistic(string name)
        {
            lock (_customStatisticsLock)
            {
                var result = _customStatistics.FirstOrDefault(x => x.StatisticName == name);
                if (result == null)
                {
                    // Unknown names are ignored and raise no StatisticsRemoved.
                    return;
                }

                _customStatistics.Remove(result);
                StatisticsRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        public List<string> GetCustomStatisticNames()
        {
            lock (_customStatisticsLock)
            {
                // Returns a new list, so callers may keep or change it without affecting the
                // handler.
                return _customStatistics.Select(x => x.StatisticName).ToList();
            }
        }

        public string GetAllCustomStatisticsMessages(TimeSpan timeSpan, TimeType returnTimeType)
        {
            var timeTypeString = TimeTypeToString(returnTimeType);
            lock (_customStatisticsLock)
            {
                // Each counter takes its own queue lock while the list lock is held, the same
                // list-then-queue order that ResetStatistics uses; an empty list yields an empty
                // string.
                return string.Join("\n", _customStatistics.Select(x => $"{x.StatisticName}: {x.GetStatisticOverTimeSpan(timeSpan, returnTimeType)}/{timeTypeString}"));
            }
        }

        public string GetAllStatisticsMessages(TimeSpan timeSpan, TimeType returnTimeType)
        {
            // The three fixed lines come first, followed by a blank line and then the custom
            // lines.
            return "Default messages:\n" + GetDefaultStatisticMessage(timeSpan, returnTimeType) + "\n\nCustom messages:\n" + GetAllCustomStatisticsMessages(timeSpan, returnTimeType);
        }

        public string GetCustomStatisticMessage(string name, TimeSpan timeSpan, TimeType returnTimeType)
        {
            var result = GetCustomStatistic(name);
            return $"{result.StatisticName}: {result.GetStatisticOverTimeSpan(timeSpan, returnTimeType)}/{TimeTypeToString(returnTimeType)}";
        }

        public string GetDefaultStatisticMessage(TimeSpan timeSpan, TimeType returnTimeType)
        {
            var timeTypeString = TimeTypeToString(returnTimeType);

            return $"{_sentPackageStatistic.StatisticName}: {_sentPackageStatistic.GetStatisticOverTimeSpan(timeSpan, returnTimeType)}/{timeTypeString}\n" +
                   $"{_receivedPackageStatistic.StatisticName}: {_receivedPackageStatistic.GetStatisticOverTimeSpan(timeSpan, returnTimeType)}/{timeTypeString}\n" +
                   $"{_thrownPackageStatistic.StatisticName}: {_thrownPackageStatistic.GetStatisticOverTimeSpan(timeSpan, returnTimeType)}/{timeTypeString}";
        }

        /// <summary>
        /// Like the message variant, an unknown name creates an empty counter, which returns 0 for
        /// any positive span.
        /// </summary>
        public double GetCustomStatisticOverTimeSpan(string name, TimeSpan timeSpan, TimeType returnTimeType)
        {
            return GetCustomStatistic(name).GetStatisticOverTimeSpan(timeSpan, returnTimeType);
        }

        public double GetSentPackageStatisticOverTimeSpan(TimeSpan timeSpan, TimeType returnTimeType)
        {
            return _sentPackageStatistic.GetStatisticOverTimeSpan(timeSpan, returnTimeType);
        }

        public double GetReceivedPackageStatisticOverTimeSPan(TimeSpan timeSpan, TimeType returnTimeType)
        {
            return _receivedPackageStatistic.GetStatisticOverTimeSpan(timeSpan, returnTimeType);
        }

        public double GetThrownPackageStatisticOverTimeSpan(TimeSpan timeSpan, TimeType returnTimeType)
        {
            return _thrownPackageStatistic.GetStatisticOverTimeSpan(timeSpan, returnTimeType);
        }

        public void Dispose()
        {
            // Drops all subscribers so that later calls raise no events; the counters and their
            // recorded data stay as they are.
            StatisticsAdded = null;
            StatisticsUpdated = null;
            StatisticsRemoved = null;
        }
    }
}
