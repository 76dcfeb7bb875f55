/*
 * Contract for a disposable device bound to a side that sends IEcMessage batches and raises
 * OnMessage with IEcMessage arguments.
 */
using System;

namespace CALVENIA.itrack2.MeasureControl
{
    public interface IEventDevice : IDisposable
    {
        event EventHandler<IEcMessage> OnMessage;

        bool AllDone { get; }
        void Send(params IEcMessage[] messages);

        void Clear();

        void Reset();

        EcSide Side { get; set; }
    }
}
