/*
 * Pairs a request model with the side it targets and decides, as replies arrive, when every queued
 * message type has been answered. Push and Clone both lock the model's ReceivedMessages list, so a
 * reply cannot be added while a snapshot is taken. Clone returns a deep copy holding the replies
 * so far and empties the live list, so the next round of Push calls starts from nothing.
 */
using System;
using System.Linq;

namespace CALVENIA.itrack2.MeasureControl
{
    [Serializable]
    public class PipeRequestMessage
    {
        internal EcSide WantedSide { get; set; }
        internal bool Repeating { get; set; }  = false;

        public RequestModels.RequestModelBase Model;

        public PipeRequestMessage(EcSide wantedSide, RequestModels.RequestModelBase model)
        {
            this.Model = model;
            this.WantedSide = wantedSide;
        }

        /// <summary>
        /// Round-trips the object through BinaryFormatter, so every object reachable from obj, the
        /// model and each queued and received message included, must be marked Serializable or
        /// Serialize throws.
        /// </summary>
        static T CreateDeepCopy<T>(T obj)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, obj);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return (T)formatter.Deserialize(ms);
            }
        }

        public PipeRequestMessage Clone()
        {
            PipeRequestMessage clone;
            lock (this.Model.ReceivedMessages)
            {
                clone = CreateDeepCopy(this);
                this.Model.ReceivedMessages.Clear();
            }
            return clone;

        }

        public bool Push(IEcMessage msg)
        {
            lock (this.Model.ReceivedMessages)
            {
                this.Model.ReceivedMessages.Add(msg);
                // Tests this object's WantedSide, not the model's; a side not listed below, such
                // as DistanceLaser, skips both checks and the first push returns true.
                switch (WantedSide)
                {
                    case EcSide.Right:
                    case EcSide.Left:
                    case EcSide.Unknown:
                    case EcSide.Unit0:
                    case EcSide.Unit1:
                        {
                            // Compares types, not counts: two replies of one type satisfy one
                            // entry, and a reply of an unqueued type is stored but never required.
                            var receivedTypes = this.Model.ReceivedMessages.Select(x => x.GetType());
                            foreach (var m in this.Model.Ec_messages)
                            {
                                if (!receivedTypes.Contains(m.GetType()))
                                {
                                    return false;
                                }
                            }
                            break;
                        }
                    // Example with one queued ToeMessage: a toe reply from Left returns false
                    // because the right set is empty, and a later one from Right returns true.
                    case EcSide.Both:
                        {
                            // Unit0 counts as left and Unit1 as right; replies from any other side
                            // are stored but satisfy neither set.
                            var receivedTypesLeft = this.Model.ReceivedMessages.Where(y => y.ReceivedSide == EcSide.Left || y.ReceivedSide == EcSide.Unit0).Select(x => x.GetType());
                            var receivedTypesRight = this.Model.ReceivedMessages.Where(y => y.ReceivedSide == EcSide.Right || y.ReceivedSide == EcSide.Unit1).Select(x => x.GetType());
                            foreach (var m in this.Model.Ec_messages)
                            {
                                if (!receivedTypesLeft.Contains(m.GetType()))
                                    return false;
                                if (!receivedTypesRight.Contains(m.GetType()))
                                    return false;
                            }
                            break;
                        }
                }
                return true;
            }
        }
    }
}
