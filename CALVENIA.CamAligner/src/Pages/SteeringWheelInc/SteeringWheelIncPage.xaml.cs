/*
 * Creates its own view model as the data context and routes every change of the Active flag,
 * through its own ActiveChanged event, to the view model's activate or deactivate call.
 */
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;
using System.Windows;
using System;

namespace CALVENIA.CamAligner.Pages.SteeringWheelInc {
	/// <summary>
	/// Interaction logic for SteeringWheelIncPage.xaml
	/// </summary>
	public partial class SteeringWheelIncPage : UserControl, IPage {
		private bool _active;

		public event EventHandler<bool> ActiveChanged;

		public SteeringWheelIncPage() {
			this.InitializeComponent();

			this.DataContext = new SteeringWheelIncPage_ViewModel();

			this.ActiveChanged += this.OnActiveChanged;
		}

		public bool Active {
			get { return _active; }
			set {
				// Raises the event on every assignment, even when the value is unchanged.
				_active = value;
				this.ActiveChanged?.Invoke(this, value);
			}
		}

		private async void OnActiveChanged(object sender, bool wasActivated) {
			// As an async void handler, the Active setter returns before activation or
			// deactivation completes.
			if (wasActivated) await ((SteeringWheelIncPage_ViewModel)this.DataContext).ActivateAsync();
			else await ((SteeringWheelIncPage_ViewModel)this.DataContext).DeActivateAsync();
		}

		#region IPage

		public UserControl Instance {
			get { return this; }
			// Assignments are ignored; Instance always returns this page.
			set { }
		}

		#endregion
	}
}
