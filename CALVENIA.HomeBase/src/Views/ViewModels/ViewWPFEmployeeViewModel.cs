/*
 * Backs a WPF form that shows, edits, adds and deletes the employee currently selected in an
 * OrderSubject. The constructor wires the commands and subscribes to the subject's position and
 * data events, and each of those events reloads the form from the current employee row through
 * LoadData. An Edit flag switches the view between two tile sets, and the validation error state
 * turns the save command on or off. Save updates the current record or, when New has set
 * EmployeeId to 1, adds a record, hashing the password with a fresh salt only when it was changed.
 * UnBindEvents removes the subscriptions the constructor made.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using CALVENIA.Utilities;
using System;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    internal class ViewWPFEmployeeViewModel : EmployeeViewModel
    {
        public event EventHandler<string> PasswordChanged;
        public event EventHandler UnloadView;
        /// <summary>
        /// Translated strings are read as members of this dynamic object, so each key is resolved
        /// at run time and not checked by the compiler.
        /// </summary>
        public dynamic Language { get => _languageService.Translate; }

        /// <summary>
        /// Holds the salt of the loaded record, so an unchanged password is saved again with its
        /// existing salt.
        /// </summary>
        private string _salt = string.Empty;
        private readonly ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();

        /// <summary>
        /// Has no order subject, so it only selects the default tile set and creates no commands or
        /// subscriptions.
        /// </summary>
        public ViewWPFEmployeeViewModel() : base(null)
        {
            TileSet = 0;
        }
        public ViewWPFEmployeeViewModel(OrderSubject orderSubject) : base(orderSubject)
        {
            CommandNew = new Command(New, true);
            CommandSave = new Command(Save, true);
            CommandCancel = new Command(Cancel, true);
            CommandDelete = new Command(Delete, true);
            CommandEdit = new Command(() => Edit = true, true);

            orderSubject.OnEmployeePositionChanged += OrderSubject_OnEmployeePositionChanged;
            orderSubject.OnEmployeesDataChanged += OrderSubject_OnEmployeesDataChanged;
            ErrorsChanged += ViewWPFEmployeeViewModel_ErrorsChanged;

            SetDefaultTiles();
            LoadData();
        }

        /// <summary>
        /// Keeps CommandSave enabled exactly when there are no validation errors; the early returns
        /// skip setting a value it already has.
        /// </summary>
        private void ViewWPFEmployeeViewModel_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            if (HasErrors)
            {
                if (!CommandSave.IsEnabled) return;
                CommandSave.IsEnabled = false;
            }
            else
            {
                if (CommandSave.IsEnabled) return;
                CommandSave.IsEnabled = true;
            }
        }

        private void OrderSubject_OnEmployeesDataChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void OrderSubject_OnEmployeePositionChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// If unsaved edits exist, the user is first offered a save before the fields are
        /// overwritten from the current employee row.
        /// </summary>
        protected void LoadData()
        {
            if (hasDataChanged)
            {
                WarnUserAbortChanges();
            }

            if (orderSubject.CurrentEmployeeItem != null)
            {
                // Only admins may create employees, so New is turned off for everyone else after
                // the login-based command update.
                UpdateCommandsBasedOnLoggedInEmployee();
                
                if (!IsAdmin) CommandNew.IsEnabled = false;

                EmployeeId = Convert.ToInt32(orderSubject.CurrentEmployeeItem["EmployeeId"]);
                UserName = orderSubject.CurrentEmployeeItem["LastName"].ToString();
                DisplayName = orderSubject.CurrentEmployeeItem["FirstName"].ToString();
                EmployeeNumber = orderSubject.CurrentEmployeeItem["EmployeeNumber"].ToString();
                // Both password fields get the stored value, so PasswordMatch succeeds and, with
                // HasPasswordChanged false, Save sends that value unchanged.
                Password = orderSubject.CurrentEmployeeItem["Password"].ToString();
                VerifyPassword = orderSubject.CurrentEmployeeItem["Password"].ToString();
                IsAdministrator = Convert.ToBoolean(orderSubject.CurrentEmployeeItem["IsAdmin"]);
                _salt = orderSubject.CurrentEmployeeItem["Salt"].ToString();
                
                // Cleared after loading so the form starts unchanged, read-only and without a
                // pending password change.
                hasDataChanged = false;
                Edit = false;
                HasPasswordChanged = false;
            }
            else
            {
                // With no employee selected there is nothing to edit or delete.
                CommandEdit.IsEnabled = false;
                CommandDelete.IsEnabled = false;
            }
        }
        private void WarnUserAbortChanges()
        {
            // A save is offered only when the edits are valid; in every case the form then leaves
            // edit mode.
            if (!HasErrors && hasDataChanged)
            {
                MessageBox dialog = new(Language.Warning, Language.WarningAbortChanges, Language.Yes, Language.No);
                dialog.ShowModalDialog(orderSubject.Parent.Handle);
                if(dialog.Result == System.Windows.MessageBoxResult.Yes)
                {
                    Save();
                }
            }
            Edit = false;
        }

        public Command CommandNew { get; internal set; }
        public Command CommandSave { get; internal set; }
        public Command CommandCancel { get; internal set; }

        private int _tileset;
        /// <summary>
        /// Notifies the view only on a real change; 0 is the default tile set and 1 the edit tile
        /// set.
        /// </summary>
        public int TileSet
        {
            get => _tileset;
            set
            {
                if (_tileset != value)
                {
                    _tileset = value;
                    OnPropertyChanged("TileSet");
                }
            }
        }

        private bool _edit = false;
        /// <summary>
        /// Each change swaps the tile set before Edit itself is announced.
        /// </summary>
        public bool Edit 
        { 
            get => _edit;
            set
            {
                if (_edit != value)
                {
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
        
        }
        public bool HasDataChanged { get => hasDataChanged; }


        private void SetDefaultTiles()
        {
            TileSet = 0;
        }
        private void SetEditTiles()
        {
            TileSet = 1;
        }

        private void New()
        {
            
            UserName = string.Empty;
            DisplayName = string.Empty;
            EmployeeNumber = string.Empty;
            Password = string.Empty;
            VerifyPassword = string.Empty;
            IsAdministrator = false;
            // EmployeeId 1 marks the form as a new record, which sends Save down the Add branch.
            EmployeeId = 1;
            hasDataChanged = false;
            HasPasswordChanged = false;

            Edit = true;
        }

        /// <summary>
        /// The dialog is built up front but shown only when there are unsaved changes.
        /// </summary>
        private void Cancel()
        {
            MessageBox dialog = new(Language.Warning, Language.WarningUnsavedValues, Language.Yes, Language.No);
            
            if (hasDataChanged)
            {
                dialog.ShowModalDialog(orderSubject.Parent.Handle);
                if (dialog.Result == System.Windows.MessageBoxResult.Yes)
                {
                    // The flag is cleared before LoadData so the reload does not prompt again;
                    // answering No keeps the edits and stays in edit mode.
                    hasDataChanged = false;
                    LoadData();
                    Edit = false;
                }
            }
            else
            {
                LoadData();
                Edit = false;
                HasPasswordChanged = false;
                hasDataChanged = false;
            }
        }
        #nullable enable
        private void Save()
        {
            // Nothing is saved while the two password entries differ.
            if (!PasswordMatch()) return;

            string? password = Password;
            hasDataChanged = false;
            // A changed password gets a new salt and is stored as the hash of salt followed by the
            // plain text, e.g. salt "ab" and password "x" hash "abx".
            if (HasPasswordChanged)
            {
                _salt = PasswordProtection.GetSalt();
                password = PasswordProtection.HashString(_salt + Password);
            }

            // Updates only an existing selected record; EmployeeId 1 is left to the Add branch
            // below.
            if (orderSubject.CurrentEmployeeItem != null && EmployeeId != 1)
            {
                HasPasswordChanged = false;
                Edit = false;

                // The record with EmployeeId 2 is always saved as an administrator.
                if (EmployeeId == 2) IsAdministrator = true;
                ((IEmployees)orderSubject).Update(EmployeeId, UserName, DisplayName, Convert.ToInt32(EmployeeNumber), password, _salt, IsAdministrator);
            }

            if (EmployeeId == 1)
            {
                ((IEmployees)orderSubject).Add(UserName, DisplayName, Convert.ToInt32(EmployeeNumber), password, _salt, IsAdministrator);
            }
        }
        #nullable disable
        private void Delete()
        {
            if (orderSubject.CurrentEmployeeItem != null)
            {
                // The employee with EmployeeId 2 cannot be deleted; the user only gets a notice
                // with a single OK button.
                if (orderSubject.CurrentEmployee.EmployeeId == 2)
                {
                    CALVENIA.WPFUtilities.MessageBox dialog = new(Language.DeleteEmployee, Language.YouAreNotAllowedToDelete + " " + orderSubject.CurrentEmployeeItem["FirstName"].ToString(), Language.DialogFormDBConnectButtonOK, string.Empty);
                    dialog.ShowModalDialog(orderSubject.Parent.Handle);
                }
                else
                {
                    CALVENIA.WPFUtilities.MessageBox dialog = new(Language.DeleteEmployee, Language.Dialog_EmployeeDelete + " " + orderSubject.CurrentEmployeeItem["FirstName"].ToString(), Language.DialogFormDBConnectButtonOK, Language.DialogFormDBConnectButtonCancel);
                    dialog.ShowModalDialog(orderSubject.Parent.Handle);
                    // The row is deleted only after the user confirms.
                    if (dialog.Result == System.Windows.MessageBoxResult.Yes)
                    {
                        orderSubject.DeleteCurrentEmployeeItem();
                    }
                }
            }
        }

        /// <summary>
        /// Call this when the view is discarded, because the order subject's event lists otherwise
        /// keep referencing this view model and keep invoking its reload handlers.
        /// </summary>
        internal void UnBindEvents()
        {
            orderSubject.OnEmployeePositionChanged -= OrderSubject_OnEmployeePositionChanged;
            orderSubject.OnEmployeesDataChanged -= OrderSubject_OnEmployeesDataChanged;
            ErrorsChanged -= ViewWPFEmployeeViewModel_ErrorsChanged;

        }
    }
}
