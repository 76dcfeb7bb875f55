/*
 * Configures two display-only vertical frame views with the controller's vehicle length and a
 * visible centerline, and forwards the scale-difference toggle to both. The constructor only
 * builds the XAML, so Initialize must be called before the views are used. Both navigation
 * directions are always allowed.
 */
using System.Windows.Controls;
using CALVENIA.WPFUtilities;
using System.Windows;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Interaction logic for FrameSummary.xaml
    /// </summary>
    public partial class FrameSummary : UserControl, INavigation
    {
        Controller controller;

        public FrameSummary()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Both views get the same settings; IsInputControl is false here, where DistortionView
        /// sets it to true.
        /// </summary>
        public void Initialize(Controller controller)
        {
            this.controller = controller;
            this.verticalFrameViewMeasure.IsInputControl = false;
            this.verticalFrameViewMeasure.VehicleLength(
                            this.controller.VcInfo.VehicleLength);
            this.verticalFrameViewMeasure.ShowCenterline = true;

            this.verticalFrameViewAdjust.IsInputControl = false;
            this.verticalFrameViewAdjust.VehicleLength(
                            this.controller.VcInfo.VehicleLength);
            this.verticalFrameViewAdjust.ShowCenterline = true;
        }

        #region INavigation Members

        public void SetSize(Size size)
        {
            
        }

        public bool CanGoNext
        {
            get { return true; }
        }

        public bool CanGoPrevious
        {
            get { return true; }
        }

        public void MoveForward()
        {
        }

        public void MoveBackward()
        {
        }

        #endregion

        #region ISaveOption Members

        public void SwitchSaveTarget(bool againstMeasure)
        {
        }

        /// <summary>
        /// A single toggle drives both views, so they always show the same mode.
        /// </summary>
        public void DisplayScaleValueDifference(bool showValue)
        {
            this.verticalFrameViewMeasure.DisplayScaleValueDifference(showValue);
            this.verticalFrameViewAdjust.DisplayScaleValueDifference(showValue);
        }

        #endregion
    }
}
