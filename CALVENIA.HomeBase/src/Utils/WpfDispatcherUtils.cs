using System;
using System.Windows.Threading;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Runs actions on the WPF dispatcher of the user interface thread, the thread that first uses
    /// this class (the one that builds the main window and the order subject). From that thread the
    /// action runs at once; from any other it is queued to it.
    /// </summary>
    public static class WpfDispatcherUtils
    {
        private static readonly Dispatcher UiDispatcher = Dispatcher.CurrentDispatcher;

        public static void Execute(Action action)
        {
            if (UiDispatcher.CheckAccess())
                action();
            else
                UiDispatcher.BeginInvoke(action);
        }
    }
}
