/*
 * Settings control that lets the user pick display units for length, angle, toe, pressure and
 * tread depth. The constructor builds the translated option lists, loads the XAML, then assigns an
 * anonymous DataContext holding translations, configuration, the admin flag and the lists. When
 * the language changes, the lists are rebuilt and a fresh DataContext is assigned so the labels
 * refresh. Becoming visible points the help system at the units bookmark.
 */
using System;
using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Settings {
	/// <summary>
	/// Interaction logic for WPFUnits.xaml
	/// </summary>
	public partial class WPFUnits : UserControl {
		/// <summary>
		/// Source of all translated option labels; resolved once here and reused by every rebuild.
		/// </summary>
		private readonly ILanguageService _languageService;

		public WPFUnits() {
			_languageService = ServiceManager.Services.Service<ILanguageService>();

			// The lists are filled before the XAML loads, so they already exist when
			// GetDataContext packs them.
			LoadData();

			InitializeComponent();

			GetDataContext();
			_languageService.LanguageChanged += _languageService_LanguageChanged;
		}

		/// <summary>
		/// The anonymous DataContext has no change notification, so bindings only see the new
		/// labels because a whole new object is assigned.
		/// </summary>
		private void _languageService_LanguageChanged(object sender, EventArgs e) {
			LoadData();
			GetDataContext();
		}

		/// <summary>
		/// Each UnitType pairs a display label with the integer value of an enum member, for
		/// example LenghtUnit.Meter converted by Convert.ToInt32. The fourth TOE entry shows the
		/// FractionalInches text for AngleUnit.MultipleToeFormat.
		/// </summary>
		private void LoadData() {
			LenghtUnits = new List<UnitType>() {
				new UnitType((string)_languageService.Translate.Meter, Convert.ToInt32(LenghtUnit.Meter)),
				new UnitType((string)_languageService.Translate.Inch, Convert.ToInt32(LenghtUnit.Inch)),
				new UnitType((string)_languageService.Translate.FractionalInches, Convert.ToInt32(LenghtUnit.FractionalInches)),
			};

			UnitsData = new List<UnitType>() {
				new UnitType((string)_languageService.Translate.DegreesAndMinutes, Convert.ToInt32(AngleUnit.DegreeMinutes)),
				new UnitType((string)_languageService.Translate.DecimalDegree, Convert.ToInt32(AngleUnit.Degrees)),
				new UnitType((string)_languageService.Translate.MillimeterPerMeter, Convert.ToInt32(AngleUnit.MillimeterPerMeter)),
				new UnitType((string)_languageService.Translate.FractionalDegrees, Convert.ToInt32(AngleUnit.FractionalDegrees)),
			};

			UnitsDataWithFractionalDegrees = new List<UnitType> {
				new UnitType((string)_languageService.Translate.DegreesAndMinutes, Convert.ToInt32(AngleUnit.DegreeMinutes)),
				new UnitType((string)_languageService.Translate.DecimalDegree, Convert.ToInt32(AngleUnit.Degrees)),
				new UnitType((string)_languageService.Translate.MillimeterPerMeter, Convert.ToInt32(AngleUnit.MillimeterPerMeter)),
				new UnitType((string)_languageService.Translate.FractionalDegrees, Convert.ToInt32(AngleUnit.FractionalDegrees)),
			};

			UnitsTOEList = new List<UnitType> {
				new UnitType((string)_languageService.Translate.DegreesAndMinutes, Convert.ToInt32(AngleUnit.DegreeMinutes)),
				new UnitType((string)_languageService.Translate.DecimalDegree, Convert.ToInt32(AngleUnit.Degrees)),
				new UnitType((string)_languageService.Translate.MillimeterPerMeter, Convert.ToInt32(AngleUnit.MillimeterPerMeter)),
				new UnitType((string)_languageService.Translate.FractionalInches, Convert.ToInt32(AngleUnit.MultipleToeFormat)),
			};

			UnitsTreadDepth = new List<UnitType> {
				new UnitType((string)_languageService.Translate.Millimeter, Convert.ToInt32(LenghtUnit.Millimeter)),
				new UnitType((string)_languageService.Translate.FractionalInches, Convert.ToInt32(LenghtUnit.FractionalInches)),
			};
		}

		/// <summary>
		/// The anonymous property names (Lan, Configuration, IsAdmin and the list names) are the
		/// binding paths, so renaming a list field changes its path. Services are looked up on each
		/// call, so configuration and admin status are re-read on every language change.
		/// </summary>
		private void GetDataContext() {
			DataContext = new {
				Lan = _languageService.Translate,
				Configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
				IsAdmin = ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin,
				LenghtUnits,
				UnitsData,
				UnitsTOEList,
				UnitsPressureList,
				UnitsTreadDepth
			};
		}

		/// <summary>
		/// Acts only on a hidden-to-visible transition: NewValue true and OldValue false.
		/// </summary>
		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
			if (e.NewValue is bool value && e.OldValue is bool oldValue && value && oldValue == false)
				ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.Units);
		}


		#region data		
		/// <summary>
		/// Pressure symbols are fixed text rather than translations, so this list is built once at
		/// construction and kept across language changes.
		/// </summary>
		private List<UnitType> UnitsPressureList = new List<UnitType>() {
			new UnitType("bar", Convert.ToInt32(PressureUnit.bar)),
			new UnitType("hPa", Convert.ToInt32(PressureUnit.hPa)),
			new UnitType("kPa", Convert.ToInt32(PressureUnit.kPa)),
			new UnitType("psi", Convert.ToInt32(PressureUnit.psi)),
			new UnitType("psf", Convert.ToInt32(PressureUnit.psf)),
			new UnitType("N/cm²", Convert.ToInt32(PressureUnit.Ncm2)),
			new UnitType("N/m²", Convert.ToInt32(PressureUnit.N_m2)),
			new UnitType("Kg/cm²", Convert.ToInt32(PressureUnit.Kgcm2)),
			new UnitType("ftH2O", Convert.ToInt32(PressureUnit.ftH2O)),
			new UnitType("ftHg", Convert.ToInt32(PressureUnit.ftHg)),
			new UnitType("torr", Convert.ToInt32(PressureUnit.torr)),
			new UnitType("atm", Convert.ToInt32(PressureUnit.atm)),
			new UnitType("kN/m²", Convert.ToInt32(PressureUnit.kN_m2))
		};

		/// <summary>
		/// Stays null until LoadData runs in the constructor.
		/// </summary>
		private List<UnitType> LenghtUnits = null;
		private List<UnitType> UnitsData = null;
		private List<UnitType> UnitsDataWithFractionalDegrees = null;
		private List<UnitType> UnitsTOEList = null;
		private List<UnitType> UnitsTreadDepth = null;
		#endregion
	}
}
