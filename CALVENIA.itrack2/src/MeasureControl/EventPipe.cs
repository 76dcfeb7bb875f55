/*
 * Sends a request's messages to the devices chosen by the pipe's side and feeds their replies into
 * that PipeRequestMessage until Push reports it complete, then raises OnRequestComplete. Request
 * switches the pipe to Working, and Device_OnMessage acts only while it is not Idle. A repeating
 * request stays Working and raises a clone on each completion until AbortRepeat sends a
 * NoOpMessage and waits for its echoes. Devices are addressed by list position: 0 and 1 for the
 * units, 2 for DistanceLaser.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.itrack2.MeasureControl
{
	internal class EventPipe: IDisposable
	{
		private enum States { Idle, Working, Aborting }
		// ReSharper disable once FieldCanBeMadeReadOnly.Local
		private EcSide _receivedSide;
		// ReSharper disable once FieldCanBeMadeReadOnly.Local
		private readonly List<IEventDevice> _availableDevices = new List<IEventDevice>();
		private States State;
		internal event EventHandler<PipeRequestMessage> OnRequestComplete;
		private PipeRequestMessage _request;
		private int nopCount = 0;
		internal EcSide PipeSide { get; private set; }

		/// <summary>
		/// The list needs at least two entries, or three for DistanceLaser; for Left and Right both
		/// units are subscribed because Devices picks by each unit's current Side.
		/// </summary>
		internal EventPipe(List<IEventDevice> availableDevices, EcSide pipeSide)
		{
			State = States.Idle;
			_availableDevices = availableDevices;
			PipeSide = pipeSide;
			_receivedSide = pipeSide;
			switch (pipeSide)
			{
				case EcSide.Left:
				case EcSide.Right:
				case EcSide.Both:
					_availableDevices[0].OnMessage += Device_OnMessage;
					_availableDevices[1].OnMessage += Device_OnMessage;
					break;
				case EcSide.Unit0:
					_availableDevices[0].OnMessage += Device_OnMessage;
					break;
				case EcSide.Unit1:
					_availableDevices[1].OnMessage += Device_OnMessage;
					break;
				case EcSide.DistanceLaser:
					_availableDevices[2].OnMessage += Device_OnMessage;
					break;
			}
		}

		private void Device_OnMessage(object sender, IEcMessage e)
		{
			if (e is ButtonMessage) return;
			if (State == States.Idle) return;

			// Drops replies from a subscribed unit whose Side no longer matches a Left or Right
			// pipe.
			if (!Devices.Contains(sender as IEventDevice)) return;

			switch (e)
			{
				case ToeMessage _:
				case OffsetMessage _:
				case DistanceMessage _:
				case CamberMessage _:
					_receivedSide = e.ReceivedSide;
					break;
				case NoOpMessage _ when State == States.Aborting:
					nopCount++;
					// The abort finishes once each device echoes the NoOp, two for Both and one
					// otherwise, and the null argument signals that no result exists.
					if ((PipeSide == EcSide.Both && nopCount == 2) || (PipeSide != EcSide.Both && nopCount == 1))
					{
						State = States.Idle;
						OnRequestComplete?.Invoke(this, null);
					}
					return;
			}

			if (State == States.Aborting) return;

			// Under target validation an invalid reply is resent to its unit so the request keeps
			// waiting; a repeating request just drops it.
			if (_request.Model.TargetValidation && !e.IsValid && !_request.Repeating)
			{
				Global.Logger.Warning($"{this} Resend {e.GetType().Name} to unit {e.UnitId} on side {_availableDevices[e.UnitId].Side}");
				_availableDevices[e.UnitId].Send(e);
			}
			else if (_request.Model.TargetValidation && !e.IsValid && _request.Repeating)
			{
				// ignore invalid repeating message
				return;
			}
			else if (_request.Push(e))
			{
				_request.Model.ReceivedSide = _receivedSide;
				if (_request.Repeating)
				{
					// Stays Working and hands out a copy, because the next round keeps filling the
					// same request.
					OnRequestComplete?.Invoke(this, _request.Clone());
				}
				else
				{
					State = States.Idle;
					OnRequestComplete?.Invoke(this, _request);
				}
			}
		}

		private List<IEventDevice> Devices
		{
			get
			{
				List<IEventDevice> result = new List<IEventDevice>();
				switch (PipeSide)
				{
					case EcSide.Left:
					case EcSide.Right:
						// May yield zero, one or two devices, depending on the units' sides.
						if (_availableDevices[0].Side == PipeSide)
							result.Add(_availableDevices[0]);
						if (_availableDevices[1].Side == PipeSide)
							result.Add(_availableDevices[1]);
						break;

					case EcSide.Both:
						result.Add(_availableDevices[0]);
						result.Add(_availableDevices[1]);
						break;

					case EcSide.Unit0:
						result.Add(_availableDevices[0]);
						break;

					case EcSide.Unit1:
						result.Add(_availableDevices[1]);
						break;

					case EcSide.DistanceLaser:
						result.Add(_availableDevices[2]);
						break;
				}
				return result;
			}
		}

		/// <summary>
		/// Hands the whole array to each device in one call, whereas Send passes messages one at a
		/// time.
		/// </summary>
		private void BulkSend(params IEcMessage[] messages)
		{
			foreach (var d in Devices)
				d.Send(messages);
		}

		private void Send(params IEcMessage[] messages)
		{
			foreach (IEcMessage message in messages)
				foreach (var d in Devices)
					d.Send(message);
		}

		internal bool Busy
		{
			get
			{
				return !Devices.TrueForAll(d => d.AllDone) || State != States.Idle;
			}
		}

		internal void Request(PipeRequestMessage r)
		{
			State = States.Working;
			_request = r;
			if (_request.Repeating)
			{
				// For example, two model messages become three: RepeatMessage first, then both in
				// order.
				IEcMessage[] messages = new IEcMessage[_request.Model.Ec_messages.Length + 1];
				messages[0] = new RepeatMessage();
				Array.Copy(_request.Model.Ec_messages, 0, messages, 1, _request.Model.Ec_messages.Length);
				BulkSend(messages);
			}
			else
				// foreach eliminates some enumeration
				foreach (IEcMessage message in _request.Model.Ec_messages)
					// ToList to create copy
					foreach (IEventDevice d in Devices.ToList())
						d.Send(message);


			// No reply will come, so the request completes right after sending.
			if (_request.Model.NoReply)
			{
				State = States.Idle;
				_request.Model.ReceivedSide = _receivedSide;
				OnRequestComplete?.Invoke(this, _request);
			}
		}

		public void AbortRepeat()
		{
			// Only a Working repeating request can be aborted.
			if (State != States.Working || _request?.Repeating != true) return;
			nopCount = 0;
			State = States.Aborting;
			Send(new NoOpMessage());
		}

		public void Clear()
		{
			// Later replies are then ignored.
			State = States.Idle;
		}

		public void Dispose()
		{
			// Removing a handler that was never added has no effect.
			_availableDevices.ForEach(d => d.OnMessage -= Device_OnMessage);
		}
	}
}
