/*
 * Builds the content of one frame report page from the stored points of a single frame. The
 * constructor packs points 10 and 11 into a frame summary and hands the lower-numbered points to
 * both a render model and a points calculator. The calculator treats the highest point group as
 * the current measurement and also reads a scale value from group 0. If any step yields nothing,
 * FrameRenderModel stays null and HasData marks the page empty; otherwise tilt, twist and length
 * become display strings.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using VehicleRender = CALVENIA.WPFUtilities.CustomControls.VehicleRender;
using Calculations = CallaRio.CameraController.Adapter.Calculations;
using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.CommonReport;

namespace CALVENIA.FrameReport
{
    class FrameReportContentModel : ContentModel
    {
        #region Constants
        /// <summary>
        /// A point's Angle holds this value when no reading exists. HasNoValue compares against it
        /// within the tolerance instead of testing for exact equality.
        /// </summary>
        private const double NoValueValue = -100000;
        private const double NoValueTolerance = 0.001;
        #endregion

        public dynamic Translation { get; set; }

        public FrameReportContentModel(Frame frame) : base(typeof(FrameReportContent))
        {
            var orderSubject = Global.OrderSubject;
            var orderDetail = orderSubject.OrderDetails.FindByOrder(orderSubject.CurrentOrderId).FirstOrDefault();
            var config = Global.HomeBaseConfiguration;
            this.Translation = Global.Translation;
            var framePoints = orderSubject.FramePoints.FindByFrame(frame.FrameId);
            // With no points or no order detail, all texts and FrameRenderModel stay null, so
            // HasData is false.
            if (framePoints == null || framePoints.Length < 1 || orderDetail == null) return;
            var frameData = GetFrameData(framePoints);
            // Points 10 and 11 carry the frame summary read by GetFrameData, so only lower numbers
            // are measured points.
            var rearHeightInvervalPoints = framePoints.Where(x => x.PointNumber < 10).ToArray();
            var showsTrueVerticalBend = orderDetail.FrameTrueVerticalBend;
            var framevm = new VehicleRender.FrameRenderModel(rearHeightInvervalPoints.ToList(), double.NaN, frameData, frame.ScaleDist, string.Empty, showsTrueVerticalBend);
            // A null result leaves FrameRenderModel unset even though framevm was built. This
            // happens, for example, when a point or group is missing or an angle holds the
            // sentinel value.
            var result = GetCurrentPointsMeasurementCalculationModel(frame, rearHeightInvervalPoints, frameData);
            if (result == null)
                return;
            var tilt = result.AngleModel.AverageTilt;
            var twist = result.AngleModel.Twist;
            var length = result.DistancesModel.Length;
            // Values are scaled by 1000 and formatted with the current culture. For example, a
            // tilt of 0.0123 gives 12.3 and shows as "12 mm", and a length of 12.345 shows as
            // "12.3 m".
            TiltText = string.Format("{0:N0} mm", tilt * 1000);
            TwistText = string.Format("{0:N0} mm", twist * 1000);
            VehicleLengthText = string.Format("{0:N1} m", length);
            ShowTrueVerticalBendText = framevm.ShowTrueVerticalBend ? Translation.ShowingTrueVerticalBend : string.Empty;
            this.FrameRenderModel = framevm;
        }

        #region Properties
        public string TiltText { get; set; }
        public string TwistText { get; set; }
        public string VehicleLengthText { get; set; }
        public string VerticalLabel { get; set; }
        public string HorizontalLabel { get; set; }
        public string ShowTrueVerticalBendText { get; set; }
        public VehicleRender.FrameRenderModel FrameRenderModel
        {
            get; set;
        }
        public bool HasData => FrameRenderModel != null;
        #endregion

        #region Private methods
        /// <summary>
        /// Reads the summary values that points 10 and 11 keep in their Angle, Distance and
        /// ScaleValue fields. First throws when either point is absent, and the catch turns that
        /// into null. That null is still passed on to the render model and the calculator.
        /// </summary>
        private Calculations.Models.FrameDataModel GetFrameData(FramePoint[] framePoints)
        {
            try
            {
                var result = new Calculations.Models.FrameDataModel();
                var pn10 = framePoints.First(x => x.PointNumber == 10);
                result.LeftToe = pn10.Angle;
                result.RightToe = pn10.Distance;
                result.BetaDiff = pn10.ScaleValue;
                var pn11 = framePoints.First(x => x.PointNumber == 11);
                result.RearTilt = pn11.Angle;
                result.AverageRearDistance = pn11.Distance;
                result.Length = pn11.ScaleValue;
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the calculator's model for the highest point group, or null on any failure.
        /// Failures include no points at all (Max on no keys), no group 0, a sentinel angle, or a
        /// missing point 1 to 4.
        /// </summary>
        private Calculations.Models.PointsMeasurementCalculationModel GetCurrentPointsMeasurementCalculationModel(Frame frame, IEnumerable<FramePoint> framePoints, Calculations.Models.FrameDataModel frameData)
        {
            Dictionary<int, List<FramePoint>> frameDict = framePoints.GroupBy(x => x.PointGroup).ToDictionary(x => x.Key,
                y => y.Select(m => m).ToList());
            try
            {
                var key = frameDict.Keys.Max();
                var dataSetOne = frameDict[key];
                //Fix for failed norvedexDistance reading. Should be equal to group 0's orginal scale.
                var dataSetTwo = frameDict[0];
                // A single missing reading in the current group drops the whole calculation.
                if (dataSetOne.Any(x => HasNoValue(x.Angle))) return null;
                var (pointModelOne, pointModelTwo) = CreatePointModelsFromFramePoints(dataSetOne);
                var pointBundle = new Calculations.Models.PointsMeasurementPointBundle(pointModelOne, pointModelTwo);
                // The scale values come from the first point of the current group and of group 0,
                // plus the frame's own ScaleDist.
                var frameInformation = new Calculations.Models.PointsMeasurementFrameInformation(
                    dataSetOne.First().ScaleValue,
                    dataSetTwo.First().ScaleValue,
                    frame.ScaleDist);
                return Calculations.PointsCalculator.CreateCalculationModel(pointBundle, frameInformation, frameData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Pairs point 3 with base point 1 and point 4 with base point 2. The exception for a
        /// missing point is caught by GetCurrentPointsMeasurementCalculationModel.
        /// </summary>
        private static (Calculations.Models.PointModel, Calculations.Models.PointModel) CreatePointModelsFromFramePoints(IReadOnlyCollection<FramePoint> framePoints)
        {
            var fpThree = framePoints.FirstOrDefault(x => x.PointNumber == 3);
            var fpFour = framePoints.FirstOrDefault(x => x.PointNumber == 4);
            var fpOne = framePoints.FirstOrDefault(x => x.PointNumber == 1);
            var fpTwo = framePoints.FirstOrDefault(x => x.PointNumber == 2);
            if (fpThree == null || fpFour == null || fpOne == null || fpTwo == null)
            {
                throw new Exception("Not all necessary points were present in the provided list");
            }

            var distOne = fpThree.Angle;
            var baseDistOne = fpOne.Angle;
            var shootingDistOne = fpThree.Distance;

            var distTwo = fpFour.Angle;
            var baseDistTwo = fpTwo.Angle;
            var shootingDistTwo = fpFour.Distance;

            return (new Calculations.Models.PointModel(distOne, baseDistOne, shootingDistOne),
                new Calculations.Models.PointModel(distTwo, baseDistTwo, shootingDistTwo));
        }

        public bool HasNoValue(double value)
        {
            // For example, -100000.0005 counts as no value, while -99999.99 does not.
            return System.Math.Abs(value - NoValueValue) < NoValueTolerance;
        }
        #endregion
    }
}
