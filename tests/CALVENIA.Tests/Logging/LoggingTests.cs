using System;
using System.Collections.Generic;
using CallaRio.CameraController.Log;
using NORVEDEX.Logging.Core;
using Xunit;

namespace CALVENIA.Tests.Logging
{
    public class LoggingTests
    {
        [Fact]
        public void Logger_HandsEachEntryToEveryLoggerAndRaisesOnLog()
        {
            // Two loggers of the same kind show that each one gets every entry, and in which
            // order.
            var first = new NotifyLogger();
            var second = new NotifyLogger();
            var seen = new List<string>();
            first.OnLog += (s, e) => seen.Add("first " + e.Level + " " + e.Message);
            second.OnLog += (s, e) => seen.Add("second " + e.Level + " " + e.Message);
            var logger = new Logger(first, second);
            LogEventArgs own = null;
            // own holds only the last entry raised, so it ends up as the Error entry with its
            // exception.
            logger.OnLog += (s, e) => own = e;

            logger.Warning(typeof(LoggingTests), "careful", 42);
            logger.Error("broken", new InvalidOperationException());

            // For each entry, every logger is called in the order passed to the constructor before
            // the next entry starts.
            Assert.Equal(new[] { "first Warning careful", "second Warning careful", "first Error broken", "second Error broken" }, seen);
            Assert.Equal(Level.Error, own.Level);
            Assert.IsType<InvalidOperationException>(own.Exception);
        }

        [Fact]
        public void Logger_RefusesANestedLogger()
        {
            // A Logger may not be given another Logger to hand entries to.
            Assert.Throws<ArgumentException>(() => new Logger(new Logger()));
        }

        [Fact]
        public void DefaultLogger_DropsBlacklistedLevelsAndAllWhenOff()
        {
            var logger = new DefaultLogger();
            var seen = new List<Level>();
            logger.OnLog += (s, e) => seen.Add(e.Level);
            logger.SetLogLevelBlackList(new List<Level> { Level.Debug });
            logger.Debug("hidden");
            logger.Information("shown");

            // false turns the logger off, so even Critical raises no OnLog.
            var off = new DefaultLogger(false);
            off.OnLog += (s, e) => seen.Add(e.Level);
            off.Critical("never");

            // Single proves two things: the blacklisted Debug entry was dropped, and the logger
            // that is off added nothing.
            Assert.Equal(Level.Information, Assert.Single(seen));
        }
    }
}
