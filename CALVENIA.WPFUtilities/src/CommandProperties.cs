/*
 * Declares a handler delegate taking a sender and a CustomEventArg.
 */
namespace CALVENIA.WPFUtilities
{
    using System.Windows;

    public delegate void CustomEventArgEvent(object sender, CustomEventArg e);
}
