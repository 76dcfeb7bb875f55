/*
 * Event data carrying a single integer Id fixed at construction.
 */
using System;

namespace CALVENIA.WPFUtilities
{
	public class CustomEventArg: EventArgs
	{
		public int Id { get; private set; }

		public CustomEventArg(int id)
		{
			this.Id = id;
		}
	}
}
