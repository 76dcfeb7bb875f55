using System;
using System.Windows;
using System.Windows.Controls;

using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
	/// <summary>
	/// A WPF implementation of working with the CamAligner workflow.
	/// </summary>
	public partial class WPFCamAlignerWorkflow : UserControl
	{
		/// <summary>
		/// Initializes the WPF Implementation
		/// </summary>
		public WPFCamAlignerWorkflow()
		{
			// Set before InitializeComponent so bindings find it when the XAML loads. Values are
			// read once here, and bindings go by the names config, translate and isAdmin.
			DataContext = new
			{
				config = ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration,
				translate = ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate,
				isAdmin = ServiceManager.Services.Service<Interfaces.ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin,
			};
			InitializeComponent();
		}

		/// <summary>
		/// Visibility changed within this user control.
		/// </summary>
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Runs when the control is both shown and hidden.
			if(!((e.NewValue is bool && e.OldValue is bool)))
				return;

			ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.CamAligner);
		}
	}

	/// <summary>
	/// A converter to convert true/false to radio buttons
	/// </summary>
	public class BoolRadioConverter: System.Windows.Data.IValueConverter
	{
		public bool Inverse { get; set; } = false;

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			bool val = (bool)value;
			return Inverse ? !val : val;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			bool val = (bool)value;
			// An unchecked button writes nothing back, so only the checked button of a pair sets
			// the source. For example, with Inverse true, checking it stores false.
			if(!val)
				return System.Windows.Data.Binding.DoNothing; 
			return !Inverse;
		}
	}
}
