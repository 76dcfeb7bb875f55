/*
 * Bundles an OrderFilterValue with a display text and a filter string, all set together by the
 * constructor and each replaceable afterwards.
 */
namespace CALVENIA.HomeBase
{
	public class OrderFilter
	{
		private OrderFilterValue _value;

		private string _Text;
		private string _Filter;

		/// <summary>
		/// Arguments are stored as given, unchecked, so null text or filter stays null.
		/// </summary>
		public OrderFilter(OrderFilterValue Value, string Text, string Filter)
		{
			_Text = Text;
			_Filter = Filter;
			_value = Value;
		}

		public OrderFilterValue Value
		{
			get { return _value; }
			set { _value = value; }
		}
		public string Filter
		{
			get { return _Filter; }
			set { _Filter = value; }
		}
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}
	}
}
