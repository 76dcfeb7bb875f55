/*
 * Mutable holder for one progress report: a message plus a position out of a total.
 */
namespace CALVENIA.HomeBase.Utils
{
	public class ProgressUpdateEventArgs
	{
		private string _message;

		private int _position;

		private int _total;

		/// <summary>
		/// Starts with an empty message and a position and total of zero.
		/// </summary>
		public ProgressUpdateEventArgs()
		{
			_message = "";
		}

		public ProgressUpdateEventArgs(string Message, int Position, int Total)
        {
            _message = Message;
            _position = Position;
            _total = Total;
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
