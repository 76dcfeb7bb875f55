#region

using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities.CustomControls.VehicleRender;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;

#endregion

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Report model for frame reports

    /// </summary>
    internal class FrameReportModel : ReportModel {
        /// <summary>
        /// Default constructor

        /// </summary>
        /// <param name="header">The header used in the report</param>

        /// <param name="footer">The footer used in the report</param>

        /// <param name="display">Whether the report should display</param>
        public FrameReportModel(CustomHeaderModel header, FooterModel footer, bool display) 

        : base(ReportTypes.Frame) {
            
            // Set display
            this.Display = display;

            // Set the report title on the header
            header.ReportType = CALVENIA.HomeBase.Services.ServiceManager.Services
                .Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate
                .ReportFrameTitle;
            
            CALVENIA.HomeBase.Interfaces.IOrderSubject orderService =
                CALVENIA.HomeBase.Services.ServiceManager.Services
                    .Service<CALVENIA.HomeBase.Interfaces.ICommandService>().OrderSubject;
            
            // The report always follows the current order of the order service, not an order
            // passed in.
            Order order = orderService.Orders.Find(orderService.CurrentOrderId);
            // Only the first order detail of the order is reported; any further details are
            // ignored, and an order with none gets no pages.
            OrderDetail orderDetail =
                orderService.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();
            if (orderDetail == null)
            {
                return;
            }

            var frames = orderService.Frames.FindFrames(orderDetail.OrderDetailId, 0);

            foreach (Frame frame in frames)
            {
                FrameReportContentModel contentModel = new FrameReportContentModel(frame);
                // A frame whose content model ended early has no render model, so it gets no page.
                // Frames with missing or unusable points are left out of the report without
                // notice.
                if (contentModel.HasData)
                {
                    AddPage(new PageModel(header, footer, new ContentModel[] {contentModel}));
                }
            }
        }
    }

    /// <summary>
    /// Page content for one frame. It turns the stored frame points into tilt, twist and length
    /// texts and a frame drawing. HasData is true only when every step of the constructor
    /// succeeded.
    /// </summary>
    internal class FrameReportContentModel : ContentModel
    {
        #region Constants

        /// <summary>
        /// A point angle equal to this marker counts as not measured. The tolerance is needed
        /// because doubles are compared. For example, -100000.0004 counts as no value, while
        /// -99999.998 (0.002 away) does not.
        /// </summary>
        private const double NoValueValue = -100000.0;

        private const double NoValueTolerance = 0.001;

        #endregion

        #region Properties

        public object Translation { get; set; }

        public FrameRenderModel FrameRenderModel { get; set; } = null;

        #endregion

        public FrameReportContentModel(Frame frame) : base(typeof(FrameReportContent))
        {
            var orderService =
                CALVENIA.HomeBase.Services.ServiceManager.Services
                    .Service<CALVENIA.HomeBase.Interfaces.ICommandService>().OrderSubject;
            var config =
                CALVENIA.HomeBase.Services.ServiceManager.Services
                    .Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>().HomeBaseConfiguration;
            Translation = CALVENIA.HomeBase.Services.ServiceManager.Services
                .Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate;
            
            var framePoints = orderService.FramePoints.FindByFrame(frame.FrameId);

            // Returning here leaves FrameRenderModel null, so HasData is false and the frame gets
            // no page.
            if (framePoints == null || framePoints.Length < 1)
            {
                return;
            }

            // This must run before the filter below, because it reads points 10 and 11, which the
            // filter removes. If either point is missing it yields null, and that null is passed
            // on to the render and calculation models.
            var frameData = GetFrameData(framePoints);

            // Only points numbered below 10 are drawn and used in the calculation.
            framePoints = framePoints.Where(x => x.PointNumber < 10).ToArray();

            // The render model is built here but assigned only after the calculation succeeds.
            // That way HasData also reflects whether the calculation worked.
            var renderModel = new FrameRenderModel(framePoints.ToList(), double.NaN, frameData, frame.ScaleDist, "");
            
            var model = GetCurrentPointsMeasurementCalculationModel(frame, framePoints, frameData);

            if (model == null)
            {
                return;
            }

            double tilt = model.AngleModel.AverageTilt;
            double twist = model.AngleModel.Twist;
            double length = model.DistancesModel.Length;
            // Tilt and twist are scaled by 1000 and shown without decimals, for example 0.0123
            // gives "12 mm". Length keeps one decimal, so 4.567 gives "4.6 m". Number formatting
            // follows the current culture.
            TiltText = $"{tilt * 1000.0:N0} mm";
            TwistText = $"{twist * 1000:N0} mm";
            VehicleLengthText = $"{length:N1} m";
            FrameRenderModel = renderModel;
        }

        #region Properties

        public string TiltText { get; set; }

        public string TwistText { get; set; }

        public string VehicleLengthText { get; set; }

        public string VerticalLabel { get; set; }
        
        public string HorizontalLabel { get; set; }

        public bool HasData { get => FrameRenderModel != null; }

        #endregion
        
        
        /// <summary>
        /// Returns the <see cref="FrameDataModel"/> required for the calculation of properties and the rendering of the <see cref="Renders.VehicleMeasurementRender"/>
        /// </summary>
        /// <remarks>
        /// In case the provided collection of <see cref="framePoints"/> does not contain the required data null is returned instead
        /// </remarks>
        /// <param name="framePoints">The <see cref="framePoints"/> for a procedure combined in a collection</param>
        /// <returns>null or the <see cref="FrameDataModel"/> holding the required data</returns>
        private FrameDataModel GetFrameData(CALVENIA.HomeBase.cs.FramePoint[] framePoints)
        {
            try
            {
                FrameDataModel frameData = new FrameDataModel();
                       
                // First throws when point 10 or 11 is absent, and the catch turns that into null.
                // Each point carries three stored values in Angle, Distance and ScaleValue, which
                // are mapped field by field.
                var frontMeasurement = framePoints.First(x => x.PointNumber == 10);
                
                frameData.LeftToe = frontMeasurement.Angle;
                frameData.RightToe = frontMeasurement.Distance;
                frameData.BetaDiff = frontMeasurement.ScaleValue;

                var rearMeasurement = framePoints.First(x => x.PointNumber == 11);

                frameData.RearTilt = rearMeasurement.Angle;
                frameData.AverageRearDistance = rearMeasurement.Distance;
                frameData.Length = rearMeasurement.ScaleValue;

                return frameData;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the <see cref="PointsMeasurementCalculationModel"/> using the provided <see cref="framePoints"/>
        /// holding the data for the current procedure / step
        /// </summary>
        /// <remarks>
        /// In the case any problems occur when calculating the <see cref="PointsMeasurementCalculationModel"/> <see langword="null"/> is returned
        /// </remarks>
        /// <param name="framePoints">The <see cref="framePoints"/> for a procedure / step combined in a collection</param>
        /// <param name="frameData">The <see cref="FrameDataModel"/> holding the necessary st-data for the <see cref="VehicleMeasurementRender"/></param>
        /// <returns>
        /// The <see cref="PointsMeasurementCalculationModel"/> for the provided <see cref="IFramePoint">framePoints</see>
        /// or <see langword="null"/> if no calculations were possible using the data
        /// </returns>
        private PointsMeasurementCalculationModel GetCurrentPointsMeasurementCalculationModel(Frame frame, IEnumerable<FramePoint> framePoints,
            FrameDataModel frameData)
        {
            try
            {
                // Points are grouped by PointGroup. The highest group is used as the front set and
                // group 0 as the rear set, so with only group 0 both are the same list. An empty
                // list or a missing group 0 throws, and the catch returns null.
                var framePointGroups = framePoints
                    .GroupBy(x => x.PointGroup)
                    .ToDictionary(x => x.Key, x => x.ToList());

                var currentGroup = framePointGroups.Keys.Max();
                
                var frontPoints = framePointGroups[currentGroup];
                var rearPoints = framePointGroups[0];
                
                // A single front point still holding the no-value marker makes the whole frame
                // uncalculable.
                if (frontPoints.Any(x => HasNoValue(x.Angle)))
                {
                    return null;
                }
                
                var pointModels = CreatePointModelsFromFramePoints(frontPoints);
                
                var (frontDownCent, frontUpCent) = (pointModels.Item1, pointModels.Item2);
                var pointBundle = new PointsMeasurementPointBundle(frontDownCent, frontUpCent);
                
                // Each group's scale value is taken from its first point.
                var frameInformation =  new PointsMeasurementFrameInformation(frontPoints.First().ScaleValue, rearPoints.First().ScaleValue, frame.ScaleDist);

                return PointsCalculator.CreateCalculationModel(pointBundle, frameInformation, frameData);
            }
            catch (System.Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Needs points 1 to 4 in the list, or it throws and the caller returns null. The first
        /// item is built from points 3 and 1 with point 3's distance, and the second from points 4
        /// and 2 with point 4's distance.
        /// </summary>
        private static (PointModel downCent, PointModel upCent) CreatePointModelsFromFramePoints(IReadOnlyCollection<CALVENIA.HomeBase.cs.FramePoint > framePoints)
        {
            var pointModelDownL = framePoints.FirstOrDefault(x => x.PointNumber == 3);
            var pointModelDownR = framePoints.FirstOrDefault(x => x.PointNumber == 4);
            var pointModelUpL = framePoints.FirstOrDefault(x => x.PointNumber == 1);
            var pointModelUpR = framePoints.FirstOrDefault(x => x.PointNumber == 2);

            if (pointModelDownL == null || pointModelDownR == null || pointModelUpL == null ||
                pointModelUpR == null)
            {
                throw new System.Exception("Not all necessary points were present in the provided list");
            }
            
            double dLeftDownRote = pointModelDownL.Angle, dLeftUpRote = pointModelUpL.Angle, dLeftRimDistance = pointModelDownL.Distance;
            double dRightDownRote = pointModelDownR.Angle, dRightUpRote = pointModelUpR.Angle, dRightRimDistance = pointModelDownR.Distance;
                            
            var frontLeftDown = new PointModel(dLeftDownRote, dLeftUpRote, dLeftRimDistance);
            var frontRightDown = new PointModel(dRightDownRote, dRightUpRote, dRightRimDistance);

            return (frontLeftDown, frontRightDown);
        }

        /// <summary>
        /// True when the value lies within NoValueTolerance of the NoValueValue marker.
        /// </summary>
        public bool HasNoValue(double value)
        {
            return System.Math.Abs(value - NoValueValue) < NoValueTolerance;
        }
    }
}
