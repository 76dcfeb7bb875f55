using System;

namespace TreadReader.Exceptions
{
    /// <summary>
    /// Raised when a framed message does not follow its protocol (bad or missing header).
    /// </summary>
    public class ProtocolException : Exception
    {
        public ProtocolException(string message) : base(message) { }
    }
}
