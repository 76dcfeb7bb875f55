/*
 * Hosts a centre-line offset page in HtmlContainer and calls showCentreline with a position and a
 * vehicle keyword whenever Vehicle or Position changes, or the control becomes visible.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;
using System.ComponentModel;

namespace CALVENIA.itrack2.ResourcePlayers {
	/// <summary>
	/// Interaction logic for CentreLineHtmlContainer.xaml
	/// </summary>
	public partial class CentreLineHtmlContainer : UserControl {

		public static readonly DependencyProperty VehicleProperty = DependencyProperty.Register(nameof(Vehicle), typeof(VehicleType), typeof(CentreLineHtmlContainer), new PropertyMetadata(VehicleType.None, PropertyChanged));

		public enum VehicleType {
			None,
			Truck,
			Semitrailer,
			Bus
		}

		public VehicleType Vehicle {
			get { return (VehicleType)GetValue(VehicleProperty); }
			set { SetValue(VehicleProperty, value); }
		}

		/// <summary>
		/// Vehicle and Position share the same callback, which always runs Update and does no range
		/// check on Position.
		/// </summary>
		public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(nameof(Position), typeof(int), typeof(CentreLineHtmlContainer), new PropertyMetadata(-1, PropertyChanged));
		public int Position {
			get { return (int)GetValue(PositionProperty); }
			set { SetValue(PositionProperty, value); }
		}

		/// <summary>
		/// Ignores the old and new values; Update reads both properties itself, so either change
		/// sends the current pair.
		/// </summary>
		private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is CentreLineHtmlContainer htmlContainer) {
				htmlContainer.Update();
			}
		}

		public CentreLineHtmlContainer() {
			InitializeComponent();
			// In the designer page setup is skipped, so no page is loaded.
			if (!DesignerProperties.GetIsInDesignMode(this)) {
				HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(RollHtmlContainer));
				HtmlContainer.Url = "Html/OffsetToolTruckBus/Offset_tool_truck_bus.html";
				HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
				this.IsVisibleChanged += VisibilityChanged;
				HtmlContainer.LoadHtml();
			}
		}

		private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e) {
			if ((bool)e.NewValue) {
				Update();
			}
		}

		private void Update() {
			this.Dispatcher.Invoke(() => {
				int pos = Position;
				// The unset default -1 is sent as 1, e.g. Vehicle set to Bus before any Position
				// calls showCentreline("1", "bus").
				if (pos == -1) pos = 1;
				switch (Vehicle) {
					case VehicleType.Truck:
						HtmlContainer.ExecuteJavaScriptFunction("showCentreline", pos.ToString(), "truck");
						break;
					case VehicleType.Bus:
						HtmlContainer.ExecuteJavaScriptFunction("showCentreline", pos.ToString(), "bus");
						break;
					// Semitrailer is sent as "trailer"; None matches no case and sends nothing.
					case VehicleType.Semitrailer:
						HtmlContainer.ExecuteJavaScriptFunction("showCentreline", pos.ToString(), "trailer");
						break;
				}
			});
		}
	}
}
