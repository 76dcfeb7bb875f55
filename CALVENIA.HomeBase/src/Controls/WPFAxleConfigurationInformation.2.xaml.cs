/*
 * Hosts an axle configuration editor over its own view model and hands the edited configuration
 * back to a parent screen. NavigationParent supplies that parent. When Active turns false, the
 * current configuration is copied to the parent and then the view model is reset.
 * EditAxleConfiguration loads an existing configuration and reselects its manufacturer and model
 * in the lists.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Controls.ControlInterfaces;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.ds;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Controls.MultiChoice;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFAxleConfigurationInformation.xaml
    /// </summary>
    public partial class WPFAxleConfigurationInformation : INavigable
    {
        #region Member Variables
        readonly AxleConfigurationInformationViewModel _viewModel;
        /// <summary>
        /// Stays null until NavigationParent receives a parent with the right interface; while it
        /// is null, deactivating neither hands back nor resets the configuration.
        /// </summary>
        INavigableParentAxleConfiguration _parentAxleConfiguration;
        #endregion
        #region Constructor
        public WPFAxleConfigurationInformation()
        {
            InitializeComponent();
            _viewModel = new AxleConfigurationInformationViewModel();
            DataContext = _viewModel;
        }
        #endregion
        #region Properties
        bool _active;
        /// <summary>
        /// Determines if this user control is active or not
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                // Manufacturers are reloaded on every assignment, whether activating or
                // deactivating.
                _viewModel.ReloadManufacturers();
                _active = value;

                if (!_active && _parentAxleConfiguration != null)
                {
                    // The configuration is handed to the parent before Reset runs, so the parent
                    // gets the edited values.
                    _parentAxleConfiguration.ActiveAxleConfiguration = _viewModel.AxleConfiguration;
                    _viewModel.Reset();
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Resets the <see cref="AxleConfiguration"/> to a new default
        /// </summary>
        public void ResetAxleConfiguration()
        {
            _viewModel.Reset();
        }

        /// <summary>
        /// Sets the <see cref="OrderSubject"/> on the view model
        /// </summary>
        public OrderSubject OrderSubject
        {
            set => _viewModel.OrderSubject = value;
        }
        /// <summary>
        /// Edit a passed in <see cref="AxleConfiguration"/>
        /// </summary>
        internal void EditAxleConfiguration(AxleConfiguration axleConfiguration)
        {
            // The configuration is assigned before any lookup, so it stays loaded even if the
            // manufacturer or model is not found.
            _viewModel.AxleConfiguration = axleConfiguration;

            // Select the current manufacturer from the list
            if (_viewModel.Manufacturers != null)
            {
                // Matching is by name. With duplicates the first match wins, and with no match the
                // method stops, leaving model, model year and drive side untouched.
                List<Brand> brand = _viewModel.Manufacturers.Where(x => x.Name == axleConfiguration.Manufacturer).ToList();
                if (brand.Any())
                {
                    _viewModel.SelectedManufacturer = brand.First();
                }
                else
                {
                    return;
                }


                // Models is read only after SelectedManufacturer has been assigned.
                List<BrandModel> model = _viewModel.Models.Where(x => x.Name == axleConfiguration.Model).ToList();
                if (model.Any())
                {
                    _viewModel.SelectedModel = model.First();
                }
                else
                {
                    return;
                }
                // Display the model year
                _viewModel.ModelYear = axleConfiguration.ModelYear;
                // Drive side is the inverse of RightSteered: a right-steered vehicle gives
                // IsLeftHandDrive false.
                _viewModel.IsLeftHandDrive = !_viewModel.AxleConfiguration.RightSteered;
            }
        }

        /// <summary>
        /// Sets the <see cref="AxleConfiguration.VehicleType"/>
        /// </summary>
        internal void SetVehicleType(int vehicleType)
        {
            _viewModel.AxleConfiguration.VehicleType = vehicleType;
        }

        #endregion
        // INavigable
        public bool ShowCommandBar => true;

        /// <summary>
        /// Sets the <see cref="NavigationParent"/>
        /// </summary>
        public INavigable NavigationParent
        {
            set
            {
                // A parent that does not implement the axle interface is ignored, and any earlier
                // parent is kept.
                if (value is INavigableParentAxleConfiguration vehicle)
                {
                    _parentAxleConfiguration = vehicle;
                }
            }
        }
    }


}
