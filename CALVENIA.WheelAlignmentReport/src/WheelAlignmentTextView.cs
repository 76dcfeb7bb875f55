using CALVENIA.CommonReport;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Class: WheelAlignmentView <br></br>
    /// Comment: This will be the view of the text view of the 
    /// Wheel Alignment Report. This will display the Wheel Alignment
    /// Readings along with Values of the Primary and Angle Data. 
    /// This will NOT display Graphics or Lines along the angle
    /// data of the Wheel Alignment Report. <br></br>
    /// </summary>
    internal class WheelAlignmentTextView : IPluginView
    {
        #region Private Fields
        /// <summary>
        /// Section: VariableDeclarationSection <br></br>
        /// The Wheel Alignment Report Model View that will be used
        /// to provided the text reportes. 
        /// </summary>
        private WheelAlignmentReportModel[] _viewControl;
        #endregion

        #region IPluginView Implementation & Variable Declarations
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
        /// Constructor: WheelAlignmentTextView <br></br>
        /// Comment: This constructor will initialize the variables
        /// that are defined for the WheelAlimentView class itself. <br></br>
        /// Exceptions: <br></br>
        /// </summary>
        public WheelAlignmentTextView()
        {
            // Test the Global Common Models
            _viewControl = new WheelAlignmentReportModel[]
            {
                new WheelAlignmentReportModel(
                    ReportTypes.TextOnly
                    )
            };
        }

        /// <summary>
        /// Field : Caption : string <br></br>
        /// Comment: This describes some dynamic information
        /// about the view itself. This is used for detailing some
        /// basic information about this plugin view. <br></br>
        /// </summary>
        public string Caption => Global.Translation.ReportTextTitle;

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
            // The getter hands back the array of report models, not a UI control, so callers must
            // treat the object as WheelAlignmentReportModel[]. Before StartView it holds the
            // single placeholder model built by the constructor, which has no header or footer.
            get
            {
                // A new array is assigned on every UpdateView, so a caller holding an earlier
                // reference keeps the older models rather than seeing the refresh.
                return _viewControl;
            }
            // Assignments are ignored on purpose here; the host cannot replace the models, and
            // only UpdateView changes what this property returns.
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
            // Starting simply rebuilds the models, so calling StartView twice is harmless and
            // leaves the same shape as a single call.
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
            // The header and footer are created fresh from the service manager on each update, so
            // the text page picks up whatever the services hold at that moment. The false flag
            // here matches the separate view, while the combined view passes true.
            var model = new CommonHeaderModel(Global.ServiceManager,
                typeof(CommonHeaderContainer), false);
            // The footer is built alongside the header and both are handed to the one model below;
            // the text layout therefore yields exactly one page entry.
            var footerModel = new CommonFooterModel(Global.ServiceManager,
                typeof(CommonFooterContainer));

            // Then present the data
            _viewControl = new WheelAlignmentReportModel[]
            {
                new WheelAlignmentReportModel(
                    model, footerModel, ReportTypes.TextOnly, false, true)
            };
        }
        #endregion
    }
}
