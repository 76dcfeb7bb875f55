/*
 * Backs a small modal message window. Callers set Message, Header, Buttons and Error, then read
 * DialogResult, which the left button sets to true and the right button to false. Every property
 * is write-only and writes straight into the named XAML elements.
 */
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Windows {
	/// <summary>
	/// Interaction logic for WPFNagScreen.xaml
	/// </summary>
	public partial class WPFNagScreen : Window {
		public WPFNagScreen() {
			InitializeComponent();
			// Starts with one button, so a caller who never sets Buttons still gets a button to
			// close the window.
			this.Buttons = MessageBoxButton.OK;
		}

		public string Message { set => this.MessageBox.Text = value; }
		/// <summary>
		/// An empty header is skipped, so the title from the XAML stays.
		/// </summary>
		public string Header { set { if (value != "") this.Title = value; } }
		public MessageBoxButton Buttons {
			set {
				//True/False buttons text
				string True = "OK";
				string False = "Yes";
				string False2 = "No";
				string False3 = "Cancel";

				// Labels come from the language service through dynamic member lookup. If a lookup
				// throws, the labels after it keep their English defaults, while labels already
				// read stay translated.
				try {
					dynamic translation = ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate;
					True = translation.Dialog_EmployeeNewButtonOK;
					False = translation.Yes;
					False2 = translation.No;
					False3 = translation.Dialog_EmployeeNewButtonCancel;
				} catch { }

				switch (value) {
					case MessageBoxButton.OKCancel:
						this.True_Button.Visibility = Visibility.Visible;
						this.True_Button.Content = True;
						this.False_Button.Visibility = Visibility.Visible;
						this.False_Button.Content = False3;
						break;
					case MessageBoxButton.YesNo:
						this.True_Button.Visibility = Visibility.Visible;
						this.True_Button.Content = False;
						this.False_Button.Visibility = Visibility.Visible;
						this.False_Button.Content = False2;
						break;
					// OK, YesNoCancel and any other value show a single button: the right button
					// with the OK text. Closing through it therefore sets DialogResult to false.
					// Hidden keeps the left button's layout space.
					case MessageBoxButton.OK:
					case MessageBoxButton.YesNoCancel:
					default:
						this.True_Button.Visibility = Visibility.Hidden;
						this.False_Button.Visibility = Visibility.Visible;
						this.False_Button.Content = True;
						break;
				}
			}
		}
		public bool Error { set {
				if (value) {
					this.WarningSign.Visibility = Visibility.Hidden;
					this.ErrorSign.Visibility = Visibility.Visible;
				} else {
					this.WarningSign.Visibility = Visibility.Visible;
					this.ErrorSign.Visibility = Visibility.Hidden;
				}
			} }

		private void True_Button_Click(object sender, RoutedEventArgs e) {
			this.DialogResult = true;
		}

		private void False_Button_Click(object sender, RoutedEventArgs e) {
			this.DialogResult = false;
		}
	}
}
