using System;
using System.Windows.Input;

namespace CALVENIA.WPFUtilities.MVVMBase
{
    /// <summary>
    /// A command for the asynchronous (async void) handlers of the view models: Execute starts the
    /// handler and returns.
    /// </summary>
    public class AsyncCommand : ICommand
    {
        private readonly Action _execute;

        public AsyncCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }

    /// <summary>
    /// As <see cref="AsyncCommand"/>, handing the command parameter to the handler.
    /// </summary>
    public class AsyncCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public AsyncCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute((T)parameter);
    }
}
