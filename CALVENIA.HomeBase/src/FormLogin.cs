/*
 * Login dialog that fades in when opened and fades out when closing, with a timer handler that
 * reads `_showing` to pick the direction. OK, or Enter in the password box, first checks that both
 * fields are non-blank and then calls `ValidateUser`. `ValidateUser` authenticates through
 * `_orderSubject` and stores the result as the current employee. On success it saves the
 * credentials to `UserSettings` and sets `DialogResult.OK`; otherwise it keeps the dialog open for
 * another try. A language-change handler swaps the designer's fixed texts for resource strings.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using CALVENIA;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase {
    /// <summary>
    /// Login form.
    /// </summary>
    public partial class FormLogin : FormBase, CALVENIA.HomeBase.Interfaces.IObserver {
        /// <summary>
        /// Constructor of FormLogin, allows one to set the onwer for the login form
        /// </summary>
        /// <param name="owner"></param>
        public FormLogin(Form owner)
            : this() {
            // The parameterless constructor runs first, so the designer setup is complete before
            // the owner is assigned.
            this.Owner = owner;
        }

        /// <summary>
        /// Fade direction shared by `FormLogin_Closing` and `timerFade_Elapsed`: true raises
        /// opacity, and false, set once on closing, lowers it.
        /// </summary>
        private bool _showing = true;

        /// <summary>
        /// Login Form
        /// </summary>
        public FormLogin() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Validates user.
        /// </summary>
        private void ValidateUser() {
            // The wait cursor and repaint are applied before the authentication call, which blocks
            // the UI thread until it returns.
            this.Cursor = Cursors.WaitCursor;
            this.Refresh();
            
            try {
                // The user name is trimmed and upper-cased while the password is only trimmed; the
                // same values are saved below.
                Employee user = (_orderSubject as IEmployees).Authenticate(textBoxUserName.Text.Trim().ToUpper(), textBoxPassword.Text.Trim());
                // This is assigned before the null check, so a failed login leaves
                // `CurrentLoggedInEmployee` null.
                _orderSubject.CurrentLoggedInEmployee = user;

                if (user != null)
                {
                    // Credentials are persisted only after a successful authentication.
                    UserSettings.Initialize();
                    UserSettings.Instance.Username = textBoxUserName.Text.Trim().ToUpper();
                    UserSettings.Instance.Password = textBoxPassword.Text.Trim();
                    UserSettings.Instance.Serialize();
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Clears the rejected password and selects the user name for a quick retry.
                    textBoxPassword.Clear();
                    MessageBox.Show("Loggin failed",
                      "Login failed", MessageBoxButtons.OK, 
                      MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    // `None` keeps the modal dialog open after a failed attempt.
                    base.DialogResult = DialogResult.None;
                    textBoxUserName.SelectAll();
                    textBoxUserName.Focus();
                }
            } catch (Exception ex) {
                // Any exception from authentication or saving settings is shown as its message,
                // and the dialog stays open.
                MessageBox.Show(ex.Message,
                  "Login failed", MessageBoxButtons.OK,
                  MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                base.DialogResult = DialogResult.None;
            }
            finally {
                // Runs on every path, so the wait cursor never stays after an error.
                this.Cursor = Cursors.Default;
                this.Refresh();
            }
        }

        #region Events
        private void FormLogin_Load(object sender, System.EventArgs e) {
            // Clears the placeholder texts the designer puts in both boxes.
            textBoxPassword.Text = "";
            textBoxUserName.Text = "";

            // The form starts fully transparent, and `timerFade` then raises the opacity step by
            // step.
            this.Opacity = 0;
            this.Activate();
            this.Refresh();

            this.timerFade.Start();
            this.Refresh();
        }

        private void FormLogin_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            _showing = false;
            this.timerFade.Start();
        }

        private void buttonOK_Click(object sender, System.EventArgs e) {
            // Whitespace-only input counts as empty and never reaches authentication.
            if (textBoxUserName.Text.Trim().Length > 0 &&
                textBoxPassword.Text.Trim().Length > 0) {
                ValidateUser();
            } else {
                MessageBox.Show("Enter a valid username and password.", "Login Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                base.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Elapsed runs on the UI thread because the designer sets `SynchronizingObject` to the
        /// form. With `Interval` 50, each tick changes opacity by 1000/50/100 = 0.2. A fade from 0
        /// therefore reaches 1 on the fifth tick, about 250 ms, where it is clamped and the timer
        /// stops.
        /// </summary>
        private void timerFade_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            if (_showing) {
                double d = 1000.0 / this.timerFade.Interval / 100;
                if (this.Opacity + d >= 1) {
                    this.Opacity = 1;
                    this.timerFade.Stop();
                } else {
                    this.Opacity = this.Opacity + d;
                }
            } else {
                double d = 1000.0 / this.timerFade.Interval / 100;
                if (this.Opacity - d <= 0) {
                    this.Opacity = 0;
                    this.timerFade.Stop();
                } else {
                    this.Opacity = this.Opacity - d;
                }
            }

        }

        private void textBoxUserName_TextChanged(object sender, System.EventArgs e) {
        }

        private void textBoxPassword_TextChanged(object sender, System.EventArgs e) {
        }

        private void buttonCancel_Click(object sender, System.EventArgs e) {
            // Escape also triggers this button, because it is the form's `CancelButton`.
            base.DialogResult = DialogResult.Cancel;
        }

        private void textBoxUserName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Enter in the user name box moves focus to the password box.
            if (e.KeyChar == '\r') {
                this.textBoxPassword.Focus();
            }
        }

        private void textBoxPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                // Enter in the password box goes through the same blank check and validation as
                // clicking OK.
                this.buttonOK_Click(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the designer's texts with localized resource strings by editing the extender's
        /// title and caption objects in place.
        /// </summary>
        private void FormLogin_LanguageChanged(object sender, EventArgs e) {
            // Window Titile Bar
            this.Text = Strings.Dialog_Login;

            // Big Title around top
            this.visualExtender1.GetTitle(this).TitleText = Strings.Dialog_LoginTitle;
            this.visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_LoginSubTitle;

            // Labels
            this.visualExtender1.GetCaption(textBoxUserName).Text = Strings.Dialog_LoginLableUserName;
            this.visualExtender1.GetCaption(textBoxPassword).Text = Strings.Dialog_LoginLablePassword;

            // Button Text
            this.buttonOK.Text = Strings.Dialog_LoginButtonOK;
            this.buttonCancel.Text = Strings.Dialog_LoginButtonCancel;
        }
    }
}
