/*
 * Holds the customer address, name and contact fields behind an order form. Each setter checks its
 * value and records or withdraws a message through the base class's AddError and RemoveError,
 * keyed by the property name. The setter then raises OnPropertyChanged under that same name so
 * bound controls refresh. All message text comes from the language service resolved in the
 * constructor, so that service must be available before any property is assigned.
 */
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using System.Text.RegularExpressions;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    /// <summary>
    /// View model for an order's customer contact fields; each setter validates on assignment and
    /// sets hasDataChanged so the form counts as changed.
    /// </summary>
    public class CustomerViewModel : ViewWPFBase
    {
        /// <summary>
        /// Has no setter logic, so changing it neither validates, sets hasDataChanged nor raises a
        /// change notification.
        /// </summary>
        public int CustomerId { get; set; } = 1;
        private string _streetAdress;
        private string _zipCode;
        private string _city;
        private string _firstName;
        private string _lastName;
        private string _email;
        private string _phoneNumber;
        private string _companyName;
        /// <summary>
        /// Only ever set to true in this class; nothing here clears it, so it stays true after the
        /// first accepted edit even if the value is later changed back.
        /// </summary>
        protected bool hasDataChanged = false;
        private ILanguageService _languageService = null;

        public CustomerViewModel(OrderSubject orderSubject) : base(orderSubject)
        {
            // Resolved once and reused by every setter to format its message, with the length
            // limit inserted as the format argument.
            _languageService = ServiceManager.Services.Service<ILanguageService>();
        }

        public string StreetAdress
        {
            get => _streetAdress;
            set
            {
                if (_streetAdress != value)
                {
                    _streetAdress = value;

                    // Add and remove use identically formatted text so the removal matches the
                    // entry added earlier. For example, a 61-character street adds the 60-limit
                    // message, and trimming it to 60 removes it. A first null assignment is
                    // skipped because both sides are null, but null after a non-null value reaches
                    // Length and throws.
                    if (_streetAdress.Length > 60)
                        AddError("StreetAdress", string.Format(_languageService.Translate.WarningInputValueTooLong, 60));
                    else RemoveError("StreetAdress", string.Format(_languageService.Translate.WarningInputValueTooLong, 60));

                    hasDataChanged = true;
                    OnPropertyChanged("StreetAdress");
                }
            }
        }

        public string ZipCode
        {
            get => _zipCode;
            set
            {
                if (_zipCode != value)
                {
                    _zipCode = value;

                    // A nine-digit zip written with a hyphen, such as 12345-6789, is exactly 10
                    // characters and passes.
                    if (_zipCode.Length > 10)
                        AddError("ZipCode", string.Format(_languageService.Translate.WarningInputValueTooLong, 10));
                    else RemoveError("ZipCode", string.Format(_languageService.Translate.WarningInputValueTooLong, 10));

                    hasDataChanged = true;
                    OnPropertyChanged("ZipCode");
                }
            }
        }

        public string City
        {
            get => _city;
            set
            {
                if (_city != value)
                {
                    _city = value;

                    // City shares the 40-character limit with the name fields and the company
                    // name.
                    if (_city.Length > 40)
                        AddError("City", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                    else RemoveError("City", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));

                    hasDataChanged = true;
                    OnPropertyChanged("City");
                }
            }
        }

        public string FirstName
        {
            get => _firstName;
            set
            {
                if (_firstName != value)
                {
                    _firstName = value;

                    // The error is keyed by property name, so FirstName and LastName messages stay
                    // separate even though their text is the same.
                    if (_firstName.Length > 40)
                        AddError("FirstName", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                    else RemoveError("FirstName", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));

                    hasDataChanged = true;
                    OnPropertyChanged("FirstName");
                }
            }
        }


        public string LastName
        {
            get => _lastName;
            set
            {
                if (_lastName != value)
                {
                    _lastName = value;

                    if (_lastName.Length > 40)
                        AddError("LastName", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                    else RemoveError("LastName", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));

                    hasDataChanged = true;
                    OnPropertyChanged("LastName");
                }
            }

        }

        public string Email
        {
            get => _email;
            set
            {
                if (_email != value)
                {
                    _email = value.Trim();
                    // An empty or whitespace-only address skips validation and clears any earlier
                    // NotAValidEmail error.
                    if (!string.IsNullOrEmpty(_email))
                    {
                        Regex re = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.IgnoreCase);
                        if (!re.IsMatch(_email))
                            AddError("Email", _languageService.Translate.NotAValidEmail);
                        else RemoveError("Email", _languageService.Translate.NotAValidEmail);
                    }
                    else RemoveError("Email", _languageService.Translate.NotAValidEmail);

                    hasDataChanged = true;
                    OnPropertyChanged("Email");
                }
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (_phoneNumber != value)
                {
                    _phoneNumber = value;

                    // Only the length is checked; spaces, plus signs and letters all count toward
                    // the 24 characters.
                    if (_phoneNumber.Length > 24)
                        AddError("PhoneNumber", string.Format(_languageService.Translate.WarningInputValueTooLong, 24));
                    else RemoveError("PhoneNumber", string.Format(_languageService.Translate.WarningInputValueTooLong, 24));

                    hasDataChanged = true;
                    OnPropertyChanged("PhoneNumber");
                }
            }
        }
        public string CompanyName
        {
            get => _companyName;
            set
            {
                // Unlike the other setters there is no equality check, so assigning the same value
                // still re-validates, sets hasDataChanged and raises the change notification.
                _companyName = value;

                // This is the only message added with an explicit Severity.Warning; the length
                // message below is added without one, so it takes whatever severity AddError
                // defaults to.
                if (string.IsNullOrWhiteSpace(_companyName))
                    AddError("CompanyName", _languageService.Translate.WarningEmptyValue, Severity.Warning);
                else RemoveError("CompanyName", _languageService.Translate.WarningEmptyValue);

                // Runs after the empty check; a null value or an empty string passes the length
                // check and only the empty warning remains.
                if (_companyName?.Length > 40)
                    AddError("CompanyName", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                else RemoveError("CompanyName", string.Format(_languageService.Translate.WarningInputValueTooLong, 40));
                // This setter sets the flag and raises the notification even when the new value
                // equals the old one.
                hasDataChanged = true;
                OnPropertyChanged("CompanyName");
            }
        }
    }



}
