using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Properties;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Windows
{
	/// <summary>
	/// Interaction logic for WPFSplashScreen.xaml
	/// </summary>
	public partial class WPFSplashScreen : Window
	{
		public WPFSplashScreen()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			AssemblyInfo info = new AssemblyInfo(System.Reflection.Assembly.GetExecutingAssembly());
			Version.Content = info.FileVersion;
			Copyright.Text = GetCurrentCopyrightText(info);
			// The bar restarts at zero on each load, and every Tick adds one from here.
			Progress.Value = 0.0; 
		}

		public ImageSource SplashImageSource {
			get {
				// Each read converts the brand bitmap again and returns a new ImageSource.
				return ImageSourceFromBitmap(GetCurrentSplashBitmap());
			}
		}

		/// <summary>
		/// Closes the splash screen (hides it).
		/// </summary>
		public new void Hide()
		{
			this.Dispatcher.Invoke((Action)(() =>
			{
				base.Hide();
			}));
		}

		/// <summary>
		/// Gets the copyright text for the current brand.
		/// </summary>
		/// <returns>The copyright text.</returns>
		public string GetCurrentCopyrightText(AssemblyInfo info)
		{
			string brand = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.Trim().ToLower();

			switch (brand)
			{
				case "calvenia":
					return info.Copyright;
				case "galbetro":
					return info.Copyright;
				case "alrovan":
					return info.Copyright;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets the splash image for the current brand.
		/// </summary>
		/// <returns>The splash image.</returns>
		public Bitmap GetCurrentSplashBitmap()
		{
			string brand = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Brand.Trim().ToLower();

			switch (brand)
			{
				case "calvenia":
					return Properties.Resources.SplashHomebase4_Calvenia;
				case "galbetro":
					return Properties.Resources.SplashHomebase4_GalbeTro;
				case "alrovan":
					return Properties.Resources.SplashHomebase4_AlroVan;
				default:
					// Any unlisted brand falls back to the unbranded splash image.
					return Properties.Resources.SplashHomebase4_NoName;
			}
		}

		public ImageSource ImageSourceFromBitmap(System.Drawing.Bitmap bitmap)
		{
			IntPtr hBitmap = bitmap.GetHbitmap();

			// Converts through a GDI bitmap handle, with no palette and the full source rectangle.
			return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
		}

		public void Tick() {
			// Invoke blocks the caller until the increment runs at ContextIdle priority, behind
			// pending layout and render work.
			this.Dispatcher.Invoke(new Action(() => {
				this.Progress.Value++;
			}), System.Windows.Threading.DispatcherPriority.ContextIdle);
		}

		public bool TopMost {
			get {
				return ShouldBeTopMost();
			}
		}

		private bool ShouldBeTopMost()
		{
			// Always true, so TopMost never changes.
			return true;
		}
	}
}
