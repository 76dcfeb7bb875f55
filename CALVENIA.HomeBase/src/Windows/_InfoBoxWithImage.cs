/*
 * Static front end for InfoBox dialogs. Show builds a new InfoBox, picks translated button labels,
 * and shows the box modally or modelessly over the window handle from the command service's
 * OrderSubject.Parent. The single static ibox field holds the latest box, so Update and Close act
 * on whichever Show ran last, and a second Show replaces the first. The box's OK and cancel events
 * are re-raised through the static OkClicked and CancelClicked events, with that box as sender.
 * Subscribers to those events stay attached across every box.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Windows.Markup;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Effects;
using System.Security.RightsManagement;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using System.Windows.Documents.DocumentStructures;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Peers;

namespace CALVENIA.HomeBase.Windows {
	public static class _InfoBoxWithImage {
		static InfoBox ibox;

		public static event EventHandler OkClicked;
		public static event EventHandler CancelClicked;

		public static bool Show(string message, string header, InfoBoxButton? buttons = InfoBoxButton.OK, BitmapImage img = null, bool IsError = false, bool modal = true, bool rotateImage = false, bool blueBox = false) {
			ibox = new InfoBox();
			ibox.SetInfoBoxColor(blueBox);
			// Each new box is subscribed. The handlers reach the box only through the static
			// field, not through their sender.
			ibox.OkClicked += Ibox_OkClicked;
			ibox.CancelClicked += Ibox_CancelClicked;

			if (buttons.HasValue) {
				SetButtonTexts(message, header, buttons, img, rotateImage);
			} else {
				ibox.SetContent(header, message, img, rotateImage, "", "", true);
				modal = false;
			}

			if (modal) {
				ibox.ShowModalDialog(ServiceManager.Services.Service<ICommandService>().OrderSubject.Parent.Handle);
				// A modal call returns true for Yes, OK or None and false for every other result.
				// The OK click handler stores OK before re-raising.
				return ibox.Result == MessageBoxResult.Yes || ibox.Result == MessageBoxResult.OK || ibox.Result == MessageBoxResult.None;
			} else {
				// Modeless boxes return true immediately. The caller learns the outcome only
				// through OkClicked and CancelClicked.
				ibox.Show(ServiceManager.Services.Service<ICommandService>().OrderSubject.Parent.Handle);
				return true;
			}
		}

		public static bool Show(string message, bool IsError = false) {
			return Show(message, "", InfoBoxButton.OK, null, IsError);
		}

		/// <summary>
		/// Shows a message without any buttons.
		/// </summary>
		/// <param name="message">The message to display</param>
		/// <param name="IsError">Is this an error message</param>
		/// <returns>Always true; the message is shown without waiting for it to close.</returns>
		public static bool ShowNoButtons(string message, bool IsError = false) {
			return Show(message, "", null, null, IsError);
		}

		/// <summary>
		/// With buttons given, Update rewrites the header, message, image and labels on the current
		/// box. Without them it swaps only the image. Before the first Show it does nothing.
		/// </summary>
		public static void Update(string message, string header, InfoBoxButton? buttons = null, BitmapImage image = null, bool rotateImage=false) {
			if (ibox != null) {
				if (buttons.HasValue) {
					SetButtonTexts(message, header, buttons, image, rotateImage);
				} else {
					ibox.Image = image;
				}
			}
		}

		public static void Close() {
			((Window)ibox).Close();
		}

		private static void SetButtonTexts(string message, string header, InfoBoxButton? buttons, BitmapImage img, bool rotateImage) {
			// English fallbacks. No holds the Yes label and False holds the No label, matching the
			// translation keys read below.
			string True = "OK";
			string No = "Yes";
			string False = "No";
			string Cancel = "Cancel";
			string Next = "Next";

			try {
				dynamic translation = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<ILanguageService>().Translate;
				True = translation.Dialog_EmployeeNewButtonOK;
				No = translation.Yes;
				False = translation.No;
				Cancel = translation.Dialog_EmployeeNewButtonCancel;
				Next = translation.Button_Next;
			} catch (Exception) { }

			// The last SetContent argument is false only for NextCancel. An unlisted value goes to
			// default and shows the Yes/No labels.
			switch (buttons) {
				case InfoBoxButton.OK:
					ibox.SetContent(header, message, img, rotateImage, True, "", true);
					break;
				case InfoBoxButton.YesNo:
					ibox.SetContent(header, message, img, rotateImage, No, False, true);
					break;
				case InfoBoxButton.NextCancel:
					ibox.SetContent(header, message, img, rotateImage, Next, Cancel, false);
					break;
				case InfoBoxButton.OKCancel:
					ibox.SetContent(header, message, img, rotateImage, True, Cancel, true);
					break;
				case InfoBoxButton.Cancel:
					// An empty string stands where no label is wanted, so Cancel shows only the
					// second label.
					ibox.SetContent(header, message, img, rotateImage, "", Cancel, true);
					break;
				case InfoBoxButton.None:
					ibox.SetContent(header, message, img, rotateImage, "", "", true);
					break;
				default:
					ibox.SetContent(header, message, img, rotateImage, No, False, true);
					break;
			}
		}

		private static void Ibox_CancelClicked(object sender, EventArgs e) {
			if (CancelClicked != null)
				CancelClicked(ibox, EventArgs.Empty);
		}

		private static void Ibox_OkClicked(object sender, EventArgs e) {
			// Stored before re-raising, so a modal Show that returns after this click reports
			// true.
			ibox.Result = MessageBoxResult.OK;

			if (OkClicked != null)
				OkClicked(ibox, EventArgs.Empty);
		}
	}
}
