using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFNewOrderSelectTireSize.xaml
    /// </summary>
    public partial class WPFNewOrderSelectTireSize : UserControl, INavigable, INavigableChildren, INavigableSave
    {
        NewOrderNavigationViewModel _navigationParent;
        readonly List<INavigable> _childFlow = new List<INavigable>();

        /// <summary>
        /// Initializes a new instance of the NewOrderSelectTireSize class
        /// </summary>
        public WPFNewOrderSelectTireSize()
        {
            InitializeComponent();
            _childFlow.Add(new WPFAddTireSize());
        }

        bool _active = false;
        /// <summary>
        /// Gets or sets the active status of the control
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                // Setting the same value again does nothing, so tire data is not reloaded and
                // values are not copied twice.
                if (_active == value)
                    return;

                _active = value;
                // Without a wizard parent the flag still changes, but no data is loaded or handed
                // over.
                if (_navigationParent == null)
                    return;

                if (_active)
                {
                    // Loading is skipped in the designer, where tire data may not be reachable.
                    if (!DesignerProperties.GetIsInDesignMode(this))
                        FirstVehicleTire.LoadTireData();

                    // Only the first tire is shown on activation; the second tire and the border
                    // are collapsed each time.
                    rowSecond.Height = GridLength.Auto;
                    rowThird.Height = GridLength.Auto;
                    this.border.Visibility = Visibility.Collapsed;
                    this.SecondVehicleTire.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // On leaving the page, the diameters and designations of both tires are handed
                    // to the wizard, including the hidden second tire.
                    _navigationParent.FirstVehicleTire.OverallDiameter = FirstVehicleTire.WheelDiameter;
                    _navigationParent.SecondVehicleTire.OverallDiameter = SecondVehicleTire.WheelDiameter;
                    _navigationParent.FirstVehicleTire.Designation = FirstVehicleTire.WheelName;
                    _navigationParent.SecondVehicleTire.Designation= SecondVehicleTire.WheelName;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the bottom command bar should be shown
        /// </summary>
        public bool ShowCommandBar
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the navigation children
        /// </summary>
        public IEnumerable<INavigable> NavigableChildren
        {
            get { return _childFlow; }
            // Assignments are ignored; the child list is fixed at construction.
            set {  }
        }

        /// <summary>
        /// Sets the navigation parent
        /// </summary>
        public INavigable NavigationParent
        {
            set
            {
                if (value is NewOrderNavigationViewModel)
                {
                    _navigationParent = (NewOrderNavigationViewModel)value;
                }
            }
                 
        }

        /// <summary>
        /// Gets a value indicating whether the page can continue
        /// </summary>
        public bool CanContinue
        {
            get { return true; }
        }

        /// <summary>
        /// Saves the data on the custom control
        /// </summary>
        public void Save()
        {
            // Only the first tire's designation is recorded as used.
            TireSize.UseTire(FirstVehicleTire.WheelName);
        }
    }
}
