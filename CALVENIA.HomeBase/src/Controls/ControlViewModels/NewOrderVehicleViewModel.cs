/*
 * Drives the vehicle form of the new-order flyout, loading an existing vehicle into the editable
 * fields, resetting them for a new one, and writing them back through the order subject.
 * ItemToEdit picks one of three paths from the vehicle's id and registration number. Two of those
 * paths fill the pick lists through SetData, and the third goes through New. Save then either adds
 * or updates the vehicle depending on VehicleId. The change flag shared with the base class is
 * reset by New and recomputed by CheckData.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Linq;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class NewOrderVehicleViewModel : VehicleViewModel, INewOrderFlyout
    {
        private bool _editRegNo;

        /// <summary>
        /// Holds the language service's Translate member, fetched once in the constructor.
        /// </summary>
        public object Language { get; set; }
        public int Time = 0;

        public NewOrderVehicleViewModel(OrderSubject orderSubject) : base(orderSubject)
        {
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
        }

        /// <summary>
        /// Read-only view of the base class's hasDataChanged field, which New and CheckData write.
        /// </summary>
        public bool HasDataChanged
        {
            get
            {
                return hasDataChanged;
            }
        }
        public bool EditRegNo
        {
            get { return _editRegNo; }
            // Raises the change notification only when the value actually differs.
            set 
            {
                if (_editRegNo == value) return;
                _editRegNo = value;
                OnPropertyChanged("EditRegNo");
            }
        }

        /// <summary>
        /// Anything that is not a Vehicle, including null, is ignored and the form keeps its
        /// current state.
        /// </summary>
        public void ItemToEdit(object editItem)
        {
            var vehicle = editItem as Vehicle;
            if (vehicle == null) return;

            // This is the same object as vehicle, not a copy, so the CheckData calls below compare
            // a reference with itself and set hasDataChanged to false.
            var original = vehicle;
            VehicleId = vehicle.VehicleId;
            SelectedVehicleType = vehicle.VehicleType;

            // For id 1, the currently selected manufacturer and model names are written onto the
            // passed vehicle before SetData, so SetData re-selects them instead of the vehicle's
            // own values, and the registration number is locked.
            if (vehicle.VehicleId == 1)
            {
                if (SelectedManufacturer != null)
                {
                    vehicle.Manufacturer = SelectedManufacturer.Name;
                    if (SelectedModel != null)
                    {
                        vehicle.Model = SelectedModel.Name;
                    }
                }
                SetData(vehicle);
                RegNo = vehicle.RegNumber;
                VIN = vehicle.VIN;
                IsRightHandDrive = vehicle.RightHandDrive;
                SelectedVehicleType = vehicle.VehicleType;
                EditRegNo = false;
                CheckData(vehicle, original);
            }
            else if (!string.IsNullOrWhiteSpace(vehicle.RegNumber))
            {
                SetData(vehicle);
                RegNo = vehicle.RegNumber;
                // A model year of 1901 is shown as an empty field; any other year is shown as its
                // number, for example 2015 becomes "2015".
                ModelYear = vehicle.ModelYear.Year != 1901 ? vehicle.ModelYear.Year.ToString() : string.Empty;
                RegNo = vehicle.RegNumber;
                VIN = vehicle.VIN;
                IsRightHandDrive = vehicle.RightHandDrive;
                SelectedVehicleType = vehicle.VehicleType;
                SelectedVehicleType = vehicle.VehicleType;
                VehicleId = vehicle.VehicleId;
                EditRegNo = true;
                CheckData(vehicle, original);
            }
            else
            {
                // With no id of 1 and a blank registration number, the form is reset as a new
                // vehicle with the registration number editable.
                EditRegNo = true;
                New();
            }
        }

        public void New()
        {
            ClearErrors();
            ModelYear = string.Empty;
            RegNo = string.Empty;
            VIN = string.Empty;
            SelectedCustomer = null;
            // The customer and manufacturer lists are reloaded on every reset, so they reflect the
            // current data.
            Customers = orderSubject.Customers.GetAll();
            Manufacturers = BrandsAndModelsDataUtils.GetBrandsAndModels();
            // Left-hand drive is the opposite of the configured steering side.
            IsLeftHandDrive = !ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.SteeringIsOnRightSide;
            hasDataChanged = false;

            // A manufacturer and model that are still selected after the reset are re-matched by
            // name against the freshly loaded lists.
            if (SelectedManufacturer != null && SelectedModel != null)
            {
                var vehicle = new Vehicle();
                vehicle.Manufacturer = SelectedManufacturer.Name;
                vehicle.Model = SelectedModel.Name;
                SetData(vehicle);
            }
        }

        public void Save()
        {
            string manufacturer = string.Empty;
            string model = string.Empty;
            if (SelectedManufacturer != null)
            {
                manufacturer = SelectedManufacturer.Name;
                if (SelectedModel != null)
                {
                    model = SelectedModel.Name;
                }
            }

            // Falls back to owner id 1 when no customer is chosen.
            int ownerId = 1;
            if (SelectedCustomer != null)
            {
                ownerId = SelectedCustomer.CustomerId;
            }

            DateTime modelYear = convertTime;
            IVehicles vehicles = orderSubject;
            // Ids 0 and 1 both mean the vehicle is not stored yet, so it is added and VehicleId
            // takes the id that Add returns; a later Save then updates that record.
            if (VehicleId == 1 || VehicleId == 0)
            {
                VehicleId = vehicles.Add(SelectedVehicleType, RegNo, ownerId, string.Empty, IsRightHandDrive, manufacturer, model, modelYear, 1, VIN);
            }
            else
            {
                vehicles.Update(VehicleId, SelectedVehicleType, RegNo, ownerId, string.Empty, IsRightHandDrive,
                    SelectedManufacturer != null ? SelectedManufacturer.Name : string.Empty,
                    SelectedModel != null ? SelectedModel.Name : string.Empty,
                    modelYear, 1, VIN);
            }
        }

        /// <summary>
        /// Each lookup matches by name or id and yields null when nothing matches. The model is
        /// searched in Models only after SelectedManufacturer has been assigned.
        /// </summary>
        public void SetData(Vehicle vehicle)
        {
            Customers = orderSubject.Customers.GetAll();
            Manufacturers = BrandsAndModelsDataUtils.GetBrandsAndModels();
            SelectedManufacturer = Manufacturers.Where(m => m.Name == vehicle.Manufacturer).FirstOrDefault();
            SelectedModel = Models.Where(models => models.Name == vehicle.Model).FirstOrDefault();
            SelectedCustomer = Customers.Where(c => c.CustomerId == vehicle.OwnerId).FirstOrDefault();
        }

        /// <summary>
        /// Compares object identity only: two different Vehicle objects with equal contents still
        /// count as changed.
        /// </summary>
        public void CheckData(Vehicle _new, Vehicle _old)
        {
            if (ReferenceEquals(_old, _new))
            {
                hasDataChanged = false;
            }
            else
            {
                hasDataChanged = true;
            }
        }
    }
}
