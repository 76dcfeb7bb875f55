/*
 * Counts the traffic of one remote head: packages sent, received and thrown away, plus named
 * custom counters that can be added to, reset and removed. Every query takes a time span and a
 * TimeType for the result. A query returns a number for a single counter, or a message string for
 * one counter, the custom ones, the default one or all of them. Three events signal counters being
 * added, updated or removed.
 */
using System;
using System.Collections.Generic;
using CallaRio.CameraController.Adapter.Utility;

namespace CallaRio.CameraController.Adapter.Interfaces
{
    public interface IRemoteDeviceStatisticsHandler : IDisposable
    {
        event EventHandler StatisticsUpdated;
        event EventHandler StatisticsRemoved;
        event EventHandler StatisticsAdded;
        void AddToCustomStatistic(string name);
        void ResetCustomStatistic(string name);
        void RemoveAllCustomStatistics();
        void RemoveCustomStatistic(string name);
        List<string> GetCustomStatisticNames();
        string GetAllCustomStatisticsMessages(TimeSpan timeSpan, TimeType returnTimeType);
        string GetAllStatisticsMessages(TimeSpan timeSpan, TimeType returnTimeType);
        string GetCustomStatisticMessage(string name, TimeSpan timeSpan, TimeType returnTimeType);
        string GetDefaultStatisticMessage(TimeSpan timeSpan, TimeType returnTimeType);
        double GetCustomStatisticOverTimeSpan(string name, TimeSpan timeSpan, TimeType returnTimeType);
        double GetSentPackageStatisticOverTimeSpan(TimeSpan timeSpan, TimeType returnTimeType);
        double GetReceivedPackageStatisticOverTimeSPan(TimeSpan timeSpan, TimeType returnTimeType);
        double GetThrownPackageStatisticOverTimeSpan(TimeSpan timeSpan, TimeType returnTimeType);
    }
}
