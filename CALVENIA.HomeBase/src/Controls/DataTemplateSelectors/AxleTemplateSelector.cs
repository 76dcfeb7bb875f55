/*
 * Maps an AxleType to its drawing template using the Type code, and for some codes the
 * RightSteered and Driven flags as well. Unlike the angle selector, unlisted codes fall back to
 * OtherSteeringTemplate, so only items that are not AxleType reach the base selector.
 */
using CALVENIA.HomeBase.Data;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.DataTemplateSelectors
{
    internal class AxleTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NonSteeringDrivenTemplate { get; set; }
        public DataTemplate PrimarySteeringTemplate { get; set; }
        public DataTemplate IndependentPrimarySteeringTemplate { get; set; }
        public DataTemplate PrimarySteeringRightTemplate { get; set; }
        public DataTemplate IndependentPrimarySteeringRightTemplate { get; set; }
        public DataTemplate OtherSteeringTemplate { get; set; }
        public DataTemplate NonSteeringTemplate { get; set; }
        public DataTemplate TagTemplate { get; set; }
        public DataTemplate NonSteeringSingleWheelTemplate { get; set; }
        public DataTemplate IndependentSecondarySteeringTemplate { get; set; }
        public DataTemplate SingleWheelDrivenTemplate { get; set; }
        public DataTemplate IndependentNonSteeringTemplate { get; set; }
        public DataTemplate OtherSteeringDriven { get; set; }
        public DataTemplate PrimarySteeringDrivenTemplate { get; set; }
        public DataTemplate PrimarySteeringDrivenRightTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is AxleType axle)
            {
                switch (axle.Type)
                {
                    case 0:
                        // For codes 0, 4 and 14, RightSteered picks the right-hand variant, and
                        // otherwise the left-hand default is used.
                        if (axle.RightSteered)
                        {
                            return PrimarySteeringRightTemplate;
                        }

                        return PrimarySteeringTemplate;
                    case 1:
                        return OtherSteeringTemplate;
                    case 2:
                        // Driven is checked only for code 2; code 8 gets the driven non-steering
                        // template whatever the flag says.
                        if (axle.Driven)
                        {
                            return NonSteeringDrivenTemplate;
                        }

                        return NonSteeringTemplate;
                    case 3:
                        return TagTemplate;
                    case 4:
                        if (axle.RightSteered)
                        {
                            return IndependentPrimarySteeringRightTemplate;
                        }

                        return IndependentPrimarySteeringTemplate;
                    case 5:
                        return IndependentSecondarySteeringTemplate;
                    case 6:
                        return IndependentNonSteeringTemplate;
                    case 8:
                        // Shares its template with a driven code-2 axle.
                        return NonSteeringDrivenTemplate;
                    case 11:
                        return NonSteeringSingleWheelTemplate;
                    case 12:
                        return SingleWheelDrivenTemplate;
                    case 13:
                        return OtherSteeringDriven;
                    case 14:
                        if (axle.RightSteered)
                        {
                            return PrimarySteeringDrivenRightTemplate;
                        }

                        return PrimarySteeringDrivenTemplate;
                    default:
                        // Catches codes 7, 9 and 10, codes above 14 and negative codes, drawing
                        // them all as other steering axles.
                        return OtherSteeringTemplate;
                }
            }

            // Only non-AxleType items get here, and the base returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
