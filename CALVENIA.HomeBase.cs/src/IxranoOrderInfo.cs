using System.Text;

namespace CALVENIA.HomeBase.cs
{
	/// <summary>
	/// Holds the Ixrano order info
	/// </summary>
	public class IxranoOrderInfo
	{
		private string _number;
		private string _chassisNumber;
		private string _axlePosition;
		private string _setpointMaxTurn;

		public IxranoOrderInfo()
		{
		}

		public string Number
		{
			get{return _number;}
			set{_number = value;}
		}

		public string ChassisNumber
		{
			get{return _chassisNumber;}
			set{_chassisNumber = value;}
		}

		public string AxlePosition
		{
			get{return _axlePosition;}
			set{_axlePosition = value;}
		}

		public string SetpointMaxTurn
		{
			get{return _setpointMaxTurn;}
			set{_setpointMaxTurn = value;}
		}

		public override string ToString()
		{
			// Output starts with the runtime type name, so a subclass prints its own name. For
			// example, "IxranoOrderInfo:  Number=A1  ChassisNumber=...". A null field is
			// appended as nothing, leaving an empty value after "=".
			StringBuilder output = new StringBuilder(this.GetType().Name);
			output.Append(':');
			output.Append("  Number=");
			output.Append(_number);
			output.Append("  ChassisNumber=");
			output.Append(_chassisNumber);
			output.Append("  AxlePosition=");
			output.Append(_axlePosition);
			output.Append("  SetpointMaxTurn=");
			output.Append(_setpointMaxTurn);

			return output.ToString();
		}
	}
}
