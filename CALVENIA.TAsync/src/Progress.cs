/*
 * Relays progress and completion notices from a worker to subscribers. Update and Complete wrap
 * the data and raise ProgressEvent or CompleteEvent. When Parent is set, the event is marshaled
 * onto Parent's UI thread with BeginInvoke; otherwise it is raised directly on the calling thread.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.TAsync
{
  public class Progress
  {
    private Control _parent;

    public delegate void ProgressUpdateHandler(object sender, ProgressUpdateEventArgs e);

    public delegate void ProgressCompleteHandler(object sender, System.EventArgs e);

    public event ProgressUpdateHandler ProgressEvent;

    public event ProgressCompleteHandler CompleteEvent;


    public Progress()
    {

    }

    public Control Parent
    {
      get
      {
        return _parent;
      }
      set
      {
        _parent = value;
      }
    }

    public void Update( string message, int position, int total)
    {
      OnUpdate( this, message, position, total);
    }

    public void Complete( )
    {
      OnComplete( this);
    }

    /// <summary>
    /// Wrapping the event in a new delegate captures the subscribers present at this call.
    /// BeginInvoke returns at once, so the worker does not wait for the handlers. Parent's window
    /// handle must already exist for BeginInvoke to work.
    /// </summary>
    public virtual void OnUpdate( object sender, string message, int position, int total)
    {
      ProgressUpdateEventArgs eventArgs = new ProgressUpdateEventArgs( message, position, total);
      if ( ProgressEvent != null)
      {
        if ( _parent != null)
        {
          _parent.BeginInvoke( new ProgressUpdateHandler( ProgressEvent), new object[] { sender, eventArgs} );
        }
        else
        {
          if (ProgressEvent != null)
          {
            ProgressEvent( sender, eventArgs );
          }
        }
      }
    }

    public virtual void OnComplete( object sender)
    {
      if ( CompleteEvent != null)
      {
        if ( _parent != null)
        {
          _parent.BeginInvoke( new ProgressCompleteHandler( CompleteEvent), new object[] { sender, System.EventArgs.Empty} );
        }
        else
        {
          CompleteEvent( sender, EventArgs.Empty);
        }
      }
    }

  }
}
