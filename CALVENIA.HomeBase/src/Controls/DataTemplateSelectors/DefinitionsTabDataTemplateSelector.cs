/*
 * Picks the definitions tab content template from the runtime type of the view model. The tests
 * run in a fixed order: tire, axle, frame, model. If one of these view models derives from
 * another, the earlier check wins.
 */
using CALVENIA.HomeBase.Views.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.DataTemplateSelectors
{
    class DefinitionsTabDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FrameConfigurationTemplate { get; set; }
        public DataTemplate ModelConfigurationTemplate { get; set; }
        public DataTemplate AxleConfigurationTemplate { get; set; }
        public DataTemplate TireTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is DefinitionTireTabViewModel)
            {
                return TireTemplate;
            }
            if (item is DefinitionAxleConfigurationViewModel)
            {
                return AxleConfigurationTemplate;
            }
            if (item is DefinitionFrameConfigurationViewModel)
            {
                return FrameConfigurationTemplate;
            }
            if (item is DefinitionModelConfigurationViewModel)
            {
                return ModelConfigurationTemplate;
            }

            // Any other item goes to the base selector, which returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
