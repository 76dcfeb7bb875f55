/*
 * Forwards WPF data-binding trace errors to a handler supplied by the caller. The constructor
 * registers the instance on the data-binding trace source and raises that source to error level.
 * Each WriteLine message containing "binding" in any letter case is then passed on.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace CALVENIA.HomeBase.Utils
{
    public class BindingErrorListener : TraceListener
    {
        private readonly Action<string> _errorHandler;
        public BindingErrorListener(Action<string> errorHandler)
        {
            _errorHandler = errorHandler;
            var source = PresentationTraceSources.DataBindingSource;
            source.Listeners.Add(this);
            source.Switch.Level = SourceLevels.Error;
        }
        public override void WriteLine(string message)
        {
            if(message == null)
            {
                return;
            }
            if (message.ToLower().Contains("binding"))
            {
                _errorHandler?.Invoke(message);
            }
        }

        /// <summary>
        /// Text sent through Write is discarded, so only whole lines arriving at WriteLine can
        /// reach the handler.
        /// </summary>
        public override void Write(string message)
        {
        }
    }
}
