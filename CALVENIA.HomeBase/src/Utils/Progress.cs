/*
 * Relays progress reports to subscribers. Update packs the message, position and total into
 * ProgressUpdateEventArgs and raises ProgressEvent, and Complete raises CompleteEvent with empty
 * args. Both pass the caller's sender through and do nothing when nobody is subscribed.
 */
using System;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Utils
{
    public class Progress : CALVENIA.HomeBase.Interfaces.IProgress
    {
        public Progress()
        {
        }

        public delegate void ProgressUpdateHandler(object sender, ProgressUpdateEventArgs e);

        public event ProgressUpdateHandler ProgressEvent;

        public delegate void ProgressCompleteHandler(object sender, EventArgs e);

        public event ProgressCompleteHandler CompleteEvent;

        /// <summary>
        /// No check is made that position lies within total or that total is positive.
        /// </summary>
        public void Update(object sender, string message, int position, int total)
        {
            ProgressUpdateEventArgs updateEventArgs = new ProgressUpdateEventArgs(message, position, total);
            if (this.ProgressEvent != null)
            {
                this.ProgressEvent(sender, updateEventArgs);
            }
        }

        public void Complete(object sender)
        {
            if (this.CompleteEvent != null)
            {
				this.CompleteEvent(sender, EventArgs.Empty);
            }            
        }
    }
}
