/*
 * Asks whether to continue, with Continue setting DialogResult to true and Abort to false; the
 * constructor argument can hide either button.
 */
using System.Windows;
using CALVENIA.WPFUtilities;

namespace CALVENIA.itrack2.dialogs;

/// <summary>
/// Interaction logic for HeadsNotSelectedAxle.xaml
/// </summary>
public partial class HeadsNotSelectedAxle : Window
{
	public object Translate => Global.LanguageService.Translate;

	public HeadsNotSelectedAxle(Buttons buttons = Buttons.Both)
	{
		InitializeComponent();
		// Lets the XAML bind to Translate.
		DataContext = this;

		// Both, the default, matches no case, so both buttons stay visible.
		switch (buttons)
		{
			case Buttons.Abort:
				ContinueButton.Visibility = Visibility.Collapsed;
				break;
			case Buttons.Continue:
				AbortButton.Visibility = Visibility.Collapsed;
				break;
		}
	}

	private void ContinueButton_Click(object sender, RoutedEventArgs e)
	{
		DialogResult = true;
	}

	private void AbortButton_Click(object sender, RoutedEventArgs e)
	{
		DialogResult = false;
	}
	public enum Buttons
	{
		Continue,
		Abort,
		Both
	}
}
