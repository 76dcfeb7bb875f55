namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// One validation message of a view model property, with its severity.
    /// </summary>
    public class CustomErrorType
    {
        public CustomErrorType(string errorMessage, Severity severity)
        {
            ErrorMessage = errorMessage;
            Severity = severity;
        }

        public string ErrorMessage { get; }

        public Severity Severity { get; }
    }
}
