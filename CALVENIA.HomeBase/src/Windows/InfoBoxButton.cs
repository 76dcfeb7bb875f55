namespace CALVENIA.HomeBase.Windows
{
    /// <summary>
    /// Specify which set of buttons should be used on the message box.
    /// </summary>
    /// <remarks>
    /// After any choice is selected, the window will close.
    /// <para>These will register
    /// a DialogResult to true or false. The <see cref="Cancel"/> will 
    /// register a DialogResult to <see langword="false"/> and return to 
    /// previous state.
    /// </para>
    /// </remarks>
    public enum InfoBoxButton
    {
        /// <summary>
        /// Use a single button, titled OK. If cancel (X) is pressed,
        /// DialogResult will be un-defined, e.g. false.
        /// </summary>
        OK,
        /// <summary>
        /// Use the buttons: OK and Cancel.
        /// </summary>
        OKCancel,
        /// <summary>
        /// Use the buttons: Next and Cancel.
        /// </summary>
        NextCancel,
        /// <summary>
        /// Use the buttons: Yes, No and Cancel.
        /// </summary>
        YesNoCancel,
        /// <summary>
        /// Use the buttons: Yes and No.
        /// </summary>
        YesNo,
        /// <summary>
        /// Use the only Cancel button.
        /// </summary>
        Cancel,
        /// <summary>
        /// Do not use any buttons, e.g. as a message. If cancel (X) has been used
        /// without explicitly calling close, then DialogResult will be false of the 
        /// behaviour is undefined.
        /// </summary>
        None
    }
}
