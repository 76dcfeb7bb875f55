/*
 * Event data that pairs a measured point pair view model with a property name; both are set once
 * in the constructor and are read-only afterwards.
 */
using System;
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Models;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement.Utility
{
    /// <summary>
    /// Which pair in the list changed, and which of its properties.
    /// </summary>
    public class MeasuredPointPairViewModelChangedEventArgs : EventArgs
    {
        public MeasuredPointPairViewModelChangedEventArgs(MeasuredPointPairViewModel pointPairViewModel, string propertyChangedName)
        {
            PointPairViewModel = pointPairViewModel;
            PropertyChangedName = propertyChangedName;
        }

        public MeasuredPointPairViewModel PointPairViewModel { get; }

        /// <summary>
        /// Stored as passed and unchecked, so null or any string reaches handlers.
        /// </summary>
        public string PropertyChangedName { get; }
    }
}
