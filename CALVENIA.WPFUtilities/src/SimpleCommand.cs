/*
 * Wraps a delegate, with or without a parameter, as a WPF ICommand, with an optional predicate
 * deciding whether it can run.
 */
using System;
using System.Windows.Input;

namespace CALVENIA.WPFUtilities
{
    public class SimpleCommand : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }
        private Action<object> ExecuteDelegate { get; set; }
        private Action ExecuteDelegateNoParameter { get; set; }

        public SimpleCommand(Action<object> commandAction)
        {
            this.ExecuteDelegate = commandAction;
        }

        public SimpleCommand(Action commandAction)
        {
            this.ExecuteDelegateNoParameter = commandAction;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate set, the command can always execute.
            return CanExecuteDelegate == null || CanExecuteDelegate(parameter);
        }
        
        public event EventHandler CanExecuteChanged
        {
            // Handlers are attached to CommandManager.RequerySuggested, so WPF re-queries
            // CanExecute on its own triggers; this class has no way to raise the event itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        
        public void Execute(object parameter)
        {
            // Each constructor sets only one delegate, so only one of these calls does anything.
            this.ExecuteDelegate?.Invoke(parameter);
            this.ExecuteDelegateNoParameter?.Invoke();
        }
    }
}
