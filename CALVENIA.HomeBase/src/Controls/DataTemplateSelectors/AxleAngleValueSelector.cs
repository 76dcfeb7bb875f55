/*
 * Chooses the angle-value template for an AxleAnglesBaseViewModel from its numeric AxleType.Type.
 * Each template property must be assigned by whoever declares the selector, and an unassigned one
 * returns null.
 */
using CALVENIA.HomeBase.Controls.ControlViewModels;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.DataTemplateSelectors
{
    class AxleAngleValueSelector : DataTemplateSelector
    {
        public DataTemplate SteeringAxleAngleValueTemplate { get; set; }
        public DataTemplate SecondarySteeringAxleAngleValueTemplate { get; set; }
        public DataTemplate TagAxleAngleValueTemplate { get; set; }
        public DataTemplate NonSteeringAxleAngleValueTemplate { get; set; }
        public DataTemplate NonSteeringSingleWheelTemplate { get; set; }
        public DataTemplate IndependentSecondarySteeringTemplate { get; set; }
        public DataTemplate SingleWheelDrivenTemplate { get; set; }
        public DataTemplate IndependentNonSteeringTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is AxleAnglesBaseViewModel axleAnglesView)
            {
                // Several codes share a template: 0, 4 and 14 use the steering template, and 1 and
                // 13 use the secondary steering one. Codes not listed, such as 7 to 10, leave the
                // switch.
                switch (axleAnglesView.AxleType.Type)
                {
                    case 0:
                        return SteeringAxleAngleValueTemplate;
                    case 1:
                        return SecondarySteeringAxleAngleValueTemplate;
                    case 2:
                        return NonSteeringAxleAngleValueTemplate;
                    case 3:
                        return TagAxleAngleValueTemplate;
                    case 4:
                        return SteeringAxleAngleValueTemplate;
                    case 5:
						return IndependentSecondarySteeringTemplate;
                    case 6:
						return IndependentNonSteeringTemplate;
					case 11:
						return NonSteeringSingleWheelTemplate;
                    case 12:
						return SingleWheelDrivenTemplate;
					case 13:
						return SecondarySteeringAxleAngleValueTemplate;
					case 14:
						return SteeringAxleAngleValueTemplate;
					default:
						break;
				}
            }

			// Reached for other item types and unlisted codes; the base DataTemplateSelector
			// returns null, so WPF falls back to its default template lookup.
			return base.SelectTemplate(item, container);

		}
    }
}
