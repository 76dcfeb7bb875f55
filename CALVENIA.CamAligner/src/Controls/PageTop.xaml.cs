/*
 * Shows up to two camera feeds, a left and a right display, and records in two position-data
 * fields which camera and target each side holds. On becoming visible it takes a list of the
 * connected cameras, puts the first on the left and the second on the right, and subscribes to
 * service events; hiding unsubscribes. Each camera message is run on the UI thread and given a
 * target. GetDisplaySide then picks a side, and the handlers draw the frame there. The border is
 * blue for unconnected, red for no target or invalid, and green when a target is held. When one
 * side takes a camera the other side already shows, the other side is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.DeviceTypeCache;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.Controls
{
    public partial class PageTop : UserControl
    {
        /// <summary>
        /// Read each time the control becomes visible; false collapses both displays.
        /// </summary>
        public bool ShowCameras { get; set; } = true;

        /// <summary>
        /// Upper bound on how long a camera message waits for the UI thread before it is dropped.
        /// </summary>
        private static readonly TimeSpan _dispatcherTimeOut = TimeSpan.FromMilliseconds(2000);

        /// <summary>
        /// Snapshot taken on becoming visible; its count decides whether a cleared side shows as
        /// unconnected or as invalid.
        /// </summary>
        List<KeyValuePair<int, DeviceType>> Cameras;

        /// <summary>
        /// A CameraId of -1 is treated throughout as a side holding no camera.
        /// </summary>
        private Models.CameraMessagePositionData _leftPositionData = new Models.CameraMessagePositionData();
        private Models.CameraMessagePositionData _rightPositionData = new Models.CameraMessagePositionData();

        public PageTop()
        {
            InitializeComponent();
            IsVisibleChanged += PageTop_IsVisibleChanged;
        }

        private void PageTop_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                LeftDisplay.Visibility = ShowCameras ? Visibility.Visible : Visibility.Collapsed;
                RightDisplay.Visibility = ShowCameras ? Visibility.Visible : Visibility.Collapsed;
                // Only remote devices of type Camera are kept, in the order the service returns
                // them, which sets the first-left, second-right start.
                Cameras = Global.TCDeviceService
                    .GetConnectedRemoteDevices()
                    .Where(x => x.Value == DeviceType.Camera)
                    .ToList();
                // Drops images from the last showing so stale frames don't stay until new messages
                // arrive.
                LeftDisplay.SegmentImageCoordinatesFactory = null;
                RightDisplay.SegmentImageCoordinatesFactory = null;
                if (Cameras.Count == 0)
                {
                    SetLeftDisplayUnconnected();
                    SetRightDisplayUnconnected();
                }
                else
                {
                    LeftDisplay.CanvasBorderBrush = Brushes.Red;
                    // With a camera but no target yet, the side gets an Unknown target, which lets
                    // GetDisplaySide hand it to the first message with a real target.
                    _leftPositionData = new Models.CameraMessagePositionData(Cameras[0].Key, TargetType.Unknown);
                    if (Cameras.Count >= 2)
                    {
                        RightDisplay.CanvasBorderBrush = Brushes.Red;
                        _rightPositionData = new Models.CameraMessagePositionData(Cameras[1].Key, TargetType.Unknown);
                    }
                    else
                    {
                        SetRightDisplayUnconnected();
                    }
                }
                // Attached on every show and detached on every hide, so the handlers are active
                // only while visible and aren't attached twice.
                Global.LanguageService.LanguageChanged += LanguageService_LanguageChanged;
                
                Global.TCDeviceService.CameraMessage += TCDeviceService_CameraMessage;
                Global.TCDeviceService.DeviceDisconnected += TCDeviceService_DeviceDisconnected;
                Global.TCDeviceService.TargetLost += TCDeviceService_OnTargetLost;
            }
            else
            {
                Global.LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
                Global.TCDeviceService.CameraMessage -= TCDeviceService_CameraMessage;
                Global.TCDeviceService.DeviceDisconnected -= TCDeviceService_DeviceDisconnected;
                Global.TCDeviceService.TargetLost -= TCDeviceService_OnTargetLost;
            }
        }

        private void LanguageService_LanguageChanged(object sender, EventArgs e)
        {
            // Re-reads the bound source so InstructionText picks up the text for the new language.
            BindingExpression bindingExpression = GetBindingExpression(InstructionTextProperty);
            bindingExpression?.UpdateTarget();
        }

        private void TCDeviceService_OnTargetLost(object sender, TargetType e)
        {
            // Both sides are checked, so if both hold the lost target both are cleared to the red
            // invalid state.
            Dispatcher.Invoke(() =>
            {
                if (_leftPositionData.Target == e)
                {
                    SetLeftDisplayInvalid();
                }
                if (_rightPositionData.Target == e)
                {
                    SetRightDisplayInvalid();
                }
            });
        }
        private void TCDeviceService_DeviceDisconnected(object sender, int e)
        {
            Dispatcher.Invoke(() =>
            {
                // A side with no camera is also reset, returning it to blue unconnected along with
                // the side that lost its camera.
                if (e == _leftPositionData.CameraId || _leftPositionData.CameraId == -1)
                {
                    SetLeftDisplayUnconnected();
                }
                if (e == _rightPositionData.CameraId || _rightPositionData.CameraId == -1)
                {
                    SetRightDisplayUnconnected();
                }
            });
            
        }


        private void TCDeviceService_CameraMessage(object sender, CameraMessage e)
        {
            try
            {
                // The token source cancels after _dispatcherTimeOut, so the service caller stops
                // waiting for a busy UI thread after 2000 ms.
                Dispatcher.Invoke(() => OnCameraMessage(e),
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new CancellationTokenSource(_dispatcherTimeOut).Token);
            }
            catch (TaskCanceledException)
            {
                // Ignore dropped camera messages if the app is in the middle of something long running
            }
            
        }


        #region Dependency Property

        public static readonly DependencyProperty InstructionTextProperty = DependencyProperty.Register("InstructionText", typeof(string), typeof(PageTop), new PropertyMetadata(string.Empty, null, CoerceInstructionText ));

        public string InstructionText { get => (string)GetValue(InstructionTextProperty); set => SetValue(InstructionTextProperty, value); }


        /// <summary>
        /// Trims leading and trailing CR, LF and spaces from string values; for example "\r\n
        /// Align camera \n" becomes "Align camera". Non-string values pass through unchanged.
        /// </summary>
        private static object CoerceInstructionText(DependencyObject d, object baseValue)
        {
            if (baseValue is string s)
            {
                return s.TrimStart('\r', '\n', ' ').TrimEnd('\r', '\n', ' ');
            }
            return baseValue;
        }

        #endregion



        #region Left Right Positioning

        /// <summary>
        /// Settles the side when the slot for the target's side holds other data. For the same
        /// camera the new TargetSide wins. For a different camera, a non-port current entry with
        /// isFront set gives Left, and a port current entry without isFront gives Right. Otherwise
        /// the lower or equal camera id goes left. For example, current camera 3 facing Port and
        /// new camera 5 with isFront: neither direction rule applies, and 5 &lt;= 3 fails, so the
        /// result is Right.
        /// </summary>
        private Side GetCamerasSameSideDisplaySide(Models.CameraMessagePositionData currentMessageData, Models.CameraMessagePositionData newMessageData, bool isFront)
        {
            var isRHPortTarget = currentMessageData.TargetDirection == Direction.Port;
            // Either this can happen the first time ever or when a single camera is attached
            if (currentMessageData.CameraId != newMessageData.CameraId)
            {
                if (isFront && !isRHPortTarget)
                {
                    return Side.Left;
                }
                else if (!isFront & isRHPortTarget)
                {
                    return Side.Right;
                }
                // Hard assignment to stop switching on reasemebly
                else if (newMessageData.CameraId <= currentMessageData.CameraId)
                {
                    return Side.Left;
                }
                return Side.Right;
            }
            return newMessageData.TargetSide;
        }

        /// <summary>
        /// Tries the rules in order: an unknown target side stays Unknown, and an empty or
        /// target-less slot on the target's side is taken. Data equal to a slot's stored data keeps
        /// that slot. A slot tagged with the opposite target side is displaced. Only then do the
        /// same-side rules decide.
        /// </summary>
        private Side GetDisplaySide(Models.CameraMessagePositionData cameraMessagePositionData)
        {
            if (cameraMessagePositionData.TargetSide == Side.Unknown)
            {
                return Side.Unknown;
            }
            var targetFr = cameraMessagePositionData.TargetSide == Side.Left;
            var isLHTargetForPortFacingCamera = cameraMessagePositionData.TargetDirection == Direction.Port;
            if (targetFr && (_leftPositionData.CameraId == -1 || _leftPositionData.Target == TargetType.Unknown))
            {
                return Side.Left;
            }
            if (!targetFr && (_rightPositionData.CameraId == -1 || _rightPositionData.Target == TargetType.Unknown))
            {
                return Side.Right;
            }
            // Uses the == operator of CameraMessagePositionData against each stored slot.
            if (_leftPositionData == cameraMessagePositionData)
            {
                return Side.Left;
            }
            if (_rightPositionData == cameraMessagePositionData)
            {
                return Side.Right;
            }
            // A left-side target takes the left display from data tagged as a right-side target,
            // and the same holds for the right.
            if (targetFr && _leftPositionData.TargetSide == Side.Right)
            {
                return Side.Left;
            }
            if (!targetFr && _rightPositionData.TargetSide == Side.Left) 
            { 
                return Side.Right;
            }
            // Passes the slot matching the target's side as the current data, and a port direction
            // as isFront.
            return GetCamerasSameSideDisplaySide(targetFr? _leftPositionData : _rightPositionData, cameraMessagePositionData, isLHTargetForPortFacingCamera);
        }

        #endregion

        private void OnCameraMessage(CameraMessage message)
        {
            // Only the first entry of each list is used. When both lists are empty, the frame is
            // still shown through HandleUnknown with an Unknown target.
            var parsedDataTargets = message.ParsedData.Targets.FirstOrDefault()?.Target;
            var unwantedDataTargets = message.ParsedData.UnwantedTargets.FirstOrDefault()?.Target;
            if (parsedDataTargets == default && unwantedDataTargets == default)
            {
                HandleUnknown(message, new Models.CameraMessagePositionData(message.Id, TargetType.Unknown));
                return;
            }
            // A wanted target is preferred over an unwanted one.
            var targetData = message.ParsedData.Targets.FirstOrDefault()?.Target ?? message.ParsedData.UnwantedTargets.FirstOrDefault()?.Target ?? default;
            var newCameraMessagePositionData = new Models.CameraMessagePositionData(message.Id, targetData);
            var cameraSide = GetDisplaySide(newCameraMessagePositionData);
            HandleLeftRightPositioning(message, newCameraMessagePositionData, cameraSide);
        }


        /// <summary>
        /// The chosen side shows the frame and stores the new data. Its border is green when
        /// GotTarget, otherwise red. If the other side now has the same camera id, that side is
        /// cleared, so one camera never shows twice.
        /// </summary>
        private void HandleLeftRightPositioning(CameraMessage message, Models.CameraMessagePositionData newCameraMessagePositionData, Side cameraSide)
        {
            switch (cameraSide)
            {
                case Side.Unknown:
                    HandleUnknown(message, newCameraMessagePositionData);
                    break;
                case Side.Left:
                    LeftDisplay.SegmentImageCoordinatesFactory = message.PictureData;
                    LeftDisplay.CanvasBorderBrush = message.ParsedData.GotTarget ? Brushes.Green : Brushes.Red;
                    _leftPositionData = newCameraMessagePositionData;
                    if (_rightPositionData.CameraId == _leftPositionData.CameraId )
                    {
                        SwitchCameraOnSide(Side.Right);
                    }
                    break;
                case Side.Right:
                    RightDisplay.SegmentImageCoordinatesFactory = message.PictureData;
                    RightDisplay.CanvasBorderBrush = message.ParsedData.GotTarget ? Brushes.Green : Brushes.Red;
                    _rightPositionData = newCameraMessagePositionData;
                    if (_leftPositionData.CameraId == _rightPositionData.CameraId)
                    {
                        SwitchCameraOnSide(Side.Left);
                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// The left side takes the message if it already shows this camera, or if it is empty and
        /// the right side is not showing it. Otherwise the right side takes it if it is empty or
        /// shows this camera. If neither rule matches, nothing changes. For example, left holds
        /// camera 2, right is empty, and camera 4 goes right.
        /// </summary>
        private void HandleUnknown(CameraMessage message, Models.CameraMessagePositionData positionData)
        {
            if ((_leftPositionData.CameraId == -1 && _rightPositionData.CameraId != message.Id) || _leftPositionData.CameraId == message.Id)
            {
                LeftDisplay.CanvasBorderBrush = Brushes.Red;
                LeftDisplay.SegmentImageCoordinatesFactory = message.PictureData;
                _leftPositionData = positionData;
                if (_rightPositionData.CameraId == _leftPositionData.CameraId)
                {
                    SwitchCameraOnSide(Side.Right);
                }
                return;
            }
            if (_rightPositionData.CameraId == -1 || _rightPositionData.CameraId == message.Id)
            {
                RightDisplay.CanvasBorderBrush = Brushes.Red;
                RightDisplay.SegmentImageCoordinatesFactory = message.PictureData;
                _rightPositionData = positionData; 
                if (_rightPositionData.CameraId == _leftPositionData.CameraId)
                {
                    SwitchCameraOnSide(Side.Left);
                }
            }
        }
        /// <summary>
        /// With one camera in the snapshot the side goes blue unconnected, otherwise red invalid,
        /// so another camera can still claim it.
        /// </summary>
        void SwitchCameraOnSide(Side sideToRemove)
        {
            var onlyOneCamera = Cameras.Count == 1;
            switch (sideToRemove)
            {
                case Side.Left:
                    if (onlyOneCamera)
                    {
                        SetLeftDisplayUnconnected();
                        return;
                    }
                    SetLeftDisplayInvalid();
                    return;
                case Side.Right:
                    if (onlyOneCamera)
                    {
                        SetRightDisplayUnconnected();
                        return;
                    }
                    SetRightDisplayInvalid();
                    return;
            }
        }
         /// <summary>
         /// The unconnected and invalid states differ only in border colour; both clear the image
         /// and reset the position data.
         /// </summary>
         void SetLeftDisplayUnconnected()
        {
            LeftDisplay.CanvasBorderBrush = Brushes.Blue;
            LeftDisplay.SegmentImageCoordinatesFactory = null;
            _leftPositionData = new Models.CameraMessagePositionData();
        }
        void SetLeftDisplayInvalid()
        {
            LeftDisplay.CanvasBorderBrush = Brushes.Red;
            LeftDisplay.SegmentImageCoordinatesFactory = null;
            _leftPositionData = new Models.CameraMessagePositionData();
        }
        void SetRightDisplayUnconnected()
        {
            RightDisplay.CanvasBorderBrush = Brushes.Blue;
            RightDisplay.SegmentImageCoordinatesFactory = null;
            _rightPositionData = new Models.CameraMessagePositionData();
        }
        void SetRightDisplayInvalid()
        {
            RightDisplay.CanvasBorderBrush = Brushes.Red;
            RightDisplay.SegmentImageCoordinatesFactory = null;
            _rightPositionData = new Models.CameraMessagePositionData();
        }
    }
}
