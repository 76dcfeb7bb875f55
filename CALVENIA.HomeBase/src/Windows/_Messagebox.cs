/*
 * Shows message boxes with translated button labels, owned by the window handle of the command
 * service's order subject, and keeps the most recent box in one static field. Show builds and
 * displays a box, and Update and Close then act on that stored box.
 */
using System;
using System.Windows;

using CALVENIA.WPFUtilities;

using HWND = System.IntPtr;
using RESULT = System.Boolean;

namespace CALVENIA.HomeBase.Windows
{
    /// <summary>
    /// This is a wrapper for CALVENIA.WPFUtilities.MessageBox
    /// </summary>
    public static class _MessageBox
    {
        /// <summary>
        /// Shared by all callers. Each Show replaces it, so Update and Close reach only the box
        /// created most recently.
        /// </summary>
        static CALVENIA.WPFUtilities.MessageBox mbox;

        public static RESULT Show(object message, string header, MessageBoxButton? buttons = MessageBoxButton.OK, bool IsError = false, bool modal = true)
        {
            string ok = "OK";
            string yes = "Yes";
            string no = "No";
            string cancel = "Cancel";
            // If anything in the lookup throws, the English defaults above stay in use.
            try
            {
				var lang = HomeBase.Services.ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate;
                ok = lang.Dialog_EmployeeNewButtonOK;
                yes = lang.Yes;
                no = lang.No;
                cancel = lang.Dialog_EmployeeNewButtonCancel;
            }
            catch
            {
            }
            
            if (buttons != null)
            {
				mbox = new CALVENIA.WPFUtilities.MessageBox(header, message, yes, no);
                
                switch(buttons)
                {
                    case MessageBoxButton.OK:
                    // Any value other than YesNo or OKCancel also lands here and gets a single OK
                    // button with an empty second label.
                    default:
                        mbox = new CALVENIA.WPFUtilities.MessageBox(header, message, ok, "");
                        break;
                    case MessageBoxButton.YesNo:
                        mbox = new CALVENIA.WPFUtilities.MessageBox(header, message, yes, no);
                        break;
                    case MessageBoxButton.OKCancel:
                        mbox = new CALVENIA.WPFUtilities.MessageBox(header, message, ok, cancel);
                        break;
                }
            }
            else
            {
				// With null buttons the box has no labelled buttons, so it is forced non-modal.
				// This lets the caller continue and later change or dismiss it through Update and
				// Close.
				mbox = new CALVENIA.WPFUtilities.MessageBox(header, message, "", "");
                modal = false;
            }

            if (modal)
            {
                mbox.ShowModalDialog(Services.ServiceManager.Services.Service<Interfaces.ICommandService>().OrderSubject.Parent.Handle);
                // True only for Yes or OK. No, Cancel or closing the box some other way yields
                // false.
                return mbox.Result== MessageBoxResult.Yes || mbox.Result== MessageBoxResult.OK;
            }
            else
            {
                mbox.Show(Services.ServiceManager.Services.Service<Interfaces.ICommandService>().OrderSubject.Parent.Handle);
                // A non-modal box gives no answer yet, so true is returned at once.
                return true;
            }
        }
        public static RESULT Show(string message, bool IsError = false)
        {
            return Show(message, "", MessageBoxButton.OK, false);
        }
        public static RESULT ShowNoButtons(string message, bool IsError = false)
        {
            return Show(message, "", null);
        }
        public static void Update(string message)
        {
            if (mbox != null)
            {
                mbox.Message = message;
            }
        }
        public static void Close()
        {
            if (mbox != null)
            {
                mbox.Close();
            }
        }
    }
}
