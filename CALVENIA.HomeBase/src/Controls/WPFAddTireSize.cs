using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFAddTireSize.xaml
    /// </summary>
    public partial class WPFAddTireSize : UserControl, INavigable, INavigableSave, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Indicates if the form contains any errors.
        /// </summary>
        private bool _hasErrors;

        /// <summary>
        /// The navigation parent of this form
        /// </summary>
        private NewOrderNavigationViewModel _navigationParent;

        /// <summary>
        /// Backing value for the current tire of the form
        /// </summary>
        private Tire _currentTire = new Tire();

        /// <summary>
        /// Backing field for the mode of the form
        /// </summary>
        private FormMode _mode = FormMode.NEW;

        /// <summary>
        /// Backing value for the orignal value of the tire size
        /// </summary>
        private string _origTiresize = "";

        /// <summary>
        /// Indicates the language to use on the form.
        /// </summary>
        public dynamic Language = Services.ServiceManager.Services.Service<ILanguageService>().Translate;

        /// <summary>
        /// Indicates if the form is active or not
        /// </summary>
        public bool Active { get; set; } = false;

        /// <summary>
        /// Creates a new instance of this type.
        /// </summary>
        public WPFAddTireSize()
        {
            // Anonymous binding context; the member names IHomebaseConfiguration, Language and
            // WPF_AddTireSize are the paths bindings use, so renaming them changes what bindings
            // resolve.
            DataContext = new { IHomebaseConfiguration = Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration, Language, WPF_AddTireSize = this };
            InitializeComponent();
        }

        /// <summary>
        /// Backing field for the designation of a tire
        /// </summary>
        private string _designation = "";

        /// <summary>
        /// Backing field for the wheel diameter
        /// </summary>
        private string _wheelDiameter = "";

        /// <summary>
        /// Indicates in the form has any errors
        /// </summary>
        public bool HasErrors { get => _hasErrors = ValidateInput(); private set => _hasErrors = value; }

        /// <summary>
        /// Checks the entered wheel diameter
        /// </summary>
        /// <returns>True if both values are filled in and the wheel diameter is not a whole number, false otherwise</returns>
        private bool ValidateInput()
        {
            if (this.Designation.Length < 1)
                return false;
            if (this.WheelDiameter.Length < 1)
                return false;

            // Returns true only when both fields are filled and the diameter does not parse as an
            // integer; HasErrors runs this on every read and stores the result.
            if (!int.TryParse(this.WheelDiameter, out int result))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Indicates if the data is valid or not. 
        /// </summary>
        /// <remarks>Shows the return error message</remarks>
        public bool IsDataValid()
        {
            // A form with both fields empty counts as valid and shows no dialog, so an untouched
            // form passes CanContinue. Save rejects it through its own empty checks.
            if (string.IsNullOrEmpty(Designation) && string.IsNullOrEmpty(WheelDiameter))
                return true;

            // Each failing check shows its own modal dialog, so an empty designation plus an empty
            // or bad diameter gives two dialogs in a row.
            bool valid = true;

            // validate the designation
            if (Designation.Length < 1)
            {
                MessageBox err = new MessageBox(Language.Label_TireDesignation, Language.Label_TireDesignationCanNotBeEmpty, Language.DialogFormDBConnectButtonOK);

                err.ShowModalDialog(err.GetHandle(this));
                valid = false;
            }

            // validate the wheel diameter
            if (WheelDiameter.Length < 1)
            {
                MessageBox err = new MessageBox(Language.Label_WheelDiameter, Language.Label_TireWheelDiameterCanNotBeEmpty, Language.DialogFormDBConnectButtonOK);
                err.ShowModalDialog(err.GetHandle(this));
                valid = false;
            }else{
                // Only whole numbers pass. "17" and "-17" pass, while "17.5" and "17 inch" fail.
                if (!int.TryParse(this.WheelDiameter, out int result))
                {
                    MessageBox err = new MessageBox(Language.Label_WheelDiameter, Language.Label_TireNotAValidWheelDiameter, Language.DialogFormDBConnectButtonOK);
                    err.ShowModalDialog(err.GetHandle(this));
                    valid = false;
                }
            }

            HasErrors = valid;
            return valid;
        }

        /// <summary>
        /// Gets or sets the form mode
        /// </summary>
        public FormMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
                // Only NEW clears the fields. EDIT and DELETE leave them as they are so a
                // CurrentTire assigned before or after keeps its values on screen.
                switch (_mode)
                {
                    case FormMode.NEW:
                        {
                            this.Designation = string.Empty;
                            this.WheelDiameter = string.Empty;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the current tire or sets the form to represent a current tire
        /// </summary>
        public Tire CurrentTire
        {
            get
            {
                this._currentTire.Designation = this.Designation;
                // If the text does not parse, OverallDiameter keeps the value of the tire assigned
                // earlier, or 0 for a fresh Tire.
                if (int.TryParse(this.WheelDiameter, out int result))
                {
                    // The entered wheel diameter is stored as OverallDiameter. LoadedRadius is
                    // never set from the form, so it keeps what the assigned tire carried.
                    this._currentTire.OverallDiameter = Convert.ToInt32(this.WheelDiameter);
                }

                return _currentTire;
            }
            set
            {
                _currentTire = value;
                // The original designation is kept so that an edit which renames the tire still
                // addresses the old entry.
                _origTiresize = value.Designation;
                this.Designation = _currentTire.Designation;
                // The number is shown as text, e.g. 17 becomes "17".
                this.WheelDiameter = Convert.ToString(_currentTire.OverallDiameter);
            }
        }

        /// <summary>
        /// Indicates if the form can continue to the next step or not
        /// </summary>
        public bool CanContinue => IsDataValid();

        /// <summary>
        /// Indicates if the command bar is visible or not.
        /// </summary>
        public bool ShowCommandBar => true;

        /// <summary>
        /// Sets the navigation to the parent of this form
        /// </summary>
        public INavigable NavigationParent {
            set
            {
                // A parent of any other type is ignored and the previous parent stays in place.
                if (value is NewOrderNavigationViewModel nParent)
                {
                    this._navigationParent = nParent;
                }
            }
        }

        /// <summary>
        /// Saves the tire size
        /// </summary>
        /// <returns>True of the tire size was saved, false otherwise</returns>
        public bool Save()
        {
            // IsDataValid accepts a fully empty form, so the empty checks here are what prevent
            // blank entries from being saved.
            if (!IsDataValid() || string.IsNullOrEmpty(WheelDiameter) || string.IsNullOrEmpty(Designation))
                return false;

            switch (Mode)
            {
                case FormMode.NEW:
                    {
                        // A false result from AddTire is handled as an existing entry with this
                        // designation, so the user is asked whether to overwrite it.
                        if (!Data.TireSize.AddTire(CurrentTire.Designation, CurrentTire.OverallDiameter, CurrentTire.LoadedRadius))
                        {
                            MessageBox msg = new MessageBox(
                                Language.Warning,
                                string.Format(Language.Dialog_Overwrite, CurrentTire.Designation),
                                Language.Yes,
                                Language.No);
                            msg.ShowModalDialog(msg.GetHandle(this));
                            if (msg.Result == MessageBoxResult.Yes)
                            {
                                // The old and new designation are the same, so this overwrites the
                                // existing entry in place.
                                Data.TireSize.Update(
                                    CurrentTire.Designation,
                                    CurrentTire.Designation,
                                    CurrentTire.OverallDiameter,
                                    CurrentTire.LoadedRadius);
                            }
                        }
                        break;
                    }
                case FormMode.EDIT:
                    {
                        // Check to see if the update worked
                        if (Data.TireSize.Update(_origTiresize, CurrentTire.Designation, CurrentTire.OverallDiameter, CurrentTire.LoadedRadius) == false)
                        {
                            MessageBox msg = new MessageBox(
                                Language.Warning,
                                string.Format(Language.Dialog_Overwrite, CurrentTire.Designation),
                                Language.Yes,
                                Language.No);
                            msg.ShowModalDialog(msg.GetHandle(this));
                            if (msg.Result == MessageBoxResult.Yes)
                            {
                                // The original entry is removed before the target is updated, so
                                // after a confirmed rename only the overwritten target remains.
                                Data.TireSize.Remove(_origTiresize);
                                Data.TireSize.Update(
                                    CurrentTire.Designation,
                                    CurrentTire.Designation,
                                    CurrentTire.OverallDiameter,
                                    CurrentTire.LoadedRadius);
                            }
                        }
                        break;
                    }
            }

            // The fields are cleared on every path that gets this far, including a declined
            // overwrite, and true is returned in that case too.
            Designation = string.Empty;
            WheelDiameter = string.Empty;

            return true;
        }

        /// <summary>
        /// Raises the property changed event when a value has changed
        /// </summary>
        /// <param name="parameter">The parameter that has changed</param>
        private void OnPropertyChanged(String parameter)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(parameter));
        }

        /// <summary>
        /// Gets or sets the designation of the tire
        /// </summary>
        public string Designation
        {
            get
            {
                return _designation;
            }
            set
            {
                _designation = value;
                OnPropertyChanged("Designation");
            }
        }

        /// <summary>
        /// Gets or sets the wheel diameter of the tire
        /// </summary>
        public string WheelDiameter
        {
            get
            {
                return _wheelDiameter;
            }
            set
            {
                _wheelDiameter = value;
                OnPropertyChanged("WheelDiameter");
            }
        }

        /// <summary>
        /// Saves this form
        /// </summary>
        void INavigableSave.Save()
        {
            // The interface save discards the result, so a rejected or empty form is not reported
            // to the caller.
            Save();
        }

        /// <summary>
        /// Represent a tire with a designation and overall diameter
        /// </summary>
        public class Tire
        {
            /// <summary>
            /// Indicates the designation of the tire
            /// </summary>
            public string Designation { get; set; }

            /// <summary>
            /// Indicates the overall diameter of the tire
            /// </summary>
            public int OverallDiameter { get; set; }

            /// <summary>
            /// Indicates the lodaded radius of the tire
            /// </summary>
            public int LoadedRadius { get; set; }

            /// <summary>
            /// Gets the designation of the tire
            /// </summary>
            public override string ToString()
            {
                return Designation;
            }
        }

        /// <summary>
        /// Represent one or more tires
        /// </summary>
        public class TireData
        {
            /// <summary>
            /// Represents a list of tire objects
            /// </summary>
            public List<Tire> Items { get; set; }

            /// <summary>
            /// Creates a new instance of this type.
            /// </summary>
            public TireData()
            {
                this.Items = new List<Tire>();
            }
        }

        /// <summary>
        /// Represent the form mode
        /// </summary>
        public enum FormMode { 
            /// <summary>
            /// Indicates that the user is trying to create a new tire
            /// </summary>
            NEW, 

            /// <summary>
            /// Indicates that the user wants to delete an existing tire
            /// </summary>
            DELETE, 

            /// <summary>
            /// Indicates that the user wants to edit an existing tire
            /// </summary>
            EDIT 
        }
    }
}
