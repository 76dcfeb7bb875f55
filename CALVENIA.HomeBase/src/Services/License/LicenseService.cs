/*
 * Reports license checks and derives the application's license level from the licenses carried by
 * plugins. Validate hands the criteria straight to LicenseManager.CheckLicens.
 * GetHomebaseLicenceLevel asks the plugin service for licensed plugins, checks each of their
 * licenses in turn, and maps the first qualifying product identifier to a level. The lifecycle
 * overrides only forward to the base service.
 */
using System;
using System.Windows;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Utils;

namespace CALVENIA.HomeBase.Services.License {

	public class LicenseService : CALVENIA.HomeBase.Services.AbstractService, ILicenseService {
		//***************************************************

		public LicenseService() {
		}

		//***************************************************
		
		public override void InitializeService() {
			base.InitializeService ();
		}

		public override void UnloadService() {
			base.UnloadService ();
		}

		//***************************************************

		protected override void OnInitialize(EventArgs e) {
			base.OnInitialize (e);

		}

		protected override void OnUnload(EventArgs e) {
			base.OnUnload (e);

		}

		//***************************************************
		// Implements ILicensService

		public LicenseInformation Validate(LicenseCriteria licenseCriteria) {
			return LicenseManager.CheckLicens(licenseCriteria);
		}
		/// <summary>
		/// The first license that is validated and either registered-licensed or a trial with days
		/// left decides the result, in plugin order and then license order; for example, a plugin
		/// listing a qualifying "TruckAlignerBasic" license before a qualifying "TA180" license
		/// yields Basic, not Professional.
		/// </summary>
		public HomeBaseLicenceLevelType GetHomebaseLicenceLevel() {
			IPluginService pluginService = ServiceManager.Services.GetService(typeof(HomeBase.Interfaces.IPluginService)) as CALVENIA.HomeBase.Interfaces.IPluginService;
			foreach(object o in pluginService.GetPluginsOfType(typeof(CALVENIA.HomeBase.Interfaces.ILicensedPlugin), false)) {
				if (o is CALVENIA.HomeBase.Interfaces.ILicensedPlugin) {
					CALVENIA.HomeBase.Interfaces.ILicensedPlugin plugin = o as CALVENIA.HomeBase.Interfaces.ILicensedPlugin;
					
					for(int i = 0; i < plugin.Licenses.Length; i++) {
						// Every license is checked before its identifier is looked at, including
						// identifiers that match no case below.
						CALVENIA.HomeBase.Interfaces.LicenseInformation licInf = CALVENIA.HomeBase.Utils.LicenseManager.CheckLicens(plugin.Licenses[i]);

						switch(plugin.Licenses[i].ProductIdentifier) {
							// Licenses for these two identifiers are checked but never decide the
							// level, so the loop moves on to the next license.
							case "TAsync":
								break;
							case "Homebase-Client-Server":
								break;
							case "Truckaligner":
							case "itrack":
							case "LaserAM":
							case "TA180":
								if (licInf.isValidated == true) {
									if(licInf.Status == LicensStatusType.licenceRegistredLicenced) {
										return HomeBaseLicenceLevelType.Professional;
									}
									// A trial counts only while NumberOfDaysLeft is above zero; at
									// zero days it falls through and the next license is tried.
									if (licInf.Status == LicensStatusType.trialLicence && licInf.NumberOfDaysLeft > 0) {
										return HomeBaseLicenceLevelType.Professional;
										}
								}
								break;
							case "TruckAlignerProfessional":
								if (licInf.isValidated == true) {
									if(licInf.Status == CALVENIA.HomeBase.Interfaces.LicensStatusType.licenceRegistredLicenced) {
										return CALVENIA.HomeBase.Interfaces.HomeBaseLicenceLevelType.Standard;
									}
									if (licInf.Status == CALVENIA.HomeBase.Interfaces.LicensStatusType.trialLicence && licInf.NumberOfDaysLeft > 0) {
										return CALVENIA.HomeBase.Interfaces.HomeBaseLicenceLevelType.Standard;
									}
								}
								break;
							case "TruckAlignerBasic":
								if (licInf.isValidated == true) {
									if(licInf.Status == LicensStatusType.licenceRegistredLicenced) {
										return HomeBaseLicenceLevelType.Basic;
									}
									if (licInf.Status == LicensStatusType.trialLicence && licInf.NumberOfDaysLeft > 0) {
										return HomeBaseLicenceLevelType.Basic;
									}
								}
								break;
						}
					}
				}
			}
			// With no licensed plugins, or none whose license qualifies, the result is the same
			// Basic level that a qualifying TruckAlignerBasic license gives.
			return CALVENIA.HomeBase.Interfaces.HomeBaseLicenceLevelType.Basic;
		}
	}
}
