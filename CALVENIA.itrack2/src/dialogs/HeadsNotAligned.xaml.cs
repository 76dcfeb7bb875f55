/*
 * Shows a warning that the measuring heads are not aligned, with an image and translated message
 * set by calling LeftHead, RightHead or NotOnSameAxle before the window is shown. OK sets
 * DialogResult to true and Abort to false, which closes a window opened with ShowDialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities;

namespace CALVENIA.itrack2.dialogs;

/// <summary>
/// Interaction logic for HeadsNotAligned.xaml
/// </summary>
public partial class HeadsNotAligned : Window, IDisposable
{
	public object Translate => Global.LanguageService.Translate;

	public HeadsNotAligned()
	{
		InitializeComponent();
		// With the window as its own DataContext, the XAML can bind to Translate.
		DataContext = this;
	}
	public void LeftHead()
	{
		Image.Source = ResourceHelper.LoadBitmapFromResource("/Images/CheckLeftHead.png");
		Message.Text = Global.LanguageService.Translate.HeadsNotAlignedLeft;
	}
	public void RightHead()
	{
		Image.Source = ResourceHelper.LoadBitmapFromResource("/Images/CheckRightHead.png");
		Message.Text = Global.LanguageService.Translate.HeadsNotAlignedRight;
	}
	public void NotOnSameAxle()
	{
		Image.Source = ResourceHelper.LoadBitmapFromResource("/Images/CheckHeads.png", null);
		Message.Text = Global.LanguageService.Translate.HeadsNotOnSameAxle;
	}

	private void OKButton_Click(object sender, RoutedEventArgs e)
	{
		DialogResult = true;
	}

	private void AbortButton_Click(object sender, RoutedEventArgs e)
	{
		DialogResult = false;
	}

	public void Dispose() { }
}
