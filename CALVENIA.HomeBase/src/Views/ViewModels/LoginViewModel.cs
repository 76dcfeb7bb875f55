using System;
using System.ComponentModel;
using System.Linq;

using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    public class LoginViewModel : EmployeeViewModel
    {
        private readonly IDisposable disposable;

        private ILanguageService LanguageService;
        private bool _arePasswordsValid;
        private readonly OtpManager _otpManager;
        public object Language { get; set; }

        public LoginViewModel() : base(null) 
        {
            LanguageService = ServiceManager.Services.Service<ILanguageService>();
            this.Language = LanguageService.Translate;
            _otpManager = new OtpManager();

            // Each view model makes its own secret, so ValidateOtp accepts only codes for this key
            // unless OtpSecretKey is replaced.
            OtpSecretKey = _otpManager.GenerateOtpSecretKey();

            // Suscribiendo un método para manejar cualquier lógica adicional que necesites cuando ocurren cambios en las validaciones de propiedades.
            this.ErrorsChanged += ValidatePasswords;
        }

        public string OtpSecretKey { get; set; }

        public bool ArePasswordsValid
        {
            get { return _arePasswordsValid; }
            private set
            {
                _arePasswordsValid = value;
                OnPropertyChanged(nameof(ArePasswordsValid));
            }
        }

        public void ResetAdminCredentials(IOrderSubject orderSubject)
        {
            // Mismatched passwords return silently. This check does not rely on ArePasswordsValid.
            if (this.Password != this.VerifyPassword) return;

            string passwordWithoutSalt = this.Password;

            string salt = PasswordProtection.GetSalt();

            // The salt is prepended before hashing, e.g. salt "ab" and password "pw" hash "abpw".
            // The salt is stored with the hash.
            passwordWithoutSalt = PasswordProtection.HashString(salt + this.Password);

            // The subject must implement IEmployees, otherwise employees is null and Update
            // throws.
            IEmployees employees = orderSubject as IEmployees;
            employees.Update(2, "ADMIN", "Administrator", Employee.EmployeeType.ADMIN, passwordWithoutSalt, salt, true);
        }

        internal bool ValidateOtp(string otp) => _otpManager.ValidateOtp(otp, OtpSecretKey);

        //This event is raised whenever property changes occur in the view model, specifically those that affect data validation. 
        //We will check for errors specifically in the "Password" and "VerifyPassword" properties.
        internal void ValidatePasswords(object sender, DataErrorsChangedEventArgs e)
        {
            // Check errors on the Password and VerifyPassword properties.
            var passwordErrors = GetErrors("Password").Cast<CustomErrorType>();
            // Runs on every ErrorsChanged, whatever property raised it. Cast throws if an error is
            // not a CustomErrorType.
            var verifyPasswordErrors = GetErrors("VerifyPassword").Cast<CustomErrorType>();

            // Set the ArePasswordsValid property based on whether there are no errors.
            ArePasswordsValid = !passwordErrors.Any() && !verifyPasswordErrors.Any();
        }
    }
} 
