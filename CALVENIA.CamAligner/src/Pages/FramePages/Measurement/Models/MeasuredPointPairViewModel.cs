using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.MVVMBase;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement.Models
{
    using Math = System.Math;

    /// <summary>
    /// Viewmodel for a measured point.
    /// </summary>
    public class MeasuredPointPairViewModel : INotifyPropertyChanged
    {
        #region Fields

        private bool _isReference;
        private double _frameWidth;

        private bool _isEnabled;

        #endregion

        /// <summary>
        /// Gets the frame width of the pair.
        /// </summary>
        public string FrameWidth
        {
            // The width is always shown in invariant culture, for example 1.5 and never 1,5.
            get => _frameWidth.ToString(CultureInfo.InvariantCulture);
            set
            {
                // Unparsable text and widths of zero or below are ignored. The previous width
                // stays and no change is raised.
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) || d <= 0)
                    return;
                _frameWidth = d;
                OnPropertyChanged(nameof(FrameWidth));
            }
        }


        /// <summary>
        /// Gets if the pair is used for reference (has no misalignment)
        /// </summary>
        public bool IsReference
        {
            get => _isReference;
            set
            {
                // The stored flag must be set before UpdateEnabled, which reads it.
                _isReference = value;
                // Note, disabling the control would also
                // unset the other. This handles all the logic.
                UpdateEnabled();
                OnPropertyChanged(nameof(IsReference));
                // IsNotReference is derived from the same flag, so it is notified together with
                // IsReference.
                OnPropertyChanged(nameof(IsNotReference));
            }
        }

        /// <summary>
        /// Updates the <see cref="IsEnabled"/> property based on the pair data
        /// and if this pair has no data the value will not change.
        /// </summary>
        private void UpdateEnabled()
        {
            // In the constructor, IsReference is set before PairData, so this call returns early
            // there. The constructor runs it again once PairData is set.
            if (PairData == null) return;
            // A reference pair is never enabled. Otherwise Distance must exceed 0.1: a rounded
            // 0.10 stays disabled, while 0.11 is enabled.
            IsEnabled = !_isReference && Distance > 0.1;
        }

        /// <summary>
        /// Gets if the pair is not used for reference
        /// </summary>
        public bool IsNotReference
        {
            get => !_isReference;
            // The setter routes through IsReference so that both notifications and the enabled
            // update happen.
            set => IsReference = !value;
        }

        /// <summary>
        /// Gets if the control is enabled for measurements
        /// </summary>
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                // This is raised on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Gets the side bending to render on screen
        /// </summary>
        public double SideBending => Math.Round(PairData.CrossSection.HorizontalMisalignmentOffset * 1000, 0);

        /// <summary>
        /// Gets the vertical bending to render on screen
        /// </summary>
        public double VerticalBending => Math.Round(PairData.CrossSection.VerticalMisalignmentOffset * 1000, 0);

        /// <summary>
        /// Gets the distance between the points
        /// </summary>
        public double Distance => Math.Round(PairData.CrossSection.Distance, 2);

        /// <summary>
        /// Gets the height differentials between the points
        /// </summary>
        public double LeftHeightDiff => Math.Round(PairData.CrossSection.LeftHeightDiff * 1000, 0);

        /// <summary>
        /// Gets the height differentials between the points
        /// </summary>
        public double RightHeightDiff => Math.Round(PairData.CrossSection.RightHeightDiff * 1000, 0);

        /// <summary>
        /// Gets the point pair data instance tied to this view model.
        /// </summary>
        public MeasuredFramePointPairData PairData { get; }

        /// <summary>
        /// Gets the removal command.
        /// </summary>
        public ICommand RemoveCommand { get; }

        /// <summary>
        /// Creates an instance of a measured framerail view model.
        /// </summary>
        /// <param name="frameWidth">
        /// A value indicating the frame width of the measured point.
        /// </param>
        /// <param name="isReference">
        /// A value that determines if this point is to be used to calculate zero or the offset
        /// distances for bending from the point
        /// </param>
        /// <param name="pairData">
        /// The pair data o be tied to this view model.
        /// </param>
        /// <param name="removeAction">The action used to remove this pair.</param>
        public MeasuredPointPairViewModel(double frameWidth, bool isReference, MeasuredFramePointPairData pairData, Func<MeasuredPointPairViewModel, bool> removeAction)
        {
            _frameWidth = frameWidth;
            // This runs before PairData is assigned, so the enabled state is not computed yet
            // here.
            IsReference = isReference;
            PairData = pairData;
            // Without a remove action the command stays null, so nothing bound to it can remove
            // the pair.
            RemoveCommand = removeAction == null ? null : new AsyncCommand(() => removeAction(this));
            // Computes the enabled state now that PairData and the reference flag are both set.
            UpdateEnabled();
        }

        #region INPC

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is called by the Set accessor of each property.
        /// The CallerMemberName attribute that is applied to the optional propertyName
        /// parameter causes the property name of the caller to be substituted as an argument.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
