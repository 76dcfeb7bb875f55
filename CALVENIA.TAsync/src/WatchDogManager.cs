/*
 * Tracks the watchdogs of requests still awaiting replies, in the order they were sent. A reply
 * removes the oldest watchdog expecting its message type. A timeout is moved off the timer thread
 * through a BackgroundWorker, or the thread pool if the worker is busy. The timed-out watchdog is
 * then removed from the list and routed to the StreamManager as a TruckAlignerMessageError. Every
 * change to the list is made under its SyncRoot lock.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;

namespace CALVENIA.TAsync
{
  public class WatchDogManager : IDisposable
  {
    private StreamManager _streamManager;
    private BackgroundWorker _timeOutCheckerWork;
    private ArrayList _watchDogs = new ArrayList();
    private AutoResetEvent _timeOutCheckerThreadWaitHandle = new AutoResetEvent(false);

    public WatchDogManager( StreamManager streamManager)
    {
      _streamManager = streamManager;

      _timeOutCheckerWork = new BackgroundWorker();
      _timeOutCheckerWork.WorkerReportsProgress = false;
      _timeOutCheckerWork.WorkerSupportsCancellation = true;
      _timeOutCheckerWork.DoWork += new DoWorkEventHandler(TimeOutCheckerWork);
    }

    public void SetSignal( WatchDog watchDog)
    {
      // RunWorkerAsync throws if the worker is still busy, so an overlapping timeout is reported
      // from the thread pool instead.
      try
      {
        _timeOutCheckerWork.RunWorkerAsync(watchDog);
      }
      catch (InvalidOperationException)
      {
        ThreadPool.QueueUserWorkItem(new WaitCallback(ReportTimeOut), watchDog);
      }
    }

    public void Add(  TruckAlignerMessage msg)
    {
      lock(_watchDogs.SyncRoot)
      {
        WatchDog watchDog = new WatchDog( this, msg);
        _watchDogs.Add( watchDog);
      }
    }

    /// <summary>
    /// Returns the oldest pending request, or null when none is pending. It reads the list without
    /// taking the lock.
    /// </summary>
    public TruckAlignerMessage CurrentMessage()
    {
      if (_watchDogs != null)
      {
        if (_watchDogs.Count > 0)
        {
         return ((WatchDog)_watchDogs[0]).Message;
        }
      }
      return null;
    }

    /// <summary>
    /// Matches on the expected reply type, not on the request itself. With two pending requests
    /// expecting the same reply type, the older one is released first, and a reply that no watchdog
    /// expects changes nothing.
    /// </summary>
    public void Remove(  TruckAlignerMessage msg)
    {
      lock(_watchDogs.SyncRoot)
      {
        for (int i=0; i<_watchDogs.Count; i++)
        {
          WatchDog watchDog = _watchDogs[i] as WatchDog;
          if (watchDog.Message.ResponseMessageType == msg.MessageType)
          {
            watchDog.Stop();
            _watchDogs.Remove(watchDog);
            watchDog.Dispose();
            watchDog = null;
            break;
          }
        }
      }
    }


    public void Clear()
    {
      lock(_watchDogs.SyncRoot)
      {
        for (int i=0; i<_watchDogs.Count; i++)
        {
          (_watchDogs[ i] as WatchDog).Stop();
          (_watchDogs[ i] as WatchDog).Dispose();
        }
        _watchDogs.Clear();
      }
    }

    public void Dispose()
    {
      _timeOutCheckerWork.DoWork -= new DoWorkEventHandler(TimeOutCheckerWork);
      Clear();
    }

    private void TimeOutCheckerWork( object sender, DoWorkEventArgs doWorkArgs)
    {
      ReportTimeOut(doWorkArgs.Argument);
    }

    /// <summary>
    /// The error text appends the message's ToString. The watchdog leaves the list here, and
    /// RouteRequest then runs on this background thread.
    /// </summary>
    private void ReportTimeOut( object state)
    {
      WatchDog watchDog = state as WatchDog;
      TruckAlignerMessageError error = new TruckAlignerMessageError();
      error.Message = watchDog.Message;
      error.ErrorMsg = "Time out in command response: " + watchDog.Message.ToString();
      lock(_watchDogs.SyncRoot)
      {
        _watchDogs.Remove(watchDog);
      }
      _streamManager.RouteRequest(error);
    }
  }
}
