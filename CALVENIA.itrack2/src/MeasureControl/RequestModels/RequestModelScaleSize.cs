/*
 * Queues one scale-size message for the given side, choosing the small or the normal message type
 * from the Size argument; no reply values are exposed.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelScaleSize : RequestModelBase
    {
        public enum Size
        {
            Small,
            Normal
        }

        public RequestModelScaleSize(EcSide side, Size size) : base(side)
        {
            switch (size)
            {
                case Size.Small:
                    MessagesToSend(typeof(SetScaleSizeSmall));
                    break;
                case Size.Normal:
                    MessagesToSend(typeof(SetScaleSizeNormal));
                    break;
            }
        }
    }
}
