/*
 * Mirrors the order subject's current customer row into bindable fields and drives the New, Save,
 * Cancel, Delete and Edit commands against that subject. The main constructor creates the
 * commands, subscribes to the subject's position and data events (both of which rerun LoadData),
 * and then loads the first row. Before pending edits are overwritten, WarnUserAbortChanges offers
 * to save them. Edit switches TileSet between 0 and 1, and validation errors switch CommandSave on
 * and off. UnBindEvents detaches the handlers and gives the user a last chance to save.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace CALVENIA.HomeBase.Views.ViewModels
{
    public class ViewWPFCustomerViewModel : CustomerViewModel
    {
        /// <summary>
        /// Returns the service's Translate member as dynamic, so members such as Language.Warning
        /// are resolved only at run time.
        /// </summary>
        public dynamic Language
        { get => _languageService.Translate; }


        /// <summary>
        /// A field initializer, so the service is resolved for both constructors before the base
        /// constructor runs.
        /// </summary>
        private readonly ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();
        private bool _edit = false;
        #region Constructors

        /// <summary>
        /// Passes null to the base, creates no commands, subscribes to nothing and loads no data,
        /// so the command properties stay null.
        /// </summary>
        public ViewWPFCustomerViewModel() :
            base(null)
        { }

        public ViewWPFCustomerViewModel(Data.OrderSubject orderSubject) : 
            base(orderSubject)
        {
            // The commands are created before LoadData and the ErrorsChanged handler run, because
            // both read command enabled flags.
            CommandNew = new Command(() => New(), true);
            CommandSave = new Command(() => Save(), true);
            CommandCancel = new Command(() => Cancel(), true);
            CommandDelete = new Command(() => Delete(), true);
            CommandEdit = new Command(() => Edit = true, true);
            orderSubject.OnCustomersPositionChanged += OrderSubject_OnCustomersPositionChanged;
            orderSubject.OnCustomersDataChanged += OrderSubject_OnCustomersDataChanged;
            ErrorsChanged += ViewWPFCustomerViewModel_ErrorsChanged;
            SetDefaultTiles();
            LoadData();
        }
        private void ViewWPFCustomerViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // The flag changes only when it disagrees with HasErrors, so Save stays disabled while
            // any validation error exists and is re-enabled once none remain.
            if (HasErrors && CommandSave.IsEnabled)
                CommandSave.IsEnabled = false;
            else if (!HasErrors && !CommandSave.IsEnabled)
                CommandSave.IsEnabled = true;
        }
        /// <summary>
        /// A data change reloads the fields from the current item, which prompts first if edits are
        /// pending.
        /// </summary>
        private void OrderSubject_OnCustomersDataChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void OrderSubject_OnCustomersPositionChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        #endregion

        #region Commands

        public Command CommandSave { get; internal set; }

        public Command CommandCancel { get; internal set; }
        #endregion

        #region Methodes

        /// <summary>
        /// Copies the current row into the properties by column name; a DBNull column yields an
        /// empty string through ToString. With no current item, Edit and Delete are disabled and
        /// the fields keep their old values.
        /// </summary>
        protected void LoadData()
        {
            if (orderSubject.CurrentCustomerItem != null)
            {
                UpdateCommandsBasedOnLoggedInEmployee();
                if (hasDataChanged)
                {
                    WarnUserAbortChanges();
                }
                CompanyName = orderSubject.CurrentCustomerItem["CompanyName"].ToString();
                StreetAdress = orderSubject.CurrentCustomerItem["Address"].ToString();
                ZipCode = orderSubject.CurrentCustomerItem["PostalCode"].ToString();
                City = orderSubject.CurrentCustomerItem["City"].ToString();
                FirstName = orderSubject.CurrentCustomerItem["FirstName"].ToString();
                LastName = orderSubject.CurrentCustomerItem["LastName"].ToString();
                PhoneNumber = orderSubject.CurrentCustomerItem["Phone"].ToString();
                Email = orderSubject.CurrentCustomerItem["Email"].ToString();
                CustomerId = Convert.ToInt32(orderSubject.CurrentCustomerItem["CustomerId"]);
                // Cleared after the assignments, so the freshly loaded values count as unchanged.
                hasDataChanged = false;
            }
            else
            {
                CommandEdit.IsEnabled = false;
                CommandDelete.IsEnabled = false;
            }

            
        }

        /// <summary>
        /// Prompts only when there are changes and no validation errors; Yes saves, and any other
        /// answer drops the edits. Edit is set to false on every path.
        /// </summary>
        private void WarnUserAbortChanges()
        {
            if (!HasErrors && hasDataChanged)
            {
                MessageBox message = new MessageBox(Language.Warning,
                    Language.WarningAbortChanges,
                    Language.Yes,
                    Language.No);
                // The parent's window handle owns the modal dialog.
                System.Windows.Forms.IWin32Window window = orderSubject.Parent;
                message.ShowModalDialog(window.Handle);
                switch (message.Result)
                {
                    case System.Windows.MessageBoxResult.Yes:
                        Save();
                        break;
                }
            }
            Edit = false;
        }

        /// <summary>
        /// Setting true selects TileSet 1 and false selects TileSet 0; the change notification is
        /// raised even when the value is the same.
        /// </summary>
        public bool Edit { get => _edit;
            set {
                _edit = value;
                if (_edit)
                {
                    SetEditTiles();
                } else
                {
                    SetDefaultTiles();
                }
                OnPropertyChanged(nameof(Edit));
            }
        }

        private List<Tile> _tiles = new List<Tile>();
        public List<Tile> Tiles
        {
            get => _tiles;
            set
            {
                if (_tiles == value) return;
                _tiles = value;
                OnPropertyChanged(nameof(Tiles));
            }
        }
        private int _tileset = 0;

        /// <summary>
        /// The value 0 marks the default tile set and 1 the edit tile set. Equal values return
        /// early without raising a notification.
        /// </summary>
        public int TileSet
        {
            get => _tileset;
            set
            {
                if (_tileset == value) return;
                _tileset = value;
                OnPropertyChanged(nameof(TileSet));
            }
        }

        /// <summary>
        /// CustomerId -1 is the marker Save uses to choose Add over Update.
        /// </summary>
        private void New()
        {
            CompanyName = string.Empty;
            StreetAdress = string.Empty;
            ZipCode = string.Empty;
            City = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            PhoneNumber = string.Empty;
            Email = string.Empty;
            CustomerId = -1;
            Edit = true;
        }
        /// <summary>
        /// With pending changes, Yes clears hasDataChanged first so that LoadData does not prompt a
        /// second time, then reloads the row and leaves edit mode. No keeps editing. Without
        /// pending changes, the view reloads and leaves edit mode directly.
        /// </summary>
        private void Cancel()
        {
            MessageBox message = new MessageBox(Language.Warning,
                    Language.WarningUnsavedValues,
                    Language.Yes,
                    Language.No);
            System.Windows.Forms.IWin32Window window = orderSubject.Parent;
            if (hasDataChanged)
            {
                message.ShowModalDialog(window.Handle);
                switch (message.Result)
                {
                    case System.Windows.MessageBoxResult.Yes:
                        hasDataChanged = false;
                        LoadData();
                        Edit = false;
                        break;
                }
            }
            else
            {
                LoadData();
                Edit = false;
            }
        }
        private void Save()
        {
            // On a validation error the method returns before Edit is reset, so the view stays in
            // edit mode.
            if (HasErrors)
                return;
            hasDataChanged = false;
            // For example, CustomerId 42 with a current item calls Update, and -1 calls Add. Any
            // other id with no current item calls neither, but edit mode still ends. Fields this
            // view model does not hold are passed as empty strings.
            if (orderSubject.CurrentCustomerItem != null && CustomerId != -1)
            {
                ((ICustomers)orderSubject).Update(CustomerId, 
                    CompanyName, 
                    FirstName, 
                    LastName, 
                    string.Empty, 
                    StreetAdress, 
                    City, 
                    string.Empty, 
                    ZipCode, 
                    string.Empty, 
                    PhoneNumber, 
                    string.Empty, 
                    Email, 
                    string.Empty, 
                    string.Empty);
            }
            if (CustomerId == -1)
            {
                ((ICustomers)orderSubject).Add(CompanyName, 
                    FirstName, 
                    LastName, 
                    string.Empty, 
                    StreetAdress, 
                    City,
                    string.Empty, 
                    ZipCode, 
                    string.Empty, 
                    PhoneNumber, 
                    string.Empty, 
                    Email, 
                    string.Empty, 
                    string.Empty);
            }
            Edit = false;
        }
        private void Delete()
        {
            if (orderSubject.CurrentCustomerItem != null)
            {
                // The dialog text names the current company. Only a Yes result deletes the current
                // item.
                MessageBox message = new MessageBox(Language.DeleteCustomer, 
                    string.Format(Language.Dialog_CustomerDelete, orderSubject.CurrentCustomerItem["CompanyName"].ToString()), 
                    Language.DialogFormDBConnectButtonOK, 
                    Language.DialogFormDBConnectButtonCancel);
                System.Windows.Forms.IWin32Window window = orderSubject.Parent;
                message.ShowModalDialog(window.Handle);
                switch (message.Result)
                {
                    case System.Windows.MessageBoxResult.Yes:
                        orderSubject.DeleteCurrentCustomerItem();
                        break;
                }
            }
        }

        private void SetDefaultTiles()
        {
            TileSet = 0;
        }
        private void SetEditTiles()
        {
            TileSet = 1;
        }

        /// <summary>
        /// The handlers are detached before the final prompt, so change events raised while saving
        /// no longer reach this view model.
        /// </summary>
        internal void UnBindEvents()
        {
            orderSubject.OnCustomersPositionChanged -= OrderSubject_OnCustomersPositionChanged;
            orderSubject.OnCustomersDataChanged -= OrderSubject_OnCustomersDataChanged;
            ErrorsChanged -= ViewWPFCustomerViewModel_ErrorsChanged;
            WarnUserAbortChanges();
        }

        #endregion
    }
}
