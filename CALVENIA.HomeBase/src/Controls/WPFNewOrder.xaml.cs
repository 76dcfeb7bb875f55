/*
 * Builds a new work order from a form where the user picks or types a customer, a main vehicle, an
 * optional attached vehicle and an employee, then writes them through OrderSubject when SaveData
 * runs. Setting Active to true subscribes to OrderSubject's data-change events, reloads the lists
 * and splits vehicles into main and attached lists by the navigation parent's vehicle type;
 * setting it false unsubscribes. Editing happens in slide-in flyout view models that share one
 * storyboard: ToggleFlyout saves or warns, starts the close animation and queues the next flyout,
 * and the storyboard's Completed handler opens whatever is queued. The selection setters and the
 * typed-text properties keep the open flyout's edited item in step with the form, while the
 * _updating flags stop list refreshes from data events from setting off that sync.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Input;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using FrameType = CALVENIA.HomeBase.Data.FrameType;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFNewOrder.xaml
    /// </summary>
    public partial class WPFNewOrder : UserControl, INavigable, INavigableSave, INotifyPropertyChanged
    {
        /// <summary>
        /// Passed unchanged as the order's comment text when SaveData inserts the order.
        /// </summary>
        public string Comments { get; set; } = string.Empty;
        /// <summary>
        /// Written only at the end of SaveData, with the id that AddVehicle returned for the
        /// order's main vehicle.
        /// </summary>
        public int VehicleID;
        public string RegNumber;

        public Vehicle CurrentVehicle = null;

        private int _lastVehicle = 1;
        private int _lastCustomer = 1;
        private int _lastEmployee = 0;
        private string _lastVehicleText = "";
        private string _lastCustomerText = "";

        //this variable checks when open-animation is running.
        //When the flyout that is open is clicked on this variable is used to not allow
        //anything to happen if the open animation is running.
        private bool _openAnimationRunning = false;
        private bool _closeAnimationRunning = false;

        /// <summary>
        /// Assigned through OrderSubject; all data reads and writes here go through it, so it must
        /// be set before Active is set true or any flyout view model is created.
        /// </summary>
        private OrderSubject _orderSubject;
        private bool _isNewCustomer;
        private bool _isNewVehicle;
        private bool _isNewManufacturer;

        private bool _active = false;
        private Visibility _isAdmin;
        /// <summary>
        /// These three flags are raised while a data-change handler rewrites a list and its
        /// selection, so the SelectedEmployee, SelectedVehicle and SelectedCustomer setters skip
        /// their flyout sync (save prompts and item reloads) for the change the handler makes
        /// itself.
        /// </summary>
        private bool _updatingEmployeesList = false;
        private bool _updatingVehicleList = false;
        private bool _updatingCustomerList = false;

        /// <summary>
        /// Set only through NavigationParent when the value is a NewOrderNavigationViewModel; it
        /// supplies the selected vehicle type, the axle configurations, the plugin details and the
        /// tire that activation, validation and saving read.
        /// </summary>
        private NewOrderNavigationViewModel _navigationParent;
        private INewOrderFlyout _selectedViewModel;
        /// <summary>
        /// Flyouts waiting to open once the current one finishes closing; ToggleFlyout enqueues
        /// without duplicates and ContentStoryBoard_Completed dequeues one after each close
        /// animation.
        /// </summary>
        private readonly Queue<INewOrderFlyout> _newOrderFlyouts = new Queue<INewOrderFlyout>();

        private Vehicle _selectedAttachedVehicle;
        private string _newAttachedVin;
        private string _orderStr;
        private int _mileage;
        private string _newCustomer;


        private Customer _selectedCustomer;
        private Vehicle _selectedVehicle;
        private Employee _selectedEmployee;


        private NewOrderCustomerViewModel _custView;
        private NewOrderVehicleViewModel _vehicleView;
        private NewOrderVehicleAttachViewModel _attachVehicleView;
        private NewOrderEmployeeViewModel _employeeViewModel;
        
        /// <summary>
        /// Backing view for the model combo box; UpdateComboBoxModel re-points and re-filters it on
        /// each manufacturer change.
        /// </summary>
        private readonly DataView _modelView = new DataView();
        private readonly IHomeBaseConfiguration Configuration;
        //use language variable
        private readonly dynamic Language = ServiceManager.Services.Service<ILanguageService>().Translate;

        private bool _isEmployeeInfoHidden = true;
        private Visibility isCombinedVehicle;
        
        
        private TabVehicleViewModel tab = new TabVehicleViewModel();


        /// <summary>
        /// The Vehicles and AllVehicles setters clear and refill whatever collection this field
        /// refers to at that moment, so its contents can change without an AttachedVehicles
        /// property change; the collection's own change events carry the update.
        /// </summary>
        private ObservableCollection<Vehicle> _attachedVehicles = new ObservableCollection<Vehicle>();
        private ObservableCollection<Customer> _customers = new ObservableCollection<Customer>();
        
        private ObservableCollection<Vehicle> _vehicles = new ObservableCollection<Vehicle>();
        /// <summary>
        /// Rebuilt as a copy of Vehicles by UpdateFilteredVehicles, and cleared and refilled with
        /// the vehicles matching the typed text by ComboBoxVIN_TextChanged.
        /// </summary>
        private ObservableCollection<Vehicle> _filteredVehicles = new ObservableCollection<Vehicle>();
        /// <summary>
        /// After activation this holds every loaded vehicle whatever its type; IsDataValid searches
        /// it for a registration already used by another vehicle type.
        /// </summary>
        private ObservableCollection<Vehicle> _all_vehicles = new ObservableCollection<Vehicle>();
        //Used to store String from the New Vehicle Reg text block.
        //When the user switch back and forth between flyouts this value is tested.
        private string _newVehicleVin = string.Empty;

        private ObservableCollection<Employee> _employees = new ObservableCollection<Employee>();

        private int _selectedEmployeeIndex = -1;

        //Animations
        private readonly DoubleAnimation _doubleAnimation = new DoubleAnimation();
        /// <summary>
        /// _doubleAnimation slides contentControl out and _openAnimation slides it in, both on
        /// Canvas.Left; their From and To values come from the canvas width read in
        /// UserControl_Loaded.
        /// </summary>
        private readonly DoubleAnimation _openAnimation = new DoubleAnimation();
        /// <summary>
        /// One storyboard serves both directions; whichever animation is its first child tells
        /// ContentStoryBoard_Completed whether an open or a close just finished, which is why every
        /// run clears the children before adding its animation.
        /// </summary>
        private readonly Storyboard _contentStoryboard = new Storyboard();
        /// <summary>
        /// True only after an open animation has completed; set back to false when a close
        /// completes or when a queued open starts.
        /// </summary>
        private bool _isStoryboardOpen;
        private bool _changedContentView = false;
        private readonly TimeSpan _animationDuration = new TimeSpan(0, 0, 0, 0, 500);
        //Constructor
        public WPFNewOrder()
        {
            InitializeComponent();
            Configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            // The DataContext is an anonymous object, so XAML bindings reach this control's own
            // properties through View (for example View.SelectedCustomer) next to Configuration
            // and Language.
            this.DataContext = new {Configuration, Language, View = this};
            // The three show commands all call ShowViewModel with the command's parameter, which
            // must be an INewOrderFlyout for anything to happen; the close command toggles the
            // selected flyout, which for an open one saves or warns and then closes it.
            CommandShowVehicle = new Command(ShowViewModel, true);
            CommandShowCustomer = new Command(ShowViewModel, true);
            CommandShowEmployee = new Command(ShowViewModel, true);
            CommandCloseFlyout = new Command(() => ToggleFlyout(SelectedViewModel), true);
            _openAnimation.EasingFunction = new QuadraticEase {EasingMode = EasingMode.EaseInOut};
            _doubleAnimation.EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseInOut };
        }

        /// <summary>
        /// Runs when either animation ends. A finished open marks the flyout open and clears the
        /// opening flag. A finished close starts the next queued flyout, loaded with the item the
        /// form currently points at, and in all cases leaves IsStoryboardOpen false and the closing
        /// flag cleared, so only the following open completion sets IsStoryboardOpen true again.
        /// </summary>
        private void ContentStoryBoard_Completed(object sender, EventArgs e)
        {
            if (_contentStoryboard.Children.Count <= 0) return;
            if (_contentStoryboard.Children[0] == _openAnimation)
            {
                IsStoryboardOpen = true;
                _openAnimationRunning = false;
            }
            if (_contentStoryboard.Children[0] == _doubleAnimation)
            {
                // A flyout is queued here when another one was clicked while a close was running,
                // for example the vehicle flyout clicked while the customer flyout was open; with
                // nothing queued the panel simply stays closed.
                if (_newOrderFlyouts.Count > 0)
                {
                    SelectedViewModel = _newOrderFlyouts.Dequeue();
                    SelectedViewModel.ItemToEdit(GetSelectedItemForSelectedViewModel());
                    _contentStoryboard.Children.Clear();
                    Storyboard.SetTarget(_openAnimation, contentControl);
                    Storyboard.SetTargetProperty(_openAnimation, new PropertyPath(Canvas.LeftProperty));
                    _contentStoryboard.Children.Add(_openAnimation);
                    _contentStoryboard.Begin();
                    _openAnimationRunning = true;
                    IsStoryboardOpen = false;
                }
                IsStoryboardOpen = false;
                _closeAnimationRunning = false;
            }

        }

        private void ContentStoryBoard_Changed(object sender, EventArgs e)
        {

        }

        public OrderSubject OrderSubject
        {
            get => _orderSubject;
            // Setting this also sets IsAdmin from the logged-in employee, so
            // CurrentLoggedInEmployee must be non-null at the time of assignment.
            set
            {
                _orderSubject = value;
                IsAdmin = _orderSubject.CurrentLoggedInEmployee.IsAdmin ? Visibility.Visible : Visibility.Hidden;
            }
        }
        
        /// <summary>
        /// Reading this is not a plain read: it runs IsDataValid, which can show dialogs, save and
        /// close an open flyout and clear NewVehicleVin.
        /// </summary>
        public bool CanContinue => IsDataValid();

        /// <summary>
        /// Activation and deactivation must alternate: each true assignment adds the handlers
        /// again, so two activations in a row would run every data-change handler twice per event.
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                if (_active)
                {
                    OrderSubject.OnCustomersDataInfoChanged += OrderSubject_OnCustomersDataInfoChanged;
                    OrderSubject.OnVehiclesDataInfoChanged += OrderSubject_OnVehiclesDataInfoChanged;
                    OrderSubject.OnEmployeesDataInfoChanged += OrderSubject_OnEmployeesDataInfoChanged;
                    _contentStoryboard.Changed += ContentStoryBoard_Changed;
                    _contentStoryboard.Completed += ContentStoryBoard_Completed;

                    // Every activation reloads the lists from OrderSubject and replaces the
                    // previous collections rather than updating them.
                    Employees = new ObservableCollection<Employee>(OrderSubject.Employees.GetAll());
                    Customers = new ObservableCollection<Customer>(OrderSubject.Customers.GetAll());
                    Vehicles = new ObservableCollection<Vehicle>(OrderSubject.Vehicles.GetAll());
                    // Copied before the type filter below, so FilteredVehicles starts out holding
                    // every vehicle until UpdateFilteredVehicles or typed text rebuilds it.
                    FilteredVehicles = new ObservableCollection<Vehicle>(Vehicles);
                    ObservableCollection<Vehicle> tempVehiclesList = new ObservableCollection<Vehicle>();
                    ObservableCollection<Vehicle> tempAttachedVehiclesList = new ObservableCollection<Vehicle>();

                    // Twin platform sends type 1 to the main list and types 3 and 2 (the trailer an attached
                    // vehicle is saved as) to the attached list.
                    // Any other mode keeps only vehicles whose type equals the selected type's
                    // integer value.
                    foreach (var vehicle in Vehicles)
                    {
                        // _navigationParent is read for each vehicle without a null check, so
                        // whenever any vehicles are loaded it must already have been set through
                        // NavigationParent.
                        if (_navigationParent.SelectedVehicleType == VehicleTypes.CombinedVehicle)
                        {
                            if (vehicle.VehicleType == 1)
                            {
                                tempVehiclesList.Add(vehicle);
                            }

                            if (vehicle.VehicleType == 3 || vehicle.VehicleType == (int) VehicleTypes.Trailer)
                            {
                                tempAttachedVehiclesList.Add(vehicle);
                            }
                        }
                        else
                        {
                            // For example, if the selected type's integer value were 5, only
                            // vehicles whose VehicleType is 5 would reach the main list, and the
                            // attached list would stay empty.
                            if ((int) _navigationParent.SelectedVehicleType == vehicle.VehicleType)
                            {
                                tempVehiclesList.Add(vehicle);
                            }
                        }
                        
                    }

                    // Order matters: AllVehicles keeps the full list, then the Vehicles setter
                    // clears the current attached collection and refills it from the filtered main
                    // list, so AttachedVehicles has to be assigned last or the attached list built
                    // above would be replaced by that refill.
                    AllVehicles = Vehicles;
                    Vehicles = tempVehiclesList;
                    AttachedVehicles = tempAttachedVehiclesList;
                    
                    // With one employee or none, nothing is preselected. If the logged-in
                    // employee's EmployeeId is 2, the second entry is selected and the combo box
                    // stays enabled; otherwise the entry matching both employee number and long
                    // name is selected (the last one if several match, none if none do) and the
                    // combo box is disabled.
                    if (Employees.Count > 1)
                    {
                        if (OrderSubject.CurrentLoggedInEmployee.EmployeeId == 2)
                        {
                            SelectedEmployee = Employees.ElementAt(1);
                        }
                        else
                        {
                            int index = 0;
                            foreach (var employee in Employees)
                            {
                                if (OrderSubject.CurrentLoggedInEmployee.EmployeeNumber == employee.EmployeeNumber &&
                                    OrderSubject.CurrentLoggedInEmployee.LongName == employee.LongName)
                                {
                                    SelectedEmployee = Employees.ElementAt(index);
                                }
                                index++;
                            }
                            ComboBoxEmployee.IsEnabled = false;
                        }
                    }
                    // Each activation clears both typed registrations, asks Orders for a fresh
                    // order string and resets the mileage to 0.
                    NewVehicleVin = string.Empty;
                    NewAttachedVin = string.Empty;
                    OrderStr = OrderSubject.Orders.CreateNewOrderStr();
                    Mileage = 0;

                    if (_navigationParent != null)
                    {
                        // Besides its bindings, this value is read by NewVehicleVin,
                        // GetSelectedItemForSelectedViewModel and SaveData to choose placeholder
                        // types and to decide whether an attached vehicle is saved.
                        IsCombinedVehicle = _navigationParent.SelectedVehicleType == VehicleTypes.CombinedVehicle
                            ? System.Windows.Visibility.Visible
                            : Visibility.Collapsed;
                    }
                }
                else
                {
                    OrderSubject.OnCustomersDataInfoChanged -= OrderSubject_OnCustomersDataInfoChanged;
                    OrderSubject.OnVehiclesDataInfoChanged -= OrderSubject_OnVehiclesDataInfoChanged;
                    OrderSubject.OnEmployeesDataInfoChanged -= OrderSubject_OnEmployeesDataInfoChanged;
                    _contentStoryboard.Changed -= ContentStoryBoard_Changed;
                    _contentStoryboard.Completed -= ContentStoryBoard_Completed;
                }
            }
        }

        /// <summary>
        /// The employee arrives as sender; anything that is not an Employee throws, even a non-null
        /// object of another type. Only Added and Modified are handled and other row states are
        /// ignored.
        /// </summary>
        private void OrderSubject_OnEmployeesDataInfoChanged(object sender, DataRowState dataRowState)
        {
            if (!(sender is Employee employee))
            {
                throw new ArgumentNullException("Employee can't be null.");
            }

            if (dataRowState == DataRowState.Added)
            {
                _updatingEmployeesList = true;
                // A new employee goes in at index 1, leaving the entry at index 0 first, and
                // becomes the selection; the flag stops the setter from saving or reloading the
                // employee flyout for this change.
                Employees.Insert(1, employee);
                SelectedEmployee = Employees.ElementAt(1);
                _updatingEmployeesList = false;
            }
            else if (dataRowState == DataRowState.Modified)
            {
                // A modification is taken to be for the selected employee: with the selection at
                // index 3, Employees[3] is replaced and reselected. If the selection is not in the
                // list, an exception is thrown instead.
                int index = Employees.IndexOf(SelectedEmployee);
                if (index != -1)
                {
                    _updatingEmployeesList = true;
                    Employees[index] = employee;
                    _updatingEmployeesList = false;
                    // Reselection happens after the flag is lowered, so when the new object is a
                    // different reference and the employee flyout is open, the setter runs its
                    // normal save and reload path for it.
                    SelectedEmployee = Employees.ElementAt(index);//reset selected employee
                }
                else{
                    throw new IndexOutOfRangeException("Could not select updated employee.");
                }
            }
        }

        public bool ShowCommandBar => true;

        /// <summary>
        /// Same contract as the employee handler: a non-Vehicle sender throws and only Added and
        /// Modified states change anything.
        /// </summary>
        private void OrderSubject_OnVehiclesDataInfoChanged(object sender, DataRowState dataRowState)
        {
            if (!(sender is Vehicle vehicle))
            {
                throw new ArgumentNullException("Vehicle can't be null!");
            }

            switch (dataRowState)
            {
                case DataRowState.Added:
                    _updatingVehicleList = true;
                    // Where a new vehicle lands depends on the open flyout: from the attach flyout
                    // it goes first in AttachedVehicles and is selected there, otherwise first in
                    // Vehicles. In both cases FilteredVehicles is rebuilt as a copy of Vehicles.
                    if (SelectedViewModel is NewOrderVehicleAttachViewModel)
                    {
                        AttachedVehicles.Insert(0, vehicle);
                        UpdateFilteredVehicles();
                        SelectedAttachedVehicle = AttachedVehicles.ElementAt(0);
                    }
                    else
                    {
                        Vehicles.Insert(0, vehicle);
                        UpdateFilteredVehicles();
                        SelectedVehicle = Vehicles.ElementAt(0);
                    }
                    _updatingVehicleList = false;
                    break;
                case DataRowState.Modified:
                    // The index starts from the main selection and is replaced by the attached
                    // selection when the attach flyout is open, so the list updated below is
                    // always the one the index was taken from.
                    int index = Vehicles.IndexOf(SelectedVehicle);

                    if (SelectedViewModel is NewOrderVehicleAttachViewModel)
                    {
                        index = AttachedVehicles.IndexOf(SelectedAttachedVehicle);
                    }
                    
                    if (index != -1)
                    {
                        _updatingVehicleList = true;

                        if (SelectedViewModel is NewOrderVehicleAttachViewModel)
                        {
                            AttachedVehicles[index] = vehicle;
                            SelectedAttachedVehicle = AttachedVehicles.ElementAt(index);//reset selected vehicle
                        }
                        else{
                            Vehicles[index] = vehicle;
                            SelectedVehicle = Vehicles.ElementAt(index);//reset selected vehicle
                        }

                        _updatingVehicleList = false;
                    }
                    else{
                        throw new IndexOutOfRangeException("Could not update selected vehicle.");
                    }
                    break;
            }
        }
        /// <summary>
        /// Replaces FilteredVehicles with a new copy of Vehicles, which drops any text filter
        /// applied by ComboBoxVIN_TextChanged.
        /// </summary>
        private void UpdateFilteredVehicles()
        {
            FilteredVehicles = new ObservableCollection<Vehicle>(Vehicles);
        }

        private void OrderSubject_OnCustomersDataInfoChanged(object sender, DataRowState dataRowState)
        {
            if (!(sender is Customer customer))
            {
                throw new ArgumentNullException("Customer can't be null.");
            }

            if (dataRowState == DataRowState.Added)
            {
                _updatingCustomerList = true;
                // Like employees, a new customer goes in at index 1 and becomes the selection
                // without setting off the customer flyout sync.
                Customers.Insert(1, customer);
                SelectedCustomer = Customers.ElementAt(1);
                _updatingCustomerList = false;
            }
            else if (dataRowState == DataRowState.Modified)
            {
                // A modification is applied only when a customer is selected; the entry is removed
                // and re-inserted at the same index, so observers see a removal and an add rather
                // than a replacement.
                if (SelectedCustomer != null)
                {
                    int index = Customers.IndexOf(SelectedCustomer);
                    if (index != -1)
                    {
                        _updatingCustomerList = true;
                        Customers.RemoveAt(index);
                        Customers.Insert(index, customer);
                        SelectedCustomer = Customers.ElementAt(index);
                        _updatingCustomerList = false;
                    }
                    else{
                        throw new IndexOutOfRangeException("Could not find selected customer.");
                    }
                }
            }
        }

        /// <summary>
        /// Values of any other type are ignored and the previous parent stays in place.
        /// </summary>
        public INavigable NavigationParent
        {
            set
            {
                if (value is NewOrderNavigationViewModel viewModel)
                {
                    _navigationParent = viewModel;
                }
            }
        }
        
        /// <summary>
        /// Updates models that is displayed based on what manufacturer that is selected.
        /// </summary>
        private void UpdateComboBoxModel()
        {
            // Convert.ToInt32 turns a null SelectedValue into 0, so with no manufacturer chosen
            // the filter becomes "ManufacturerId = 0". The combo box is rebound to the same
            // DataView on every call.
            _modelView.Table = _orderSubject.dsOrders.Models;
            _modelView.Sort = "ManufacturerId";
            _modelView.RowStateFilter = DataViewRowState.CurrentRows;
            _modelView.RowFilter = $"ManufacturerId = {Convert.ToInt32(ComboBoxManufacturer.SelectedValue)}";
            Binding binEmps = new Binding{Source = _modelView};
            ComboBoxModel.DisplayMemberPath = "ModelsName";
            ComboBoxModel.SelectedValuePath = "ModelsId";
            ComboBoxModel.SetBinding(ItemsControl.ItemsSourceProperty, binEmps);
        }
        #region INotyfyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Systemic Commands
        public Command CommandShowCustomer { get; private set; }
        public Command CommandShowVehicle { get; private set; }
        public Command CommandShowEmployee { get; private set; }
        public Command CommandCloseFlyout { get; private set; }

        #endregion
        public Visibility IsCombinedVehicle
        {
            get { return isCombinedVehicle; }
            set
            {
                if (isCombinedVehicle != value)
                {
                    isCombinedVehicle = value;
                    OnPropertyChanged("IsCombinedVehicle");
                }
            }
        }

        public Visibility IsAdmin
        {
            get { return _isAdmin; }
            set
            {
                if (_isAdmin != value)
                {
                    _isAdmin = value;
                    OnPropertyChanged("IsAdmin");
                }
            }
        }

        public ObservableCollection<Vehicle> AttachedVehicles
        {
            get { return _attachedVehicles; }
            set
            {
                if (_attachedVehicles != value)
                {
                    _attachedVehicles = value;
                    OnPropertyChanged("AttachedVehicles");
                }
            }
        }
        /// <summary>
        /// Always raises PropertyChanged, even for the same value, and unlike SelectedVehicle does
        /// not sync the attach flyout.
        /// </summary>
        public Vehicle SelectedAttachedVehicle
        {
            get { return _selectedAttachedVehicle; }
            set
            {
                _selectedAttachedVehicle = value;
                OnPropertyChanged("SelectedAttachedVehicle");
            }
        }
        /// <summary>
        /// While the attach flyout is open its item follows the text. If it shows the placeholder
        /// (VehicleId 1) and nothing is selected, only RegNo is renamed. With a selection "TR1" and
        /// text "TR12", a fresh Trailer placeholder "TR12" is loaded; typing back to "TR1" reloads
        /// the selected vehicle. With no selection and a non-placeholder item, a placeholder is
        /// loaded and later keystrokes rename it.
        /// </summary>
        public string NewAttachedVin
        {
            get { return _newAttachedVin; }
            set
            {
                _newAttachedVin = value;
                if (IsStoryboardOpen)
                {
                    if (SelectedViewModel is NewOrderVehicleAttachViewModel viewModel)
                    {
                        if (viewModel.VehicleId == 1 && SelectedAttachedVehicle == null)
                        {
                            viewModel.RegNo = value;
                        }
                        else if (SelectedAttachedVehicle == null || SelectedAttachedVehicle.RegNumber != value)
                        {
                            viewModel.ItemToEdit(
                                new Vehicle
                                {
                                    VehicleId = 1, RegNumber = value,
                                    VehicleType = (int) VehicleTypes.Trailer
                                });
                        }
                        else
                        {
                            viewModel.ItemToEdit(SelectedAttachedVehicle);
                        }
                    }
                }
            }
        }

        public string OrderStr
        {
            get { return _orderStr; }
            set
            {
                if (_orderStr != value)
                {
                    _orderStr = value;
                    OnPropertyChanged("OrderStr");
                }
            }
        }

        public int Mileage
        {
            get { return _mileage; }
            set
            {
                if (_mileage != value)
                {
                    _mileage = value;
                    OnPropertyChanged("Mileage");
                }
            }
        }
        public ObservableCollection<Customer> Customers
        {
            get { return _customers; }
            set
            {
                _customers = value;
                PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs("Customers"));
            }
        }

        /// <summary>
        /// While the customer flyout is open: if it shows the placeholder (CustomerId 1) and no
        /// customer is selected, only its company name follows the text; with no selection
        /// otherwise, a fresh placeholder carrying the text is loaded; with a customer selected,
        /// that customer is reloaded whatever the text, unlike the vehicle properties which compare
        /// against the registration.
        /// </summary>
        public string NewCustomer
        {
            get { return _newCustomer; }
            set
            {
                _newCustomer = value;
                if (SelectedViewModel is NewOrderCustomerViewModel && IsStoryboardOpen)
                {
                    if (SelectedViewModel is NewOrderCustomerViewModel viewModel)
                    {
                        if (viewModel.CustomerId == 1 && SelectedCustomer == null)
                        {
                            viewModel.CompanyName = value;
                        }
                        else if (SelectedCustomer == null)
                        {
                            viewModel.ItemToEdit(new Customer {CustomerId = 1, CompanyName = value});
                        }
                        else
                        {
                            viewModel.ItemToEdit(SelectedCustomer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves an open flyout to a newly selected item. A null item or a closed panel changes
        /// nothing.
        /// </summary>
        private void ResetItemInFlyout(object changedItem)
        {
            if (SelectedViewModel != null && IsStoryboardOpen)
            {
                var viewModel = SelectedViewModel;
                if (changedItem != null)
                {
                    // With validation errors the flyout's edits are dropped and the new item
                    // loaded without asking.
                    if (viewModel.HasErrors)
                    {
                        viewModel.ItemToEdit(changedItem);
                    }
                    else if (viewModel.HasDataChanged)
                    {
                        //Save changed data
                        var dialogResult = new MessageBox(Language.Warning, Language.Dialog_ValuesNotSavedDoYouWantToSave,
                            Language.Yes, Language.No);
                        dialogResult.ShowModalDialog(OrderSubject.Parent.Handle);
                        // Answering No leaves the flyout on its old, unsaved item even though the
                        // form's selection moves on to the new one.
                        if (dialogResult.Result == MessageBoxResult.Yes)
                        {
                            viewModel.Save();
                            viewModel.ItemToEdit(changedItem);
                        }
                    }
                    else
                    {
                        viewModel.ItemToEdit(changedItem);
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// The flyout sync runs before the field is stored, so the save prompt in ResetItemInFlyout
        /// sees the previous selection; PropertyChanged is raised even when the value is unchanged.
        /// </summary>
        public Customer SelectedCustomer
        {
            get { return _selectedCustomer; }
            set
            {
                if (!_updatingCustomerList && SelectedViewModel != null &&
                    SelectedViewModel is NewOrderCustomerViewModel)
                {
                    ResetItemInFlyout(value);
                }
                _selectedCustomer = value;
                PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs("SelectedCustomer"));
            }
        }
        /// <summary>
        /// Besides replacing the list, the setter clears the current attached collection and
        /// refills it with the new list's vehicles of type 3 or the Trailer value; since
        /// AttachedVehicles then gets the same reference back, no AttachedVehicles notification is
        /// raised.
        /// </summary>
        public ObservableCollection<Vehicle> Vehicles
        {
            get { return _vehicles; }
            set
            {
                if (_vehicles != value)
                {
                    _vehicles = value;
                    PropertyChanged?.Invoke(this,
                        new PropertyChangedEventArgs("Vehicles"));

                    _attachedVehicles.Clear();
                    foreach (var c in _vehicles)
                    {
                        if (c.VehicleType == 3 || c.VehicleType == (int) VehicleTypes.Trailer)
                            _attachedVehicles.Add(c);
                    }

                    AttachedVehicles = _attachedVehicles;
                }
            }
        }

        public ObservableCollection<Vehicle> FilteredVehicles
        {
            get { return _filteredVehicles; }
            set
            {
                _filteredVehicles = value;
                PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs("FilteredVehicles"));
            }
        }

        /// <summary>
        /// Refills the attached collection from the current Vehicles list, not from the value
        /// assigned, with the same type test as the Vehicles setter, and raises no AllVehicles
        /// notification.
        /// </summary>
        public ObservableCollection<Vehicle> AllVehicles
        {
            get { return _all_vehicles; }
            set
            {
                if (_all_vehicles != value)
                {
                    _all_vehicles = value;

                    _attachedVehicles.Clear();
                    foreach (var c in _vehicles)
                    {
                        if (c.VehicleType == 3 || c.VehicleType == (int) VehicleTypes.Trailer)
                            _attachedVehicles.Add(c);
                    }

                    AttachedVehicles = _attachedVehicles;

                }
            }
        }

        /// <summary>
        /// Same ordering as SelectedCustomer: the vehicle flyout is synced with the new value
        /// before the field is stored.
        /// </summary>
        public Vehicle SelectedVehicle
        {
            get { return _selectedVehicle; }
            set
            {
                if (!_updatingVehicleList && SelectedViewModel != null &&
                    SelectedViewModel is NewOrderVehicleViewModel)
                {
                    ResetItemInFlyout(value);
                }
                _selectedVehicle = value;
                PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs("SelectedVehicle"));
            }
        }
        /// <summary>
        /// Kept in the field even when no flyout is open, so GetSelectedItemForSelectedViewModel
        /// and IsDataValid can use it later.
        /// </summary>
        public string NewVehicleVin
        {
            get { return _newVehicleVin; }
            set
            {
                _newVehicleVin = value;
                if (IsStoryboardOpen)
                {
                    // Same rules as NewAttachedVin, except that a new placeholder takes the Truck
                    // type in combined mode and the navigation parent's selected type otherwise,
                    // for example a typed "AB12" with no selection outside combined mode gives a
                    // placeholder of the selected type.
                    if (SelectedViewModel is NewOrderVehicleViewModel viewModel)
                    {
                        if (viewModel.VehicleId == 1 && SelectedVehicle == null)
                        {
                            viewModel.RegNo = value;
                        }
                        else if (SelectedVehicle == null || SelectedVehicle.RegNumber != value)
                        {
                            viewModel.ItemToEdit(new Vehicle
                                {
                                    VehicleId = 1, RegNumber = value,
                                    VehicleType = IsCombinedVehicle == Visibility.Visible
                                        ? (int) VehicleTypes.Truck
                                        : (int) _navigationParent.SelectedVehicleType, VIN = string.Empty
                                });
                        }
                        else
                        {
                            viewModel.ItemToEdit(SelectedVehicle);
                        }
                    }
                }
            }
        }

        public ObservableCollection<Employee> Employees
        {
            get { return _employees; }
            set
            {
                if (_employees != value)
                {
                    _employees = value;
                    PropertyChanged?.Invoke(this,
                        new PropertyChangedEventArgs("Employees"));
                }
            }
        }

        /// <summary>
        /// Same-value assignments do nothing. With the employee flyout open and no list update
        /// running, the selection always changes and the flyout loads the new employee; the
        /// branches differ only in whether Save runs first: skipped on validation errors, run when
        /// IsSwitchingEmployeeValid returns true (including when nothing changed), skipped when the
        /// user declines to save.
        /// </summary>
        public Employee SelectedEmployee
        {
            get { return _selectedEmployee; }
            set
            {
                if (_selectedEmployee != value)
                {
                    if (!_updatingEmployeesList && SelectedViewModel != null &&
                        SelectedViewModel is NewOrderEmployeeViewModel && IsStoryboardOpen)
                    {
                        if (SelectedViewModel is NewOrderEmployeeViewModel viewModel)
                        {
                            if (viewModel.HasErrors)
                            {
                                _selectedEmployee = value;
                                PropertyChanged?.Invoke(this,
                                    new PropertyChangedEventArgs("SelectedEmployee"));
                                viewModel.ItemToEdit(value);
                            }
                            else if (IsSwitchingEmployeeValid())
                            {
                                viewModel.Save();
                                _selectedEmployee = value;
                                PropertyChanged?.Invoke(this,
                                    new PropertyChangedEventArgs("SelectedEmployee"));
                                viewModel.ItemToEdit(value);
                            }
                            else
                            {
                                _selectedEmployee = value;
                                PropertyChanged?.Invoke(this,
                                    new PropertyChangedEventArgs("SelectedEmployee"));
                                viewModel.ItemToEdit(value);
                            }
                        }
                    }
                    else
                    {
                        _selectedEmployee = value;
                        PropertyChanged?.Invoke(this,
                            new PropertyChangedEventArgs("SelectedEmployee"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the employee flyout is open with changed data or a changed
        /// password and the user answers No; every other path gives true.
        /// </summary>
        private bool IsSwitchingEmployeeValid()
        {
            if (SelectedViewModel is NewOrderEmployeeViewModel viewModel)
            {
                if (IsStoryboardOpen && (viewModel.HasDataChanged || viewModel.HasPasswordChanged))
                {
                    var dialogResult = new MessageBox(Language.Warning, Language.Dialog_ValuesNotSavedDoYouWantToSave,
                        Language.Yes, Language.No);
                    dialogResult.ShowModalDialog(OrderSubject.Parent.Handle);
                    if (dialogResult.Result == MessageBoxResult.Yes)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Stores the value without raising PropertyChanged.
        /// </summary>
        public int SelectedEmployeeIndex
        {
            get => _selectedEmployeeIndex;
            set
            {
                if (_selectedEmployeeIndex == value) return;
                _selectedEmployeeIndex = value;
            }
        }

        /// <summary>
        /// Read by the typed-text setters, ResetItemInFlyout, the employee logic, IsDataValid and
        /// SaveData to decide whether an open flyout should be synced or saved.
        /// </summary>
        public bool IsStoryboardOpen
        {
            get => _isStoryboardOpen;
            set
            {
                _isStoryboardOpen = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsStoryBoardOpen"));
            }
        }


        /// <summary>
        /// The first flyout shown goes straight to the open animation; once a flyout has been
        /// selected, every later request goes through ToggleFlyout, which handles saving, closing
        /// and queuing.
        /// </summary>
        private void ShowViewModel(object viewModel)
        {
            
            if (!(viewModel is INewOrderFlyout flyout)) return;

            if (SelectedViewModel != null)
            {
                ToggleFlyout(flyout);
            }
            else
            {
                SelectedViewModel = flyout;
                SelectedViewModel.ItemToEdit(GetSelectedItemForSelectedViewModel());
                _contentStoryboard.Children.Clear();
                Storyboard.SetTarget(_openAnimation, contentControl);
                Storyboard.SetTargetProperty(_openAnimation, new PropertyPath(Canvas.LeftProperty));
                _contentStoryboard.Children.Add(_openAnimation);
                _contentStoryboard.Begin();
                _openAnimationRunning = true;
            }
        }

        /// <summary>
        /// Returns false only when a Save throws (after its error dialog) or a retried toggle
        /// fails; otherwise true. Clicking the open flyout's type closes it, saving valid changes
        /// first or warning about invalid ones; clicking it while closed reopens it with a freshly
        /// chosen item. Clicking a different type saves valid changes, then either opens the new
        /// flyout at once or queues it behind a close.
        /// </summary>
        private bool ToggleFlyout(INewOrderFlyout flyout)
        {
            //Check if flyout clicked is the same as the open animation. True/false
            if (flyout.GetType() == SelectedViewModel.GetType())
            {
                //If open then close
                if (IsStoryboardOpen && !_closeAnimationRunning)
                {
                    //If data for close flyout has changed and there are no errors
                    if (SelectedViewModel.HasDataChanged && !SelectedViewModel.HasErrors)
                    {
                        try
                        {
                            SelectedViewModel.Save();
                        }
                        catch (Exception ex)
                        {
                            var dialogResult = new MessageBox(
                                Language.Error,
                                ex.Message,
                                Language.DialogFormDBConnectButtonOK);
                            dialogResult.ShowModalDialog(OrderSubject.Parent.Handle);
                            return false;
                        }
                        
                        //Start run close animation
                        RunCloseAnimation();
                    }
                    else if (SelectedViewModel.HasDataChanged && SelectedViewModel.HasErrors)
                    {
                        var dialogResult = new MessageBox(Language.Warning, Language.WarningUnsavedValues,
                            Language.Yes, Language.No);
                        dialogResult.ShowModalDialog(OrderSubject.Parent.Handle);
                        
                        if (dialogResult.Result == MessageBoxResult.Yes)
                        {
                            // Yes discards the invalid edits with New() and toggles again, which
                            // then takes whichever branch the reset state selects; No leaves the
                            // flyout open with its edits.
                            SelectedViewModel.New();
                            if (!ToggleFlyout(flyout))
                                return false;
                        }
                    }
                    else
                    {
                        RunCloseAnimation();
                    }
                }
                //if closed then run animation to open new flyout
                else if (!IsStoryboardOpen && !_openAnimationRunning)
                {
                    // Reopening the same flyout reloads its item from the form, so edits to the
                    // form made while it was closed are picked up.
                    SelectedViewModel = flyout;
                    SelectedViewModel.ItemToEdit(GetSelectedItemForSelectedViewModel());
                    _contentStoryboard.Children.Clear();
                    Storyboard.SetTarget(_openAnimation, contentControl);
                    Storyboard.SetTargetProperty(_openAnimation, new PropertyPath(Canvas.LeftProperty));
                    _contentStoryboard.Children.Add(_openAnimation);
                    _contentStoryboard.Begin();
                    _openAnimationRunning = true;
                }
            }
            else //If not same flyout that is clicked and is open, then close an open flyout and open another one
            {
                //Check if data has changed on open flyout
                if (SelectedViewModel.HasDataChanged && !SelectedViewModel.HasErrors)
                {
                    try
                    {
                        SelectedViewModel.Save();
                    }
                    catch (Exception ex)
                    {
                        var dialogResult = new MessageBox(Language.Error, ex.Message,
                            Language.DialogFormDBConnectButtonOK);
                        dialogResult.ShowModalDialog(OrderSubject.Parent.Handle);
                        return false;
                    }
                    //run close animation
                    RunCloseAnimation();
                }

                //Check if _newOrderFlyout queue is empty
                if (_newOrderFlyouts.Count == 0 && !IsStoryboardOpen)
                {
                    // Only when nothing is queued and the panel is closed does the new flyout open
                    // directly, with no close animation first.
                    SelectedViewModel = flyout;
                    SelectedViewModel.ItemToEdit(GetSelectedItemForSelectedViewModel());
                    _contentStoryboard.Children.Clear();
                    Storyboard.SetTarget(_openAnimation, contentControl);
                    Storyboard.SetTargetProperty(_openAnimation, new PropertyPath(Canvas.LeftProperty));
                    _contentStoryboard.Children.Add(_openAnimation);
                    _contentStoryboard.Begin();
                    _openAnimationRunning = true;
                }
                else
                {
                    //Add flyout to queue
                    if (!_newOrderFlyouts.Contains(flyout))
                        _newOrderFlyouts.Enqueue(flyout);

                    //run close animation if not already running
                    if (!_closeAnimationRunning)
                    {
                        RunCloseAnimation();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Created with OrderSubject on the first read; every later read calls New() on the same
        /// instance first, so reading this property resets that flyout's edit state. The three
        /// view-model properties below follow the same pattern.
        /// </summary>
        public NewOrderVehicleViewModel NewVehicleViewModel
        {
            get
            {
                if (_vehicleView == null)
                {
                    _vehicleView = new NewOrderVehicleViewModel(OrderSubject);
                    return _vehicleView;
                }
                _vehicleView.New();
                return _vehicleView;
            }
        }
        public NewOrderVehicleAttachViewModel NewAttachVehicleViewModel
        {
            get
            {
                if (_attachVehicleView == null)
                {
                    _attachVehicleView = new NewOrderVehicleAttachViewModel(OrderSubject);
                    return _attachVehicleView;
                }
                _attachVehicleView.New();
                return _attachVehicleView;
            }
        }

        public NewOrderCustomerViewModel NewCustomerViewModel
        {
            get
            {
                if (_custView == null)
                {
                    _custView = new NewOrderCustomerViewModel(OrderSubject);
                    return _custView;
                }
                _custView.New();
                return _custView;
            }
        }

        public NewOrderEmployeeViewModel NewOrderEmployeeViewModel
        {
            get
            {
                if (_employeeViewModel == null)
                {
                    _employeeViewModel = new NewOrderEmployeeViewModel(OrderSubject);
                    return _employeeViewModel;
                }
                _employeeViewModel.New();
                return _employeeViewModel;
            }
        }

        /// <summary>
        /// _changedContentView records whether the last assignment switched to a different flyout
        /// instance.
        /// </summary>
        public INewOrderFlyout SelectedViewModel
        {
            get => _selectedViewModel;
            set
            {
                if (_selectedViewModel != value)
                {
                    _selectedViewModel = value;
                    OnPropertyChanged("SelectedViewModel");
                    _changedContentView = true;
                }
                else
                {
                    _changedContentView = false;
                }
            }
        }

        /// <summary>
        /// Picks the item a flyout opens with from the form's state. For the vehicle flyouts: the
        /// selected vehicle if the typed registration equals its RegNumber, else a placeholder
        /// (VehicleId 1, empty VIN) carrying the typed text, else an empty placeholder. Selected
        /// "ABC1" with typed "ABC1" gives the selected vehicle; typed "ABC12" gives a placeholder
        /// "ABC12". Customers follow the same pattern on CompanyName; employees get
        /// SelectedEmployee as is.
        /// </summary>
        private object GetSelectedItemForSelectedViewModel()
        {
            //Use comparison to see what the user wants for item to edit
            if (SelectedViewModel is NewOrderEmployeeViewModel)
            {
                return SelectedEmployee;
            }

            if (SelectedViewModel is NewOrderVehicleViewModel)
            {
                if (SelectedVehicle != null && NewVehicleVin == SelectedVehicle.RegNumber)
                {
                    return SelectedVehicle;
                }
                // IsNullOrWhiteSpace treats whitespace-only text like empty text, so "   " falls
                // through to the empty placeholder.
                if (!string.IsNullOrWhiteSpace(NewVehicleVin))
                {
                    // In combined mode the main vehicle placeholder is always a truck (type 1, the
                    // type the main list holds), whatever the selected vehicle type.
                    if (IsCombinedVehicle == Visibility.Visible)
                    {
                        return new Vehicle
                        {
                            RegNumber = NewVehicleVin,
                            VehicleId = 1,
                            VehicleType = (int)VehicleTypes.Truck,
                            VIN = string.Empty
                        };
                    }
                    return new Vehicle
                    {
                        RegNumber = NewVehicleVin,
                        VehicleId = 1,
                        VehicleType = (int)_navigationParent.SelectedVehicleType,
                        VIN = string.Empty
                    };
                }

                if (IsCombinedVehicle == Visibility.Visible)
                {
                    return new Vehicle { VehicleId = 1, RegNumber = string.Empty, VehicleType = (int)VehicleTypes.Truck, VIN = string.Empty };
                }
                return new Vehicle { VehicleId = 1, RegNumber = string.Empty, VehicleType = (int)_navigationParent.SelectedVehicleType, VIN = string.Empty };
            }

            // Attached placeholders always carry the Trailer type, whatever vehicle type the
            // navigation parent has selected.
            if (SelectedViewModel is NewOrderVehicleAttachViewModel)
            {
                if (SelectedAttachedVehicle != null && NewAttachedVin == SelectedAttachedVehicle.RegNumber)
                {
                    return SelectedAttachedVehicle;
                }
                if (!string.IsNullOrWhiteSpace(NewAttachedVin))
                {
                    return
                        new Vehicle
                        {
                            RegNumber = NewAttachedVin,
                            VehicleId = 1,
                            VehicleType = (int) VehicleTypes.Trailer,
                            VIN = string.Empty
                        };
                }
                return new Vehicle { VehicleId = 1, RegNumber = string.Empty, VehicleType = (int)VehicleTypes.Trailer, VIN = string.Empty };
            }

            // Any other flyout type gets a bare object to edit.
            if (!(SelectedViewModel is NewOrderCustomerViewModel)) return new object();
            {
                if (SelectedCustomer != null && NewCustomer == SelectedCustomer.CompanyName)
                {
                    return SelectedCustomer;
                }
                if (!string.IsNullOrWhiteSpace(NewCustomer))
                {
                    return new Customer {CompanyName = NewCustomer, CustomerId = 1};
                }
                return new Customer { CustomerId = 1, CompanyName = string.Empty};
            }
        }

        /// <summary>
        /// The closing flag is set right after Begin and cleared by ContentStoryBoard_Completed;
        /// ToggleFlyout reads it to avoid starting a second close.
        /// </summary>
        private void RunCloseAnimation()
        {
            _contentStoryboard.Children.Clear();
            Storyboard.SetTarget(_doubleAnimation, contentControl);
            Storyboard.SetTargetProperty(_doubleAnimation, new PropertyPath(Canvas.LeftProperty));
            _contentStoryboard.Children.Add(_doubleAnimation);
            _contentStoryboard.Begin();
            _closeAnimationRunning = true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Toggles the employee info panel by sliding its Canvas.Left between the canvas width and
        /// 0 over 500 ms, with _isEmployeeInfoHidden choosing the direction. Each click builds its
        /// own storyboard, so the shared flyout storyboard and its Completed handler are not
        /// involved.
        /// </summary>
        private void buttonEmployee_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //Check if side flyout is open true/false
            if (_isEmployeeInfoHidden)
            {
                //Animation setting for side flyout
                var dAnim = new DoubleAnimation();
                var storyboard = new Storyboard();
                dAnim.From = canvas.ActualWidth;
                dAnim.To = 0;
                dAnim.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
                storyboard.Children.Add(dAnim);
                Storyboard.SetTarget(dAnim, Employeeinfo);
                Storyboard.SetTargetProperty(dAnim, new PropertyPath("(Canvas.Left)"));
                storyboard.Children.Add(dAnim);
                storyboard.Begin();
                _isEmployeeInfoHidden = false;
            }
            else
            {
                //Animation setting for side flyout
                var dAnim = new DoubleAnimation();
                var storyboard = new Storyboard();
                dAnim.From = 0;
                dAnim.To = canvas.ActualWidth;
                dAnim.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
                storyboard.Children.Add(dAnim);
                Storyboard.SetTarget(dAnim, Employeeinfo);
                Storyboard.SetTargetProperty(dAnim, new PropertyPath("(Canvas.Left)"));
                storyboard.Children.Add(dAnim);
                storyboard.Begin();
                _isEmployeeInfoHidden = true;
            }
        }

        /// <summary>
        /// Validation with side effects, in order: an open flyout with errors blocks with a
        /// warning; an open valid flyout is toggled, which saves changes and closes it; an empty
        /// order string blocks; last comes the registration clash check.
        /// </summary>
        public bool IsDataValid()
        {
            int tmpVehicleType;
            if (IsStoryboardOpen && SelectedViewModel.HasErrors)
            {
                var dialogResult = new MessageBox(Language.Warning, Language.Dialog_WarningInFlyout, Language.DialogFormDBConnectButtonOK);
                dialogResult.ShowModalDialog(dialogResult.GetHandle(this));
                return false;
            }

            if (IsStoryboardOpen && !SelectedViewModel.HasErrors)
            {
                // The toggle's result is not used here; validation goes on to the order string
                // either way.
                ToggleFlyout(SelectedViewModel);
            }


            if (string.IsNullOrWhiteSpace(OrderStr))
            {
                var dialogResult = new MessageBox(Language.Label_OrderNumber, Language.WarningEmptyValue, Language.DialogFormDBConnectButtonOK);
                dialogResult.ShowModalDialog(dialogResult.GetHandle(this));
                return false;
            }

            // In combined mode the clash check compares against type 1, the type of the main list
            // in that mode; otherwise against the selected type's integer value.
            tmpVehicleType = (int) _navigationParent.SelectedVehicleType;

            if (_navigationParent.SelectedVehicleType == VehicleTypes.CombinedVehicle)
            {
                tmpVehicleType = 1;
            }

            // Typed "abc1" clashes with a stored "ABC1" whose type differs from tmpVehicleType,
            // since the comparison ignores case under the current culture; the same registration
            // with the same type passes, and empty typed text never clashes. The check reads the
            // field, not the property.
            if (AllVehicles.Any(vehicle =>
                !string.IsNullOrEmpty(_newVehicleVin) && string.Equals(_newVehicleVin, vehicle.RegNumber, StringComparison.CurrentCultureIgnoreCase) &&
                vehicle.VehicleType != tmpVehicleType))
            {
                var dialogResult = new MessageBox(Language.Warning, "Identical VIN (" + _newVehicleVin + ") already exist for another vehicle type. Please enter another VIN", Language.DialogFormDBConnectButtonOK);
                dialogResult.ShowModalDialog(OrderSubject.Parent.Handle);
                // On a clash the typed registration is cleared and the first main-list vehicle, if
                // any, is selected before returning false.
                NewVehicleVin = "";
                if (Vehicles.Count > 0)
                {
                    SelectedVehicle = Vehicles.ElementAt(0);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes in this order: reads vehicle details from the navigation parent, saves an open
        /// flyout, resolves or creates the customer, adds or reuses the main vehicle (and the
        /// attached one in combined mode), inserts the order, then its first order detail, and
        /// finally points OrderSubject at the new order. Ids left unresolved stay at 1.
        /// </summary>
        public void SaveData()
        {
            int vehicleId = 1;
            int customerId = 1;
            int employeeId = 1;
            int newVehicleId = 1;
            int newAttachedVehicleId = 1;
            string n_reg = string.Empty;
            string n_manufac = string.Empty;
            string n_model = string.Empty;
            // Stays at 1 January 1901 when the model year is missing or does not parse.
            DateTime n_year = new DateTime(1901, 1, 1);
            string n_attached_manufac = string.Empty;
            string n_attached_model = string.Empty;
            int n_attached_vehicle_type = (int) VehicleTypes.Trailer;
            Vehicle tmpVehicle = null;
            bool n_right_steered = false;

            string active_plugin_name        = string.Empty;
            string active_plugin_system_type = string.Empty;
            int plugin_vehicle_type = 1;
            DateTime n_attached_year = default(DateTime);
            
            if (_navigationParent != null)
            {
                n_manufac = _navigationParent.AxleConfiguration.Manufacturer;
                n_model = _navigationParent.AxleConfiguration.Model;
                n_right_steered = _navigationParent.AxleConfiguration.RightSteered;
                active_plugin_name = ((IPluginHomeBase)_navigationParent.PluginViewChangeModel.Client).Caption;
                active_plugin_system_type = _navigationParent.PluginViewChangeModel.View.SystemType;
                plugin_vehicle_type = _navigationParent.AxleConfiguration.VehicleType;
                string tmpYear = _navigationParent.AxleConfiguration.ModelYear;

                // Gives a fallback customer id, kept only if the customer block below finds
                // neither typed text nor a selection.
                if (_vehicleView.SelectedCustomer != null)
                {
                    customerId =
                        _vehicleView
                            .SelectedCustomer .CustomerId;
                }

                // ModelYear "2015" becomes "jan 1,2015", which DateTime.TryParse reads as 1
                // January 2015 when the current culture accepts that form; empty text, text
                // containing "null" or text that fails to parse leaves the 1901 default.
                if (tmpYear != string.Empty && !tmpYear.Contains("null"))
                {
                    string dt = "jan 1," + tmpYear;
                    DateTime tmpDateTime;
                    if (DateTime.TryParse(dt, out tmpDateTime))
                    {
                        n_year = tmpDateTime;
                    }
                }

                    // The selected vehicle criteria id, passed to AddVehicle as its criteria
                    // argument for both vehicles.
                    vehicleId = OrderSubject.SelectedVehicleCriteria;
                if (_navigationParent.AttachedAxleConfiguration != null)
                {
                    // Attached manufacturer, model, year and type are read only in combined mode
                    // with an attached configuration; otherwise the attached defaults (empty
                    // names, Trailer type) remain.
                    if (IsCombinedVehicle == Visibility.Visible)
                    {
                        n_attached_manufac = _navigationParent.AttachedAxleConfiguration.Manufacturer;
                        n_attached_model = _navigationParent.AttachedAxleConfiguration.Model;
                        if (DateTime.TryParse(_navigationParent.AttachedAxleConfiguration.ModelYear,
                            out DateTime tmpDateTime))
                        {
                            n_attached_year = tmpDateTime;
                        }
                        n_attached_vehicle_type = _navigationParent.AttachedAxleConfiguration.VehicleType;
                    }
                }

            }
            else
            {
                var configuration = ServiceManager.Services.Service<IConfigurationService>();
                // Without a navigation parent only the steering side is taken, from the HomeBase
                // configuration.
                n_right_steered = configuration.HomeBaseConfiguration.SteeringIsOnRightSide;
            }

            if (IsStoryboardOpen)
            {
                // An open flyout is saved before the customer, vehicles and order are written.
                SelectedViewModel?.Save();
            }

            // A typed name with no selection adds a new customer. A selection whose CompanyName
            // differs from the text also adds a new customer under the typed name, so selected
            // "Alpha" with text "Alpha 2" creates "Alpha 2". A matching selection reuses its id.
            // Each Add returns the new customer's id.
            if (!string.IsNullOrWhiteSpace(NewCustomer) && SelectedCustomer == null)
            {
                //Inserted to SQLite database
                customerId = OrderSubject.Customers.Add(NewCustomer,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty);
            }
            //If new custome is not empty and does not equal selected(default) customer then add data to database
            else if (SelectedCustomer != null && (NewCustomer != SelectedCustomer.CompanyName))
            {
                customerId = OrderSubject.Customers.Add(NewCustomer,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty);
            }
            else
            {
                if (SelectedCustomer != null)
                {
                    customerId = SelectedCustomer.CustomerId;
                }
            }
            
            //Add vehicle
            newVehicleId = AddVehicle(SelectedVehicle, NewVehicleVin, customerId,
                vehicleId, n_manufac, n_model, n_right_steered, plugin_vehicle_type, n_year);

            //update vehicle attached.
            if (IsCombinedVehicle == Visibility.Visible)
            {
                // In combined mode the attached vehicle goes through the same AddVehicle rules
                // with the attached registration and details; otherwise newAttachedVehicleId stays
                // 1 in the order.
                newAttachedVehicleId = AddVehicle(SelectedAttachedVehicle, NewAttachedVin, customerId, 
                    vehicleId, n_attached_manufac, n_attached_model, n_right_steered, n_attached_vehicle_type, n_year);
            }
            
            
            //Selected Employee
            if (ComboBoxEmployee.SelectedItem is Employee e)
                employeeId = Convert.ToInt32(e.EmployeeId);

            //Insert to database order table
            int orderid = _orderSubject.Orders.Add(
                customerId,
                OrderStr,
                DateTime.Now, //start
                DateTime.Now, //Slut
                Convert.ToInt32(OrderStateTypes.Open),//Fixed
                newVehicleId,
                Comments,
                employeeId,
                Mileage,
                0,
                newAttachedVehicleId
            );

            // The running assembly's file version is stored on the order detail as
            // SoftwareVersion.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            // The title joins a fixed text with the active plugin's caption, so a caption "X"
            // gives "Wheel Alignment(X)"; the steerbox flag and tire designation come from the
            // navigation parent's configuration.
            var newOrderDetail = new OrderDetail
            {
                OrderId = orderid,
                Price = 0,
                WorkType = 2,
                Status = 0,
                VehicleCriteriaId = OrderSubject.SelectedVehicleCriteria,
                EmployeeId = employeeId,
                StartDate = DateTime.Now,
                EndDate = DateTime.Now,
                Comment = "",
                Title = "Wheel Alignment" + "(" + active_plugin_name + ")",
                PriorityId = 1,
                SoftwareVersion = fvi.FileVersion,
                PluginTitle = active_plugin_system_type,
                ReferenceType = OrderSubject.SelectedReferenceType,
                UseFixedScales = false,
                UseScalesOnVehicle = false,
                SinglesidedSteerbox = this.SinglesidedSteerbox(),
                TireDesignation = _navigationParent.FirstVehicleTire.Designation
            };
            
            int arbetskortId = _orderSubject.OrderDetails.Add(newOrderDetail);

            // When the detail insert returns an id other than -1, the matching row of the current
            // detail view becomes OrderSubject's current detail item; CurrentOrderId is set in
            // every case.
            if (arbetskortId != -1)
            {
                var newRows = _orderSubject.CurrentOrderDetailView.FindRows(arbetskortId);
                if (newRows.Any())
                {
                    _orderSubject.CurrentOrderDetailItem = newRows[0];
                }
            }
            _orderSubject.CurrentOrderId = orderid;
            VehicleID = newVehicleId;
            RegNumber = n_reg;
        }

        /// <summary>
        /// Uses the first primary steering axle found across all frames. DoubleSidedSteeringbox gives true,
        /// SingleSidedSteeringbox false, BasedOnAxleType true unless that axle is PrimarySteering. With no primary steering
        /// axle the result is true.
        /// </summary>
        public bool SinglesidedSteerbox()
        {
            var steerboxMeasureType = Configuration.SteerboxMeasureType;

            List<FrameType> tmpFrame = _navigationParent.AxleConfiguration.Frames;
            AxleTypes tmpAxleType;

            foreach (var frame in tmpFrame)
            {
                foreach (var axle in frame.Axles)
                {
                    if (AxleTypeHelper.IsPrimarySteeringAxle(axle.Type))
                    {
                        tmpAxleType = (AxleTypes)axle.Type;
                        
                        switch (steerboxMeasureType)
                        {
                                case SteerboxMeasureType.DoubleSidedSteeringbox:
                                    return true;
                                case SteerboxMeasureType.SingleSidedSteeringbox:
                                    return false;
                                case SteerboxMeasureType.BasedOnAxleType:
                                    return !(tmpAxleType == AxleTypes.PrimarySteering);
                                default:
                                    return true;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the id the order uses for one vehicle slot. No vehicle and no text: a generated
        /// unique vehicle is created. No vehicle but text: a vehicle with that registration is
        /// added. A vehicle with different non-blank text: a new vehicle is added instead of
        /// editing it. A vehicle with blank text: a generated vehicle is created. Matching text:
        /// the vehicle's own id is reused, so selected "ABC1" with text "ABC1" keeps its VehicleId
        /// while "ABC2" adds a new one.
        /// </summary>
        private int AddVehicle(Vehicle paramVehicle, string newVehicleRegNumber, int selectedCustomerId, 
            int vehicleCriteriaId, string manufacturerName, string modelName, bool isRightSteered, int vehicleType, DateTime modelYear)
        {
            if (paramVehicle == null && string.IsNullOrWhiteSpace(newVehicleRegNumber))
            {
                return CreateUniqueVehicle(isRightSteered, vehicleType, modelName, manufacturerName, modelYear);
            }
            else if (paramVehicle == null && !string.IsNullOrWhiteSpace(newVehicleRegNumber))
            {
                return OrderSubject.Vehicles.Add(vehicleType, newVehicleRegNumber,
                    selectedCustomerId, string.Empty, isRightSteered, manufacturerName, modelName, modelYear,
                    vehicleCriteriaId, string.Empty);
            }
            else if (paramVehicle == null)
            {
                return 1;
            }
            else if (paramVehicle.RegNumber != newVehicleRegNumber && !string.IsNullOrWhiteSpace(newVehicleRegNumber))
            {
                return OrderSubject.Vehicles.Add(vehicleType, newVehicleRegNumber, selectedCustomerId, string.Empty, 
                    isRightSteered, manufacturerName, modelName, modelYear, vehicleCriteriaId, string.Empty);
            }
            else if (paramVehicle.RegNumber != newVehicleRegNumber && string.IsNullOrWhiteSpace(newVehicleRegNumber))
            {
                return CreateUniqueVehicle(isRightSteered, vehicleType, modelName,
                    manufacturerName, modelYear);
            }
            else
            {
                return paramVehicle.RegNumber == newVehicleRegNumber ? paramVehicle.VehicleId : 1;
            }
        }

        /// <summary>
        /// Builds a registration from the upper-cased type name plus a counter that starts at the
        /// current vehicle count: with 12 vehicles and type Trailer it tries "TRAILER12", then
        /// "TRAILER13" and so on while taken. The loop asks the store each round and stops only on
        /// a free value; the vehicle is saved with owner id 1 and criteria id 1, not the order's
        /// customer.
        /// </summary>
        private int CreateUniqueVehicle(bool isRightSteered, int vehicleType, string _Model, string _manufacturer, DateTime _modelYear)
        {
            var regNumberIsUnique = false;
            var vehicleCount = _orderSubject.Vehicles.GetNumberOfVehicles();
            // If vehicleType is not a named member of VehicleTypes, ToString yields its digits, so
            // the registration becomes those digits plus the counter.
            var description = ((VehicleTypes) vehicleType).ToString().ToUpper();

            do
            {
                regNumberIsUnique =
                    _orderSubject.CheckIfRegistrationNumberIsUniqe(description + vehicleCount.ToString());
                if (!regNumberIsUnique) vehicleCount++;
            } while (!regNumberIsUnique);

            var vehicleId = _orderSubject.Vehicles.Add(vehicleType, description + vehicleCount.ToString(), 1, string.Empty,
                isRightSteered, _manufacturer, _Model, _modelYear, 1, string.Empty);
            return vehicleId;
        }


        /// <summary>
        /// Copies manufacturer, model year and owner from the picked vehicle into the form; the
        /// model list is rebuilt for that manufacturer first, then the model text is set.
        /// </summary>
        private void ComboBoxVIN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBoxVIN.SelectedValue != null)
            {
                _isNewVehicle = false;
                var vehicle = _orderSubject.Vehicles.Find(Convert.ToInt32(ComboBoxVIN.SelectedValue));
                ComboBoxManufacturer.Text = vehicle.Manufacturer;
                TextBoxModelYear.Text = vehicle.ModelYear.Year.ToString();
                ComboBoxOwner.SelectedValue = vehicle.OwnerId;
                ComboBoxCustomer.SelectedValue = vehicle.OwnerId;
                UpdateComboBoxModel();
                ComboBoxModel.Text = vehicle.Model;
            }
            else
            {
                // A cleared selection marks the vehicle as new and clears both owner and customer
                // selections.
                _isNewVehicle = true;
                ComboBoxOwner.SelectedValue = null;
                ComboBoxCustomer.SelectedValue = null;
            }
        }

        /// <summary>
        /// Each keystroke marks the vehicle as new, empties FilteredVehicles and reassigns
        /// SelectedVehicle to itself (which can reload an open vehicle flyout), then adds each
        /// main-list vehicle whose VIN or registration contains the text ignoring case, so "ab"
        /// matches "XAB12".
        /// </summary>
        private void ComboBoxVIN_TextChanged(object sender, TextChangedEventArgs e)
        {
            _isNewVehicle = true;
            ClearFilteredVehicles(SelectedVehicle);

            foreach (var _vehicle in Vehicles)
            {
                if (_vehicle.VIN.ToLowerInvariant().Contains(ComboBoxVIN.Text.ToLowerInvariant()) ||
                _vehicle.RegNumber.ToLowerInvariant().Contains(ComboBoxVIN.Text.ToLowerInvariant()))
                {
                    FilteredVehicles.Add(_vehicle);
                }
            }
        }

        private void ClearFilteredVehicles(Vehicle vehicle)
        {
            FilteredVehicles.Clear();
            SelectedVehicle = vehicle;
        }

        /// <summary>
        /// Copies the chosen customer's address and contact details into the text boxes; a cleared
        /// selection only flags the customer as new.
        /// </summary>
        private void ComboBoxCustomer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBoxCustomer.SelectedValue != null)
            {
                _isNewCustomer = false;
                var customer = _orderSubject.Customers.Find(Convert.ToInt32(ComboBoxCustomer.SelectedValue));
                TextBoxStreet.Text = customer.Address;
                TextBoxTown.Text = customer.City;
                TextBoxZip.Text = customer.PostalCode;
                TextBoxFamilyName.Text = customer.LastName;
                TextBoxForeName.Text = customer.FirstName;
                TextBoxPhone.Text = customer.Phone;
                TextBoxFax.Text = customer.Fax;
                TextBoxemail.Text = customer.Email;
            }
            else
            {
                _isNewCustomer = true;
            }
        }

        private void ComboBoxCustomer_TextChanged(object sender, TextChangedEventArgs e)
        {
            _isNewCustomer = true;
        }

        private void ComboBoxManufacturer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateComboBoxModel();
        }

        /// <summary>
        /// The three close handlers slide their panel from 0 to the canvas width; only the employee
        /// one also sets _isEmployeeInfoHidden, so the employee toggle's next click slides the
        /// panel back in.
        /// </summary>
        private void buttonCloseVehicleInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dAnim = new DoubleAnimation();
            var storyboard = new Storyboard();
            dAnim.From = 0;
            dAnim.To = canvas.ActualWidth;
            dAnim.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
            storyboard.Children.Add(dAnim);
            Storyboard.SetTarget(dAnim, Vehicleinfo);
            Storyboard.SetTargetProperty(dAnim, new PropertyPath("(Canvas.Left)"));
            storyboard.Children.Add(dAnim);
            storyboard.Begin();
        }

        private void buttonCloseCustomerInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dAnim = new DoubleAnimation();
            var storyboard = new Storyboard();
            dAnim.From = 0;
            dAnim.To = canvas.ActualWidth;
            dAnim.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
            storyboard.Children.Add(dAnim);
            Storyboard.SetTarget(dAnim, Customerinfo);
            Storyboard.SetTargetProperty(dAnim, new PropertyPath("(Canvas.Left)"));
            storyboard.Children.Add(dAnim);
            storyboard.Begin();
        }

        private void buttonCloseEmployeeInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dAnim = new DoubleAnimation();
            var storyboard = new Storyboard();
            dAnim.From = 0;
            dAnim.To = canvas.ActualWidth;
            dAnim.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
            storyboard.Children.Add(dAnim);
            Storyboard.SetTarget(dAnim, Employeeinfo);
            Storyboard.SetTargetProperty(dAnim, new PropertyPath("(Canvas.Left)"));
            storyboard.Children.Add(dAnim);
            storyboard.Begin();
            _isEmployeeInfoHidden = true;
        }

        public void Save()
        {
            // Save only runs SaveData, so any exception thrown by the data layer reaches the
            // caller.
            SaveData();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The endpoints use the canvas width at load time; nothing else here updates From and
            // To, so a later resize does not change them.
            _doubleAnimation.From = 0;
            _doubleAnimation.To = canvas.ActualWidth;
            _doubleAnimation.Duration = _animationDuration;
            _openAnimation.From = canvas.ActualWidth;
            _openAnimation.To = 0;
            _openAnimation.Duration = _animationDuration;
        }
        //Increse input text maxlength count to 30 characters
        private void ComboBoxVIN_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Reaches the editable text box inside the combo box template by its part name; if the
            // template has no such part, neither the length limit nor the filtering TextChanged
            // handler is attached.
            if (!(sender is ComboBox tmpCombo)) return;
            var part = tmpCombo.Template.FindName("PART_EditableTextBox", tmpCombo);
            if (part is TextBox ee)
            {
                ee.MaxLength = 30;
                ee.TextChanged += ComboBoxVIN_TextChanged;
            }
        }
        //Increase input text maxlength count to 40 characters
        private void ComboBoxCustomer_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Same lookup as the VIN box, limiting the customer text without attaching a filter
            // handler.
            if (!(sender is ComboBox tmpCombo)) return;
            var part = tmpCombo.Template.FindName("PART_EditableTextBox", tmpCombo);
            if (part is TextBox ee)
            {
                ee.MaxLength = 40;
            }
        }
    }
}
