using System;
using System.Collections.Concurrent;
using System.Threading;
using NORVEDEX.Logging.Core;

namespace CALVENIA.Utilities
{
    /// <summary>
    /// a non-WPF dispatcher thread
    /// a very barebones Dispatcher
    /// </summary>
    public class DispatcherThread
    {
        private BlockingCollection<Action> _dispatchQueue = new BlockingCollection<Action>();

        private Thread CurrentThread;
        /// <summary>
        /// is the dispatcher thread running?
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// critical error tracking
        /// logging
        /// </summary>
        public ILogger Logger;

        private void Run()
        {
            var name = "";
            try
            {
                // Blocks until an action is queued. Each call handles one action, so the loop
                // rechecks IsRunning after each.
                var item = _dispatchQueue.Take();
                name = item?.Method?.Name;
                // DynamicInvoke wraps a thrown exception in TargetInvocationException, so the real
                // message is in the inner exceptions logged below.
                item.DynamicInvoke();
            }
            catch (Exception e)
            {
                var inner = "\n inner exception:" + e.InnerException?.Message;
                var inner2 = "\n nested inner exception:" + e.InnerException?.InnerException?.Message;
                // The exception is logged and not rethrown, so one failing action does not end the
                // dispatch loop.
                Logger?.Information(typeof(DispatcherThread), "Dispatcher on thread threw on " + name + ". \n Exception: " + e.Message + " " + inner + " " + inner2, e);
            }
        }

        
        /// <summary>
        /// invokes a given method call on the current dispatcher thread
        /// </summary>
        public void Invoke(Action action)
        {
            _dispatchQueue.Add(action);
        }

        private void DoWork()
        {
            IsRunning = true;
            while (IsRunning)
            {
                Run();
            }
        }

        /// <summary>
        /// inits the dispatch thread and starts it
        /// </summary>
        public void Start(string name = "DispatcherThread")
        {
            CurrentThread = new Thread(() =>
            {
                DoWork();
            })
            {
                Name = name,
                IsBackground = true,
                Priority = ThreadPriority.Normal
            };
            CurrentThread.Start();
        }

        /// <summary>
        /// stops the thread
        /// </summary>
        public void Stop()
        {
            // Queued rather than set directly, so actions added before Stop still run before the
            // loop exits.
            Invoke(() =>
            {
                IsRunning = false;
            });
        }
    }
}
