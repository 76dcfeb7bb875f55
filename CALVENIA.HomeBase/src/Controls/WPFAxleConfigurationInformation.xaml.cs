/*
 * Hosts an axle configuration editor whose state lives in an
 * AxleConfigurationInformationViewModel, which is also its DataContext. A parent implementing
 * INavigableParentAxleConfiguration is handed in through NavigationParent. On deactivation that
 * parent receives the edited configuration, and the view model is then reset.
 * EditAxleConfiguration loads an existing configuration into the view model and selects the
 * matching manufacturer and model entries.
 */
using CALVENIA.HomeBase.Controls.ControlInterfaces;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFAxleConfigurationInformation.xaml
    /// </summary>
    public partial class WPFAxleConfigurationInformation : UserControl, INavigable
    {
        private readonly AxleConfigurationInformationViewModel _viewModel;
        private INavigableParentAxleConfiguration _parentAxleConfiguration;
        private bool _active = false;
        public WPFAxleConfigurationInformation()
        {
            InitializeComponent();
            _viewModel = new AxleConfigurationInformationViewModel();
            DataContext = _viewModel;
        }

        public bool Active
        {
            get => _active;
            set
            {
                // Manufacturers are reloaded on every assignment, both when activating and when
                // deactivating.
                _viewModel.ReloadManufacturers();
                _active = value;
                // The configuration is handed to the parent before Reset, so the parent holds the
                // edited object. Without a parent, nothing is handed over and the view model is
                // not reset.
                if (!_active && _parentAxleConfiguration != null)
                {
                    _parentAxleConfiguration.ActiveAxleConfiguration = _viewModel.AxleConfiguration;
                    _viewModel.Reset();
                }
            }
        }

        public void ResetAxleConfiguration()
        {
            _viewModel.Reset();
        }

        public Data.OrderSubject OrderSubject
        {
            set => _viewModel.OrderSubject = value;
        }

        internal void EditAxleConfiguration(Data.AxleConfiguration axleConfiguration)
        {
            _viewModel.AxleConfiguration = axleConfiguration;
            if (_viewModel.Manufacturers != null)
            {
                // Matching is by exact name. If no manufacturer matches, the method returns before
                // model, model year and drive side are set.
                List<Brand> manufacturer = _viewModel.Manufacturers.Where(x => x.Name == axleConfiguration.Manufacturer)
                    .ToList();
                if (manufacturer.Any())
                {
                    _viewModel.SelectedManufacturer = manufacturer.First();
                }
                else
                {
                    return;
                }

                // With no matching model, the manufacturer stays selected but model year and drive
                // side are left unchanged.
                List<BrandModel> model = _viewModel.Models.Where(x => x.Name == axleConfiguration.Model).ToList();
                if (model.Any())
                {
                    _viewModel.SelectedModel = model.First();
                }
                else
                {
                    return;
                }

                _viewModel.ModelYear = axleConfiguration.ModelYear;
                // Left-hand drive is stored as the inverse of RightSteered.
                _viewModel.IsLeftHandDrive = !_viewModel.AxleConfiguration.RightSteered;
            }
        }

        internal void SetVehicleType(int vehicleType)
        {
            _viewModel.AxleConfiguration.VehicleType = vehicleType;
        }

        public bool ShowCommandBar => true;
        public INavigable NavigationParent
        {
            set
            {
                // A parent of any other type is ignored, and the previously stored parent is kept.
                if (value is INavigableParentAxleConfiguration nv)
                {
                    _parentAxleConfiguration = nv;
                }
            }
        }
    }
}
