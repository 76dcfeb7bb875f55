/*
 * Tests the command service, the rotating XML log, command enabling and the row filter builder.
 * Each log test uses a fresh log id, reads the file back with the LogList serializer and deletes
 * the log's folder afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Services.Command;
using CALVENIA.HomeBase.Utils;
using NORVEDEX.Logging.Core;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    // Windows made on several threads at once crash Mono's Windows Forms: these run on their own.
    [CollectionDefinition("HomeBase windows", DisableParallelization = true)]
    public class WindowsCollection { }

    [Collection("HomeBase windows")]
    public class CommandAndLogTests
    {
        [Fact]
        public void CommandService_RunsAQueuedCommandOnTheWindowsThread()
        {
            using (var form = new Form())
            {
                // Reading Handle creates the form's window, which a control needs before work can
                // be posted to its thread.
                IntPtr handle = form.Handle;
                var orderSubject = new OrderSubject { Parent = form };
                var service = new CommandService { OrderSubject = orderSubject };
                // Stays -1 until the command runs and records its thread.
                int ranOn = -1;
                orderSubject.CmdMgr.CmdAdd(new Command(s => ranOn = Thread.CurrentThread.ManagedThreadId, "View.Navigator"));

                service.Execute("View.Navigator");
                // Pumps window messages for at most 500 rounds of 10 ms, about five seconds, so a
                // command posted to the form's thread can run before the check.
                for (int i = 0; i < 500 && ranOn == -1; i++) { Application.DoEvents(); Thread.Sleep(10); }

                Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);
                Assert.Contains("View.Navigator", service.GetCommandNames());
                service.UnloadService();
            }
        }

        private static LogList Read(string file)
        {
            // Disposing the stream closes the file again before the log writes next.
            using (var stream = File.OpenRead(file)) return (LogList)new XmlSerializer(typeof(LogList)).Deserialize(stream);
        }

        [Fact]
        public void RotatingLog_WritesEntries_StartsOverPastItsLimit_AndBatchesDebugEntries()
        {
            string id = "TestLog" + Guid.NewGuid().ToString("N");
            string file = Path.Combine("Logs", id, id + ".xml");
            try
            {
                // With false, the Debug entry is not in the file when read, so the single entry
                // read back is the Error.
                var log = new RotatingLog(id, false);
                log.Error("first");
                log.Debug("dropped");
                Assert.Equal("first", Assert.Single(Read(file).Logs).Message);

                // Writes 5000 entries over the log file; a new log then adds the 5001st, which
                // takes it past its limit and moves the file away, and the entry after that starts
                // a new file holding just itself.
                var full = new LogList();
                for (int i = 0; i < 5000; i++) full.Logs.Add(new LogModel(Level.Information, null, "old", null));
                using (var writer = new StreamWriter(file)) new XmlSerializer(typeof(LogList)).Serialize(writer, full);
                log = new RotatingLog(id, false);
                log.Warning("5001st");
                Assert.False(File.Exists(file));
                log.Warning("next");
                Assert.Equal(Level.Warning, Assert.Single(Read(file).Logs).Level);

                // With true, the Debug entry is written by Dispose, following the warning: index 0
                // is next, index 1 is batched.
                log = new RotatingLog(id, true);
                log.Debug("batched");
                log.Dispose();
                Assert.Equal("batched", Read(file).Logs[1].Message);
            }
            finally
            {
                Directory.Delete(Path.Combine("Logs", id), true);
            }
        }

        [Fact]
        public void RotatingLog_PastItsLimit_KeepsTheFullLogInItsOldFolder()
        {
            string id = "TestLog" + Guid.NewGuid().ToString("N");
            string file = Path.Combine("Logs", id, id + ".xml");
            try
            {
                // No log has run for this id yet, so the folder must exist before the full file is
                // written.
                Directory.CreateDirectory(Path.Combine("Logs", id));
                var full = new LogList();
                for (int i = 0; i < 5000; i++) full.Logs.Add(new LogModel(Level.Information, null, "old", null));
                using (var writer = new StreamWriter(file)) new XmlSerializer(typeof(LogList)).Serialize(writer, full);
                new RotatingLog(id, false).Warning("5001st");

                // The rotated file keeps all 5001 entries: the 5000 written here plus the warning
                // past the limit.
                string old = Assert.Single(Directory.GetFiles(Path.Combine("Logs", id, "Old")));
                Assert.Equal(5001, Read(old).Logs.Count);
            }
            finally
            {
                Directory.Delete(Path.Combine("Logs", id), true);
            }
        }

        [Fact]
        public void Command_CannotBeExecutedWhileDisabled()
        {
            var command = new Command(s => { }, "Order.Delete") { IsEnabled = false };
            Assert.False(command.CanExecute(null));
            command.IsEnabled = true;
            Assert.True(command.CanExecute(null));
        }

        [Fact]
        public void DataViewRowFilter_KeepsAnInListOnANumberColumn()
        {
            var table = new DataTable();
            table.Columns.Add("Status", typeof(int));
            foreach (int status in new[] { 1, 2, 3 }) table.Rows.Add(status);
            var filter = new DataViewRowFilter();
            // IN with the list (1,3) must give filter text DataView accepts on an int column: rows
            // 1 and 3 remain in table order, 2 is filtered out.
            filter.Add(table.Columns["Status"], DataViewRowFilter.Expression.IN, "(1,3)");

            var view = new DataView(table) { RowFilter = filter.Text };
            Assert.Equal(2, view.Count);
            Assert.Equal(new[] { 1, 3 }, new[] { (int)view[0]["Status"], (int)view[1]["Status"] });
        }
    }
}
