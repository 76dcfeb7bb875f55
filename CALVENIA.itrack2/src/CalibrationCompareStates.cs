/*
 * Triggers and states for the comparison machine: a setup round and a measure round per unit,
 * ending in MeasurementDone, with Idle permitted from every state.
 */
using CALVENIA.itrack2.MeasureControl.RequestModels;
using Stateless;

namespace CALVENIA.itrack2
{
    public partial class CalibrationCompare
    {
        private enum Trigger
        {
            Idle,
            Init,
            ToeMeasurementDone,
            Message,
            ButtonMessage,
            OkButtonPressed,
        }

        private enum States
        {
            Idle,
            SetupUnit1,
            MeasureToeUnit1,
            SetupUnit2,
            MeasureToeUnit2,
            MeasurementDone,
        }
    }
}
