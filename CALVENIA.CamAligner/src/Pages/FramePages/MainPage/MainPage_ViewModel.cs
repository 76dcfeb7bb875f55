/*
 * When this page activates, it turns the cameras off, applies the default camera and inclinometer
 * configurations, and loads the current frame's data. It then builds a render model from the
 * stored frame points and computes tilt, twist and vehicle length from those points. For the
 * calculation, the points are grouped by PointGroup, the highest group supplies the two angle
 * models, and the first scale values of groups 1 and 0 plus ScaleDist supply the frame information
 * for PointsCalculator. Any exception along that path leaves all three displayed values as NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities.CustomControls.VehicleRender;
using CALVENIA.WPFUtilities.MVVMBase;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.CamAligner.Pages.FramePages.MainPage
{
    public class MainPage_ViewModel : ViewModelBasePage
    {
        private readonly ITCDeviceService _deviceService;
        private readonly CameraConfiguration _defaultCameraConfiguration;
        private readonly InclinometerConfiguration _defaultInclinometerConfiguration;
        private FrameRenderModel _frameRenderModel;
        /// <summary>
        /// Tilt and Twist hold the calculator's values multiplied by 1000.
        /// </summary>
        private double _tilt;
        private double _twist;
        private double _vehicleLength;
        private FrameDataModel _frameDataModel;

        public MainPage_ViewModel()
        {
            Translation = Global.LanguageService.Translate;
            _defaultCameraConfiguration = new CameraConfiguration.Builder().WithDefault().Build();
            _defaultInclinometerConfiguration = new InclinometerConfiguration.Builder().WithDefault().Build();
            _deviceService = Global.TCDeviceService;
        }

        public object Translation { get; }

        public double Tilt
        {
            get => _tilt;
            set
            {
                _tilt = value;
                NotifyPropertyChanged(nameof(Tilt));
            }
        }

        public double Twist
        {
            get => _twist;
            set
            {
                _twist = value;
                NotifyPropertyChanged(nameof(Twist));
            }
        }

        public double VehicleLength
        {
            get => _vehicleLength;
            set
            {
                _vehicleLength = value;
                NotifyPropertyChanged(nameof(VehicleLength));
            }
        }

        public override Task ActivateAsync()
        {
            // The cameras are deactivated first, and then both default configurations are applied,
            // on every activation.
            _deviceService.DeactivateCameras();

            _deviceService.ApplyCameraConfiguration(_defaultCameraConfiguration);
            _deviceService.ApplyInclinometerConfiguration(_defaultInclinometerConfiguration);

            // This must come before the render model and the calculation, because both read
            // _frameDataModel.
            _frameDataModel = GetFrameData();
            // No length is passed here, so the render model gets the default NaN length.
            FrameRenderModel = GenerateFrameRenderModel();
            
            var calculationModel = GetCurrentPointsMeasurementCalculationModel();
            // A null result means the calculation failed for some reason, such as a missing point
            // group, a missing orientation or a throw inside the calculator.
            if (calculationModel == null)
            {
                Tilt = double.NaN;
                Twist = double.NaN;
                VehicleLength = double.NaN;
                return Task.CompletedTask;
            }
            
            // The calculator's tilt and twist are multiplied by 1000, so a value of 0.0025 is
            // shown as 2.5.
            Tilt = calculationModel.AngleModel.AverageTilt * 1000;
            Twist = calculationModel.AngleModel.Twist * 1000;
            VehicleLength = calculationModel.DistancesModel.Length;

            return Task.CompletedTask;
        }

        public override Task DeActivateAsync()
        {
            return Task.CompletedTask;
        }

        private static FrameDataModel GetFrameData()
        {
            return Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.FrameData;
        }

        public FrameRenderModel FrameRenderModel
        {
            get => _frameRenderModel;
            private set
            {
                _frameRenderModel = value;
                NotifyPropertyChanged(nameof(FrameRenderModel));
            }
        }

        private PointsMeasurementCalculationModel GetCurrentPointsMeasurementCalculationModel()
        {
            var currentFrame = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;

            // Each PointGroup value becomes a key holding the list of its points.
            var pointsGroupedByFrame = currentFrame.FramePoints
                .GroupBy(x => x.PointGroup)
                .ToDictionary(x => x.Key, x => x.ToList());

            try
            {
                // With the groups 0 and 1 written by the dimensions page, Max gives 1, so these
                // points come from group 1. With no points at all, Max throws and the catch below
                // returns null.
                var rearPoints = pointsGroupedByFrame[pointsGroupedByFrame.Keys.Max()];
                // Group 0 is looked up directly; if it is absent, a KeyNotFoundException ends in
                // null.
                var frontPoints = pointsGroupedByFrame[0];

                // Only the highest group's angles and distances reach the calculator; group 0
                // contributes just its first ScaleValue.
                var pair = CreatePointModels(rearPoints);
                var bundle = new PointsMeasurementPointBundle(pair.Item1, pair.Item2);

                // The front width is kept on group 1, where the measurement page reads it back.
                var frameInformation = new PointsMeasurementFrameInformation(
                    pointsGroupedByFrame[1].First().ScaleValue,
                    frontPoints.First().ScaleValue,
                    currentFrame.ScaleDist
                );

                // The calculator also receives _frameDataModel, which ActivateAsync loads before
                // this method runs.
                var calculationModel = PointsCalculator.CreateCalculationModel(
                    bundle, frameInformation, _frameDataModel);
                return calculationModel;
            }
            catch (Exception)
            {
                // Every exception, including the one from CreatePointModels, is turned into null
                // for the caller.
                return null;
            }
        }

        /// <summary>
        /// For each of the four orientations, the first matching point is used, and any later
        /// duplicates are ignored. If any orientation is missing, this throws; the caller catches
        /// that and returns null.
        /// </summary>
        private (PointModel, PointModel) CreatePointModels(IList<IMeasureFramePoint> framePoints)
        {
            var leftRearPoint = framePoints.FirstOrDefault(x => x.AngleOrientation == AngleOrientation.LeftHorizontal);
            var rightRearPoint = framePoints.FirstOrDefault(x => x.AngleOrientation == AngleOrientation.RightHorizontal);
            var leftFrontPoint = framePoints.FirstOrDefault(x => x.AngleOrientation == AngleOrientation.LeftVertical);
            var rightFrontPoint = framePoints.FirstOrDefault(x => x.AngleOrientation == AngleOrientation.RightVertical);

            if (leftRearPoint == null ||
                rightRearPoint == null ||
                leftFrontPoint == null ||
                rightFrontPoint == null)
            {
                throw new Exception("Not all necessary points were present in the provided list");
            }

            // The first model comes from the left-side points: the LeftHorizontal angle, the
            // LeftVertical angle, and the distance of the LeftHorizontal point.
            var rearBottomAngle = leftRearPoint.Angle;
            var rearTopAngle = leftFrontPoint.Angle;
            var rearDistance = leftRearPoint.Distance;

            // The second model mirrors the first with the right-side points.
            var frontBottomAngle = rightRearPoint.Angle;
            var frontTopAngle = rightFrontPoint.Angle;
            var frontDistance = rightRearPoint.Distance;

            var rearModel = new PointModel(rearBottomAngle, rearTopAngle, rearDistance);
            var frontModel = new PointModel(frontBottomAngle, frontTopAngle, frontDistance);

            return (rearModel, frontModel);
        }

        /// <summary>
        /// Builds the render model from every stored point of the current frame together with its
        /// ScaleDist and _frameDataModel, with effects left on.
        /// </summary>
        private FrameRenderModel GenerateFrameRenderModel(double length = double.NaN)
        {
            var vehicle = Global.DbHandler.CurrentOrder.Vehicle;
            var frame = vehicle.CurrentFrameBefore;
            var points = GetCurrentFramePoints(frame);
            var resourcePath = GetResourcePathToFrameObj(frame.Type, vehicle.Criteria.VehicleType);
            
            return new FrameRenderModel(points, length, _frameDataModel, frame.ScaleDist, resourcePath, effectsOff: false);
        }

        private static IList<FramePoint> GetCurrentFramePoints(IMeasureFrame frame)
        {
            // Each stored point is copied into a FramePoint with 0 as the second argument, and its
            // point number is derived from its AngleOrientation.
            var currentPoints = frame.FramePoints
                .Select(p => new FramePoint(
                    p.PointId,
                    0,
                    p.Angle,
                    p.PointGroup,
                    MeasureFramePoint.GetPointNumberFromAngleOrientation(p.AngleOrientation),
                    p.Distance,
                    p.ScaleValue
                )).ToList();
            return currentPoints;
        }

        private static string GetResourcePathToFrameObj(
            FrameType frameType, VehicleTypes vehicleType)
        {
            return string.Empty;
        }
    }
}
