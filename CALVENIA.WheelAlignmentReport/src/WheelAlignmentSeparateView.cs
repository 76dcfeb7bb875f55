using CALVENIA.CommonReport;
using CALVENIA.Homebase.Reports.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using CALVENIA.Plugins.Enums;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Class: WheelAlignmentSeparateView <br></br>
    /// Comment: This will be the view of the separate view of the 
    /// Wheel Alignment Report. This will display the Wheel Alignment
    /// Readings along with Values of the Primary and Angle Data
    /// as separate report pages. <br></br>
    /// </summary>
    internal class WheelAlignmentSeparateView : IPluginView
    {
        #region Private Fields
        /// <summary>
        /// Section: VariableDeclarationSection <br></br>
        /// The Wheel Alignment Report Model View that will be used
        /// to provided the text based and the graphic reports. 
        /// </summary>
        private WheelAlignmentReportModel[] _viewControl;
        #endregion

        #region IPluginView Implementation
        /// <summary>
        /// Field: SystemType : string <br></br>
        /// Comment: This is the Verison level of the Plugin view
        /// For this system, this has been defaulted to nothing. 
        /// </summary>
        public string SystemType { get; } = "";

        /// <summary>
        /// Field: Functionality : Functionalities <br></br>
        /// Comment: This provides the ability for the
        /// Advanced Reports to Print the Entire Multi-
        /// page report for the Wheel Alignment Reader. <br></br>
        /// </summary>
        public PluginFunctionality Functionality { get; } =
            PluginFunctionality.Barcode |
            PluginFunctionality.Print |
            PluginFunctionality.PrintReferral;
        /// <summary>
        /// Constructor: WheelAlignmentSeparateView <br></br>
        /// Comment: This constructor will initialize the variables
        /// that are defined for the WheelAlimentView class itself. <br></br>
        /// Exceptions: <br></br>
        /// </summary>
        public WheelAlignmentSeparateView()
        {
            // Test the Global Common Models
            _viewControl = new WheelAlignmentReportModel[]
            {
                new WheelAlignmentReportModel(
                    ReportTypes.SeparateReport
                    )
            };
        }

        /// <summary>
        /// Field : Caption : string <br></br>
        /// Comment: This describes some dynamic information
        /// about the view itself. This is used for detailing some
        /// basic information about this plugin view. <br></br>
        /// </summary>
        public string Caption => Global.Translation.ReportSeperateTitle;

        /// <summary>
        /// Field: Image : Bitmap <br></br>
        /// Comment: displays the image used for the 
        /// display of the view. <br></br>
        /// </summary>
        public Bitmap Image => null;

        /// <summary>
        /// Field: Image64 : Bitmap <br></br>
        /// Comment: displays the image used for the 
        /// display of the view. <br></br>
        /// </summary>
        public Bitmap Image64 => null;

        /// <summary>
        /// Field: ViewControl : object (UserControl) <br></br>
        /// Comment: For the viewing of a customer control required
        /// to work through this program. This will help the report
        /// to present an aesthetically pleasant appearance to the
        /// final report which will present the data to the 
        /// users; clients and any other parties that need to view
        /// or otherwise print of this specific report. <br></br>
        /// </summary>
        public object ViewControl
        {
            // The getter returns the model array, not a control; after UpdateView it always holds
            // two entries that share one header and one footer.
            get
            {
                // Each UpdateView swaps in a new array, so any reference taken before a refresh
                // still points at the earlier pair of models.
                return _viewControl;
            }
            // Setting this property does nothing; the contents change only through UpdateView.
            set { }
        }

        /// <summary>
        /// Field: IsStarted : bool <br></br>
        /// Comment: This used to determine if the plugin has been
        /// requested to start or terminate. <br></br>
        /// </summary>
        public bool IsStarted => throw new NotImplementedException();

        /// <summary>
        /// Method: GetCalibrations <br></br>
        /// Comment: This will get the calibrations from this 
        /// plugin view. This doesn't work for most of the views
        /// that are being provided by CALVENIA. <br></br>
        /// </summary>
        /// <param name="ids">A malleable string of ids should the rule be changed dynamically</param>
        /// <returns>List of calibration models</returns>
        public List<CalibrationModel> GetCalibrations(params string[] ids)
        {
            // Build a list of calibration models
            List<CalibrationModel> list = new List<CalibrationModel>();

            // Return the list to the caller
            return list;
        }

        /// <summary>
        /// Method: StartView <br></br>
        /// Comment: Simply forwards the appropriate call to<br></br>
        /// the update view method. <br></br>
        /// </summary>
        public void StartView()
        {
            // Starting rebuilds the models through UpdateView, so repeated starts replace the pair
            // rather than add to it.
            UpdateView();
        }

        /// <summary>
        /// Method: StopView <br></br>
        /// Comment: on completion of the stopping of the view<br></br>
        /// block any further calls or modifications to the<br></br>
        /// plugin view or any associated resources with the<br></br>
        /// address launcher. PluginView. <br></br>
        /// </summary>
        public void StopView()
        {
            // Do Nothing
            // Don't Care to unload any resources here
            // This report does not use any persistent resources
        }

        /// <summary>
        /// Method: UpdateView <br></br>
        /// Comment: This will update the view of the control.<br></br>
        /// This is the real meat of the processing of this class. <br></br>
        /// </summary>
        public void UpdateView()
        {
            // The header is created with false, matching the text view and unlike the combined
            // view, which passes true; both pages below reuse this same header instance.
            var model = new CommonHeaderModel(Global.ServiceManager,
                typeof(CommonHeaderContainer), false);
            // One footer instance serves both pages, so anything it carries is shared between the
            // false and true entries that follow.
            var footerModel = new CommonFooterModel(Global.ServiceManager,
                typeof(CommonFooterContainer));

            // Then present the data
            _viewControl = new WheelAlignmentReportModel[]
            {
                new WheelAlignmentReportModel(
                    model, footerModel, ReportTypes.SeparateReport, false, true),
                new WheelAlignmentReportModel(
                    model, footerModel, ReportTypes.SeparateReport, true, true)
            };
        }
        #endregion
    }
}
