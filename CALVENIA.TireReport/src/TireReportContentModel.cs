/*
 * Builds the display data for one axle of the report. The constructor finds the axle's left and
 * right wheels and their tires, places up to four tires into the outer and inner slots of a
 * TireData, and formats a short size summary for each slot. It then builds staple and pattern view
 * models for every slot, all judged against the configured road-legal minimum tread depth.
 * CheckAxleTypeDoubleMounted decides whether inner-tire content is shown, and FormatNoValue turns
 * the sentinel value into "---".
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Reports.TireReport;
using CALVENIA.HomeBase.Reports.TireReport.UserControls;
using CALVENIA.TireReport.UserControls;
using CALVENIA.WpfUtilities.TireManagement;
using System.Windows;

namespace CALVENIA.TireReport
{
    class TireReportContentModel : ContentModel
    {
        /// <summary>
        /// This is copied from Global.Translation at construction, so Global.Initialize must
        /// already have run.
        /// </summary>
        public object Translation { get; set; }

        public AxleTypes AxleType { get; private set; }

        public int AxleId { get; set; }

        public TireData TireData { get; set; }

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

        public HomeBase.Interfaces.ICommand SelectedCommand { get; internal set; }

        public bool Driven { get; set; }

        public TireReportContentModel(Axle axle)
            : base(typeof(TireReportContent))
        {
            Translation = Global.Translation;

            var orderSubject = Global.OrderSubject;

            // The side flag is false for the wheel stored as left and true for the wheel stored as
            // right.
            var wheelLeft = orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
            var wheelRight = orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);

            var tiresLeft = orderSubject.Tires.FindTires(wheelLeft.WheelId);
            var tiresRight = orderSubject.Tires.FindTires(wheelRight.WheelId);

            AxleType = (AxleTypes)axle.AxleType;
            AxleId = axle.AxleId;
            IsDoubleMountedAxle = CheckAxleTypeDoubleMounted(axle.AxleType);
            AxleNumber = axle.AxleNumber;
            Driven = axle.Driven;
            

            // Left tires map by index, with 0 as outer and 1 as inner. Two right tires map 0 to
            // inner and 1 to outer, and a lone right tire becomes outer. For example, left [A,B]
            // and right [C,D] give LeftOuter=A, LeftInner=B, RightInner=C and RightOuter=D.
            TireData = new TireData();
            if (tiresLeft.Length >= 1)
                TireData.TireLeftOuter = tiresLeft[0];

            if (tiresRight.Length > 1)
            {
                TireData.TireRightOuter = tiresRight[1];
                TireData.TireRightInner = tiresRight[0];
            }
            else if (tiresRight.Length == 1)
                TireData.TireRightOuter = tiresRight[0];

            if (tiresLeft.Length > 1)
                TireData.TireLeftInner = tiresLeft[1];

            // The four summaries read every slot, including slots left unassigned above, so each
            // slot must already hold a tire object from the TireData constructor. Each summary has
            // the form width/aspect, then construction, then size. For example, 315, 80 and 22.5
            // give "315/80 <RadialConstructionTypes name> 22.5", and any field equal to -100000
            // shows "---".
            LeftOuterTireShortSummary = FormatNoValue(TireData.TireLeftOuter.Width) + "/"
                                      + FormatNoValue(TireData.TireLeftOuter.AspectRatio) + " "
                                      + ((RadialConstructionTypes)TireData.TireLeftOuter.RadialConstructionType).ToString() + " "
                                      + FormatNoValue(TireData.TireLeftOuter.Size);

            LeftInnerTireShortSummary = FormatNoValue(TireData.TireLeftInner.Width) + "/"
                                      + FormatNoValue(TireData.TireLeftInner.AspectRatio) + " "
                                      + ((RadialConstructionTypes)TireData.TireLeftInner.RadialConstructionType).ToString() + " "
                                      + FormatNoValue(TireData.TireLeftInner.Size);

            RightOuterTireShortSummary = FormatNoValue(TireData.TireRightOuter.Width) + "/"
                                      + FormatNoValue(TireData.TireRightOuter.AspectRatio) + " "
                                      + ((RadialConstructionTypes)TireData.TireRightOuter.RadialConstructionType).ToString() + " "
                                      + FormatNoValue(TireData.TireRightOuter.Size);

            RightInnerTireShortSummary = FormatNoValue(TireData.TireRightInner.Width) + "/"
                                      + FormatNoValue(TireData.TireRightInner.AspectRatio) + " "
                                      + ((RadialConstructionTypes)TireData.TireRightInner.RadialConstructionType).ToString() + " "
                                      + FormatNoValue(TireData.TireRightInner.Size);

            // One legal minimum is shared by all eight view models, so every slot is judged
            // against the same threshold.
            var legal = Global.HomeBaseConfiguration.RoadLegalMinimumTireTreadDepth;
            TireLeftOuterModel = new TireStapleViewModel(TireData.TireLeftOuter, legal);
            TireLeftInnerModel = new TireStapleViewModel(TireData.TireLeftInner, legal);
            TireRightInnerModel = new TireStapleViewModel(TireData.TireRightInner, legal);
            TireRightOuterModel = new TireStapleViewModel(TireData.TireRightOuter, legal);

            TirePatternLeftOuterModel = new TirePatternViewModel(TireData.TireLeftOuter, legal);
            TirePatternLeftInnerModel = new TirePatternViewModel(TireData.TireLeftInner, legal);
            TirePatternRightOuterModel = new TirePatternViewModel(TireData.TireRightOuter, legal);
            TirePatternRightInnerModel = new TirePatternViewModel(TireData.TireRightInner, legal);
        }

        /// <summary>
        /// Dual and Tridem axles return Visible and every other type returns Hidden. In WPF, Hidden
        /// still reserves layout space, so the inner-tire area keeps its size when nothing is shown
        /// in it.
        /// </summary>
        private Visibility CheckAxleTypeDoubleMounted(int axleType)
        {
            if (axleType == (int)AxleTypes.Dual || axleType == (int)AxleTypes.Tridem)
                return Visibility.Visible;
            return Visibility.Hidden;
        }

        private string FormatNoValue(double tireValue)
        {
            string formatedValue = string.Empty;
            // This is an exact equality test against the sentinel. For example, -100000 gives
            // "---", while 12.5 gives "12.5" through ToString, whose decimal separator follows the
            // current culture.
            if (tireValue == -100000d)
            {
                formatedValue = "---";
            }
            else
            {
                formatedValue = tireValue.ToString();
            }

            return formatedValue;
        }
    }
}
