using System;

namespace CALVENIA.WpfUtilities.TireManagement
{
	/// <summary>
	/// Provides access to an array of available radial construction
	/// types to display in a <see cref="System.Windows.Controls.ComboBox"/>.
	/// </summary>
	public class RadialConstructionTypeList
	{
		/// <summary cref="RadialConstructionTypeList.RadialConstructionTypesArray">
		/// The internal variable to back <see cref="RadialConstructionTypeList.RadialConstructionTypesArray"/>.
		/// </summary>
		private RadialConstructionType[] _radialConstructionTypes;

		/// <summary>
		/// Each entry pairs the enum's integer value with its name, so a ComboBox can show the name
		/// and bind the number. The order here is the order shown.
		/// </summary>
		public RadialConstructionTypeList()
		{
			// Create enum-driven radial construction list
			this._radialConstructionTypes = new RadialConstructionType[] {
				new RadialConstructionType(Convert.ToInt32(RadialConstructionTypes.R), RadialConstructionTypes.R.ToString()),
				new RadialConstructionType(Convert.ToInt32(RadialConstructionTypes.D), RadialConstructionTypes.D.ToString())
			};
		}

		/// <summary>
		/// List of available radial constructions for automotive tires.
		/// </summary>
		public RadialConstructionType[] RadialConstructionTypesArray
		{
			get { return this._radialConstructionTypes; }
		}
	}
}
