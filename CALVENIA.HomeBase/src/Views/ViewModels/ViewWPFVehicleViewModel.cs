using System;
using System.Linq;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.cs;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    public class ViewWPFVehicleViewModel : VehicleViewModel
    {
        public dynamic Language { get { return LanguageService.Translate; } }

        // Tells the View if it should be in an "Editable" state or not
        private bool _edit = false;
        private int _tileset;
        private CALVENIA.HomeBase.Interfaces.ILanguageService LanguageService = Services.ServiceManager.Services.Service<Interfaces.ILanguageService>();

        /// <summary>
        /// This constructor passes null to the base class. It creates no commands, subscribes to no
        /// events and loads no data, and it only sets the default tile set.
        /// </summary>
        public ViewWPFVehicleViewModel() : base(null)
        {
            TileSet = 0;
        }

        public ViewWPFVehicleViewModel(CALVENIA.HomeBase.Data.OrderSubject orderSubject) : base(orderSubject)
        {
           

            // Commands
            CommandNew = new Command(New, true);
            CommandSave = new Command(Save, true);
            CommandCancel = new Command(Cancel, true);
            CommandDelete = new Command(Delete, true);
            CommandEdit = new Command(() => { Edit = true; }, true);

            // Events
            orderSubject.OnVehiclesPositionChanged += this.OrderSubject_OnVehiclesPositionChanged;
            orderSubject.OnVehiclesDataChanged += this.OrderSubject_OnVehiclesDataChanged;
            ErrorsChanged += ViewWPFVehicleViewModel_ErrorsChanged;

            // Initialize the Data
            LoadData();

            // The default Tiles will be visible when window is loaded. Initializes here
            SetDefaultTiles();
            
        }
        /// <summary>
        /// Enables or disables the Save command depending on validation errors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewWPFVehicleViewModel_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            //if errors are present,Save button is disabled
            if (HasErrors)
            {
                // The value is written only when it changes, so IsEnabled is not set again on
                // every ErrorsChanged event.
                if (CommandSave.IsEnabled)
                    CommandSave.IsEnabled = false;
            }
            else
            {
                // Save is enabled again only after all errors are gone.
                if (!CommandSave.IsEnabled)
                    CommandSave.IsEnabled = true;
            }
        }

        private void OrderSubject_OnVehiclesDataChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void OrderSubject_OnVehiclesPositionChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Fetches all the data based on OrderSubject
        /// </summary>
        private void LoadData()
        {
            // Checks whether data has changed
            if (hasDataChanged)
            {
                // The prompt runs before any field is overwritten, so accepting it saves the
                // values the user edited rather than the ones about to be loaded.
                WarnUserAbortChanges();
            }

            if (orderSubject.CurrentVehicleItem != null)
            {
                UpdateCommandsBasedOnLoggedInEmployee();

                // VehicleId
                VehicleId = Convert.ToInt32(orderSubject.CurrentVehicleItem["VehicleId"]);

                // Registration Number
                RegNo = orderSubject.CurrentVehicleItem["RegNumber"].ToString();

                // VIN number
                VIN = orderSubject.CurrentVehicleItem["VIN"].ToString();

                // Customer
                Customers = orderSubject.Customers.GetAll(); // All the possible Customers
                SelectedCustomer = null;
                if (Customers != null)
                {
                    for (int i = 0; i < Customers.Count(); i++)
                    {
                        // Every customer is compared and nothing breaks out of the loop, so the
                        // last customer with a matching OwnerId wins. If nothing matches, no
                        // customer is selected.
                        if (Customers.ElementAt(i).CustomerId == Convert.ToInt32(orderSubject.CurrentVehicleItem["OwnerId"]))
                            SelectedCustomer = Customers.ElementAt(i); // Current Customer
                    }
                }

                // Get the Brands and Models
                Manufacturers = ds.BrandsAndModelsDataUtils.GetBrandsAndModels();

                // Manufacturers
                if (!String.IsNullOrEmpty(orderSubject.CurrentVehicleItem["Manufacturer"].ToString()))
                {
                    foreach (ds.Brand manufacturer in Manufacturers)
                    {
                        // The last brand whose name matches exactly is selected. If no name
                        // matches, the previous selection stays.
                        if (manufacturer.Name == orderSubject.CurrentVehicleItem["Manufacturer"].ToString())
                        {
                            SelectedManufacturer = manufacturer; // Current manufacturer
                        }
                    }
                }
                else
                    SelectedManufacturer = null;

                // Models are looked up only inside the selected manufacturer, so no model is
                // chosen without a manufacturer.
                if (SelectedManufacturer != null)
                {
                    // Models
                    Models = SelectedManufacturer.Models; // All the Brandsmodel that belongs to the SelectedVehicle
                    foreach (ds.BrandModel vehicleModel in Models)
                    {
                        if (vehicleModel.Name == orderSubject.CurrentVehicleItem["Model"].ToString())
                        {
                            SelectedModel = vehicleModel; // Current Model
                        }
                    }
                }
                else
                    SelectedModel = null;

                // Vehicle Type
                SelectedVehicleType = Convert.ToInt32(orderSubject.CurrentVehicleItem["VehicleType"]);

                // Model Year
                // The DateTime falls back to year 1901 when parsing fails, and year 1901 is shown
                // as an empty model year.
                if (!DateTime.TryParse(orderSubject.CurrentVehicleItem["ModelYear"].ToString(), out convertTime)) // Will return false if there is not a Year yet
                    convertTime = new DateTime(1901, 1, 1); // Fake DateTime so we can use DateTime.Year in the textbox
                // For example, a stored value of "2015-01-01" shows as "2015".
                ModelYear = convertTime.Year != 1901 ? convertTime.Year.ToString() : string.Empty;

                IsRightHandDrive = Convert.ToBoolean(orderSubject.CurrentVehicleItem["RightHandDrive"]);

                // This is cleared after all fields are assigned, so the freshly loaded values do
                // not count as unsaved changes.
                hasDataChanged = false;
                // Loading a record always leaves edit mode, whether or not the prompt above was
                // accepted.
                Edit = false;
            }
            else
            {
                // With no current vehicle, there is nothing to edit or delete, so both commands
                // are turned off.
                CommandDelete.IsEnabled = false;
                CommandEdit.IsEnabled = false;
            }
            
        }

        public Command CommandNew
        {
            get;
            internal set;
        }
        public Command CommandSave
        {
            get;
            internal set;
        }

        public Command CommandCancel
        {
            get;
            internal set;
        }

        public bool Edit
        {
            get { return _edit; }
            set
            {
                // The early return avoids switching tiles and raising PropertyChanged when the
                // state is unchanged.
                if (_edit == value)
                    return;

                _edit = value;
                if (_edit)
                {
                    SetEditTiles();
                }
                else
                {
                    SetDefaultTiles();
                }
                OnPropertyChanged("Edit");
            }
        }

        public int TileSet
        {
            get { return _tileset; }
            set
            {
                // PropertyChanged is raised only on a real change.
                if (_tileset != value)
                {
                    this._tileset = value;
                    OnPropertyChanged("TileSet");
                }
            }
        }

        /// <summary>
        /// Tile set 0 is the read-only layout and tile set 1 is the edit layout.
        /// </summary>
        private void SetDefaultTiles()
        {
            TileSet = 0;
        }
        private void SetEditTiles()
        {
            TileSet = 1;
        }

        /// <summary>
        /// Prepares the edit of new Vehicle. This will clear the required fields and give the user an opportunity to input Vehicle information for a new Vehicle
        /// </summary>
        private void New()
        {

            // Clear the fields, do not set null else User interface will break
            VIN = string.Empty;
            RegNo = string.Empty;
            VIN = string.Empty;
            SelectedCustomer = null;
            SelectedManufacturer = null;
            SelectedModel = null;
            ModelYear = string.Empty;
            convertTime = new DateTime(1901, 1, 1);
            IsLeftHandDrive = true;
            SelectedVehicleType = 1;

            // Set the VehicleId to -1 (Is Updated when User saves for first time)
            VehicleId = -1;

            // Sets hasDataChanged to false to not notify the User about unsaved changes.
            hasDataChanged = false;

            // Set in Edit state
            Edit = true;
        }

        /// <summary>
        /// Canceling the Edit of the Vehicle. Warns the User about unsaved changes and reloads the data. 
        /// </summary>
        private void Cancel()
        {

            MessageBox messageBox = new MessageBox((string)Language.Warning, (object)Language.WarningUnsavedValues, (string)Language.Yes, (string)Language.No);

            // The confirmation dialog is shown only when there are unsaved changes. Otherwise the
            // data is reloaded straight away.
            if(hasDataChanged == true)
            {
                messageBox.ShowModalDialog(orderSubject.Parent.Handle);
                if (messageBox.Result== System.Windows.MessageBoxResult.Yes)
                {
                    // This is cleared before LoadData, so LoadData does not ask a second time
                    // through WarnUserAbortChanges.
                    hasDataChanged = false;
                    LoadData();
    
                    // Change the component back to default state
                    Edit = false;
                }
                else
                {
                    // If the user says No, the view stays in edit mode and the changes are kept.
                    return;
                }
            }
            else
            {

                // Reload the Data
                LoadData();

                // Change the component back to default state
                Edit = false;
            }
            
        }

        /// <summary>
        /// Saving the current state of the Vehicle. New Vehicles will be created and old ones will be updated.
        /// </summary>
        private void Save()
        {
            // Prerequisitie: required fields are all filled in
            if (!HasErrors)
            {

                // Update that there is a commit to be saved
                hasDataChanged = false;

                // Edit mode is left before the vehicle is written.
                Edit = false;

                // Initialize the data
                string manufacturer = string.Empty;
                string model = string.Empty;
                // A customerId of -1 is passed when no owner is selected. Likewise, an empty
                // manufacturer or model is passed when none is selected.
                int customerId = -1;

                if (SelectedManufacturer != null)
                    manufacturer = SelectedManufacturer.Name;

                if (SelectedModel != null)
                    model = SelectedModel.Name;

                if (SelectedCustomer != null)
                    customerId = SelectedCustomer.CustomerId;

                // Will Save if the VehicleId is not equal to -1
                if (orderSubject.CurrentVehicleItem != null && VehicleId != -1)
                {
                    // Save Vehicle Data
                    ((IVehicles)orderSubject).Update(VehicleId, SelectedVehicleType, RegNo, customerId, string.Empty, IsRightHandDrive, manufacturer, model, 
                        convertTime, 1, VIN);
                }

                // Create a new Vehicle
                if (VehicleId == -1)
                {
                    ((IVehicles)orderSubject).Add(SelectedVehicleType, RegNo, customerId, String.Empty, IsRightHandDrive, manufacturer, model, convertTime, 1, VIN);
                }
            }
            // Edit mode is left even when validation errors stop the save.
            Edit = false;
        }

        /// <summary>
        /// Warns the User if data has changed without saving. Used on anything which triggers a OrderSubject event
        /// </summary>
        private void WarnUserAbortChanges()
        {
            // If there is an error or hasDataChanged is false, don't notify the User
            if (!HasErrors && hasDataChanged)
            {
                MessageBox messageBox = new MessageBox((string)Language.Warning, (object)Language.WarningAbortChanges, (string)Language.Yes, (string)Language.No);
                messageBox.ShowModalDialog(orderSubject.Parent.Handle);
                if (messageBox.Result == System.Windows.MessageBoxResult.Yes)
                {
                    // Save is reached only when HasErrors is false, because the condition above
                    // already requires that.
                    Save();
                }
            }
             
            // Edit mode always ends here, whether the user saved, declined, or was never asked.
            Edit = false;
        }

        /// <summary>
	    /// Deletes the Vehicle if the User confirms
	    /// </summary>
        private void Delete()
        {
            // Without a current vehicle there is no registration number for the dialog and nothing
            // to delete.
            if (orderSubject.CurrentVehicleItem == null)
                return;

            MessageBox messageBox = new MessageBox((string)Language.DeleteVehicle, 
                                                    (object)String.Format( Language.Dialog_VehicleDelete, orderSubject.CurrentVehicleItem["RegNumber"].ToString()), (string)Language.DialogFormDBConnectButtonOK, (string)Language.DialogFormDBConnectButtonCancel);
            
            messageBox.ShowModalDialog(orderSubject.Parent.Handle);
            // Only a Yes result deletes the vehicle. Any other way of closing the dialog leaves it
            // in place.
            if (messageBox.Result== System.Windows.MessageBoxResult.Yes)
            {
                orderSubject.DeleteCurrentVehicleItem();
            }

        }

        /// <summary>
        /// The handlers are removed before the prompt, so saving from the prompt cannot trigger
        /// LoadData on this view model again.
        /// </summary>
        internal void UnBindEvents()
        {
            orderSubject.OnVehiclesPositionChanged -= this.OrderSubject_OnVehiclesPositionChanged;
            orderSubject.OnVehiclesDataChanged -= this.OrderSubject_OnVehiclesDataChanged;
            ErrorsChanged -= ViewWPFVehicleViewModel_ErrorsChanged;

            // Pending unsaved changes may still be offered for saving when the view is unbound.
            WarnUserAbortChanges();
        }
        
    }
}
