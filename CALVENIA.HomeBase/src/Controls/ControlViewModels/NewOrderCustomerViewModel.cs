/*
 * Edits the customer part of a new order: ItemToEdit loads a Customer into the inherited form
 * fields, New clears them, and Save writes them through the order subject's ICustomers store.
 * CustomerId 1 stands for a customer not yet stored, so Save adds instead of updating and then
 * takes the returned id. EditCompanyName tells the view whether the company name may be typed. The
 * inherited hasDataChanged flag, exposed as HasDataChanged, tracks unsaved edits across these
 * calls.
 */
using System;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Views.ViewModels;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class NewOrderCustomerViewModel : CustomerViewModel, INewOrderFlyout
    {
        #region Fields

        private bool _editCompanyName;

        #endregion

        #region Public members

        public object Language { get; set; }

        #endregion

        public NewOrderCustomerViewModel(OrderSubject orderSubject) : base(orderSubject)
        {
            // Translate is read once here and exposed untyped as Language.
            Language = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
        }

        #region Properties

        public bool EditCompanyName
        {
            get => _editCompanyName;
            set
            {
                if (_editCompanyName != value)
                {
                    _editCompanyName = value;
                    OnPropertyChanged(nameof(EditCompanyName));
                }
            }
        }

        #endregion
        /// <summary>
        /// Without an order subject the base receives null, and every field is filled with fixed
        /// sample text.
        /// </summary>
        public NewOrderCustomerViewModel()
            : base(null)
        {
            CompanyName = "Demo company";
            StreetAdress = "Demo street adress";
            ZipCode = "1234567890";
            City = "Demo city";
            FirstName = "Demo first name";
            LastName = "Demo last name";
            PhoneNumber = "019132456";
            Email = "demo@customerviewmodel.se";
        }

        #region ICredentialViewControl members

        public bool HasDataChanged => hasDataChanged;

        /// <summary>
        /// Resets the form to an unsaved customer. hasDataChanged is cleared last so the field assignments
        /// above it do not leave the form marked as edited.
        /// </summary>
        public void New()
        {
            ClearErrors();
            CompanyName = string.Empty;
            StreetAdress = string.Empty;
            ZipCode = string.Empty;
            City = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            PhoneNumber = string.Empty;
            Email = string.Empty;
            // Id 1 makes the next Save take the Add branch.
            CustomerId = 1;
            EditCompanyName = true;
            hasDataChanged = false;
        }

        public void Save()
        {
            // The order subject is cast to ICustomers. Every field is trimmed, and the positions
            // of Add and Update that this form has no field for receive empty strings.
            var orderSubjectLocal = orderSubject as ICustomers;
            // hasDataChanged is cleared only after the store call returns, so a throwing Add or Update
            // leaves the form marked as edited.
            if (CustomerId == 1)
            {
                // Add returns the stored customer's id. It replaces 1, so later saves update this
                // record instead of adding another.
                CustomerId = orderSubjectLocal.Add(CompanyName.Trim(), FirstName.Trim(), LastName.Trim(), string.Empty,
                    StreetAdress.Trim(), City.Trim(), string.Empty, ZipCode.Trim(), string.Empty, PhoneNumber.Trim(),
                    string.Empty,
                    Email.Trim(), string.Empty, string.Empty);
                hasDataChanged = false;

            }
            else
            {

                orderSubjectLocal.Update(CustomerId, CompanyName.Trim(), FirstName.Trim(), LastName.Trim(), string.Empty,
                    StreetAdress.Trim(), City.Trim(), string.Empty,
                    ZipCode.Trim(), string.Empty, PhoneNumber.Trim(), string.Empty, Email.Trim(), string.Empty, string.Empty);
                hasDataChanged = false;
            }
        }

        public void ItemToEdit(object editItem)
        {
            // Anything that isn't a Customer is ignored and leaves the form unchanged.
            if (editItem is Customer customerToEdit)
            {
                // A stored customer (any id but 1) is copied in whole, with the company name
                // locked and the form marked clean.
                if (customerToEdit.CustomerId != 1)
                {
                    CompanyName = customerToEdit.CompanyName;
                    StreetAdress = customerToEdit.Address;
                    ZipCode = customerToEdit.PostalCode;
                    City = customerToEdit.City;
                    FirstName = customerToEdit.FirstName;
                    LastName = customerToEdit.LastName;
                    PhoneNumber = customerToEdit.Phone;
                    Email = customerToEdit.Email;
                    CustomerId = customerToEdit.CustomerId;
                    EditCompanyName = false;
                    hasDataChanged = false;
                }
                else if(customerToEdit.CustomerId == 1 && !string.IsNullOrWhiteSpace(customerToEdit.CompanyName))
                {
                    // An unsaved customer that carries a company name keeps just that name and
                    // clears the rest. It sets hasDataChanged, so HasDataChanged reports true
                    // although nothing was typed.
                    CompanyName = customerToEdit.CompanyName;
                    StreetAdress = string.Empty;
                    ZipCode = string.Empty;
                    City = string.Empty;
                    FirstName = string.Empty;
                    LastName = string.Empty;
                    PhoneNumber = string.Empty;
                    Email = string.Empty;
                    CustomerId = 1;
                    EditCompanyName = true;
                    hasDataChanged = true;
                }
                else
                {
                    // An unsaved customer with a blank or missing company name resets the whole
                    // form through New.
                    EditCompanyName = true;
                    New();
                }
            }
        }

        #endregion
    }
}
