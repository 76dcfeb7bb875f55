/*
 * Dispatches named events: "ready" goes to OnCreateJsReady with null event args, and any other
 * name goes to OnJsEventReceived carrying the name and the data's string form.
 */
namespace CALVENIA.WPFUtilities.HtmlContainer
{
    using System;

    public class ScriptedMethodsBoundObject
    {
        public EventHandler OnCreateJsReady;

        public EventHandler<CALVENIA.WPFUtilities.HtmlContainer.StringEventArgs> OnJsEventReceived;

        public void RaiseEvent(string eventName, object eventData = null)
        {
            // Case-sensitive match, so "Ready" takes the general path.
            if (eventName == "ready")
            {
                // do internal handling
                OnCreateJsReady?.Invoke(this, null);
                return;
            }

            var args = new StringEventArgs
            {
                EventName = eventName
            };

            // Null data leaves Data null rather than empty.
            if (eventData != null)
                args.Data = eventData.ToString();

            OnJsEventReceived?.Invoke(this, args);
        }
    }

    public class StringEventArgs : EventArgs
    {
        public string EventName;

        public string Data;
    }
}
