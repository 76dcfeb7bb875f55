/*
 * Holds the navigator's chosen button in Header and the translation object for binding, and raises
 * PropertyChanged when Header is set.
 */
using CALVENIA.HomeBase.Services;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	public class NavigatorTabControlViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// The navigator's buttons; Header names the one last chosen.
		/// </summary>
		public enum NavigatorRadioButton
		{
			Orders,
			Customer,
			Vehicle,
			Employee,
			DeletedOrders
		}

		private NavigatorRadioButton _header;

		public object Language
		{
			get;
			private set;
		}
		public NavigatorTabControlViewModel()
		{
			// The translation object is fetched once, here, and stored as object.
			Language = ServiceManager.Services.Service<ILanguageService>()
				.Translate;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The caller's member name fills propertyName. Empty or whitespace names are dropped, so
		/// this method cannot raise an all-properties event.
		/// </summary>
		public void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (string.IsNullOrWhiteSpace(propertyName)) return;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public NavigatorRadioButton Header
		{
			get => _header;
			set
			{
				_header = value;
				OnPropertyChanged();
			}
		}
	}
}
