/*
 * Edits the employee part of a new order on top of EmployeeViewModel. ItemToEdit fills the
 * inherited fields from an Employee, or clears them through New for employee id 1, and then
 * snapshots the result in _backupEmployee. Save reads that snapshot to choose between adding
 * through the order subject's IEmployees store, updating the snapshot's id, or doing nothing. The
 * inherited hasDataChanged and HasPasswordChanged flags gate updates, and EditDisplayName tells
 * the view whether the display name may be typed.
 */
using System;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Views.ViewModels;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class NewOrderEmployeeViewModel : EmployeeViewModel, INewOrderFlyout
    {
        #region Fields

        private bool _editDisplayName;

        #endregion

        #region Members

        /// <summary>
        /// Copy of the form as ItemToEdit left it. Its EmployeeId decides Save's branch: 1 adds, -1
        /// blocks further saves, and any other id updates. Its Password and Salt are kept for an
        /// update that leaves the password alone.
        /// </summary>
        private Employee _backupEmployee;

        #endregion

        #region Public members

        public object Language { get; set; }

        #endregion

        public NewOrderEmployeeViewModel(OrderSubject orderSubject) : base(orderSubject)
        {
            Language = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
        }

        #region ICredentialViewControl members

        public bool HasDataChanged => hasDataChanged;
        public bool EditDisplayName
        {
            get => _editDisplayName;
            set
            {
                if (_editDisplayName != value)
                {
                    _editDisplayName = value;
                    OnPropertyChanged(nameof(EditDisplayName));
                }
            }
        }
        public void ItemToEdit(object editItem)
        {
            if (editItem is Employee employeeToEdit)
            {
                if (employeeToEdit.EmployeeId != 1)
                {
                    EmployeeId = employeeToEdit.EmployeeId;
                    // Employee LastName fills UserName and FirstName fills DisplayName; Save
                    // passes them back in that order.
                    UserName = employeeToEdit.LastName;
                    DisplayName = employeeToEdit.FirstName;
                    // The loaded number is kept as an int beside the editable text copy.
                    EmployeeNumberToCompare = employeeToEdit.EmployeeNumber;
                    EmployeeNumber = employeeToEdit.EmployeeNumber.ToString();
                    IsAdministrator = employeeToEdit.IsAdmin;
                    // Both password fields get the same stored value, so they agree on load.
                    Password = employeeToEdit.Password;
                    VerifyPassword = employeeToEdit.Password;
                    hasDataChanged = false;
                    HasPasswordChanged = false;
                    EditDisplayName = false;
                }
                else
                {
                    EditDisplayName = true;
                    New();
                }
                // The snapshot is taken after either branch. For id 1 it records the cleared form
                // with EmployeeId 1 and a newly generated salt, and an empty EmployeeNumber
                // becomes 0.
                _backupEmployee = new Employee()
                {
                    EmployeeId = EmployeeId,
                    EmployeeNumber = !string.IsNullOrWhiteSpace(EmployeeNumber) ? System.Convert.ToInt32(EmployeeNumber) : 0,
                    FirstName = DisplayName, IsAdmin = IsAdmin,
                    LastName = UserName,
                    Password = Password,
                    Salt = employeeToEdit.EmployeeId != 1 ? employeeToEdit.Salt : PasswordProtection.GetSalt()
                };
            }
        }

        public void New()
        {
            // EmployeeId 1 marks an unsaved employee, and EmployeeNumberToCompare is set to -1
            // instead of a loaded number.
            EmployeeId = 1;
            UserName = string.Empty;
            DisplayName = string.Empty;
            EmployeeNumber = string.Empty;
            IsAdministrator = false;
            Password = string.Empty;
            VerifyPassword = string.Empty;
            EditDisplayName = true;
            hasDataChanged = false;
            HasPasswordChanged = false;
            EmployeeNumberToCompare = -1;
        }

        /// <summary>
        /// A fresh salt and hash are made on every call. Update passes them only when the password
        /// changed, and otherwise keeps the stored hash and salt from the snapshot.
        /// </summary>
        public void Save()
        {
            var orderSubjectLocal = orderSubject as IEmployees;
            var salt = PasswordProtection.GetSalt();
            // The hash covers the salt text followed by the password, in that order.
            var hash = PasswordProtection.HashString(salt + Password);
            // A snapshot with id 1 came from New, so the employee is added. EmployeeNumber must
            // hold integer text here.
            if (_backupEmployee != null && _backupEmployee.EmployeeId == 1)
            {
                var id = orderSubjectLocal.Add(UserName.Trim(), DisplayName.Trim(), Convert.ToInt32(EmployeeNumber.Trim()), hash, salt, IsAdministrator);
                hasDataChanged = false;
                // HasPasswordChanged stays set when Add returns an id of 0 or less, while
                // hasDataChanged is cleared either way.
                if (id > 0)
                    HasPasswordChanged = false;
                _backupEmployee.EmployeeId = -1; // To not update new employee when dirty check has been called several times...
            }
            else if ((HasDataChanged || HasPasswordChanged) && _backupEmployee.EmployeeId != -1)
            {
                // Reached only when an edit flag is set and the snapshot isn't marked -1 by an
                // earlier add. So an unchanged form, or a second save after adding, calls neither
                // Add nor Update.
                if (!HasPasswordChanged)
                {
                    hash = _backupEmployee.Password;
                    salt = _backupEmployee.Salt;
                }
                // Unlike the add branch, both flags are cleared before Update runs, so an Update
                // that throws still leaves the form marked clean.
                hasDataChanged = false;
                HasPasswordChanged = false;
                orderSubjectLocal.Update(_backupEmployee.EmployeeId, UserName.Trim(), DisplayName.Trim(), Convert.ToInt32(EmployeeNumber), hash, salt, IsAdministrator);
            }
        }

        #endregion
    }
}
