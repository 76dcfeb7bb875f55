using System;
using System.Globalization;
using System.Text.RegularExpressions;

using CALVENIA.HomeBase.cs;

namespace CALVENIA.WpfUtilities.TireManagement
{
	/// <summary>
	/// Holds the data provided by a <see cref="CALVENIA.WPFUtilities.VehicleAxleControl"/> instance.
	/// The data is extracted by the container from its child <see cref="CALVENIA.WPFUtilities.VehicleAxleControl"/>.
	/// </summary>
	public class TireData
	{
		/// <summary>
		/// The value that marks a field as holding no value.
		/// </summary>
		private double noValue = -100000;

		/// <summary>
		/// Initializes a new instance of the <see cref="TireData"/> class.
		/// </summary>
		/// <remarks>
		/// Increases programmability of this class and property transfer functions dependent on it.
		/// </remarks>
		/// <example>
		/// This sample shows how to call the <see cref="TireData()"/> constructor.
		/// <code>
		/// TireData td = new TireData();
		/// </code>
		/// </example>
		public TireData()
		{
			// Every measurement starts at the no-value marker, so converters show a placeholder
			// until real data is applied.
			this.TireLeftOuter = new Tire(0, 0, 0, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, string.Empty, string.Empty, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, Convert.ToInt32(this.noValue), null, 0, 0);
			this.TireLeftInner = new Tire(0, 0, 0, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, string.Empty, string.Empty, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, Convert.ToInt32(this.noValue), null, 0, 0);
			this.TireRightInner = new Tire(0, 0, 0, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, string.Empty, string.Empty, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, Convert.ToInt32(this.noValue), null, 0, 0);
			this.TireRightOuter = new Tire(0, 0, 0, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, string.Empty, string.Empty, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, this.noValue, Convert.ToInt32(this.noValue), null, 0, 0);
			
			this.Manufacturer	= string.Empty;
			this.Model			= string.Empty;
			this.Milage			= string.Empty;
			this.Size			= string.Empty;
			this.Width			= string.Empty;
			this.AspectRatio	= string.Empty;
			// Convert.ToInt32 gives -100000 here, marking no construction type chosen.
			this.RadialConstructionType = Convert.ToInt32(this.noValue);
		}

		/// <summary>
		/// Left outer <see cref="Tire"/>.
		/// </summary>
		public Tire TireLeftOuter { get; set; }

		/// <summary>
		/// Left inner <see cref="Tire"/>.
		/// </summary>
		public Tire TireLeftInner { get; set; }

		/// <summary>
		/// Right outer <see cref="Tire"/>.
		/// </summary>
		public Tire TireRightOuter { get; set; }

		/// <summary>
		/// Right inner <see cref="Tire"/>.
		/// </summary>
		public Tire TireRightInner { get; set; }

		/// <summary>
		/// The <see cref="Tire"/> manufacturers name.
		/// </summary>
		public string Manufacturer { get; set; }

		/// <summary>
		/// The <see cref="Tire"/> models name.
		/// </summary>
		public string Model { get; set; }

		/// <summary>
		/// The distance the <see cref="Tire"/>s have been running.
		/// </summary>
		public string Milage { get; set; }

		/// <summary>
		/// The <see cref="Tire"/> size.
		/// </summary>
		public string Size { get; set; }

		/// <summary>
		/// The <see cref="Tire"/> width.
		/// </summary>
		public string Width { get; set; }

		/// <summary>
		/// The <see cref="Tire"/> aspect ratio.
		/// </summary>
		public string AspectRatio { get; set; }

		/// <summary>
		/// The <see cref="RadialConstructionTypes"/> value of the <see cref="Tire"/>s.
		/// </summary>
		/// <remarks>Type is <see cref="int"/> as <see cref="Tire"/> requires it in their constructors.</remarks>
		public int RadialConstructionType { get; set; }

		/// <summary>
		/// Applies a <see cref="Tire"/> designation to a <see cref="Tire"/> instance.
		/// </summary>
		/// <param name="tire">The <see cref="Tire"/> instance to work with.</param>
		/// <param name="tireDesignation">The designation of the <see cref="Tire"/>.</param>
		public void ApplyTireDesignation(Tire tire, string tireDesignation)
		{
			// Spaces are removed and commas turned into dots, so "205 / 75 R 15,5" is read as
			// "205/75R15.5".
			tireDesignation = tireDesignation?.Replace(" ", "");
			tireDesignation = tireDesignation?.Replace(',', '.');

			// An input that fails the pattern leaves the tire unchanged; null and empty strings
			// also return here.
			if ( ValidateTireDesignation(tireDesignation) == false )
			{
				return;
			}

			// Aspect ratio used when the designation has none, as in "205R15", or when the given
			// one is above 200.
			double aspectRatio = 82;
			// The first non-numeric character splits the width from the rest: in "205/75R15" it is
			// "/" at index 3.
			Match m = Regex.Match(tireDesignation, "[^0-9.]");

			if ( m.Success == true )
			{
				string tireCrossSection = tireDesignation.Substring(0, m.Index);			// width in mm
				string sectionRest = tireDesignation;

				// read aspect ratio or default
				if ( m.Value == "/" )
				{
					sectionRest = tireDesignation.Substring(m.Index + 1);					// 75R15
					m = Regex.Match(sectionRest, "[^0-9.]");

					// read aspect ratio
					if ( m.Success == true && double.TryParse(sectionRest.Substring(0, m.Index), NumberStyles.Number, CultureInfo.InvariantCulture, out double ar) )
					{
						// If the text after "/" holds no letter, m fails here and the ratio keeps
						// its previous value.
						tire.AspectRatio = (ar <= 200) ? ar : aspectRatio;
					}
				}
				else
				{
					tire.AspectRatio = aspectRatio;
				}

				// After a "/" branch, m is the letter after the ratio; otherwise it is the letter
				// right after the width. Any letter but D counts as R.
				RadialConstructionTypes constructionType = ReadConstructionType(m.Value);
				// For "205/75R15" the rest becomes "15"; for "205R15" also "15".
				sectionRest = sectionRest.Substring(m.Index + 1);

				m = Regex.Match(sectionRest, "[^0-9.]");
				var succeeded = m.Success;
				// The rim size runs to the next non-numeric character or to the end, so "15C"
				// gives 15.
				int length = (succeeded == true) ? m.Index : sectionRest.Length;

				string tireDiameter = sectionRest.Substring(0, length);					// diameter in inches

				// Each part is set only if it parses; a part that fails keeps the tire's earlier
				// value.
				if ( double.TryParse(tireCrossSection, NumberStyles.Number, CultureInfo.InvariantCulture, out double cs) )
				{
					tire.Width = cs;
				}

				tire.RadialConstructionType = Convert.ToInt32(constructionType);

				if ( double.TryParse(tireDiameter, NumberStyles.Number, CultureInfo.InvariantCulture, out double td) )
				{
					tire.Size = td;
				}
			}
		}

		/// <summary>
		/// Check the tire designation if it is valid.
		/// </summary>
		/// <param name="tireDesignation">The tire designation.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="tireDesignation"/> is valid,
		/// <see langword="false"/> if it is not.
		/// </returns>
		private static bool ValidateTireDesignation(string tireDesignation)
		{
			if ( string.IsNullOrEmpty(tireDesignation) == true )
			{
				return false;
			}

			// Accepts digits, then "/" or one letter, digits, an optional letter and digits. Only
			// the start is anchored, so trailing text such as load index is allowed.
			Regex regex = new Regex(@"^\d+(?:\.\d+)*(?:/|[a-zA-Z]){1}\d+(?:\.\d+)*[a-zA-Z]?\d+(?:\.\d+)*");

			if ( regex.IsMatch(tireDesignation) == true )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Converts the radial construction type of a <see cref="Tire"/> given the localized <paramref name="constructionType"/> into its <see cref="RadialConstructionTypes"/> value.
		/// </summary>
		/// <param name="constructionType">The radial construction type of the <see cref="Tire"/> as designated in the <see cref="Tire"/> designation.</param>
		/// <returns>The according <see cref="RadialConstructionTypes"/> value.</returns>
		private static RadialConstructionTypes ReadConstructionType(string constructionType)
		{
			RadialConstructionTypes type;
			// Compared case-insensitively, so "d" also means D.
			if ( constructionType.ToUpperInvariant() == "D" )
			{
				type = RadialConstructionTypes.D;
			}
			else
			{
				type = RadialConstructionTypes.R;
			}
			return type;
		}
	}
}
