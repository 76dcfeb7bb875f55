/*
 * Builds the text for the details report from the order currently selected in the command
 * service's order subject, using services fetched from ServiceManager. The constructor reads the
 * order's comments into Comments and passes the order's details to MethodTranslation, which fills
 * Method. That method writes one line per enabled measuring option and one for the reference type,
 * with labels looked up in the Translation table.
 */
using System;
using System.Text;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Reports.DetailsReport
{
    class DetailsReportContentModel : CALVENIA.Homebase.Reports.Models.ContentModel
    {
        /// <summary>
        /// These collects the translation table so it can be used in the binding.
        /// </summary>
        public dynamic Translation { get; set; }
        /// <summary>
        /// Creates a new instance of the details report content model
        /// </summary>
        public DetailsReportContentModel() : base(typeof(DetailsReportContent))
        {
            var config = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>().HomeBaseConfiguration;

            var subject = ServiceManager.Services.Service<ICommandService>().OrderSubject;

            // Must be assigned before MethodTranslation is called below, since that method reads
            // every label from Translation.
            Translation = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate;

            // The current order is found by id, and its details are then found by that order's
            // OrderId.
            var Order = subject.Orders.Find(subject.CurrentOrderId);
            var OrderDetails = subject.OrderDetails.FindByOrder(Order.OrderId);

            Comments = Order.Comments;

            Method = MethodTranslation(OrderDetails);
        }
        /// <summary>
        /// Returns newline-separated text. The first line is the plugin title, then one translated
        /// label for each flag that is set, then an optional reference line.
        /// </summary>
        string MethodTranslation(CALVENIA.HomeBase.cs.OrderDetail[] orderDetails)
        {
            // A null or empty detail array gives an empty Method.
            if (orderDetails == null || orderDetails.Length == 0) return "";
            // Only the first detail is described; any later entries are ignored.
            var OrderDetail = orderDetails[0];

            StringBuilder methodStr = new StringBuilder();
            methodStr.AppendLine(OrderDetail.PluginTitle);
            if (OrderDetail.UseFixedScales)
            {
                methodStr.AppendLine(Translation.Label_FixedOrMobileScales);
            }
            if (OrderDetail.UseCentreLineTool)
            {
                methodStr.AppendLine(Translation.Label_MeasureOffset);
            }
            if (OrderDetail.UseScalesOnVehicle)
            {
                methodStr.AppendLine(Translation.Checkbox_ScalesAreMountedOnVehicle);
            }
            if (OrderDetail.UseTrailerBar)
            {
                methodStr.AppendLine(Translation.Label_UseTrailerBar);
            }
            if (OrderDetail.UseTowbarToolFullTrailer)
            {
                methodStr.AppendLine(Translation.Label_UseTowbarTool);
            }
            // Both towbar flags use the same label, so when both are set it appears twice.
            if (OrderDetail.UseTowbarToolSemiTrailer)
            {
                methodStr.AppendLine(Translation.Label_UseTowbarTool);
            }
            if (OrderDetail.ScalesIsReverse)
            {
                methodStr.AppendLine(Translation.Checkbox_ScalesAreReversed);
            }

            // Reference types 0, 1 and 2 add a line such as "Reference: Geometric" for type 2. Any
            // other value adds nothing.
            switch ((int)OrderDetail.ReferenceType)
            {
                case 0:
                    methodStr.AppendLine(Translation.CA_Setup_Tab_Control_Tab_Reference + ": "
                        + Translation.CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_0);
                    break;
                case 1:
                    methodStr.AppendLine(Translation.CA_Setup_Tab_Control_Tab_Reference + ": "
                        + Translation.CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_1);
                    break;
                case 2:
                    methodStr.AppendLine(Translation.CA_Setup_Tab_Control_Tab_Reference + ": "
                        + Translation.Label_Geometric);
                    break;
                default:
                    //Nothing
                    break;
            }

            // Strips all trailing CR/LF characters left by AppendLine, so "Title\r\n" becomes
            // "Title".
            return methodStr.ToString().TrimEnd(Environment.NewLine.ToCharArray());
        }

        public string Comments { get; set; }
        public string Method { get; set; }
    }
}
