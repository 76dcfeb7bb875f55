/*
 * Holds the editable fields of a vehicle form and checks each value as it is set: a non-empty
 * registration, registration and VIN lengths up to 30, and a four-digit model year above 1754.
 * Results go to AddError and RemoveError, keyed by property name, with translated messages, and
 * every setter announces its change through OnPropertyChanged. Choosing a manufacturer feeds its
 * models into Models, and the two drive-side flags are kept opposite to each other. The
 * registration, VIN, customer, manufacturer, model and year setters mark hasDataChanged; the
 * vehicle type and drive-side setters do not.
 */
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.ds;
using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    public class VehicleViewModel : ViewWPFBase
    {
        /// <summary>
        /// Becomes true on edits as listed above; nothing in this class sets it back to false.
        /// </summary>
        protected bool hasDataChanged = false;
        /// <summary>
        /// Written by ModelYear: it receives the parsed date on success, DateTime.MinValue on a
        /// failed parse, and 1 Jan 1901 again when the year is cleared.
        /// </summary>
        protected DateTime convertTime = new DateTime(1901,1,1);

        /// <summary>
        /// Language is dynamic, so names such as WarningEmptyValue are bound at run time and a
        /// missing one fails only when the setter that uses it runs.
        /// </summary>
        private readonly dynamic Language = ServiceManager.Services.Service<ILanguageService>().Translate;
        public VehicleViewModel(OrderSubject orderSubject)
            : base(orderSubject)
        {

        }

        public int VehicleId { get; set; }

        private string _regNo = string.Empty;
        public string RegNo
        {
            get
            {
                return _regNo;
            }
            set
            {
                _regNo = value;
                this.hasDataChanged = true;
                // Both checks run on every set so that a stale error is removed once the value is
                // fixed; RemoveError receives the same formatted text that AddError added.
                if (string.IsNullOrEmpty(value))
                {
                    this.AddError("RegNo", Language.WarningEmptyValue, default(Severity));
                }
                else
                {
                    this.RemoveError("RegNo", Language.WarningEmptyValue);
                }

                // The null check is needed here because, unlike VIN, a null registration is stored
                // as given.
                if (_regNo != null && _regNo.Length > 30)
                {
                    this.AddError("RegNo", string.Format(Language.WarningInputValueTooLong, 30));
                }
                else
                {
                    this.RemoveError("RegNo", string.Format(Language.WarningInputValueTooLong, 30));
                }

                this.OnPropertyChanged("RegNo");
            }
        }

        private string _VIN = string.Empty;
        public string VIN
        {
            get
            {
                return _VIN;
            }
            set
            {
                _VIN = value;
                this.hasDataChanged = true;
                // A null VIN is stored as empty, so the length check cannot meet null; an empty
                // VIN raises no error.
                if (value == null)
                {
                    _VIN = string.Empty;
                }
                if (_VIN.Length > 30)
                {
                    this.AddError("VIN", string.Format(Language.WarningInputValueTooLong, 30));
                }
                else
                {
                    this.RemoveError("VIN", string.Format(Language.WarningInputValueTooLong, 30));
                }

                this.OnPropertyChanged("VIN");
            }
        }

        private IEnumerable<cs.Customer> _customers = new List<cs.Customer>();
        public IEnumerable<cs.Customer> Customers
        {
            get
            {
                return _customers;
            }
            set
            {
                _customers = value;
                this.OnPropertyChanged("Customers");

            }
        }

        private cs.Customer _selectedCustomer;

        public cs.Customer SelectedCustomer
        {
            get { return _selectedCustomer; }
            set {
                // Re-selecting the same customer neither marks the data changed nor raises a
                // notification.
                if (_selectedCustomer != value)
                {
                    this.hasDataChanged = true;
                    _selectedCustomer = value;
                    this.OnPropertyChanged("SelectedCustomer");
                }
            }
        }

        private IEnumerable<Brand> _manufacturers = new List<Brand>();

        public IEnumerable<Brand> Manufacturers
        {
            get { return _manufacturers; }
            set {
                // OrderBy is deferred, so the sort runs each time the list is enumerated; a null
                // value makes OrderBy throw ArgumentNullException.
                _manufacturers = value.OrderBy(x => x.Name);
                this.OnPropertyChanged("Manufacturers"); 
            }
        }

        private Brand _selectedManufacturer;

        public Brand SelectedManufacturer
        {
            get { return _selectedManufacturer; }
            set
            {
                if (SelectedManufacturer != value)
                {
                    this.hasDataChanged = true;
                    _selectedManufacturer = value;
                    // Models is refreshed before SelectedManufacturer is announced. SelectedModel
                    // is cleared unless it belongs to the new make. Setting the make
                    // to null keeps the old model list.
                    UpdateModels(); 
                    if (SelectedModel != null && (value == null || value.Models == null || !value.Models.Contains(SelectedModel)))
                    {
                        SelectedModel = null;
                    }
                    this.OnPropertyChanged("SelectedManufacturer");
                }
            }
        }

        private void UpdateModels()
        {
            if (SelectedManufacturer != null)
            {
                // A manufacturer whose Models is null reaches OrderBy in the Models setter, which
                // throws ArgumentNullException.
                Models = SelectedManufacturer.Models;
            }
        }

        private IEnumerable<BrandModel> _models = new List<BrandModel>();

        public IEnumerable<BrandModel> Models
        {
            get { return _models; }
            set
            {
                // Same deferred, Name-ordered wrapping as Manufacturers.
                _models = value.OrderBy(x => x.Name);
                this.OnPropertyChanged("Models"); 
            }
        }

        private BrandModel _selectedModel;

        public BrandModel SelectedModel
        {
            get { return _selectedModel; }
            set{
                if(SelectedModel != value)
                {
                    this.hasDataChanged = true;
                    _selectedModel = value;
                    this.OnPropertyChanged("SelectedModel");
                }
            }
        }

        private string _modelYear;

        public string ModelYear
        {
            get { return _modelYear; }
            set
            {
                // Empty or null input clears the error rather than adding one, so the year is
                // optional.
                if (!string.IsNullOrEmpty(value))
                {
                    int parsedYear = 0;
                    bool isNumber = int.TryParse(value, out parsedYear);

                    // The "yyyy" pattern with a null provider parses using the current culture.
                    // For example, "2015" yields 1 Jan 2015 and parsedYear 2015, so the error is
                    // removed, while "abc" fails and adds it.
                    if (DateTime.TryParseExact(value, "yyyy", null, System.Globalization.DateTimeStyles.AssumeLocal, out this.convertTime))
                    {
                        // Years 1754 and below are rejected; e.g. "1754" gets the error and "1755"
                        // clears it. A four-digit value that parsed as a date always gives a
                        // non-zero int, so the parsedYear == 0 branch is not reached from this path.
                        if (parsedYear != 0 && parsedYear > (1754))
                        {
                            this.RemoveError("ModelYear", Language.NotAValidYear);
                        }
                        else if (parsedYear == 0)
                        {
                            this.RemoveError("ModelYear", Language.NotAValidYear);
                        }
                        else
                        {
                            this.AddError("ModelYear", Language.NotAValidYear);
                        }
                    }
                    else
                    {
                        this.AddError("ModelYear", Language.NotAValidYear);
                    }
                }
                else
                {
                    // Restores the same 1 Jan 1901 value the field starts with.
                    this.convertTime = new DateTime(1901, 1, 1);
                    this.RemoveError("ModelYear", Language.NotAValidYear);
                }

                // Validation runs before this check, so setting the same year again still
                // re-validates but neither marks a change nor notifies.
                if (this._modelYear == value) return;

                this.hasDataChanged = true;
                this._modelYear = value;
                this.OnPropertyChanged("ModelYear");
            }
        }

        private int _selectedVehicleType = 0;

        public int SelectedVehicleType
        {
            get { return _selectedVehicleType; }
            set {
                // Always notifies, even when the value is unchanged, and does not mark
                // hasDataChanged.
                _selectedVehicleType = value;
                this.OnPropertyChanged("SelectedVehicleType");
            }
        }

        private bool _isRightHandDrive = false;

        public bool IsRightHandDrive
        {
            get { return _isRightHandDrive; }
            set {
                _isRightHandDrive = value;
                // When both flags would be equal, the other one is flipped through its own setter.
                // For example, setting right to true while left is true sets left to false; left's
                // setter then finds right true and left false, so it stops there. The left
                // notification fires before the right one.
                if (this.IsLeftHandDrive == this._isRightHandDrive) this.IsLeftHandDrive = !_isRightHandDrive;
                this.OnPropertyChanged("IsRightHandDrive");
            }
        }

        private bool _isLeftHandDrive = true;

        public bool IsLeftHandDrive
        {
            get { return _isLeftHandDrive; }
            set {
                _isLeftHandDrive = value;
                // Mirrors IsRightHandDrive, so either setter leaves exactly one of the two flags
                // true.
                if (this.IsRightHandDrive == this._isLeftHandDrive) this.IsRightHandDrive = !_isLeftHandDrive;
                this.OnPropertyChanged("IsLeftHandDrive");
            }
        }
    }
}
