/*
 * Holds the messages a request sends and the replies gathered for them; each subclass picks its
 * messages in its constructor and reads results back through GetMeasurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [Serializable]
    public class RequestModelBase
    {
        internal IEcMessage[] Ec_messages;

        public bool TargetValidation { get; set; } = true;

        public EcSide WantedSide { get; set; }
        public EcSide ReceivedSide { get; set; }

        internal List<IEcMessage> ReceivedMessages { get; set; } = new List<IEcMessage>();

        /// <summary>
        /// True when any queued message is sent without awaiting a reply; MessagesToSend must run
        /// first, since Any on a null Ec_messages throws.
        /// </summary>
        internal bool NoReply => this.Ec_messages.Any(x => x.NoReply);

        public RequestModelBase(EcSide wantedSide)
        {
            this.WantedSide = wantedSide;
        }

        /// <summary>
        /// Takes the last reply whose exact runtime type is T, so a later duplicate overrides an
        /// earlier one; Unknown matches any side, and no match yields null.
        /// </summary>
        internal T GetMeasurement<T>(EcSide side = EcSide.Unknown)
        {
            if (side == EcSide.Unknown)
            {
                return (T)this.ReceivedMessages.LastOrDefault(x => x.GetType() == typeof(T));
            }
            return (T)this.ReceivedMessages.LastOrDefault(x => x.GetType() == typeof(T) && x.ReceivedSide == side);
        }

        internal void MessagesToSend(params Type[] messages)
        {
            // Each type needs a public parameterless constructor or Activator throws; messages
            // that need constructor arguments go through the other overload.
            this.Ec_messages = messages.Select(x => (IEcMessage)Activator.CreateInstance(x)).ToArray();
        }

        internal void MessagesToSend(params IEcMessage[] messages)
        {
            this.Ec_messages = messages;
        }
    }
}
