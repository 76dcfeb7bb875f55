/*
 * View model for the new-order flyout that attaches or creates a vehicle, on top of
 * VehicleViewModel. ItemToEdit chooses one of three modes from the vehicle passed in: load an
 * existing vehicle, prefill a new one from a typed registration, or reset through New. Save then
 * adds the vehicle when VehicleId is 0 or 1 and updates it otherwise, going through the order
 * subject as IVehicles. EditRegNo tells the view whether the registration number can be edited and
 * raises change notification.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using System;
using System.Linq;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class NewOrderVehicleAttachViewModel : VehicleViewModel, INewOrderFlyout
    {
        private bool _editRegNo;
        public object Language { get; set; }
        public bool HasDataChanged
        {
            get { return hasDataChanged; }
        }
        public NewOrderVehicleAttachViewModel(OrderSubject orderSubject)
            : base(orderSubject)
        {
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
        }
        public bool EditRegNo
        {
            get { return _editRegNo; }
            set
            {
                if (_editRegNo != value)
                {
                    _editRegNo = value;
                    OnPropertyChanged("EditRegNo");
                }
            }
        }
        public void ItemToEdit(object editItem)
        {
            // Null or non-Vehicle input is ignored, leaving the current state unchanged.
            if (editItem != null && editItem is Vehicle)
            {
                Vehicle vehicle = editItem as Vehicle;
                SelectedVehicleType = vehicle.VehicleType;

                // Customers and manufacturers are reloaded before the selections below, so the
                // lookups by owner id and name search fresh lists; a missing match leaves that
                // selection null.
                if (vehicle.VehicleId != 1)
                {
                    Customers = orderSubject.Customers.GetAll();
                    Manufacturers = BrandsAndModelsDataUtils.GetBrandsAndModels();

                    VehicleId = vehicle.VehicleId;
                    SelectedCustomer = Customers.Where(c => c.CustomerId == vehicle.OwnerId).FirstOrDefault();
                    SelectedManufacturer = Manufacturers.Where(m => m.Name == vehicle.Manufacturer).FirstOrDefault();
                    SelectedModel = Models.Where(models => models.Name == vehicle.Model).FirstOrDefault();

                    RegNo = vehicle.RegNumber;
                    VIN = vehicle.VIN;
                    IsRightHandDrive = vehicle.RightHandDrive;
                    SelectedVehicleType = vehicle.VehicleType;
                    // A model year of 1901 is shown as empty, which pairs with the 1901-01-01
                    // default that New assigns to convertTime.
                    ModelYear = vehicle.ModelYear.Year != 1901 ? vehicle.ModelYear.Year.ToString() : string.Empty;
                    EditRegNo = false;
                    // Reset after all the assignments, so loading an existing vehicle is not
                    // reported as a change.
                    hasDataChanged = false;
                }
                else if (vehicle.VehicleId == 1 && !string.IsNullOrWhiteSpace(vehicle.RegNumber))
                {
                    VIN = vehicle.VIN;
                    RegNo = vehicle.RegNumber;
                    VehicleId = 1;
                    SelectedCustomer = null;
                    SelectedManufacturer = null;
                    SelectedModel = null;
                    IsRightHandDrive = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.SteeringIsOnRightSide;
                    SelectedVehicleType = vehicle.VehicleType;
                    ModelYear = string.Empty;
                    EditRegNo = true;
                    hasDataChanged = true;
                }
                else
                {
                    EditRegNo = true;
                    // Set before New, because New does not touch VehicleId and Save needs 1 to
                    // take the add path.
                    VehicleId = 1;
                    New();
                }
            }
        }
        public void New()
        {
            ClearErrors();
            VIN = string.Empty;
            RegNo = string.Empty;
            SelectedCustomer = null;
            Customers = orderSubject.Customers.GetAll();
            Manufacturers = BrandsAndModelsDataUtils.GetBrandsAndModels();
            // An existing manufacturer selection is kept; only a null one falls back to the first
            // in the list.
            if (SelectedManufacturer == null)
            {
                SelectedManufacturer = Manufacturers.FirstOrDefault();
            }
            ModelYear = string.Empty;
            convertTime = new System.DateTime(1901, 1, 1);
            IsLeftHandDrive = !ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.SteeringIsOnRightSide;
            // Cleared last, after the property setters above have run.
            hasDataChanged = false;
        }
        public void Save()
        {
            // With nothing selected, Save stores empty manufacturer and model names and owner 1.
            string Manufacturer = string.Empty, Model = string.Empty;
            int Owner = 1;
            if (SelectedManufacturer != null) { Manufacturer = SelectedManufacturer.Name; }
            if (SelectedModel != null) { Model = SelectedModel.Name; }
            if (SelectedCustomer != null) { Owner = SelectedCustomer.CustomerId; }
            IVehicles ivehicle = orderSubject as IVehicles;
            if (VehicleId == 1 || VehicleId == 0)
            {
                // Add returns the new id, which is stored so a later Save updates instead of
                // adding again; for example VehicleId 1 becomes 57, and the next Save calls
                // Update(57, ...).
                VehicleId = ivehicle.Add(
                    SelectedVehicleType,
                    RegNo,
                    Owner,
                    string.Empty,
                    IsRightHandDrive,
                    Manufacturer,
                    Model,
                    convertTime,
                    1,
                    VIN);
            }
            else
            {
                ivehicle.Update(
                    VehicleId,
                    SelectedVehicleType,
                    RegNo,
                    Owner,
                    string.Empty,
                    IsRightHandDrive,
                    SelectedManufacturer != null ? SelectedManufacturer.Name : string.Empty,
                    SelectedModel != null ? SelectedModel.Name : string.Empty,
                    convertTime,
                    1,
                    VIN);
            }
        }
    }
}
