/*
 * Keeps each view model property's validation messages under its property name and raises
 * ErrorsChanged whenever a property's list gains or loses a message, so that bound views refresh.
 * A property has an entry only while its list holds at least one message. OnPropertyChanged uses
 * the caller's member name when no name is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Base of the view models: change notification and the validation messages of each property
    /// (INotifyDataErrorInfo), kept as <see cref="CustomErrorType"/>.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<CustomErrorType>> _errors = new Dictionary<string, List<CustomErrorType>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// True while any property holds a message. This works because RemoveError and ClearErrors
        /// drop every property whose list becomes empty.
        /// </summary>
        public bool HasErrors => _errors.Count > 0;

        public IEnumerable GetErrors(string propertyName)
        {
            // A null name, or a property without messages, gives an empty sequence; otherwise the
            // stored list itself is returned.
            return propertyName != null && _errors.TryGetValue(propertyName, out var errors) ? errors : Enumerable.Empty<CustomErrorType>();
        }

        /// <summary>
        /// Adds the message to the property unless the property already holds it.
        /// </summary>
        public void AddError(string propertyName, string error, Severity severity = Severity.Error)
        {
            if (!_errors.TryGetValue(propertyName, out var errors))
            {
                errors = new List<CustomErrorType>();
                _errors[propertyName] = errors;
            }
            // A message is a duplicate when its text matches, whatever its severity. A duplicate
            // changes nothing and raises no event.
            if (errors.Any(e => e.ErrorMessage == error)) return;
            errors.Add(new CustomErrorType(error, severity));
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public void RemoveError(string propertyName, string error)
        {
            // Removes every entry with that text. When nothing is found, no event is raised.
            if (!_errors.TryGetValue(propertyName, out var errors) || errors.RemoveAll(e => e.ErrorMessage == error) == 0) return;
            // Dropping the emptied entry lets HasErrors turn false once no messages remain.
            if (errors.Count == 0) _errors.Remove(propertyName);
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public void ClearErrors()
        {
            // The names are copied before clearing, so each property that had messages gets its
            // own ErrorsChanged after the dictionary is empty, when GetErrors already returns
            // nothing for it.
            var properties = _errors.Keys.ToList();
            _errors.Clear();
            foreach (var propertyName in properties)
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
