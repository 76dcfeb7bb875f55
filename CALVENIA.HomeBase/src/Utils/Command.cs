/*
 * Wraps a delegate as a command that satisfies both the application's own ICommand interface and
 * System.Windows.Input.ICommand. Execute hands its argument straight to the delegate, while
 * CanExecute only reports the enabled flag, whose setter notifies subscribers.
 */
using System;
using CALVENIA.HomeBase.Interfaces;
using System.Windows.Input;

namespace CALVENIA.HomeBase.Utils
{
    public class Command : CALVENIA.HomeBase.Interfaces.ICommand, System.Windows.Input.ICommand
    {
        public object Tag { get; set; }
        public string Name { get; set; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Every assignment raises CanExecuteChanged, even when the new value equals the
                // old one.
                _isEnabled = value;
                if (null != CanExecuteChanged) //required as executes only if event has subscribers
                    CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        private bool _isEnabled = true;

        private readonly Action<object> _action;

        public Command(Action<object> action)
        {
            _action = action;
        }

        public Command(Action<object> action, string name)
        {
            _action = action;
            Name = name;
        }

        /// <summary>
        /// Does not consult IsEnabled, so callers check CanExecute before calling this.
        /// </summary>
        public void Execute(object sender)
        {
            _action(sender);
        }

        public bool CanExecute(object parameter)
        {
            // Reflects IsEnabled; changing IsEnabled raises CanExecuteChanged.
            return _isEnabled;
        }

        public event EventHandler CanExecuteChanged;

        public void Enable(bool enable, string pluginName)
        {
        }
    }
}
