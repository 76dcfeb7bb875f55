/*
 * Reply timer for one sent request. A one-shot System.Threading.Timer fires after the message's
 * ResponseTimeOutTime milliseconds, marks the watchdog as timed out and hands it to its manager on
 * a thread-pool thread. Reset restarts the full period, Stop disarms the timer, and Dispose may be
 * called more than once.
 */
using System;
using System.Threading;

namespace CALVENIA.TAsync
{
  public class WatchDog : IDisposable
  {
    private WatchDogManager _manager;
    private TruckAlignerMessage _msg;
    private Timer _timer;
    private bool _timeout = false;
    private bool _disposed = false;

    public WatchDog( WatchDogManager manager, TruckAlignerMessage msg)
    {
      _manager = manager;
      _msg = msg;
      // The timer is created disarmed and then armed. An Infinite period means it fires at most
      // once per arming.
      _timer = new Timer( new TimerCallback( TimerCallback), null, Timeout.Infinite, Timeout.Infinite);
      _timer.Change( msg.ResponseTimeOutTime, Timeout.Infinite);
    }

    private void TimerCallback(object obj)
    {
      _timeout = true;
      _manager.SetSignal( this);
    }

    public bool IsTimeOut
    {
      get
      {
        return _timeout;
      }
    }

    public TruckAlignerMessage Message
    {
      get
      {
        return _msg;
      }
    }

    public void Reset()
    {
      _timer.Change( _msg.ResponseTimeOutTime, Timeout.Infinite);
    }

    public void Stop()
    {
      _timer.Change( Timeout.Infinite, Timeout.Infinite);
    }

    
    public void Dispose()
    {
      if (!_disposed)
      {
        if (_timer != null)
        {
          _timer.Dispose();
          _timer = null;
        }
        _disposed = true;
      }
    }
  }
}
