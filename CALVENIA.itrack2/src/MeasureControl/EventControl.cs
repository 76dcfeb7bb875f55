/*
 * Routes measurement requests to per-side pipes and forwards device messages to subscribers. The
 * constructor wires two head devices and a distance laser to one message handler, then builds one
 * pipe per side. Requests go into a shared queue, and the queue head is started only when the pipe
 * for its side is idle. A finished pipe raises OnRequest and pulls the next queued request. Queue
 * work and event raising run through one dispatcher thread, and scale-status messages set the
 * global scale alarm indicators.
 */
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CALVENIA.itrack2.MeasureControl
{
    public class EventControl : IDisposable
    {
        private readonly List<IEventDevice> _devices = new List<IEventDevice>();

        /// <summary>
        /// This field is not readonly because Clear replaces it with an empty queue, which drops
        /// pending requests.
        /// </summary>
        private ConcurrentQueue<PipeRequestMessage> _reqMessages = new ConcurrentQueue<PipeRequestMessage>();

        private readonly List<EventPipe> _pipes = new List<EventPipe>();

        /// <summary>
        /// Running enqueue, completion handling and ProcessNext through this one thread keeps them
        /// from interleaving.
        /// </summary>
        private readonly DispatcherThread _dispatcher = new DispatcherThread();

        public EventControl()
        {
            _dispatcher.Start("EcDispatcher");

            // The index into CommunicationHead picks the head, and the second argument gives each
            // device its own number.
            _devices.Add(new JBCEventDevice(Global.CommunicationHead[0], 0));
            _devices.Add(new JBCEventDevice(Global.CommunicationHead[1], 1));
            _devices.Add(new DistanceLaserEventDevice(Global.Laser, 2));
            _devices.ForEach(x => x.OnMessage += EventControl_OnMessage);

            Reset();

            // ProcessNext finds the target pipe by matching PipeSide to a request's WantedSide.
            _pipes.Add(new EventPipe(_devices, EcSide.Left));
            _pipes.Add(new EventPipe(_devices, EcSide.Right));
            _pipes.Add(new EventPipe(_devices, EcSide.Both));
            _pipes.Add(new EventPipe(_devices, EcSide.Unit0));
            _pipes.Add(new EventPipe(_devices, EcSide.Unit1));
            _pipes.Add(new EventPipe(_devices, EcSide.DistanceLaser));
            _pipes.ForEach(p => p.OnRequestComplete += Pipe_OnRequestComplete);
        }

        public event EventHandler<RequestModelBase> OnRequest;
        public event EventHandler<ButtonMessageModel> OnButton;

        public void Reset()
        {
            Global.ScaleIndicator.LeftFront = false;
            Global.ScaleIndicator.LeftRear = false;
            Global.ScaleIndicator.RightFront = false;
            Global.ScaleIndicator.RightRear = false;

            _devices.ForEach(d => d.Reset());
        }

        public void Clear()
        {
            _devices.ForEach(d => d.Clear());
            _pipes.ForEach(p => p.Clear());
            _reqMessages = new ConcurrentQueue<PipeRequestMessage>();
        }

        public void Request(params RequestModelBase[] models)
        {
            DoRequest(models);
        }

        public void RepeatRequest(params RequestModelBase[] models)
        {
            // Any running repeat in every pipe is stopped before the new models are queued as
            // repeating.
            AbortRepeat();
            DoRequest(models, true);
        }

        public void AbortRepeat()
        {
            _pipes.ForEach(p => p.AbortRepeat());
        }

        public void Dispose()
        {
            // Pending requests are cleared first, then the handlers are detached before each pipe
            // and device is disposed, and the dispatcher stops last.
            Clear();
            _pipes.ForEach(p =>
            {
                p.OnRequestComplete -= Pipe_OnRequestComplete;
                p.Dispose();
            });
            _devices.ForEach(d =>
            {
                d.OnMessage -= EventControl_OnMessage;
                d.Dispose();
            });
            _dispatcher.Stop();
        }

        public bool UseSmallScales
        {
            // This property is write-only and only queues a scale-size request for both sides.
            set => Request(new RequestModelScaleSize(EcSide.Both, value ? RequestModelScaleSize.Size.Small : RequestModelScaleSize.Size.Normal));
        }

        /// <summary>
        /// When true, UpdateScales swaps both left and right and front and rear.
        /// </summary>
        public bool ScalesIsReversed { set; get; } = false;

        public void SimSet(double toe = 0, double camber = 0)
        {
            Global.CommunicationHead[0].SimToeValue = toe;
            Global.CommunicationHead[0].SimCamberValue = camber;
            Global.CommunicationHead[1].SimToeValue = toe;
            Global.CommunicationHead[1].SimCamberValue = camber;
        }

        public void SimSetTimerInterval(int interval)
        {
            Global.CommunicationHead[0].SimTimerInterval = interval;
            Global.CommunicationHead[1].SimTimerInterval = interval;
        }

        /// <summary>
        /// Demo mode: the simulated head of the unit answers a button press, standing at the
        /// given axle.
        /// </summary>
        public void SimulateButtonPressed(int axleNo = 0, int unit = 0)
        {
            // For a head that is not a simulator, the call does nothing.
            var head = Global.CommunicationHead[unit];
            if (!head.Simulator)
                return;
            head.SimAxleNo = axleNo;
            head.SendMessage(CALVENIA.Communication.BluetoothCommunication.JBC_Command.PUSH_BUTTON);
        }

        private void UpdateScales(EcSide side, bool frontOk, bool rearOk)
        {
            // The indicators show alarms, so an OK flag becomes false on the indicator.
            bool frontAlarm = !frontOk;
            bool rearAlarm = !rearOk;

            switch (side)
            {
                // For example, with ScalesIsReversed true, a Left message whose front scale is not
                // OK sets RightRear. Sides other than Left and Right leave the indicators
                // unchanged.
                case EcSide.Left:
                    if (!ScalesIsReversed)
                    {
                        Global.ScaleIndicator.LeftFront = frontAlarm;
                        Global.ScaleIndicator.LeftRear = rearAlarm;
                    }
                    else
                    {
                        Global.ScaleIndicator.RightFront = rearAlarm;
                        Global.ScaleIndicator.RightRear = frontAlarm;
                    }
                    break;
                case EcSide.Right:
                    if (!ScalesIsReversed)
                    {
                        Global.ScaleIndicator.RightFront = frontAlarm;
                        Global.ScaleIndicator.RightRear = rearAlarm;
                    }
                    else
                    {
                        Global.ScaleIndicator.LeftFront = rearAlarm;
                        Global.ScaleIndicator.LeftRear = frontAlarm;
                    }
                    break;
            }
        }

        private void EventControl_OnMessage(object sender, IEcMessage e)
        {
            // Only button events are marshalled to the dispatcher, while scale updates run on the
            // thread that raised the message.
            switch (e)
            {
                case ButtonMessage msg:
                    _dispatcher.Invoke(() =>
                    {
                        OnButton?.Invoke(this, new ButtonMessageModel(msg));
                    });
                    break;
                case ToeMessage msg:
                    UpdateScales(msg.ReceivedSide, msg.FrontScaleOk, msg.RearScaleOk);
                    break;
                case OffsetMessage msg:
                    UpdateScales(msg.ReceivedSide, msg.FrontScaleOk, msg.RearScaleOk);
                    break;
                case DistanceMessage msg:
                    UpdateScales(msg.ReceivedSide, msg.FrontScaleOk, msg.RearScaleOk);
                    break;
            }
        }

        private void Pipe_OnRequestComplete(object sender, PipeRequestMessage e)
        {
            _dispatcher.Invoke(() =>
            {
                // A null result still advances the queue through ProcessNext.
                if (e != null)
                {
                    OnRequest?.Invoke(this, e.Model);
                }
                // Proceed with the next request
                ProcessNext();
            });
        }

        private void ProcessNext()
        {
            // The message is peeked rather than dequeued, so it stays queued while its pipe is
            // busy and is retried on the next completion or request.
            if (!_reqMessages.TryPeek(out PipeRequestMessage msg))
                return;

            EventPipe pipe = _pipes.Find(p => p.PipeSide == msg.WantedSide);
            // Because only the queue head is checked, a busy pipe also holds back queued requests
            // for other sides.
            if (pipe?.Busy ?? false)
                return;

            if (_reqMessages.TryDequeue(out msg))
                pipe.Request(msg);
        }

        private void DoRequest(RequestModelBase[] models, bool repeat = false)
        {
            // Make sure this is exceute on the correct context
            _dispatcher.Invoke(() =>
            {
                foreach (var model in models)
                {
                    // Models earlier in the same call have already been enqueued when this throws.
                    if (model.WantedSide == EcSide.Unknown)
                        throw new ArgumentException($"Wanted side must not be set to {EcSide.Unknown}");
                    _reqMessages.Enqueue(new PipeRequestMessage(model.WantedSide, model)
                    {
                        Repeating = repeat
                    });
                    // ProcessNext runs after each enqueue, so models for idle pipes can start
                    // immediately.
                    ProcessNext();
                }
            });
        }
    }
}
