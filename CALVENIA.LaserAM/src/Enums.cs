using System;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;

namespace CALVENIA.LaserAM
{
    class Enums
    {
        public Enums()
        {

        }
    }

    /// <summary>
    /// The steps of the twin-steer measuring without play, in the order Next walks them.
    /// </summary>
    enum LaserStep
    {
        StepZero,
        StepSelectCurrentValue,
        StepResult
    }

    /// <summary>
    /// A small holder for an event; OnButtonClicked raises buttonClicked only when there are
    /// subscribers.
    /// </summary>
    public class EventBinder
    {
        public event EventHandler buttonClicked;

        public void OnButtonClicked()
        {
            if (buttonClicked != null)
            {
                buttonClicked(this, new EventArgs());
            }
        }
    }
}
