/*
 * Hosts an articulated-bus alignment page in HtmlContainer and calls alignArticulatedBus with the
 * current position and tool whenever Position changes to a step from 0 to 8 or the control becomes
 * visible.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;
using System.ComponentModel;

namespace CALVENIA.itrack2.ResourcePlayers {
	/// <summary>
	/// Interaction logic for ArticulatedHtmlContainer.xaml
	/// </summary>
	public partial class ArticulatedHtmlContainer : UserControl {

		/// <summary>
		/// Registered without metadata, so Tool defaults to None and has no change callback;
		/// changing Tool alone sends nothing until Position changes or the control becomes visible.
		/// </summary>
		public static readonly DependencyProperty ToolProperty = DependencyProperty.Register(nameof(Tool), typeof(ToolType), typeof(ArticulatedHtmlContainer), null);

		public enum ToolType {
			None,
			CentreLineTool,
			BusTool
		}

		public ToolType Tool {
			get { return (ToolType)GetValue(ToolProperty); }
			set { SetValue(ToolProperty, value); }
		}

		/// <summary>
		/// The default -1 lies outside the range PositionChanged accepts, so no call is made until
		/// a step from 0 to 8 is set.
		/// </summary>
		public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(nameof(Position), typeof(int), typeof(ArticulatedHtmlContainer), new PropertyMetadata(-1, PositionChanged));
		public int Position {
			get { return (int)GetValue(PositionProperty); }
			set { SetValue(PositionProperty, value); }
		}

		private static void PositionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (d is ArticulatedHtmlContainer htmlContainer) {
				int p = (int)e.NewValue;
				// Values outside 0 to 8, e.g. 9 or -1, are ignored and send nothing.
				if (p >= 0 && p <= 8) {
					htmlContainer.Update();
				}
			}
		}

		public ArticulatedHtmlContainer() {
			InitializeComponent();
			if (!DesignerProperties.GetIsInDesignMode(this)) {
				HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(RollHtmlContainer));
				HtmlContainer.Url = "Html/AlignArticulatedBus/Articulated_bus.html";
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
				// None matches no case, so no page call is made.
				switch (Tool) {
					case ToolType.CentreLineTool:
						HtmlContainer.ExecuteJavaScriptFunction("alignArticulatedBus", Position.ToString(), "centrelinetool");
						break;
					case ToolType.BusTool:
						// BusTool adds Global.BrandString as a fourth argument, which
						// CentreLineTool does not pass.
						HtmlContainer.ExecuteJavaScriptFunction("alignArticulatedBus", Position.ToString(), "bustool", Global.BrandString);
						break;
				}
			});
		}
	}
}
