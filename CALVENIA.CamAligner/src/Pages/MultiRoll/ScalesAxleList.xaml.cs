/*
 * Wraps the AxleList child control so a page can drive it through bindable dependency properties.
 * Setting Axles rebuilds the axle rows, while MeasurementResult and ClearResults mark or wipe
 * measurement results. CurrentAxle, ShowCamera, CameraDirection and MeasuringSideRight together
 * decide where the camera marker is shown, hidden or moved, and RightHandDrive is passed on as
 * AxleList.RightSteer. Each change callback pushes the new value into AxleList, so assigning a
 * value equal to the current one does nothing. In the other direction, the AxleList MoveFinished
 * event sets the MoveFinished property so a binding can tell when a camera move has ended.
 */
using CALVENIA.CamAligner.Pages.MultiRoll.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VectorAxle;

namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    /// <summary>
    /// Interaction logic for ScalesAxleList.xaml
    /// </summary>
    public partial class ScalesAxleList : UserControl
    {
        public ScalesAxleList()
        {
            InitializeComponent();
            // AxleList is a named XAML element that exists only after InitializeComponent, so the
            // subscription must follow that call.
            this.AxleList.MoveFinished += AxleList_MoveFinished;
        }

        #region Event Handlers
        /// <summary>
        /// This is the only place MoveFinished is set, and it is only ever set to true. Because WPF
        /// raises no change for an equal value, a bound consumer has to reset it to false to notice
        /// the next move.
        /// </summary>
        private void AxleList_MoveFinished(object sender, EventArgs e)
        {
            this.MoveFinished = true;
        }

        #endregion // Event Handlers

        #region Instance methods

        /// <summary>
        /// Appends one axle row with 1 as the fourth argument and then forces a layout pass, so
        /// AxlesChanged lays out the control once per axle.
        /// </summary>
        private void AddAxle(Axle.EnumAxleType type, bool driven, bool willBeMeasured)
        {
            this.AxleList.Add(type, driven, willBeMeasured, 1);

            this.UpdateLayout();
        }

        /// <summary>
        /// Unpacks the result object into the four separate arguments AxleList expects; the axle
        /// number and side choose which wheel gets the mark.
        /// </summary>
        private void SetMeasuringResult(MultiRollMeasurementResult measurementResult)
        {
            this.AxleList.SetMeasurementResult(measurementResult.AxleNumber,
                                               measurementResult.IsRightSide,
                                               measurementResult.ClickType,
                                               measurementResult.IsValidResult);
        }

        private void ClearMeasurementResults()
        {
            this.AxleList.ClearMeasurementResults();
        }

        #endregion // Instance methods

        #region Dependency properties 


        #region ClearResults

        /// <summary>
        /// Identifies the <see cref="ClearResults"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ClearResultsProperty =
            DependencyProperty.Register("ClearResults",
                                        typeof(bool),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(ClearResultsChanged));


        /// <summary>Clears the results changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void ClearResultsChanged(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            // ClearResults works as a one-shot trigger. Only a change to true clears the results,
            // and the property is then set back to false so the next true counts as a change
            // again. That reset re-enters this callback with false, which does nothing.
            if (d is ScalesAxleList scaleAxleList && (bool)e.NewValue)
            {
                scaleAxleList.ClearMeasurementResults();
                scaleAxleList.ClearResults = false;
            }
        }

        /// <summary>
        /// A binding has to write true to trigger a clear; reading the value back afterwards always
        /// gives false.
        /// </summary>
        public bool ClearResults
        {
            get { return (bool)this.GetValue(ClearResultsProperty); }
            set { this.SetValue(ClearResultsProperty, value); }
        }


        #endregion
        #region MeasurementResult

        /// <summary>
        /// Identifies the <see cref="MeasurementResult"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MeasurementResultProperty =
            DependencyProperty.Register("MeasurementResult",
                                        typeof(MultiRollMeasurementResult),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(UpdateMeasuringResult));


        /// <summary>Update measure result changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void UpdateMeasuringResult(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            // A null value is ignored, so AxleList keeps its existing marks. Assigning the same
            // result instance twice does not mark it again, because the callback runs only when
            // the value changes.
            if (d is ScalesAxleList scaleAxleList
               && e.NewValue is MultiRollMeasurementResult measurementResult)
            {
                scaleAxleList.SetMeasuringResult(measurementResult);
            }
        }
               
        /// <summary>
        /// Backed by MeasurementResultProperty; results reach the axle list through the
        /// dependency property callback.
        /// </summary>
        public MultiRollMeasurementResult MeasurementResult
        {
            get { return (MultiRollMeasurementResult)this.GetValue(MeasurementResultProperty); }
            set { this.SetValue(MeasurementResultProperty, value); }
        }

        #endregion

        #region Axles

        /// <summary>
        /// Identifies the <see cref="Axles"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AxlesProperty =
            DependencyProperty.Register("Axles",
                                        typeof(List<AxleInfo>),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(new List<AxleInfo>(), AxlesChanged));


        /// <summary>Axles the changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void AxlesChanged(DependencyObject d,
                                        DependencyPropertyChangedEventArgs e)
        {
            // The list is rebuilt only when a different List instance is assigned. Adding items to
            // the list that is already set does not run this callback. Assigning null fails the
            // type test, so the existing rows stay.
            if (d is ScalesAxleList scalesAxleList
                && e.NewValue is List<AxleInfo> axles)
            {
                // Clearing first keeps the rows from being added twice when the list is replaced.
                scalesAxleList.AxleList.Clear();

                // With an empty list the rows are cleared and nothing is added, which leaves the
                // axle list blank.
                if (axles.Count > 0)
                {
                    foreach (AxleInfo axle in axles)
                    {
                        // Axles are added in list order, so the index of each row follows its
                        // position in the list.
                        scalesAxleList.AddAxle(axle.Type,
                                               axle.Driven,
                                               axle.WillBeMeasured);
                    }
                }
            }
        }



        public List<AxleInfo> Axles
        {
            get { return (List<AxleInfo>)this.GetValue(AxlesProperty); }
            set { this.SetValue(AxlesProperty, value); }
        }

        #endregion // Axles

        #region ShowCamera

        /// <summary>
        /// Identifies the <see cref="ShowCamera"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowCameraProperty =
            DependencyProperty.Register("ShowCamera",
                                        typeof(bool),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(false, ShowCameraChanged));


        /// <summary>Shows the camera changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void ShowCameraChanged(DependencyObject d,
                                              DependencyPropertyChangedEventArgs e)
        {
            // Turning this on shows the camera only if CurrentAxle is above 0. Turning it off
            // hides only the camera on the current measuring side.
            if (d is ScalesAxleList scalesAxleList
               && e.NewValue is bool showCamera)
            {
                scalesAxleList.ShowTheCamera(showCamera);
            }
        }

        /// <summary>
        /// If this is set before any axle is current, nothing is drawn; CurrentAxleChanged later
        /// calls ShowTheCamera(true) once an axle number above 0 arrives.
        /// </summary>
        public bool ShowCamera
        {
            get { return (bool)this.GetValue(ShowCameraProperty); }
            set { this.SetValue(ShowCameraProperty, value); }
        }

        #endregion // ShowCamera

        #region CameraDirection

        /// <summary>
        /// Identifies the <see cref="CameraDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CameraDirectionProperty =
            DependencyProperty.Register("CameraDirection",
                                        typeof(CameraBeam),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(CameraBeam.NoBeam, CameraDirectionChanged));


        /// <summary>The camera beam changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void CameraDirectionChanged(DependencyObject d,
                                                   DependencyPropertyChangedEventArgs e)
        {
            if (d is ScalesAxleList scalesAxleList
               && e.NewValue is CameraBeam cameraBeam)
            {
                // The marker is redrawn with the current ShowCamera state so it picks up the new
                // beam direction. When ShowCamera is false, this call just hides the camera on the
                // measuring side again.
                scalesAxleList.ShowTheCamera(scalesAxleList.ShowCamera);
            }
        }

        public CameraBeam CameraDirection
        {
            get { return (CameraBeam)this.GetValue(CameraDirectionProperty); }
            set { this.SetValue(CameraDirectionProperty, value); }
        }

        #endregion // CameraDirection

        #region CurrentAxle

        /// <summary>
        /// Identifies the <see cref="CurrentAxle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CurrentAxleProperty =
            DependencyProperty.Register("CurrentAxle",
                                        typeof(int),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(0, CurrentAxleChanged));


        /// <summary>Currents the axle changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void CurrentAxleChanged(DependencyObject d,
                                               DependencyPropertyChangedEventArgs e)
        {
            if (d is ScalesAxleList scalesAxleList
               && e.NewValue is int newValue)
            {
                // Moves only happen between real axles. A change from 0 (the default) to a real
                // axle shows the camera there when ShowCamera is already set, since ShowTheCamera
                // skipped it while there was no axle; a change to 0 just updates the value.
                int oldValue = (int)e.OldValue;
                // Example: CurrentAxle going from 1 to 2 moves the camera from axle 1 to axle 2.
                // Going from 0 to 2 with ShowCamera true takes the second branch and draws the
                // camera on axle 2.
                if (scalesAxleList.CurrentAxle != oldValue
                    && oldValue > 0 && newValue > 0)
                {
                    scalesAxleList.MoveCamera(oldValue, newValue);
                }
                else if (newValue > 0 && scalesAxleList.ShowCamera)
                {
                    scalesAxleList.ShowTheCamera(true);
                }
            }
        }

        public int CurrentAxle
        {
            get { return (int)this.GetValue(CurrentAxleProperty); }
            set { this.SetValue(CurrentAxleProperty, value); }
        }

        #endregion // CurrentAxle

        #region MeasuringSideRight

        /// <summary>
        /// Identifies the <see cref="MeasuringSideRight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MeasuringSideRightProperty =
            DependencyProperty.Register("MeasuringSideRight",
                                        typeof(bool),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(false));










        /// <summary>
        /// This has no change callback, so switching sides does not redraw anything on its own. The
        /// new side is used the next time ShowTheCamera or MoveCamera runs, and a camera already
        /// shown on the old side stays visible.
        /// </summary>
        public bool MeasuringSideRight
        {
            get { return (bool)this.GetValue(MeasuringSideRightProperty); }
            set { this.SetValue(MeasuringSideRightProperty, value); }
        }

        #endregion // MeasuringSideRight

        #region MoveFinished

        /// <summary>
        /// Identifies the <see cref="MoveFinished"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MoveFinishedProperty =
            DependencyProperty.Register("MoveFinished",
                                        typeof(bool),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(false));





        public bool MoveFinished
        {
            get { return (bool)this.GetValue(MoveFinishedProperty); }
            set { this.SetValue(MoveFinishedProperty, value); }
        }

        #endregion // MoveFinished

        #region RightHandDrive

        /// <summary>
        /// Identifies the <see cref="RightHandDrive"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RightHandDriveProperty =
            DependencyProperty.Register("RightHandDrive",
                                        typeof(bool),
                                        typeof(ScalesAxleList),
                                        new PropertyMetadata(false, SteeringSideChanged));


        /// <summary>Steerings the side changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void SteeringSideChanged(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            if (d is ScalesAxleList scalesAxleList
               && e.NewValue is bool rightHand)
            {
                // The value is forwarded unchanged; the axle rows themselves are not rebuilt.
                scalesAxleList.AxleList.RightSteer = rightHand;
            }
        }

        public bool RightHandDrive
        {
            get { return (bool)this.GetValue(RightHandDriveProperty); }
            set { this.SetValue(RightHandDriveProperty, value); }
        }

        #endregion // RightHandDrive

        #endregion // Dependency properties

        #region Public methods

        /// <summary>Shows the camera.</summary>
        /// <param name="show">if set to <c>true</c> [show].</param>
        public void ShowTheCamera(bool show)
        {
            // Example: with MeasuringSideRight true, CurrentAxle 2 and CameraDirection Forward,
            // the left camera is hidden and ShowRightCamera(2, true, true) is called. With NoBeam
            // the call is ShowRightCamera(2, false, false). Any other beam value gives (2, false,
            // true).
            if (show)
            {
                // With no current axle (0 or less) there is nothing to draw on, so nothing is
                // shown or hidden.
                if (this.CurrentAxle <= 0)
                {
                    return;
                }
                // Only one camera is visible while showing: the opposite side is hidden before the
                // measuring side is drawn.
                if (this.MeasuringSideRight)
                {
                    this.AxleList.HideLeftCamera();

                    this.AxleList.ShowRightCamera(this.CurrentAxle,
                                                  this.CameraDirection == CameraBeam.Forward,
                                                  (this.CameraDirection != CameraBeam.NoBeam));
                }
                else
                {
                    this.AxleList.HideRightCamera();

                    this.AxleList.ShowLeftCamera(this.CurrentAxle,
                                                 this.CameraDirection == CameraBeam.Forward,
                                                 (this.CameraDirection != CameraBeam.NoBeam));
                }
            }
            else
            {
                // Hiding touches only the measuring side. A camera left visible on the other side,
                // for example after MeasuringSideRight changed, stays shown.
                if (this.MeasuringSideRight)
                {
                    this.AxleList.HideRightCamera();
                }
                else
                {
                    this.AxleList.HideLeftCamera();
                }
            }
        }


        #endregion // Public methods

        #region Private methods


        /// <summary>Moves the camera.</summary>
        /// <param name="axleToMoveFrom">The axle to move from.</param>
        /// <param name="axleNumber">The axle number.</param>
        private void MoveCamera(int axleToMoveFrom, int axleNumber)
        {
            // A starting axle of -1 returns without moving any camera.
            if (axleToMoveFrom == -1)
            {
                return;
            }

            // The camera that moves is the one on the measuring side, and it always gets the fixed
            // flags true and false.
            if (this.MeasuringSideRight)
            {
                this.AxleList.MoveRightCamera(axleToMoveFrom,
                                              axleNumber,
                                              true,
                                              false);
            }
            else
            {
                this.AxleList.MoveLeftCamera(axleToMoveFrom,
                                             axleNumber,
                                             true,
                                             false);
            }
        }

        #endregion // Private methods
    }
}
