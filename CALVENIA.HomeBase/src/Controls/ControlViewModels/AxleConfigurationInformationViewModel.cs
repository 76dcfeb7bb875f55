/*
 * Backs the axle-configuration form: assigning an order subject loads a name-sorted brand list,
 * picking a brand writes its name into the AxleConfiguration and loads its sorted models, and
 * picking a model writes the model name. Model year and drive side are written into the same
 * configuration, and its VehicleType changes are relayed as IsSelectSteeringVisible. Reset swaps
 * in a fresh configuration and clears the selections.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.Annotations;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
	public class AxleConfigurationInformationViewModel : INotifyPropertyChanged
	{
		private OrderSubject _orderSubject;
		private AxleConfiguration _axleConfiguration = new AxleConfiguration();

		private bool _active;

		private bool _isLeftHandDrive = true;

		public dynamic Language => ServiceManager.Services.Service<ILanguageService>().Translate;

		public OrderSubject OrderSubject
		{
			set
			{
				_orderSubject = value;
				BindManufacturers();
			}
		}

		/// <summary>
		/// The VehicleType subscription moves with the instance: the old configuration is unhooked
		/// so it stops raising steering-visibility changes here, and the new one is hooked. The
		/// same instance returns early.
		/// </summary>
		public AxleConfiguration AxleConfiguration
		{
			get => _axleConfiguration;
			set
			{
				if (_axleConfiguration == value) return;

				if (_axleConfiguration != null)
				{
					_axleConfiguration.PropertyChanged -= AxleConfigurationOnPropertyChanged;
				}
				_axleConfiguration = value;
				_axleConfiguration.PropertyChanged += AxleConfigurationOnPropertyChanged;
				OnPropertyChanged();
			}
		}

		private void AxleConfigurationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "VehicleType")
			{
				//Fires an OnPropertyChanged on the IsSelectSteeringVisible property
				//That way the view can update the Steering GUI
				OnPropertyChanged("IsSelectSteeringVisible");
			}
		}
		/// <summary>
		/// True with no configuration. False only for Trailer or Dolly, so every other vehicle type
		/// shows the steering choice.
		/// </summary>
		public bool IsSelectSteeringVisible
		{
			get
			{
				if (_axleConfiguration == null) return true;

				VehicleTypes vehicleType = (VehicleTypes)_axleConfiguration.VehicleType;

				return vehicleType != VehicleTypes.Trailer && vehicleType != VehicleTypes.Dolly;
			}
		}

		private void BindManufacturers()
		{
			if (_orderSubject == null) return;
			ReloadManufacturers();
		}

		public string _modelYear;
		/// <summary>
		/// Empty text clears the year without validation. Other text must parse with the yyyy
		/// format and as a nonzero int above 1754. For example, "2015" is stored and copied to
		/// AxleConfiguration.ModelYear, while "abcd" fails the date parse. A rejected value keeps
		/// the old year and shows a dialog owned by the order subject's parent window, so
		/// OrderSubject must be set first. PropertyChanged is raised in every case, so the view
		/// re-reads the stored year.
		/// </summary>
		public string ModelYear
		{
			get => _modelYear;
			set
			{
				if (value != string.Empty)
				{
					int year = 0;
					bool isNumeric = int.TryParse(value, out year);

					if (DateTime.TryParseExact(value, "yyyy", null, DateTimeStyles.AssumeLocal, out DateTime pDate))
					{
						if (year == 0) isNumeric = false;

						if (isNumeric && year > 1754)
						{
							_modelYear = value;
							_axleConfiguration.ModelYear = _modelYear;
						}
						else
						{
							MessageBox messageBox = new MessageBox(Language.Dialog_VehicleNewModelYear, Language.NotAValidYear, Language.DialogFormDBConnectButtonOK, "Cancel");
							messageBox.ShowModalDialog(_orderSubject.Parent.Handle);
						}
					}
					else
					{
						MessageBox messageBox = new MessageBox(Language.Dialog_VehicleNewModelYear, Language.NotAValidYear, Language.DialogFormDBConnectButtonOK, "Cancel");
						messageBox.ShowModalDialog(_orderSubject.Parent.Handle);
					}
				}
				else
				{
					_modelYear = value;
				}
				OnPropertyChanged();
			}
		}

		public void ReloadManufacturers()
		{
			// Sorts the returned list in place by Name with culture-sensitive CompareTo, then
			// assigns it so the view is notified.
			List<Brand> brands = BrandsAndModelsDataUtils.GetBrandsAndModels();
			brands.Sort((Brand x, Brand y) => x.Name.CompareTo(y.Name)); // Sorts the brands
			Manufacturers = brands;
		}

		private List<Brand> _manufacturers;
		public List<Brand> Manufacturers
		{
			get => _manufacturers;
			private set
			{
				_manufacturers = value;
				OnPropertyChanged();
			}
		}

		private Brand _selectedManufacturer;
		/// <summary>
		/// A null brand leaves Models, SelectedModel and the configuration's manufacturer
		/// unchanged.
		/// </summary>
		public Brand SelectedManufacturer
		{
			get => _selectedManufacturer;
			set
			{
				_selectedManufacturer = value;
				OnPropertyChanged();
				if (_selectedManufacturer != null)
				{
					AxleConfiguration.Manufacturer = _selectedManufacturer.Name;
					BindModels();
				}
			}
		}

		private List<BrandModel> _models;
		public List<BrandModel> Models
		{
			get => _models;
			set
			{
				_models = value;
				OnPropertyChanged();
			}
		}

		private BrandModel _selectedModel;
		public BrandModel SelectedModel
		{
			get => _selectedModel;
			set
			{
				_selectedModel = value;
				OnPropertyChanged();
				if (_selectedModel != null)
				{
					AxleConfiguration.Model = _selectedModel.Name;
				}
			}
		}

		/// <summary>
		/// Keeps RightSteered as the inverse and raises both names, since IsRightHandDrive is
		/// derived from this one. An unchanged value returns before touching the configuration.
		/// </summary>
		public bool IsLeftHandDrive
		{
			get => _isLeftHandDrive;
			set
			{
				if (_isLeftHandDrive == value) return;
				_isLeftHandDrive = value;
				_axleConfiguration.RightSteered = !value;
				OnPropertyChanged();
				OnPropertyChanged("IsRightHandDrive");
			}
		}

		public bool IsRightHandDrive
		{
			get => !IsLeftHandDrive;
			set => IsLeftHandDrive = !value;
		}

		/// <summary>
		/// The configuration is replaced first so later steps act on the new one. An empty
		/// ModelYear skips validation, so no dialog appears. If the side is already left,
		/// IsLeftHandDrive returns early and RightSteered keeps the new configuration's default.
		/// </summary>
		public void Reset()
		{
			AxleConfiguration = new AxleConfiguration();
			SelectedManufacturer = null;
			SelectedModel = null;
			Models = new List<BrandModel>();
			ModelYear = string.Empty;
			IsLeftHandDrive = true;
		}

		/// <summary>
		/// Relies on SelectedManufacturer being non-null, which its setter checks before calling
		/// here.
		/// </summary>
		private void BindModels()
		{
			List<BrandModel> models = SelectedManufacturer.Models;
			models.Sort((BrandModel x, BrandModel y) => x.Name.CompareTo(y.Name)); // Sorts the Models
			Models = models;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
