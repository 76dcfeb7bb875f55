/*
 * Event data holding one response message given to the constructor.
 */
using System;

namespace TreadReader.Events
{
    public class ResponseReceivedEventArgs : EventArgs
    {
        public string Message = string.Empty;

        public ResponseReceivedEventArgs(string message)
        {
            Message = message;
        }
    }
}
