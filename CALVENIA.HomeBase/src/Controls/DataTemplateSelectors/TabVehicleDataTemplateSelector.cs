/*
 * Returns the combined-vehicle template for TabCombinedVehicleViewModel items, and the plain tab
 * vehicle template for every other item, null included.
 */
using CALVENIA.HomeBase.Controls.ControlViewModels;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.DataTemplateSelectors
{
	class TabVehicleDataTemplateSelector : DataTemplateSelector
	{
		public DataTemplate TabVehicleTemplate { get; set; }

		public DataTemplate CombinedVehilcleTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item is TabCombinedVehicleViewModel)
				return CombinedVehilcleTemplate;
			return TabVehicleTemplate;
		}
	}
}
