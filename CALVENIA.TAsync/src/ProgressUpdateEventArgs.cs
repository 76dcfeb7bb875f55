/*
 * Plain data holder for one progress step: a message plus Position out of Total, for example 3 of
 * 10. No range checks are made, and the class does not derive from EventArgs.
 */
using System.Windows.Forms;

namespace CALVENIA.TAsync
{
  public class ProgressUpdateEventArgs
  {
    private string _message;
    private int _position;
    private int _total;

    /// <summary>
    /// Leaves the message null and both counts at zero.
    /// </summary>
    public ProgressUpdateEventArgs()
    {
    }

    public ProgressUpdateEventArgs(string Message, int Position, int Total) : this()
    {
      this._message = Message;
      this._position = Position;
      this._total = Total;
    }

    public string Message
    {
      get
      {
        return _message;
      }
      set
      {
        _message = value;
      }
    }

    public int Position
    {
      get
      {
        return _position;
      }
      set
      {
        _position = value;
      }
    }

    public int Total
    {
      get
      {
        return _total;
      }
      set
      {
        _total = value;
      }
    }

  }
}
