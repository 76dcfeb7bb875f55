/*
 * Builds a DataView RowFilter expression one clause at a time. Add turns a column, a comparison
 * and a value from a TextBox, string or int into a clause and joins it to the earlier ones with
 * AND. Text exposes the result and Clear starts over. A value that is empty, or that does not
 * parse as the column's data type, is dropped without notice.
 */
using System.Data;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Utils
{
	public class DataViewRowFilter
	{
		public enum Expression
		{
			LessThen,
			BiggerThen,
			LessOrEqual,
			BiggerOrEqual,
			NotEqual,
			Equal,
			IN,
            LIKE
		}

		/// <summary>
		/// Indexed by the Expression value, so both lists must keep the same order; IN and LIKE
		/// carry their own surrounding spaces.
		/// </summary>
		private static readonly string[] _expressionStr =
        { "<", ">", "<=", ">=","<>", "=", " IN ", " LIKE " };


		private string _filter = string.Empty;

		public string Text
		{
			get { return _filter; }
		}


		private bool IsValidType(System.Type ReferensType, string Value)
		{
			bool b = true;

			try
			{
				string T = ReferensType.ToString();
				// Parse throws for text that does not fit the type, and the catch turns that into
				// false; types not listed, such as System.DateTime, pass unchecked.
				switch (T)
				{
					case "System.Boolean": bool.Parse(Value); break;
					case "System.Byte": byte.Parse(Value); break;
					case "System.Char": char.Parse(Value); break;
					case "System.UInt16": ushort.Parse(Value); break;
					case "System.Int16": short.Parse(Value); break;
					case "System.UInt32": uint.Parse(Value); break;
					case "System.Int32": int.Parse(Value); break;
					case "System.UInt64": ulong.Parse(Value); break;
					case "System.Int64": long.Parse(Value); break;
					case "System.Decimal": decimal.Parse(Value); break;
					case "System.Single": float.Parse(Value); break;
					case "System.Double": double.Parse(Value); break;
					case "System.String": break;
				}
			}
			catch
			{
				b = false;
			}

			return b;
		}

        public void Add(DataColumn column, Expression expr, object obj)
		{
            string filterValue = string.Empty;
            	switch (obj)
                {
                    case TextBox T_Box:
                        filterValue = T_Box.Text;
                        break;
                        case string S_obj:
                        filterValue = S_obj;
                        break;
                    case int I_obj:
                        filterValue = obj.ToString();
                        break;
                }
            if (expr == Expression.LIKE)
                filterValue += "*";

            if (string.IsNullOrEmpty(filterValue))
                return;
            if (expr != Expression.IN && !IsValidType(column.DataType, filterValue))
                return;

            if (!string.IsNullOrEmpty(_filter))
            {
                if (_filter != string.Empty)
                    _filter += " AND ";
            }
            
            if (expr != Expression.IN)
            {
                // Example: column Name, Equal and O'Neil give " Name='O''Neil'", where the doubled
                // quote keeps the apostrophe inside the literal; for LIKE, Ab becomes 'Ab*'.
                _filter += " " + column.ColumnName + _expressionStr[(int)expr] + "'" + filterValue.Replace("'", "''") + "'";
            }
            else
            {
                // IN values go in unquoted, so the caller supplies the whole list: for example,
                // (1,2) gives " Id IN (1,2)".
                _filter += " " + column.ColumnName + _expressionStr[(int)expr] + filterValue;
            }

		}

		public void Clear()
		{
			_filter = string.Empty;
		}
	}
}
