/*
 * Stops an action when required hardware is not connected, showing one modal warning that lists
 * each missing connection. Nothing is checked when the first communication head is a simulator.
 * Returns false after the warning, otherwise true.
 */
using CALVENIA.itrack2.Persistance;
using CALVENIA.WPFUtilities;
using System;

namespace CALVENIA.itrack2
{
    class MenuUtils
    {
        public static bool CheckConnection(object context, bool CheckCenterlineTool = false)
        {
            if (!Global.CommunicationHead[0].Simulator)
            {
                // The context must be a Visual, or this cast throws; its Dispatcher shows the
                // dialog.
                System.Windows.Media.Visual w = (System.Windows.Media.Visual)context;
                HomeBase.cs.OrderDetail od = DbHandler.Instance.CurrentOrderDetail;
                string warningMessage = "";

                // Check communication (if not simulator)
                if (!Global.CommunicationHead[0].IsOpen || !Global.CommunicationHead[1].IsOpen)
                    warningMessage += Global.LanguageService.Translate.String_BothMeasHeadsNotConnected + Environment.NewLine;

                // Check offset tool
                if (od.UseCentreLineTool)
                {
                    // The laser is checked only when the caller opts in and the order uses the
                    // centre-line tool.
                    if (CheckCenterlineTool)
                    {
                        if (!Global.Laser.IsOpen)
                            warningMessage += Global.LanguageService.Translate.String_OffsetToolNotConnected + Environment.NewLine;
                    }
                }


                if (warningMessage != "")
                {
                    // Show warning
                    MessageBox msg = new MessageBox(Global.LanguageService.Translate.String_WarningCheckConnection, warningMessage, "", Global.LanguageService.Translate.Button_Abort);
                    // Invoke runs the dialog on the visual's UI thread and waits until it closes.
                    w.Dispatcher.Invoke(() => msg.ShowModalDialog(msg.GetHandle(w)));
                    return false;
                }
            }

            return true;
        }
    }
}
