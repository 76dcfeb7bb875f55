/*
 * Each constructor reduces its delegate to one Action<object>, and setting IsEnabled raises
 * CanExecuteChanged so bound controls query CanExecute again.
 */
using System;
using System.Windows.Input;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// A command whose action runs when executed and that can be executed while IsEnabled is true.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Action<object> _action;
        private bool _isEnabled;

        /// <summary>
        /// The command parameter is dropped.
        /// </summary>
        public Command(Action action, bool isEnabled = true) : this(parameter => action(), isEnabled)
        {
        }

        public Command(Action<object> action, bool isEnabled = true)
        {
            _action = action;
            _isEnabled = isEnabled;
        }

        /// <summary>
        /// The parameter is cast to object[] on each Execute; a parameter of another type throws
        /// InvalidCastException.
        /// </summary>
        public Command(Action<object[]> action, bool isEnabled = true) : this(parameter => action((object[])parameter), isEnabled)
        {
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                // Raised on every set, even when the value is unchanged.
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _isEnabled;

        /// <summary>
        /// IsEnabled is not checked here; it reaches controls only through CanExecute.
        /// </summary>
        public void Execute(object parameter) => _action(parameter);
    }
}
