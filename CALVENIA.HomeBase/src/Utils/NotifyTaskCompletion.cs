using System.ComponentModel;
using System.Threading.Tasks;

namespace CALVENIA.WPFUtilities.MVVMBase
{
    /// <summary>
    /// Wraps a running task for binding: Result is raised as changed when the task has finished.
    /// </summary>
    public sealed class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            task.ContinueWith(t => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Result))));
        }

        public Task<TResult> Task { get; }

        public TResult Result => Task.Status == TaskStatus.RanToCompletion ? Task.Result : default(TResult);

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
