/*
 * Backs an employee edit form. Each settable property validates its input (names and number
 * trimmed, passwords kept as typed), adds or clears per-property errors through AddError and
 * RemoveError, flags the data as changed and raises a change notification. Duplicate checks read
 * the employee list of the order subject passed to the base constructor: UserName is checked at
 * once, while EmployeeNumber is checked on a background task exposed through EmployeeUniqueTask.
 * Password and VerifyPassword both re-run PasswordMatch, so the mismatch error follows whichever
 * field changes last. EmployeeId and EmployeeNumberToCompare should be set before EmployeeNumber
 * is edited, since the uniqueness check reads both.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using System;
using System.Linq;
using System.Threading.Tasks;
namespace CALVENIA.HomeBase.Views.ViewModels
{
    public class EmployeeViewModel : ViewWPFBase
    {
        public EmployeeViewModel(Data.OrderSubject orderSubject) : base(orderSubject)
        {
            // The language service is resolved once here, and the setters take every validation
            // message from its Translate object.
            _languageService = ServiceManager.Services.Service<ILanguageService>();
        }

        public int EmployeeId { get; set; }

        private string _userName;

        public string UserName
        {
            get => _userName;
            set
            {
                // The guard compares the raw value but stores the trimmed one, so typing "Ann "
                // after "Ann" passes the guard and is validated again.
                if (_userName != value)
                {
                    _userName = value.Trim();
                    // Each rule adds its message when it fails and removes that same message
                    // otherwise, so an error left by an earlier value goes away once the input is
                    // corrected.
                    if (string.IsNullOrWhiteSpace(_userName))
                        AddError(nameof(UserName), _languageService.Translate.WarningEmptyValue, Severity.Error);
                    else
                        RemoveError(nameof(UserName), _languageService.Translate.WarningEmptyValue);

                    // The 40-character limit is checked after trimming, and the same formatted
                    // text is passed to both calls so they refer to one message.
                    if (_userName.Length > 40)
                        AddError(nameof(UserName), string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                    else
                        RemoveError(nameof(UserName), string.Format(_languageService.Translate.WarningInputValueTooLong, 40));

                    // Compares the trimmed name, ignoring case, with the FirstName of every
                    // employee in the order subject; no record is skipped.
                    if (CheckEmployeeLastNameExists(_userName))
                        AddError(nameof(UserName), _languageService.Translate.Label_FirstNameAlreadyExists, Severity.Error);
                    else
                        RemoveError(nameof(UserName), _languageService.Translate.Label_FirstNameAlreadyExists);

                    // Set even when the checks above recorded errors.
                    hasDataChanged = true;
                    OnPropertyChanged(nameof(UserName));
                }
            }
        }

        private string _displayName;

        public string DisplayName
        {
            get => _displayName;
            set
            {
                // Same rules as UserName except that no duplicate lookup is made.
                if (_displayName != value)
                {
                    ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();
                    _displayName = value.Trim();
                    if (string.IsNullOrWhiteSpace(_displayName))
                        AddError(nameof(DisplayName), _languageService.Translate.WarningEmptyValue, Severity.Error);
                    else
                        RemoveError(nameof(DisplayName), _languageService.Translate.WarningEmptyValue);

                    if (_displayName.Length > 40)
                        AddError(nameof(DisplayName), string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                    else
                        RemoveError(nameof(DisplayName), string.Format(_languageService.Translate.WarningInputValueTooLong, 40));

                    hasDataChanged = true;
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        /// <summary>
        /// Number treated as already accepted: when the EmployeeNumber text equals its ToString(),
        /// the list scan is skipped and the duplicate warning is cleared.
        /// </summary>
        public int EmployeeNumberToCompare
        {
            get;
            set;
        }

        private string _employeeNumber;

        public string EmployeeNumber
        {
            // Returns an empty string rather than null, so the string comparisons in the
            // uniqueness check work before any number has been set.
            get => _employeeNumber ?? string.Empty;
            set
            {
                if (_employeeNumber != value)
                {
                    _employeeNumber = value.Trim();
                    if (string.IsNullOrWhiteSpace(_employeeNumber))
                        AddError(nameof(EmployeeNumber), _languageService.Translate.WarningEmptyValue, Severity.Error);
                    else
                    {
                        RemoveError(nameof(EmployeeNumber), _languageService.Translate.WarningEmptyValue);
                        // Non-numeric text is flagged, yet the uniqueness check below still runs.
                        if (!int.TryParse(_employeeNumber, out _))
                            AddError(nameof(EmployeeNumber), _languageService.Translate.NotAValidNumber);
                        else
                            RemoveError(nameof(EmployeeNumber), _languageService.Translate.NotAValidNumber);
                        // The check is async void, so this setter returns before the scan ends;
                        // the duplicate warning is added or removed later, after the notification
                        // below.
                        CheckEmployeeNumberIsUnique();
                    }


                    hasDataChanged = true;
                    OnPropertyChanged(nameof(EmployeeNumber));
                }
            }
        }

        private NotifyTaskCompletion<bool> _employeeUniqueTask;

        /// <summary>
        /// Holds the latest duplicate-scan task; each call to CheckEmployeeNumberIsUnique assigns a
        /// new one and raises a change notification for it.
        /// </summary>
        public NotifyTaskCompletion<bool> EmployeeUniqueTask
        {
            get => _employeeUniqueTask;
            set
            {
                if (_employeeUniqueTask != value)
                {
                    _employeeUniqueTask = value;
                    OnPropertyChanged(nameof(EmployeeUniqueTask));
                }
            }
        }

        /// <summary>
        /// Compares the current EmployeeNumber text with EmployeeNumberToCompare; if they differ,
        /// the employee list is scanned on a background task. For example, with
        /// EmployeeNumberToCompare 17, input "17" skips the scan and clears the warning, while
        /// input "23" starts a scan.
        /// </summary>
        private async void CheckEmployeeNumberIsUnique()
        {
            bool foundNumber = false;
            if (EmployeeNumberToCompare.ToString() != EmployeeNumber)
            {                
                // The lambda runs on the thread pool and reads EmployeeNumber when it executes,
                // not when it is queued; it sets the captured foundNumber.
                EmployeeUniqueTask = new NotifyTaskCompletion<bool>(Task.Run<bool>(() =>
                {
                    foreach (var e in orderSubject.Employees.GetAll())
                    {
                        // Compares the text of each stored number with the trimmed input and
                        // ignores the record whose EmployeeId equals this one. Stored 23 against
                        // input "023" gives "23" versus "023", so no match is found.
                        if (e.EmployeeNumber.ToString() == EmployeeNumber && e.EmployeeId != EmployeeId)
                        {
                            foundNumber = true;
                        }
                    }
                    return foundNumber;
                }));

                // Resumes after the scan; a duplicate is recorded with Warning severity, not
                // Error.
                var result = await EmployeeUniqueTask.Task;
                if (result)
                {
                    AddError(nameof(EmployeeNumber), _languageService.Translate.ValidationError_EmployeeNumberUnique, Severity.Warning);
                }
                else
                {
                    RemoveError(nameof(EmployeeNumber), _languageService.Translate.ValidationError_EmployeeNumberUnique);
                }
            }
            else if (EmployeeNumberToCompare.ToString() == EmployeeNumber)
            {
                // A task returning true is published without scanning, and any earlier duplicate
                // warning is cleared.
                EmployeeUniqueTask = new NotifyTaskCompletion<bool>(Task.Run(() => true));
                RemoveError(nameof(EmployeeNumber), _languageService.Translate.ValidationError_EmployeeNumberUnique);
            }
            else
            {
                EmployeeUniqueTask = new NotifyTaskCompletion<bool>(Task.Run(() => false));
            }           
        }
        private bool CheckEmployeeFirstNameExists(string firstName)
        {
            bool val = false;
            if (firstName.Length > 0)
            {
                foreach (var item in orderSubject.Employees.GetAll())
                {
                    if (item.FirstName.ToUpper().Equals(firstName.ToUpper().Trim()))
                    {
                        val = true;
                    }

                }
                return val;
            }
            else
                return val;
        }

        private bool CheckEmployeeLastNameExists(string lastName)
        {
            bool val = false;
            if (lastName.Length > 0)
            {
                foreach (var item in orderSubject.Employees.GetAll())
                {
                    if (item.FirstName.ToUpper().Equals(lastName.ToUpper().Trim()))
                    {
                        val = true;
                    }

                }
                return val;
            }
            else
                return val;
        }

        private string _password;
        public string Password
        {
            get => _password;
            set
            {
                // The password is stored untrimmed, so a space anywhere, leading or trailing
                // included, triggers the space warning.
                if (_password != value)
                {
                    _password = value;
                    if (string.IsNullOrWhiteSpace(_password))
                        AddError(nameof(Password), _languageService.Translate.WarningEmptyValue, Severity.Error);
                    else
                        RemoveError(nameof(Password), _languageService.Translate.WarningEmptyValue);

                    if (_password.Contains(' '))
                        AddError(nameof(Password), _languageService.Translate.WarningPasswordSpace);
                    else
                        RemoveError(nameof(Password), _languageService.Translate.WarningPasswordSpace);

                    if (_password.Length > 40)
                        AddError(nameof(Password), string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                    else
                        RemoveError(nameof(Password), string.Format(_languageService.Translate.WarningInputValueTooLong, 40));

                    // Re-checks against VerifyPassword so the mismatch error appears or clears
                    // when Password is edited after the confirmation.
                    PasswordMatch();

                    hasDataChanged = true;
                    // Raised on every accepted change, so it stays true after later edits.
                    HasPasswordChanged = true;
                    OnPropertyChanged(nameof(Password));
                }
            }
        }

        private string _verifyPassword;
        public string VerifyPassword
        {
            get => _verifyPassword;
            set
            {
                // Unlike the other setters, this one leaves hasDataChanged unset.
                if (_verifyPassword != value)
                {
                    _verifyPassword = value;
                    if (string.IsNullOrWhiteSpace(_verifyPassword))
                        AddError(nameof(VerifyPassword), _languageService.Translate.WarningEmptyValue, Severity.Error);

                    else
                        RemoveError(nameof(VerifyPassword), _languageService.Translate.WarningEmptyValue);

                    OnPropertyChanged(nameof(VerifyPassword));
                }
                // Runs even when the value is unchanged, so assigning the same confirmation again
                // still refreshes the mismatch error.
                PasswordMatch();
            }
        }

        private bool _isAdministrator = false;
        public bool IsAdministrator
        {
            get => _isAdministrator;
            set
            {
                if (_isAdministrator != value)
                {
                    _isAdministrator = value;
                    hasDataChanged = true;
                    OnPropertyChanged(nameof(IsAdministrator));
                }
            }
        }


        private bool _hasPasswordChanged = false;
        public bool HasPasswordChanged
        {
            get => _hasPasswordChanged;
            set
            {
                // No equality guard: every assignment raises a notification, even with the same
                // value.
                _hasPasswordChanged = value;
                OnPropertyChanged(nameof(HasPasswordChanged));
            }
        }

        private ILanguageService _languageService = null;
        /// <summary>
        /// Set by the UserName, DisplayName, EmployeeNumber, Password and IsAdministrator setters.
        /// </summary>
        protected bool hasDataChanged = false;

        /// <summary>
        /// Uses ordinal string equality, so two null fields count as a match. The mismatch error is
        /// always filed under VerifyPassword, even when Password was the field that changed;
        /// returns false on mismatch.
        /// </summary>
        protected bool PasswordMatch()
        {
            bool val = true;
            if (VerifyPassword != Password)
            {
                AddError(nameof(VerifyPassword), _languageService.Translate.WarningPasswordMatch);
                val = false;
            }
            else
                RemoveError(nameof(VerifyPassword), _languageService.Translate.WarningPasswordMatch);
            return val;
        }
    }
}
