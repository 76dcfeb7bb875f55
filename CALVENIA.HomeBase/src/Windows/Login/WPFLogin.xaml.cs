
/*
 * Shows a modal login dialog that authenticates an employee through the order subject from the
 * command service and reports the outcome through DialogResult. Enter in the user name box moves
 * to the password box, and Enter in the password box runs the same path as the OK button, which
 * calls ValidateUser. A failed login as "admin" offers a recovery path instead. Three panels
 * (loginForm, oneTimePasswordForm, adminPasswordResetForm) are swapped by visibility while the
 * LoginViewModel checks a one-time password and then resets the admin credentials. The view model
 * is the DataContext and is replaced after each reset.
 */
using System;
using System.Windows;
using System.Windows.Input;

using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using Clipboard = System.Windows.Clipboard;
using CALVENIA.HomeBase.Utils;

namespace CALVENIA.HomeBase.Windows.Login {
    /// <summary>
    /// Interaction logic for WPFLogin.xaml
    /// </summary>
    public partial class WPFLogin : Window {
        private readonly IDisposable disposable;
        private ILanguageService LanguageService;

        private OtpManager _otpManager;
        /// <summary>
        /// When true, authentication still sets Employee but leaves the order subject's current
        /// logged-in employee untouched, so credentials can be checked without switching the
        /// session user.
        /// </summary>
        public bool NoLogin { get; set; } = false;

        #region Properties ***************************************************
        /// <summary>
        /// Result of the last Authenticate call; null after a failed attempt, and set whether or
        /// not NoLogin is true.
        /// </summary>
        public Employee Employee { get; private set; } = null;

        #endregion

        private LoginViewModel _viewModel;

        #region Constructors *************************************************
        public WPFLogin() {
            LanguageService = ServiceManager.Services.Service<ILanguageService>();
            // Resolved here because Window_Loaded and ValidateUser both read orderSubject.
            orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            _otpManager = new OtpManager();
            _viewModel = new LoginViewModel();
            // DataContext is assigned before InitializeComponent so XAML bindings resolve against
            // the view model from the start.
            DataContext = _viewModel;
            InitializeComponent();
        }
        #endregion

        #region Functions ****************************************************
        protected void Dispose() {
            disposable.Dispose();
        }

        protected IOrderSubject orderSubject;

        private bool ValidateUser() {
            Cursor = Cursors.Wait;
            bool validated = false;
            try {
                // If the subject does not implement IEmployees, the as-cast yields null and the
                // next call throws, which the catch block reports as a login error.
                IEmployees employees = this.orderSubject as IEmployees;
                // The user name is trimmed and upper-cased, but the password is only trimmed, so "
                // abc " is sent as "ABC".
                Employee = employees.Authenticate(txtUserName.Text.Trim().ToUpper(), passwordBox.Password.Trim());
                if (!NoLogin) {
                    // Runs even when Employee is null, so a failed attempt clears the current
                    // logged-in employee unless NoLogin is set.
                    orderSubject.CurrentLoggedInEmployee = Employee;
                }

                if (Employee != null) {
                    validated = true;
                }else {
                    passwordBox.Password = string.Empty;
                    // No message is shown for "admin" here because btnOK_Click shows the admin
                    // recovery prompt instead; the lower-case compare also matches "Admin ".
                    if (txtUserName.Text.ToLower().Trim() == "admin"){
                        validated = false;
                    }else {
                        MessageBox.Show(LanguageService.Translate.dialog_NotAValidUserOrPassword + ": " + txtUserName.Text, LanguageService.Translate.Dialog_LoginSubTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        txtUserName.SelectAll();
                        txtUserName.Focus();
                    }
                }
            } catch (Exception ex) {
                // Any exception leaves validated false and shows the exception text in place of
                // the user name.
                MessageBox.Show(LanguageService.Translate.dialog_NotAValidUserOrPassword + ": " + ex.Message, LanguageService.Translate.Dialog_LoginSubTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
            } finally {
                // Restores the cursor whether authentication succeeded, failed or threw.
                Cursor = Cursors.Arrow;
            }
            
            return validated;
        }
        #endregion

        #region Events *******************************************************
        private void TextBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                passwordBox.Focus();
            }
        }
        private void passwordBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                // KeyEventArgs derives from RoutedEventArgs, so the key event can be passed
                // straight to the click handler.
                btnOK_Click(this, e);
            }
        }

        private void OtpBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                btnOtpOK_Click(sender, e);
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e) {
            // Both fields must be non-blank after trimming; otherwise a message is shown and the
            // service is never called.
            if ((this.txtUserName.Text.Trim().Length>0) && (this.passwordBox.Password.Trim().Length>0)){
                bool validated = ValidateUser();
                if (txtUserName.Text.ToLower().Trim() == "admin" && !validated){
                    ShowInvalidAdminCredentialsMessage();
                }else{
                    // Setting DialogResult closes a dialog opened with ShowDialog, so a failed
                    // non-admin login closes it with false after its message.
                    DialogResult = validated;
                }
            } else {
                MessageBox.Show(LanguageService.Translate.dialog_NotAValidUserOrPassword + ": " + txtUserName.Text, LanguageService.Translate.Dialog_LoginSubTitle);
            }
        }

        private void ShowInvalidAdminCredentialsMessage(){
            var result = MessageBox.Show(
                LanguageService.Translate.Dialog_InvalidAdminPassword,
                LanguageService.Translate.Dialog_LoginSubTitle, 
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes){
                // Yes swaps the login panel for the one-time password panel, while No leaves the
                // login panel showing.
                this.oneTimePasswordForm.Visibility = Visibility.Visible;
                this.loginForm.Visibility = Visibility.Hidden;
            }
        }

        private void btnOtpOK_Click(object sender, RoutedEventArgs e){
            string otp = this.txtOtp.Text;
            bool otpIsValid = this._viewModel.ValidateOtp(otp);
            if (otpIsValid){
                this.oneTimePasswordForm.Visibility = Visibility.Hidden;
                // A valid code moves on to the password reset panel; an invalid one keeps the
                // one-time password panel visible.
                this.adminPasswordResetForm.Visibility = Visibility.Visible;
            }else{
                MessageBox.Show(
                    LanguageService.Translate.Dialog_InvalidOtp,
                    LanguageService.Translate.Dialog_AdminPasswordSubTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            Activate();
            // Prefered order of cursor-based activity:
            // last employee [logged out]
            // current [new] employee or nothing if no one has logged out since system start
            if (string.IsNullOrEmpty(orderSubject?.CurrentLoggedInEmployee?.LastName)) {
                txtUserName.Focus();
            } else {
                txtUserName.Text = orderSubject.CurrentLoggedInEmployee.LastName;
                passwordBox.Focus();
            }
        }

        #endregion

        #region EventHandlers ************************************************

        public Visibility AboutCalveniaVisibility {
            get {
                // Each About property is Visible only when the lower-cased configured brand equals
                // its own name, so at most one is Visible and any other brand collapses all three.
                return ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.ToLower() == "calvenia"?
                    Visibility.Visible : 
                    Visibility.Collapsed;
            }
        }
        public Visibility AboutGalbeTroVisibility{
            get{
                return ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.ToLower() == "galbetro"?
                    Visibility.Visible:
                    Visibility.Collapsed;
            }
        }

        public Visibility AboutAlroVanVisibility{
            get {
                return
                    ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.ToLower() ==
                    "alrovan"
                        ? Visibility.Visible
                        : Visibility.Collapsed;
            }

        }

        private void btnAdminResetOK_Click(object sender, RoutedEventArgs e){
            this._viewModel.ResetAdminCredentials(this.orderSubject);
            MessageBox.Show(
                LanguageService.Translate.Dialog_AdminPasswordReset,
                LanguageService.Translate.Dialog_AdminPasswordSubTitle,
                MessageBoxButton.OK,
                MessageBoxImage.Asterisk);
            // A fresh view model keeps the one-time password and passwords from this reset out of
            // the next one; txtOtp is cleared by hand because btnOtpOK_Click reads its Text
            // directly.
            ResetViewModel();
            adminPasswordResetForm.Visibility = Visibility.Hidden;
            loginForm.Visibility = Visibility.Visible;
        }

        private void ResetViewModel(){
            this._viewModel = new LoginViewModel();
            this.DataContext = this._viewModel;
            this.txtOtp.Text = "";
        }

        private void adminPasswordBox_KeyDown(object sender, KeyEventArgs e){
            if (e.Key == Key.Return) {
                // Enter submits only when the view model reports valid passwords; otherwise the
                // key is ignored without a message.
                if (this._viewModel.ArePasswordsValid) {
                    btnAdminResetOK_Click(sender, e);
                }
            }

        }

        #endregion

        private void CopyOtp_Click(object sender, RoutedEventArgs e){
            // Copies the view model's OtpSecretKey to the system clipboard.
            Clipboard.SetText(this._viewModel.OtpSecretKey);
        }
    }
}
