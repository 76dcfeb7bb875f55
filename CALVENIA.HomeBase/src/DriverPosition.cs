/*
 * Serializable record of a named driver seat and whether the vehicle is right-hand drive, with
 * ToString returning the name for display.
 */
using System;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Summary description for DriverPosition.
	/// </summary>
	[Serializable]
	public class DriverPosition
	{
		private bool _rightHandDrive;
        public string _Name;

		private enum DriverPositions
		{
			FrontLeft = 0,
			FrontMiddle = 1,
			FrontRight = 2,
		}

		/// <summary>
		/// Leaves the name null and RightHandDrive false until the properties are set.
		/// </summary>
		public DriverPosition()
		{

		}
		
		public DriverPosition(bool RightHandDrive, string Name)
		{
			_rightHandDrive = RightHandDrive;
			_Name = Name;
		}
		

		#region Properties

		public bool RightHandDrive
		{
			get{return _rightHandDrive;}
			set{_rightHandDrive = value;}
		}

        public string Name
		{
			get{return _Name;}
			set{_Name = value;}
		}

		#endregion Properties

		public override string ToString()
		{
			return this._Name;
		}
	}
}
