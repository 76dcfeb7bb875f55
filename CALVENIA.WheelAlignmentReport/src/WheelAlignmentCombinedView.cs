using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CALVENIA.CommonReport;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Class: WheelAlignmentCombinedView <br></br>
    /// Comment: This will be the view of the combined view of the 
    /// Wheel Alignment Report. This will display the Wheel Alignment
    /// Readings along with Values of the Primary and Angle Data
    /// together with the graphics of the Wheel Alignment Report. <br></br>
    /// </summary>
    internal class WheelAlignmentCombinedView : IPluginView
    {
        #region Private Fields
        /// <summary>
        /// Section: VariableDeclarationSection <br></br>
        /// Comment: This will be the report model that is used
        /// in order to generate all of the objects that are to be
        /// printed. <br></br>
        /// </summary>
        private WheelAlignmentReportModel[] _viewControl;
        #endregion
        #region IPluginView Implementation
        /// <summary>
        /// Field: SystemType : string <br></br>
        /// Comment: This is the Verison level of the Plugin view. <br></br>
        /// For this system, this has been defaulted to nothing. <br></br>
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
        /// Constructor: WheelAlignmentCombinedView <br></br>
        /// Comment: This constructor will initialize the variables
        /// that are defined for the WheelAlimentView class itself. <br></br>
        /// Exceptions: <br></br>
        /// </summary>
        public WheelAlignmentCombinedView()
        {
            // Test the Global Common Models
            _viewControl = new WheelAlignmentReportModel[]
            {
                new WheelAlignmentReportModel(
                    ReportTypes.GraphicsOnly
                    )
            };
        }

        /// <summary>
        /// Field : Caption : string <br></br>
        /// Comment: This describes some dynamic information
        /// about the view itself. This is used for detailing some
        /// basic information about this plugin view. <br></br>
        /// </summary>
        public string Caption => Global.Translation.ReportGraphicTitle;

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
            // The getter returns the model array, not a control. Before StartView it is the single
            // GraphicsOnly placeholder; afterwards it is the two-entry array built in UpdateView.
            get
            {
                // A refresh assigns a new array instead of changing this one, so earlier
                // references stay on the previous models.
                return _viewControl;
            }
            // Assignments are ignored; only UpdateView replaces the models.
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
        /// plugin view. <br></br>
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
            // Starting delegates to UpdateView, so this view is ready only after StartView or
            // UpdateView has run at least once.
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
            // Get the Common Header Model
            var model = new CommonHeaderModel(Global.ServiceManager,
                typeof(CommonHeaderContainer), true);

            // Get the Footer Model
            var footerModel = new CommonFooterModel(Global.ServiceManager,
                typeof(CommonFooterContainer));

            // Then present the data
            _viewControl = new WheelAlignmentReportModel[]
            {
                new WheelAlignmentReportModel(
                    model, footerModel, ReportTypes.GraphicsOnly, false, true),
                new WheelAlignmentReportModel(
                    model, footerModel, ReportTypes.GraphicsOnly, true, true)
            };
        }
        #endregion
    }
}
