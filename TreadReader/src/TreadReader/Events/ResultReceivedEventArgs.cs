/*
 * Event data holding one result string given to the constructor.
 */
using System;

namespace TreadReader.Events
{
    public class ResultReceivedEventArgs : EventArgs
    {
        public string Result = string.Empty;

        public ResultReceivedEventArgs(string result)
        {
            Result = result;
        }
    }
}
