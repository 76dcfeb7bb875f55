/*
 * Shows a frame render model and keeps its true-vertical-bend flag in step with the control's own
 * flag. A change to either property runs one callback, which copies the flag into the model and
 * shows the model's title as the content.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WPFUtilities.CustomControls.VehicleRender
{
    /// <summary>
    /// The frame measurement view: shows the frame render model it is given, with or without the
    /// true vertical bend.
    /// </summary>
    public class FrameMeasurementRender : ContentControl
    {
        public static readonly DependencyProperty FrameRenderModelProperty = DependencyProperty.Register(
            nameof(FrameRenderModel), typeof(FrameRenderModel), typeof(FrameMeasurementRender), new PropertyMetadata(null, Changed));

        public static readonly DependencyProperty ShowTrueVerticalBendProperty = DependencyProperty.Register(
            nameof(ShowTrueVerticalBend), typeof(bool), typeof(FrameMeasurementRender), new PropertyMetadata(false, Changed));

        public FrameRenderModel FrameRenderModel
        {
            get => (FrameRenderModel)GetValue(FrameRenderModelProperty);
            set => SetValue(FrameRenderModelProperty, value);
        }

        public bool ShowTrueVerticalBend
        {
            get => (bool)GetValue(ShowTrueVerticalBendProperty);
            set => SetValue(ShowTrueVerticalBendProperty, value);
        }

        /// <summary>
        /// Both properties use this callback, so the order in which they are set does not matter:
        /// if the flag is set first, it is still copied when the model arrives. The flag is written
        /// into the model object itself, so every holder of that model sees the change.
        /// </summary>
        private static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var r = (FrameMeasurementRender)d;
            if (r.FrameRenderModel != null)
            {
                r.FrameRenderModel.ShowTrueVerticalBend = r.ShowTrueVerticalBend;
            }
            // With no model the content becomes null and the control shows nothing.
            r.Content = r.FrameRenderModel?.Title;
        }
    }
}
