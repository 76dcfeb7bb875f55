/*
 * Builds the data for one axle's block of the tire report, with TireReportContent passed to the
 * base as its view. The constructor looks up the axle's left and right wheels in the current order
 * subject, then fetches their tires and places them into four slots: left outer, left inner, right
 * inner and right outer. It then formats a size summary for each slot. Using the configured legal
 * tread depths, it creates one staple view model and one pattern view model per slot, so each
 * slot's bound views share the same tire and limits. TireReportModel creates one instance per
 * axle.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.WpfUtilities.TireManagement;
using System.Windows;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Reports.TireReport.UserControls;
#pragma warning disable CS1591

namespace CALVENIA.HomeBase.Reports.TireReport
{
    internal class TireReportContentModel : ContentModel
    {
        public object Translation { get; set; }
        /// <summary>
        /// Cast from the axle's integer type, so an unknown integer becomes an unnamed enum value
        /// instead of failing.
        /// </summary>
        public AxleTypes AxleType { get; private set; }
        public int AxleId { get; set; }
        public TireData TireData { get; set; }
        /// <summary>
        /// Bound directly as a Visibility; CheckAxleTypeDoubleMounted sets it to Visible for dual
        /// and tridem axles and Hidden otherwise.
        /// </summary>
        public Visibility IsDoubleMountedAxle { get; set; }
        public int AxleNumber { get; set; }
        public string LeftOuterTireShortSummary { get; set; }
        public string LeftInnerTireShortSummary { get; set; }
        public string RightInnerTireShortSummary { get; set; }
        public string RightOuterTireShortSummary { get; set; }

        public TireStapleViewModel TireLeftOuterModel { get; set; }
        public TireStapleViewModel TireLeftInnerModel { get; set; }
        public TireStapleViewModel TireRightInnerModel { get; set; }
        public TireStapleViewModel TireRightOuterModel { get; set; }
        public TirePatternViewModel TirePatternLeftOuterModel { get; set; }
        public TirePatternViewModel TirePatternLeftInnerModel { get; set; }
        public TirePatternViewModel TirePatternRightOuterModel { get; set; }
        public TirePatternViewModel TirePatternRightInnerModel { get; set; }

        /// <summary>
        /// Null unless internal code assigns a command.
        /// </summary>
        public ICommand SelectedCommand { get; internal set; } = null;
        public bool Driven { get; set; }

        public TireReportContentModel(Axle axle) : base(typeof(TireReportContent))
        {
            Translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            IOrderSubject orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            // The side flag is false for the left wheel and true for the right one.
            Wheel wheelLeft = orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
            Wheel wheelRight = orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);
            Tire[] tireArrayLeft = orderSubject.Tires.FindTires(wheelLeft.WheelId);
            Tire[] tireArrayRight = orderSubject.Tires.FindTires(wheelRight.WheelId);

            // Check if double mounted
            AxleType = (AxleTypes) axle.AxleType;
            AxleId = axle.AxleId;
            IsDoubleMountedAxle = CheckAxleTypeDoubleMounted(axle.AxleType);
            AxleNumber = axle.AxleNumber;
            Driven = axle.Driven;
            TireData = new TireData();
            // Left tires map by index: 0 is outer and 1 is inner. Right tires map in reverse when
            // there are two: for [A, B], B is outer and A is inner. A single right tire goes to
            // the outer slot. Tires past index 1 are ignored.
            if (tireArrayLeft.Length > 0)
            {
                TireData.TireLeftOuter = tireArrayLeft[0];
            }
            if (tireArrayRight.Length > 1)
            {
                TireData.TireRightOuter = tireArrayRight[1];
                TireData.TireRightInner = tireArrayRight[0];
            }
            else if (tireArrayRight.Length > 0)
            {
                TireData.TireRightOuter = tireArrayRight[0];
            }
            if (tireArrayLeft.Length > 1)
            {
                TireData.TireLeftInner = tireArrayLeft[1];
            }

            // Each summary reads "Width/AspectRatio Construction Size". For example, width 315,
            // aspect ratio 80 and size 22.5 give "315/80 X 22.5", where X is the
            // RadialConstructionTypes member name. A value stored as -100000 prints as "---".
            // These lines read all four slots, including the inner ones, whatever the axle type.
            LeftOuterTireShortSummary = FormatNoValue(TireData.TireLeftOuter.Width) + '/' + FormatNoValue(TireData.TireLeftOuter.AspectRatio) + ' ' + ((RadialConstructionTypes)TireData.TireLeftOuter.RadialConstructionType).ToString() + ' ' + FormatNoValue(TireData.TireLeftOuter.Size);
            LeftInnerTireShortSummary = FormatNoValue(TireData.TireLeftInner.Width) + '/' + FormatNoValue(TireData.TireLeftInner.AspectRatio) + ' ' + ((RadialConstructionTypes)TireData.TireLeftInner.RadialConstructionType).ToString() + ' ' + FormatNoValue(TireData.TireLeftInner.Size);
            RightOuterTireShortSummary = FormatNoValue(TireData.TireRightOuter.Width) + '/' + FormatNoValue(TireData.TireRightOuter.AspectRatio) + ' ' + ((RadialConstructionTypes)TireData.TireRightOuter.RadialConstructionType).ToString() + ' ' + FormatNoValue(TireData.TireRightOuter.Size);
            RightInnerTireShortSummary = FormatNoValue(TireData.TireRightInner.Width) + '/' + FormatNoValue(TireData.TireRightInner.AspectRatio) + ' ' + ((RadialConstructionTypes)TireData.TireRightInner.RadialConstructionType).ToString() + ' ' + FormatNoValue(TireData.TireRightInner.Size);

            // One LegalTreadDepth object supplies the limits to all eight view models below.
            LegalTreadDepth roadLegalDepths = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.RoadLegalMinimumTireTreadDepth;

            TireLeftOuterModel = new TireStapleViewModel(TireData.TireLeftOuter, roadLegalDepths);
            TireLeftInnerModel = new TireStapleViewModel(TireData.TireLeftInner, roadLegalDepths);
            TireRightInnerModel = new TireStapleViewModel(TireData.TireRightInner, roadLegalDepths);
            TireRightOuterModel = new TireStapleViewModel(TireData.TireRightOuter, roadLegalDepths);

            TirePatternLeftOuterModel = new TirePatternViewModel(TireData.TireLeftOuter, roadLegalDepths);
            TirePatternLeftInnerModel = new TirePatternViewModel(TireData.TireLeftInner, roadLegalDepths);
            TirePatternRightOuterModel = new TirePatternViewModel(TireData.TireRightOuter, roadLegalDepths);
            TirePatternRightInnerModel = new TirePatternViewModel(TireData.TireRightInner, roadLegalDepths);
        }

        /// <summary>
        /// Hidden rather than Collapsed, so the inner-tire area still takes up layout space on
        /// single axles.
        /// </summary>
        private Visibility CheckAxleTypeDoubleMounted(int axleType)
        {
            if (axleType == (int)AxleTypes.Dual || axleType == (int)AxleTypes.Tridem)
                return Visibility.Visible;
            else
                return Visibility.Hidden;
        }

        /// <summary>
        /// -100000 marks a missing value and becomes "---". Any other value uses double.ToString(),
        /// which follows the current culture, so 22.5 may print as "22,5".
        /// </summary>
        private string FormatNoValue(double tireValue)
        {
            string tireData = string.Empty;
            if (tireValue == -100000d)
                tireData = "---";
            else
                tireData = tireValue.ToString();
            return tireData;
        }
    }
}

#pragma warning restore CS1591
