using System;
using System.Windows;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Event class that is used when certain textboxes are changed. This class is 
    /// used when sending data to other classes e.g FramePoint class when the distance or
    /// frame value is entered in the textbox.
    /// </summary>
    public class TextChangingEvent : EventArgs
    {
        /// <summary>
        /// Leaves NewValue null, so handlers must allow for a missing value.
        /// </summary>
        public TextChangingEvent()
        { }

        /// <summary>
        /// Carries the raw text from the box, and it is not parsed. For example, "12,5" arrives
        /// exactly as typed.
        /// </summary>
        public TextChangingEvent(string newValue)
        {
            this.newValue = newValue;
        }

        private string newValue;

        public string NewValue
        {
            get { return this.newValue; }
        }
    }
}
