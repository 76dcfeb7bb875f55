/*
 * Static helper that shows one InfoBox at a time through a shared static field, which Update and
 * Close then act on, so Show must run before either of them. Show builds a new box and forwards
 * its OK and Cancel clicks to the static events. It fills the box through SetButtonTexts, which
 * uses translated button labels. The box is then opened over the host's window, either modal,
 * where the result becomes a bool, or modeless, returning at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace CALVENIA.TireManagment.Windows
{
    /// <summary>
    /// A class that help show an info box
    /// </summary>
    public static class _InfoBoxWithImage
    {
        #region Events

        /// <summary>
        /// Ok has been clicked
        /// </summary>
        public static event EventHandler OkClicked;

        /// <summary>
        /// Cancel has been clicked
        /// </summary>
        public static event EventHandler CancelClicked;

        #endregion Events

        #region Public Methods

        /// <summary>
        /// Show an InfoBox
        /// </summary>
        public static bool Show(string message, string header, InfoBoxButton? buttons = InfoBoxButton.OK, BitmapImage img = null, bool IsError = false, bool modal = true,bool rotateImage = false, bool blueBox=false)
        {
            // Each call replaces the shared box, so Update and Close afterwards act only on this
            // newest one.
            ibox = new WPFUtilities.InfoBox();
            ibox.SetInfoBoxColor(blueBox);
            ibox.OkClicked += Ibox_OkClicked;
            ibox.CancelClicked += Ibox_CancelClicked;
            // Null buttons give empty labels and force the box to be modeless, so Show returns
            // true immediately.
            if (buttons != null)
            {
                SetButtonTexts(message, header, buttons, img, rotateImage);
            }
            else
            {
                ibox.SetContent(header, message, img, rotateImage, "", "");
                modal = false;
            }

            if (modal)
            {
                // Blocks until the dialog closes; the owner is the host command service's order
                // subject parent window handle.
                ibox.ShowModalDialog(CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ICommandService>().OrderSubject.Parent.Handle);
                // Yes, OK and None map to true; any other result gives false.
                if ((ibox.Result == MessageBoxResult.Yes || ibox.Result == MessageBoxResult.OK || ibox.Result == MessageBoxResult.None))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Modeless: returns true without knowing the user's choice, so callers learn of
                // clicks only through OkClicked and CancelClicked.
                ibox.Show(CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ICommandService>().OrderSubject.Parent.Handle);

                return true;
            }

        }

        public static bool Show(string message, bool IsError = false)
        {
            // Shows the message with an empty header and an OK button, modal, so the return value
            // is the dialog outcome.
            return Show(message, "", InfoBoxButton.OK);
        }

        public static bool ShowNoButtons(string message, bool IsError = false)
        {
            // Opens a modeless box without buttons that returns true at once; Update or Close must
            // be used to change or dismiss it.
            return Show(message, "", null);
        }

        /// <summary>
        /// Update the current InfoBox
        /// </summary>
        public static void Update(string message, string header, InfoBoxButton? buttons = null, BitmapImage image = null, bool rotateImage = false)
        {

            // Does nothing if Show has never been called.
            if (ibox != null)
            {
                // With buttons, the text, header and image are all reset; without them, only the
                // image changes and the given message and header are ignored.
                if (buttons != null)
                {
                    SetButtonTexts(message, header, buttons, image, rotateImage);
                }
                else
                {
                    ibox.Image = image;
                }
            }
        }

        public static void Close()
        {
            // Requires a prior Show, because the field is null before then and this call would
            // throw.
            ibox.Close();
        }

        #endregion Public Methods

        #region Private Variables

        /// <summary>
        /// Holds the most recently shown box, shared by every method of the class.
        /// </summary>
        private static WPFUtilities.InfoBox ibox;

        #endregion Private Variables

        #region Private Methods

        /// <summary>
        /// Set the value of text
        /// </summary>
        private static void SetButtonTexts(string message, string header, InfoBoxButton? buttons, BitmapImage img, bool rotateImage)
        {
            // English defaults, kept if the language service lookups throw.
            string cOkButton = "OK";
            string cYesButton = "Yes";
            string cNoButton = "No";
            string cCancelButton = "Cancel";
            string cNextButton = "Next";
            // The lookups run in order, so on a failure the labels already translated stay and the
            // remaining ones keep their defaults.
            try
            {
                cOkButton = CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate.Dialog_EmployeeNewButtonOK;
                cYesButton = CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate.Yes;
                cNoButton = CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate.No;
                cCancelButton = CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate.Dialog_EmployeeNewButtonCancel;
                cNextButton = CALVENIA.TireManagment.Global.PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate.Button_Next;
            }
            catch (Exception)
            {
            }

            // An empty string leaves that button slot without a label. For example, OKCancel puts
            // the translated OK text first and the Cancel text second. Any value not listed falls
            // to the Yes/No labels.
            switch (buttons)
            {
                case InfoBoxButton.OK:
                    ibox.SetContent(header, message, img, rotateImage, cOkButton, "");
                    break;

                case InfoBoxButton.YesNo:
                    ibox.SetContent(header, message, img, rotateImage, cYesButton, cNoButton);

                    break;

                case InfoBoxButton.NextCancel:
                    ibox.SetContent(header, message, img, rotateImage, cNextButton, cCancelButton, false);
                    break;

                case InfoBoxButton.OKCancel:
                    ibox.SetContent(header, message, img, rotateImage, cOkButton, cCancelButton);
                    break;
                case InfoBoxButton.Cancel:
                    ibox.SetContent(header, message, img, rotateImage, "", cCancelButton);
                    break;
                case InfoBoxButton.None:
                    ibox.SetContent(header, message, img, rotateImage, "", "");
                    break;
                default:
                    ibox.SetContent(header, message, img, rotateImage, cYesButton, cNoButton);
                    break;
            }
        }

        private static void Ibox_CancelClicked(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                // Forwards with the box as sender and does not set Result, unlike the OK handler.
                CancelClicked(ibox, EventArgs.Empty);
            }
        }

        private static void Ibox_OkClicked(object sender, EventArgs e)
        {
            // Setting Result before notifying lets a modal Show return true after an OK click, and
            // listeners already see the OK result.
            ibox.Result = MessageBoxResult.OK;
            if (OkClicked != null)
            {
                OkClicked(ibox, EventArgs.Empty);
            }
        }

        #endregion Private Methods
    }
}
