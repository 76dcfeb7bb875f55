/*
 * A WinForms user control where the user picks or types a customer's company, enters address and
 * contact details, checks them and reads them back as a Customer. SetData loads every customer
 * from the data layer into the company combo and tries to match the passed customer's company
 * name. On a match it selects that entry, and the SelectedIndexChanged handler then repoints
 * m_customer, fills the text boxes and posts CustomerFoundEvent; otherwise it posts
 * CustomerNotFoundEvent. UseExisting, CreateNew and Edit set which inputs are enabled, and the
 * combo's enabled state decides whether IsDataValid checks for duplicate company names against the
 * list that SetData loaded. GetData copies the inputs back into m_customer, and LanguageChanged
 * replaces caption and title texts with resource strings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;

#endregion
namespace CALVENIA.TAsync
{
	/// <summary>
	/// Summary description for UserControlCustomerInput.
	/// </summary>
	public class UserControlCustomerInput : System.Windows.Forms.UserControl
	{
		#region Fields
		/// <summary>
		/// Attaches captions, titles, backgrounds, shadows and required signs to the controls.
		/// LanguageChanged rewrites the caption and title texts through it.
		/// </summary>
		PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;

		/// <summary>
		/// Holds richTextBoxInfo, docked along the bottom edge.
		/// </summary>
		private System.Windows.Forms.Panel panelBottom;
		/// <summary>
		/// Holds panelVehicle, which in turn holds panel1 and panel2.
		/// </summary>
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelVehicle;
		/// <summary>
		/// Contact group: first and last name, phone, fax and e-mail.
		/// </summary>
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox textBoxFirstName;
		private System.Windows.Forms.TextBox textBoxLastName;
		private System.Windows.Forms.TextBox textBoxPhone;
		private System.Windows.Forms.TextBox textBoxFax;
		private System.Windows.Forms.TextBox textBoxEmail;
		/// <summary>
		/// Address group: the company combo, street, postal code and city.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.TextBox textBoxPostalCode;
		private System.Windows.Forms.TextBox textBoxCity;

		/// <summary>
		/// Owns visualExtender1 and errorProvider, so Dispose releases both through it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Customer shown and written back by GetData. It starts as the instance passed to SetData
		/// and is replaced by the stored customer when a company is selected in the combo.
		/// </summary>
		private Customer m_customer;
		/// <summary>
		/// Every customer from the data layer, used for name matching and for the duplicate-name
		/// check.
		/// </summary>
		private Customer[] m_customers;
		/// <summary>
		/// Its list is built in SetData, with the passed customer at index 0.
		/// </summary>
		private CALVENIA.TAsync.IntelliCombo intelliComboCompany;
		/// <summary>
		/// Shows one line naming the current mode, rewritten by UseExisting, CreateNew and Edit.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBoxInfo;
		/// <summary>
		/// Marks fields that fail IsDataValid; setting an empty string removes a mark.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		/// <summary>
		/// Kept from SetData; in this control it is only used there to read all customers.
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.IDataLayer m_iDatalayer;
		#endregion

		#region Initialization
		/// <summary>
		/// Initializes a new instance of the <see cref="UserControlCustomerInput"/> class.
		/// </summary>
		public UserControlCustomerInput()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This must come after InitializeComponent, because visualExtender1 and the captioned
			// controls are created there.
			LanguageChanged();
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs when [customer found event].
		/// </summary>
		public event CustomerFoundHandler CustomerFoundEvent;

		/// <summary>
		/// Delegate handling when a customer is found.
		/// </summary>
		public delegate void CustomerFoundHandler(object sender, EventArgs e);
		/// <summary>
		/// Occurs when [customer not found event].
		/// </summary>
		public event CustomerNotFoundHandler CustomerNotFoundEvent;

		/// <summary>
		/// Delegate handling when a customer is not found.
		/// </summary>
		public delegate void CustomerNotFoundHandler(object sender, EventArgs e);
		#endregion

		#region Data Handling
		/// <summary>
		/// Sets the data.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <param name="iDatalayer">The IDatalayer.</param>
		public void SetData(Customer customer, CALVENIA.HomeBase.Interfaces.IDataLayer iDatalayer)
		{
			// Index 0 of this list is always the customer passed in. The selection loops start at
			// 1 and the change handler ignores index 0 because of this.
			List<Customer> intelliList = new List<Customer>();

			// Stored first, because the customer list is read through it a few lines below.
			m_iDatalayer = iDatalayer;
			//Add the first blank Customer, which is the new customer instance that was created
			intelliList.Add(customer);

			//Get all of the customers from the database

			//Intentional---we need to have the complication of ALL customers in the database, no matter status or availability
			m_customers = m_iDatalayer.Customers.GetAll();
			// Must be set before the match below, which searches with m_customer's company name.
			m_customer = customer;

			bool foundSimilarCustomer = false;

			//Add the rest of the customers in the list for the IntelliCombo from the customers found in the database.
			foreach (Customer c in m_customers)
			{
				//Only add the non New and Walk-In.
				if (c.CustomerId != 1 && c.CompanyName != "")
				{
					// Customer 1 and customers with an empty company name stay out of the combo,
					// but they remain in m_customers, so they can still be matched by name.
					intelliList.Add(c);
				}
			}

			//Find the customer based on the supplied strings. Also get it so we compare was exactly the customer found.
			Customer customerFound = m_customer;
			// This only decides whether a match exists. The match itself is not stored here; the
			// field data is loaded through the SelectedIndexChanged handler when SelectedIndex is
			// set below.
			if (FoundSimilarCustomer(m_customer.CompanyName, m_customers, ref customerFound))
			{
				foundSimilarCustomer = true;
			}

			//Re binds data so that it will load.
			this.intelliComboCompany.BeginUpdate();
			// Because the combo shows CompanyName, its Text is a company name, and GetData,
			// IsDataValid and the change handler all read it that way.
			this.intelliComboCompany.DisplayMember = "CompanyName";
			this.intelliComboCompany.ValueMember = "CustomerId";
			// DataSource is set between BeginUpdate and EndUpdate so the list redraws once.
			// DisplayMember and ValueMember must be set before it.
			this.intelliComboCompany.DataSource = intelliList;
			this.intelliComboCompany.EndUpdate();


			//Sets the customer (if found) as the selected item in the list.
			if (foundSimilarCustomer)
			{
				//Find out the index for this company and customer

				for (int i = 1; i < this.intelliComboCompany.Items.Count; i++)
				{
					// The name must match the name of the customer found above, which may differ
					// from m_customer's name by trimming, case or similarity.
					if (((Customer)this.intelliComboCompany.Items[i]).CompanyName == customerFound.CompanyName)
					{
						// Setting SelectedIndex raises SelectedIndexChanged. That handler fills
						// the text boxes and raises CustomerFoundEvent.
						this.intelliComboCompany.SelectedIndex = i;
						// The first listed item with that name wins. If no listed item carries it,
						// for example when the match is customer 1, nothing is selected and
						// neither event is posted.
						break;
					}
				}
			}
			else
			{
				// When no match is found, the fields keep whatever they already hold, and
				// listeners are told through CustomerNotFoundEvent.
				FoundNoCustomer();
			}
		}

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <returns></returns>
		public Customer GetData()
		{
			// If SetData has not been called, there is no customer, and null is returned instead
			// of a new one.
			if (m_customer != null)
			{
				// Every text box is copied back, even while disabled, so in UseExisting the values
				// shown are returned as they are.
				m_customer.FirstName = textBoxFirstName.Text;
				m_customer.LastName = textBoxLastName.Text;
				m_customer.Phone = textBoxPhone.Text;
				m_customer.Fax = textBoxFax.Text;
				m_customer.Email = textBoxEmail.Text;
				m_customer.Address = textBoxAddress.Text;
				m_customer.PostalCode = textBoxPostalCode.Text;
				m_customer.City = textBoxCity.Text;
				// The company name is taken from the combo text, so typed text that matches no
				// list item is saved as is.
				m_customer.CompanyName = intelliComboCompany.Text;

				// The instance itself is returned: either the customer passed to SetData or the
				// stored customer picked in the combo.
				return m_customer;
			}
			return null;

		}
		#endregion

		#region Data Validation

		/// <summary>
		/// Determines whether [is data valid].
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if [is data valid]; otherwise, <c>false</c>.
		/// </returns>
		public bool IsDataValid()
		{
			// valid only collects failures. Every check below still runs, so all invalid fields
			// get their error mark in one pass.
			bool valid = true;

			//Checks for a company name else errors.
			if (intelliComboCompany.Text.Trim().Length < 1)
			{
				// Length is measured after Trim, so a name of only spaces counts as empty.
				errorProvider.SetError(intelliComboCompany, Resources.Strings.TAsyncCustomerInputPleaseEnterACompanyName);
				valid = false;
			}
			else if (intelliComboCompany.Text.Trim().Length > 40)
			{
				// Also measured after Trim: 41 characters fail, 40 pass.
				errorProvider.SetError(intelliComboCompany, Resources.Strings.TAsyncCustomerInputCompanyNameIsToLong);
				valid = false;
			}
			else
			{
				// The duplicate-name check runs only while the combo is enabled, which is the
				// CreateNew mode. In Edit and UseExisting, the customer's own existing name does
				// not count as a duplicate.
				if (intelliComboCompany.Enabled)
				{
					// Walks the list loaded by SetData, so SetData must have run before validation
					// in CreateNew mode.
					foreach (Customer c in m_customers)
					{
						// This comparison is exact and case-sensitive, and it covers all
						// customers, including customer 1.
						if (intelliComboCompany.Text == c.CompanyName)
						{
							// There is no break, so further matches just set false again.
							valid = false;
						}
					}
				}

				// At this point valid reflects only the company checks, because they come first.
				if (valid)
				{
					errorProvider.SetError(intelliComboCompany, "");
				}
				else
				{
					// Inside this else branch only the duplicate loop can set valid to false, so
					// this message always means the name already exists.
					errorProvider.SetError(intelliComboCompany, Resources.Strings.TAsyncCustomerInputCompanyNameAlreadyExist);
				}
			}

			//Checks for a first name else errors.
			if (textBoxFirstName.Text.Trim().Length > 40)
			{
				// Each limit applies to trimmed text: first name, last name and city allow 40
				// characters, street 60, postal code 10, and phone and fax 24.
				errorProvider.SetError(textBoxFirstName, Resources.Strings.TAsyncCustomerInputFirstNameIsToLong);
				valid = false;
			}
			else
			{
				// Clearing on success removes a mark left by an earlier failed call.
				errorProvider.SetError(textBoxFirstName, "");
			}

			//Checks for a last name else errors.
			if (textBoxLastName.Text.Trim().Length > 40)
			{
				errorProvider.SetError(textBoxLastName, Resources.Strings.TAsyncCustomerInputLastNameIsToLong);
				valid = false;
			}
			else
			{
				errorProvider.SetError(textBoxLastName, "");
			}

			//Checks for a street address else errors.
			if (textBoxAddress.Text.Trim().Length > 60)
			{
				// Street is the only field allowed 60 characters.
				errorProvider.SetError(textBoxAddress, Resources.Strings.TAsyncCustomerInputAdressIsToLong);
				valid = false;
			}
			else
			{
				errorProvider.SetError(textBoxAddress, "");
			}

			//Checks for a postal code address else errors.
			if (textBoxPostalCode.Text.Trim().Length > 10)
			{
				// For example, "12345 6789" is exactly 10 characters and passes, while
				// "12345-67890" has 11 and fails.
				errorProvider.SetError(textBoxPostalCode, Resources.Strings.TAsyncCustomerInputPostalCodeIsToLong);
				valid = false;
			}
			else
			{
				errorProvider.SetError(textBoxPostalCode, "");
			}

			//Checks for a city name else errors.
			if (textBoxCity.Text.Trim().Length > 40)
			{
				errorProvider.SetError(textBoxCity, Resources.Strings.TAsyncCustomerInputCityIsToLong);
				valid = false;
			}
			else
			{
				errorProvider.SetError(textBoxCity, "");
			}

			//Checks the email address.
			Regex rx = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.IgnoreCase);
			// IsMatch is not anchored to the whole text, so any text that contains an address-like
			// part passes.
			if (!rx.IsMatch(textBoxEmail.Text))
			{
				// An empty e-mail is allowed and clears any earlier error.
				if (textBoxEmail.Text != null && textBoxEmail.Text.Length != 0)
				{
					errorProvider.SetError(textBoxEmail, Resources.Strings.TAsyncCustomerInputEmailAddressIsNotValid);
					valid = false;
				}
				else
				{
					errorProvider.SetError(textBoxEmail, "");
				}
			}
			else
			{
				errorProvider.SetError(textBoxEmail, "");
			}

			//Checks the Phone number
			if (textBoxPhone.Text.Trim().Length > 24)
			{
				// Only the length is checked, so letters and symbols are accepted as long as there
				// are no more than 24 characters.
				errorProvider.SetError(textBoxPhone, Resources.Strings.TAsyncCustomerInputPhoneNumberIsNotValid);
				valid = false;
			}
			else
			{
				errorProvider.SetError(textBoxPhone, "");
			}

			//Checks the Fax number
			if (textBoxFax.Text.Trim().Length > 24)
			{
				errorProvider.SetError(textBoxFax, Resources.Strings.TAsyncCustomerInputFaxNumberIsNotValid);
				valid = false;
			}
			else
			{
				errorProvider.SetError(textBoxFax, "");
			}

			// Marks already set stay visible until the next call to this method.
			return valid;
		}

		#endregion

		#region UI Handling
		/// <summary>
		/// Uses the existing.
		/// </summary>
		public void UseExisting()
		{
			// Everything is read-only here, including the company. IsDataValid then skips the
			// duplicate-name check.
			textBoxFirstName.Enabled = false;
			textBoxLastName.Enabled = false;
			textBoxPhone.Enabled = false;
			textBoxFax.Enabled = false;
			textBoxEmail.Enabled = false;
			textBoxAddress.Enabled = false;
			textBoxPostalCode.Enabled = false;
			textBoxCity.Enabled = false;
			// The disabled combo also blocks choosing another company, so SelectedIndexChanged
			// cannot reload the fields.
			this.intelliComboCompany.Enabled = false;

			// Clearing first leaves exactly one status line in the box.
			this.richTextBoxInfo.Clear();
			this.richTextBoxInfo.AppendText(Resources.Strings.TAsyncCustomerInputCustomerIsFoundInDatabase + Environment.NewLine);
		}

		/// <summary>
		/// Creates the new.
		/// </summary>
		public void CreateNew()
		{
			textBoxFirstName.Enabled = true;
			textBoxLastName.Enabled = true;
			textBoxPhone.Enabled = true;
			textBoxFax.Enabled = true;
			textBoxEmail.Enabled = true;
			textBoxAddress.Enabled = true;
			textBoxPostalCode.Enabled = true;
			textBoxCity.Enabled = true;
			// Enabling the combo also turns on the duplicate check, so in this mode any name that
			// is already stored fails IsDataValid.
			this.intelliComboCompany.Enabled = true;

			this.richTextBoxInfo.Clear();
			this.richTextBoxInfo.AppendText(Resources.Strings.TAsyncCustomerInputNewCustomerWillBeCreatedInDatabase + Environment.NewLine);
		}

		/// <summary>
		/// Edits this instance.
		/// </summary>
		public void Edit()
		{
			// The detail fields reopen for editing, while the combo is handled separately below.
			textBoxFirstName.Enabled = true;
			textBoxLastName.Enabled = true;
			textBoxPhone.Enabled = true;
			textBoxFax.Enabled = true;
			textBoxEmail.Enabled = true;
			textBoxAddress.Enabled = true;
			textBoxPostalCode.Enabled = true;
			textBoxCity.Enabled = true;
			// The company stays locked while editing, so an existing customer cannot be renamed,
			// and the duplicate check is skipped.
			this.intelliComboCompany.Enabled = false;

			this.richTextBoxInfo.Clear();
			// Same single-line status pattern as the other two modes.
			this.richTextBoxInfo.AppendText(Resources.Strings.TAsyncCustomerInputEditExistingCustomer + Environment.NewLine);
		}
		#endregion

		#region Found Custommer
		/// <summary>
		/// Found the no customer.
		/// </summary>
		private void FoundNoCustomer()
		{
			// Both events pass this control as sender with a new EventArgs.
			try
			{
				// The event is posted to the parent's message queue and runs after the current
				// call returns. Nothing is raised while the control has no parent, and any failure
				// to post is ignored.
				if (this.Parent != null)
					this.Parent.BeginInvoke(this.CustomerNotFoundEvent, new object[] { this, new EventArgs() });
			}
			catch
			{ }
		}

		/// <summary>
		/// Found the customer.
		/// </summary>
		private void FoundCustomer()
		{
			// The fields are loaded from m_customer. Callers must point m_customer at the matched
			// customer before calling this.
			textBoxFirstName.Text = m_customer.FirstName;
			textBoxLastName.Text = m_customer.LastName;
			textBoxPhone.Text = m_customer.Phone;
			textBoxFax.Text = m_customer.Fax;
			textBoxEmail.Text = m_customer.Email;
			textBoxAddress.Text = m_customer.Address;
			textBoxPostalCode.Text = m_customer.PostalCode;
			textBoxCity.Text = m_customer.City;

			// The event is queued after the boxes are filled, so handlers find the loaded values
			// when it runs.
			try
			{
				if (this.Parent != null)
					this.Parent.BeginInvoke(this.CustomerFoundEvent, new object[] { this, new EventArgs() });
			}
			catch
			{ }
		}

		/// <summary>
		/// Clears the information.
		/// </summary>
		private void ClearInformation()
		{
			// Only the text boxes are reset; the combo's text and selection stay as they are.
			textBoxFirstName.Text = "";
			textBoxLastName.Text = "";
			textBoxPhone.Text = "";
			textBoxFax.Text = "";
			textBoxEmail.Text = "";
			textBoxAddress.Text = "";
			textBoxPostalCode.Text = "";
			textBoxCity.Text = "";
		}
		#endregion

		#region FoundSimilarCustomer
		/// <summary>
		/// Founds the similar string.
		/// </summary>
		/// <param name="str1">The STR1.</param>
		/// <param name="str2">The STR2.</param>
		/// <returns></returns>
		private bool FoundSimilarString(string str1, string str2)
		{
			// Names are compared with case and all spaces removed, so "Acme Ltd" and "ACMELTD" end
			// up equal.
			string str11 = str1.ToUpper().Trim();
			// Both strings go through the same steps: uppercase, trim, then remove spaces.
			string str22 = str2.ToUpper().Trim();
			string newString = "";
			for (int i = 0; i < str11.Length; i++)
			{
				// Only the space character is removed here; tabs or other whitespace inside a name
				// remain and are compared.
				if (str11[i] != Convert.ToChar(" "))
					newString = newString + str11[i];
			}
			str11 = newString;

			newString = "";
			for (int i = 0; i < str22.Length; i++)
			{
				if (str22[i] != Convert.ToChar(" "))
					newString = newString + str22[i];
			}
			str22 = newString;
			// Lengths that differ by more than one can never count as similar, which also keeps
			// the index loops below inside the shorter string.
			if (System.Math.Abs(str11.Length - str22.Length) > 1) return false;
			// Equal after normalizing means similar, with no need for the position count.
			if (str11 == str22) return true;
			// k counts the positions where both strings have the same character, up to the length
			// of the shorter one.
			int k = 0;
			// The shorter string drives the loop, so str22[i] never goes past its end.
			if (str11.Length <= str22.Length)
			{
				// Characters are compared by position only, so a letter inserted in the middle
				// shifts everything after it. For example, "AME" against "ACME" gives k = 1 and is
				// not similar.
				for (int i = 0; i < str11.Length; i++)
				{
					if (str11[i] == str22[i]) k++;
				}
				// Similar means at most one position differs. For example, "ACME" against "ACNE"
				// gives k = 3, and 3 > 4 - 2. "ACME" against "ACMES" gives k = 4, so it also
				// passes. An empty string passes against any string of length 0 or 1, because k =
				// 0 > -2.
				if (k > str11.Length - 2) return true; else return false;
			}
			else
			{
				// Mirror of the branch above, with str22 as the shorter string.
				for (int i = 0; i < str22.Length; i++)
				{
					if (str22[i] == str11[i]) k++;
				}
				// Example: "ABCD" against "ABD" gives k = 2 (A and B), and 2 > 3 - 2, so the
				// strings count as similar.
				if (k > str22.Length - 2) return true; else return false;

			}
		}

		/// <summary>
		/// Founds the similar customer.
		/// </summary>
		/// <param name="customerStr">The customer STR.</param>
		/// <param name="customers">The customers.</param>
		/// <param name="customerFound">The customer found.</param>
		/// <returns></returns>
		public bool FoundSimilarCustomer(string customerStr, Customer[] customers, ref Customer customerFound)
		{
			// Go throught all of the customers
			//	- If an exact match then stop returning true
			//	- If no exact match found, then try looser comparisons

			foreach (Customer customer in customers)
			{
				// The passes go from strict to loose: exact, then trimmed, then case-insensitive,
				// then similar. Within a pass, the first customer in array order wins, so a
				// stricter match always beats a looser one that appears earlier in the array.
				if (customerStr == customer.CompanyName)
				{
					customerFound = customer;
					return true;
				}
			}

			// Trim pass: " Acme " matches "Acme".
			foreach (Customer customer in customers)
			{
				if (customerStr.Trim() == customer.CompanyName.Trim())
				{
					customerFound = customer;
					return true;
				}
			}

			// Case pass: "acme" matches "ACME", after both sides are trimmed.
			foreach (Customer customer in customers)
			{
				if (customerStr.Trim().ToUpper() == customer.CompanyName.Trim().ToUpper())
				{
					customerFound = customer;
					return true;
				}
			}

			// Loosest pass, using the position-based rule in FoundSimilarString.
			foreach (Customer customer in customers)
			{
				if (FoundSimilarString(customerStr, customer.CompanyName))
				{
					customerFound = customer;
					return true;
				}
			}

			// On no match, customerFound is left as the caller passed it.
			return false;
		}
		#endregion

		#region IntelliCombo Events
		/// <summary>
		/// Handles the SelectedIndexChanged event of the intelliComboCompany control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void intelliComboCompany_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the blank new customer. Choosing it neither clears nor loads the fields.
			if (intelliComboCompany.SelectedIndex > 0)
			{
				// If the lookup below finds nothing, the fields stay empty.
				ClearInformation();

				// The lookup uses the displayed text and not the selected item, so the
				// strict-to-loose passes decide which customer gets loaded.
				Customer customerFound = m_customer;
				// Searches all of m_customers, including the entries left out of the combo list.
				if (FoundSimilarCustomer(intelliComboCompany.Text, m_customers, ref customerFound))
				{
					// From this point, m_customer is the stored customer, and GetData writes the
					// edits into it instead of into the new instance.
					this.m_customer = customerFound;
					// m_customer is replaced first, because FoundCustomer fills the boxes from it.
					FoundCustomer();

					// Starts at 1, so the passed customer at index 0 is never reselected.
					for (int i = 1; i < this.intelliComboCompany.Items.Count; i++)
					{
						if (((Customer)this.intelliComboCompany.Items[i]).CompanyName == this.m_customer.CompanyName)
						{
							// If this changes the index, the handler runs again. It then finds the
							// same customer and stops, because the index no longer changes.
							this.intelliComboCompany.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}
		#endregion

		#region LanguageChanged
		/// <summary>
		/// Languages the changed.
		/// </summary>
		public void LanguageChanged()
		{
			#region LanguageChanged
			// Replaces the designer's caption texts, such as "Company:", with resource strings.
			// The method is public, so it can run again after construction.
			visualExtender1.GetCaption(intelliComboCompany).Text = Resources.Strings.TAsyncCustomerInputintelliComboCompany;
			visualExtender1.GetCaption(textBoxAddress).Text = Resources.Strings.TAsyncCustomerInputTextBoxAddress;
			visualExtender1.GetCaption(textBoxPostalCode).Text = Resources.Strings.TAsyncCustomerInputTextBoxPostalCode;
			visualExtender1.GetCaption(textBoxCity).Text = Resources.Strings.TAsyncCustomerInputTextBoxCity;
			visualExtender1.GetCaption(textBoxFirstName).Text = Resources.Strings.TAsyncCustomerInputTextBoxFirstName;
			visualExtender1.GetCaption(textBoxLastName).Text = Resources.Strings.TAsyncCustomerInputTextBoxLastName;
			visualExtender1.GetCaption(textBoxPhone).Text = Resources.Strings.TAsyncCustomerInputTextBoxPhone;
			visualExtender1.GetCaption(textBoxFax).Text = Resources.Strings.TAsyncCustomerInputTextBoxFax;
			visualExtender1.GetCaption(textBoxEmail).Text = Resources.Strings.TAsyncCustomerInputTextBoxEmail;
			// The three group panels take their title texts from resources as well.
			visualExtender1.GetTitle(this.panel2).TitleText = Resources.Strings.TAsyncCustomerInputPanel2Title;
			visualExtender1.GetTitle(this.panel1).TitleText = Resources.Strings.TAsyncCustomerInputPanel1Title;
			visualExtender1.GetTitle(this.panelVehicle).TitleText = Resources.Strings.TAsyncCustomerInputPanelVehicleTitle;
			#endregion

		}

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The extender and the error provider were created with components, so they are
			// disposed here too.
			if (disposing && components != null)
			{
				// This also disposes visualExtender1 and errorProvider, which were created with
				// this container.
				components.Dispose();
			}
			// Always runs, whether or not disposing is set.
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background4 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlCustomerInput));
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle30 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background5 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle44 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink10 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle45 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle46 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle47 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle48 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink11 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle49 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle50 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle51 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle52 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink12 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow13 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background6 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panelBottom = new System.Windows.Forms.Panel();
			this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
			this.panelTop = new System.Windows.Forms.Panel();
			this.panelVehicle = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBoxFirstName = new System.Windows.Forms.TextBox();
			this.textBoxLastName = new System.Windows.Forms.TextBox();
			this.textBoxPhone = new System.Windows.Forms.TextBox();
			this.textBoxFax = new System.Windows.Forms.TextBox();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.intelliComboCompany = new CALVENIA.TAsync.IntelliCombo();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.textBoxPostalCode = new System.Windows.Forms.TextBox();
			this.textBoxCity = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.panelVehicle.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// visualExtender1
			// 
			backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
			backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
			backgroundStyle1.ImageStyle = imageStyle1;
			watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle1.WatermarkStyle = watermarkStyle1;
			backgrounds1.Style = backgroundStyle1;
			backgrounds1.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds1;
			captionStyle1.DefaultStyle = captionControlStyle1;
			captionStyle1.DisabledStyle = captionControlStyle2;
			captionStyle1.FocusStyle = captionControlStyle3;
			captionStyle1.HoverStyle = captionControlStyle4;
			captions1.Style = captionStyle1;
			captions1.VisibleCaption = true;
			captions1.VisibleShape = true;
			this.visualExtender1.Captions = captions1;
			this.visualExtender1.HostingForm = this;
			hyperlinks1.Style = hyperlinkStyle1;
			hyperlinks1.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks1;
			requiredSigns1.Style = requiredSignStyle1;
			requiredSigns1.Visible = true;
			this.visualExtender1.RequiredSigns = requiredSigns1;
			shadow1.Visible = true;
			this.visualExtender1.Shadows = shadow1;
			theme1.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
			this.visualExtender1.Theme = theme1;
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle1.TitleColor = System.Drawing.Color.White;
			titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
			titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStrip1.Size = 5;
			titleStyle1.TitleStrip = titleStrip1;
			titles1.Style = titleStyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			// 
			// panelBottom
			// 
			background1.Visible = true;
			this.visualExtender1.SetBackground(this.panelBottom, background1);
			this.panelBottom.Controls.Add(this.richTextBoxInfo);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 367);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Padding = new System.Windows.Forms.Padding(3);
			this.panelBottom.Size = new System.Drawing.Size(620, 64);
			this.visualExtender1.SetStyleSource(this.panelBottom, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			this.panelBottom.TabIndex = 3;
			// 
			// richTextBoxInfo
			// 
			this.richTextBoxInfo.BackColor = System.Drawing.SystemColors.Info;
			this.richTextBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxInfo.Location = new System.Drawing.Point(3, 3);
			this.richTextBoxInfo.Name = "richTextBoxInfo";
			this.richTextBoxInfo.Size = new System.Drawing.Size(614, 58);
			this.visualExtender1.SetStyleSource(this.richTextBoxInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			this.richTextBoxInfo.TabIndex = 0;
			this.richTextBoxInfo.Text = "";
			// 
			// panelTop
			// 
			background2.Visible = true;
			this.visualExtender1.SetBackground(this.panelTop, background2);
			this.panelTop.Controls.Add(this.panelVehicle);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Padding = new System.Windows.Forms.Padding(3);
			this.panelTop.Size = new System.Drawing.Size(620, 368);
			this.visualExtender1.SetStyleSource(this.panelTop, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			this.panelTop.TabIndex = 2;
			// 
			// panelVehicle
			// 
			this.panelVehicle.BackColor = System.Drawing.Color.AliceBlue;
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			background3.Style = backgroundStyle2;
			background3.Visible = true;
			this.visualExtender1.SetBackground(this.panelVehicle, background3);
			this.panelVehicle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			caption1.Description = "";
			captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle2.DefaultStyle = captionControlStyle5;
			captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle2.DisabledStyle = captionControlStyle6;
			captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle2.FocusStyle = captionControlStyle7;
			captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle2.HoverStyle = captionControlStyle8;
			caption1.Style = captionStyle2;
			caption1.Text = "Caption";
			caption1.Underline = false;
			caption1.VisibleCaption = false;
			caption1.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panelVehicle, caption1);
			this.panelVehicle.Controls.Add(this.panel2);
			this.panelVehicle.Controls.Add(this.panel1);
			this.panelVehicle.Dock = System.Windows.Forms.DockStyle.Fill;
			hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink1.Style = hyperlinkStyle2;
			hyperlink1.Visible = false;
			this.visualExtender1.SetHyperlink(this.panelVehicle, hyperlink1);
			this.panelVehicle.Location = new System.Drawing.Point(3, 3);
			this.panelVehicle.Name = "panelVehicle";
			requiredSignStyle2.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign1.Style = requiredSignStyle2;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panelVehicle, requiredSign1);
			shadow2.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.panelVehicle, shadow2);
			this.panelVehicle.Size = new System.Drawing.Size(614, 362);
			this.visualExtender1.SetStyleSource(this.panelVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.panelVehicle.TabIndex = 1;
			title3.Image = ((System.Drawing.Image)(resources.GetObject("title3.Image")));
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle2.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titleStrip2.Size = 4;
			titleStyle2.TitleStrip = titleStrip2;
			title3.Style = titleStyle2;
			title3.SubtitleText = "Subtitle text / description";
			title3.TitleText = "Customer information";
			title3.VisibleTitle = true;
			title3.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panelVehicle, title3);
			// 
			// panel2
			// 
			backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
			backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
			backgroundStyle3.ImageStyle = imageStyle3;
			watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle3.WatermarkStyle = watermarkStyle3;
			background4.Style = backgroundStyle3;
			background4.Visible = true;
			this.visualExtender1.SetBackground(this.panel2, background4);
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			caption2.Description = "";
			captionControlStyle9.BackColor = System.Drawing.Color.FromArgb(165, 198, 253);
			captionControlStyle9.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle9.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle3.DefaultStyle = captionControlStyle9;
			captionControlStyle10.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle10.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle3.DisabledStyle = captionControlStyle10;
			captionControlStyle11.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle11.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle3.FocusStyle = captionControlStyle11;
			captionControlStyle12.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle12.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle3.HoverStyle = captionControlStyle12;
			caption2.Style = captionStyle3;
			caption2.Text = "Caption";
			caption2.Underline = false;
			caption2.VisibleCaption = false;
			caption2.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel2, caption2);
			this.panel2.Controls.Add(this.textBoxFirstName);
			this.panel2.Controls.Add(this.textBoxLastName);
			this.panel2.Controls.Add(this.textBoxPhone);
			this.panel2.Controls.Add(this.textBoxFax);
			this.panel2.Controls.Add(this.textBoxEmail);
			hyperlinkStyle3.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle3.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink2.Style = hyperlinkStyle3;
			hyperlink2.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel2, hyperlink2);
			this.panel2.Location = new System.Drawing.Point(328, 40);
			this.panel2.Name = "panel2";
			requiredSignStyle3.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign2.Style = requiredSignStyle3;
			requiredSign2.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel2, requiredSign2);
			shadow3.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow3.Visible = true;
			this.visualExtender1.SetShadow(this.panel2, shadow3);
			this.panel2.Size = new System.Drawing.Size(272, 296);
			this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.panel2.TabIndex = 15;
			title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
			titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle3.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle3.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle3.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip3.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip3.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titleStrip3.Size = 2;
			titleStyle3.TitleStrip = titleStrip3;
			title1.Style = titleStyle3;
			title1.SubtitleText = "Subtitle text / description";
			title1.TitleText = "Contact";
			title1.VisibleTitle = true;
			title1.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel2, title1);
			// 
			// textBoxFirstName
			// 
			this.textBoxFirstName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption3.Description = "";
			captionControlStyle13.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle4.DefaultStyle = captionControlStyle13;
			captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle4.DisabledStyle = captionControlStyle14;
			captionControlStyle15.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle15.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle4.FocusStyle = captionControlStyle15;
			captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle4.HoverStyle = captionControlStyle16;
			caption3.Style = captionStyle4;
			caption3.Text = "First name:";
			caption3.Underline = false;
			caption3.VisibleCaption = true;
			caption3.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxFirstName, caption3);
			hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink3.Style = hyperlinkStyle4;
			hyperlink3.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxFirstName, hyperlink3);
			this.textBoxFirstName.Location = new System.Drawing.Point(16, 56);
			this.textBoxFirstName.Name = "textBoxFirstName";
			requiredSignStyle4.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign3.Style = requiredSignStyle4;
			requiredSign3.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxFirstName, requiredSign3);
			shadow4.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow4.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxFirstName, shadow4);
			this.textBoxFirstName.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxFirstName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxFirstName.TabIndex = 4;
			// 
			// textBoxLastName
			// 
			this.textBoxLastName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption4.Description = "";
			captionControlStyle17.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle17.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle17.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle17.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle5.DefaultStyle = captionControlStyle17;
			captionControlStyle18.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle18.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle5.DisabledStyle = captionControlStyle18;
			captionControlStyle19.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle19.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle19.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle19.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle5.FocusStyle = captionControlStyle19;
			captionControlStyle20.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle20.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle5.HoverStyle = captionControlStyle20;
			caption4.Style = captionStyle5;
			caption4.Text = "Last name:";
			caption4.Underline = false;
			caption4.VisibleCaption = true;
			caption4.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxLastName, caption4);
			hyperlinkStyle5.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle5.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink4.Style = hyperlinkStyle5;
			hyperlink4.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxLastName, hyperlink4);
			this.textBoxLastName.Location = new System.Drawing.Point(16, 104);
			this.textBoxLastName.Name = "textBoxLastName";
			requiredSignStyle5.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign4.Style = requiredSignStyle5;
			requiredSign4.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxLastName, requiredSign4);
			shadow5.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow5.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxLastName, shadow5);
			this.textBoxLastName.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxLastName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxLastName.TabIndex = 5;
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption5.Description = "";
			captionControlStyle21.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle21.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle21.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle21.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.DefaultStyle = captionControlStyle21;
			captionControlStyle22.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle22.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.DisabledStyle = captionControlStyle22;
			captionControlStyle23.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle23.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle23.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle23.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.FocusStyle = captionControlStyle23;
			captionControlStyle24.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle24.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.HoverStyle = captionControlStyle24;
			caption5.Style = captionStyle6;
			caption5.Text = "Phone number:";
			caption5.Underline = false;
			caption5.VisibleCaption = true;
			caption5.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxPhone, caption5);
			hyperlinkStyle6.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle6.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink5.Style = hyperlinkStyle6;
			hyperlink5.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxPhone, hyperlink5);
			this.textBoxPhone.Location = new System.Drawing.Point(16, 152);
			this.textBoxPhone.Name = "textBoxPhone";
			requiredSignStyle6.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign5.Style = requiredSignStyle6;
			requiredSign5.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxPhone, requiredSign5);
			shadow6.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow6.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxPhone, shadow6);
			this.textBoxPhone.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxPhone, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxPhone.TabIndex = 6;
			// 
			// textBoxFax
			// 
			this.textBoxFax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption6.Description = "";
			captionControlStyle25.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle25.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle25.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle25.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle7.DefaultStyle = captionControlStyle25;
			captionControlStyle26.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle26.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle7.DisabledStyle = captionControlStyle26;
			captionControlStyle27.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle27.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle27.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle27.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle7.FocusStyle = captionControlStyle27;
			captionControlStyle28.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle28.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle7.HoverStyle = captionControlStyle28;
			caption6.Style = captionStyle7;
			caption6.Text = "Fax number:";
			caption6.Underline = false;
			caption6.VisibleCaption = true;
			caption6.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxFax, caption6);
			hyperlinkStyle7.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle7.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink6.Style = hyperlinkStyle7;
			hyperlink6.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxFax, hyperlink6);
			this.textBoxFax.Location = new System.Drawing.Point(16, 200);
			this.textBoxFax.Name = "textBoxFax";
			requiredSignStyle7.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign6.Style = requiredSignStyle7;
			requiredSign6.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxFax, requiredSign6);
			shadow7.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow7.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxFax, shadow7);
			this.textBoxFax.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxFax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxFax.TabIndex = 7;
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption7.Description = "";
			captionControlStyle29.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle29.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle29.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle29.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.DefaultStyle = captionControlStyle29;
			captionControlStyle30.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle30.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.DisabledStyle = captionControlStyle30;
			captionControlStyle31.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle31.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle31.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle31.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.FocusStyle = captionControlStyle31;
			captionControlStyle32.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle32.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.HoverStyle = captionControlStyle32;
			caption7.Style = captionStyle8;
			caption7.Text = "Email address:";
			caption7.Underline = false;
			caption7.VisibleCaption = true;
			caption7.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxEmail, caption7);
			hyperlinkStyle8.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle8.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink7.Style = hyperlinkStyle8;
			hyperlink7.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxEmail, hyperlink7);
			this.textBoxEmail.Location = new System.Drawing.Point(16, 248);
			this.textBoxEmail.Name = "textBoxEmail";
			requiredSignStyle8.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign7.Style = requiredSignStyle8;
			requiredSign7.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxEmail, requiredSign7);
			shadow8.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow8.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxEmail, shadow8);
			this.textBoxEmail.Size = new System.Drawing.Size(240, 20);
			this.visualExtender1.SetStyleSource(this.textBoxEmail, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxEmail.TabIndex = 8;
			// 
			// panel1
			// 
			backgroundStyle4.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
			backgroundStyle4.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle4.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
			backgroundStyle4.ImageStyle = imageStyle4;
			watermarkStyle4.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle4.WatermarkStyle = watermarkStyle4;
			background5.Style = backgroundStyle4;
			background5.Visible = true;
			this.visualExtender1.SetBackground(this.panel1, background5);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			caption8.Description = "";
			captionControlStyle33.ForeColor = System.Drawing.SystemColors.ControlText;
			captionStyle9.DefaultStyle = captionControlStyle33;
			captionStyle9.DisabledStyle = captionControlStyle34;
			captionStyle9.FocusStyle = captionControlStyle35;
			captionStyle9.HoverStyle = captionControlStyle36;
			caption8.Style = captionStyle9;
			caption8.Text = "Caption";
			caption8.Underline = false;
			caption8.VisibleCaption = false;
			caption8.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel1, caption8);
			this.panel1.Controls.Add(this.intelliComboCompany);
			this.panel1.Controls.Add(this.textBoxAddress);
			this.panel1.Controls.Add(this.textBoxPostalCode);
			this.panel1.Controls.Add(this.textBoxCity);
			hyperlink8.Style = hyperlinkStyle9;
			hyperlink8.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel1, hyperlink8);
			this.panel1.Location = new System.Drawing.Point(8, 40);
			this.panel1.Name = "panel1";
			requiredSign8.Style = requiredSignStyle9;
			requiredSign8.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel1, requiredSign8);
			shadow9.Visible = true;
			this.visualExtender1.SetShadow(this.panel1, shadow9);
			this.panel1.Size = new System.Drawing.Size(304, 296);
			this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.panel1.TabIndex = 14;
			title2.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
			titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle4.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle4.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle4.TitleColor = System.Drawing.Color.White;
			titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip4.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip4.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titleStrip4.Size = 2;
			titleStyle4.TitleStrip = titleStrip4;
			title2.Style = titleStyle4;
			title2.SubtitleText = "Subtitle text / description";
			title2.TitleText = "Address";
			title2.VisibleTitle = true;
			title2.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel1, title2);
			// 
			// intelliComboCompany
			// 
			caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption9.Description = "";
			captionControlStyle37.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle37.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle37.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.DefaultStyle = captionControlStyle37;
			captionControlStyle38.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle38.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.DisabledStyle = captionControlStyle38;
			captionControlStyle39.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle39.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle39.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle39.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.FocusStyle = captionControlStyle39;
			captionControlStyle40.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle40.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle40.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.HoverStyle = captionControlStyle40;
			caption9.Style = captionStyle10;
			caption9.Text = "Company:";
			caption9.Underline = false;
			caption9.VisibleCaption = true;
			caption9.VisibleShape = true;
			this.visualExtender1.SetCaption(this.intelliComboCompany, caption9);
			hyperlinkStyle10.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle10.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink9.Style = hyperlinkStyle10;
			hyperlink9.Visible = false;
			this.visualExtender1.SetHyperlink(this.intelliComboCompany, hyperlink9);
			this.intelliComboCompany.IntelliActivated = false;
			this.intelliComboCompany.Location = new System.Drawing.Point(16, 56);
			this.intelliComboCompany.Name = "intelliComboCompany";
			requiredSignStyle10.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			requiredSignStyle10.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.Left;
			requiredSignStyle10.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
			requiredSign9.Style = requiredSignStyle10;
			requiredSign9.Visible = true;
			this.visualExtender1.SetRequiredSign(this.intelliComboCompany, requiredSign9);
			shadow10.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow10.Visible = false;
			this.visualExtender1.SetShadow(this.intelliComboCompany, shadow10);
			this.intelliComboCompany.Size = new System.Drawing.Size(272, 21);
			this.visualExtender1.SetStyleSource(this.intelliComboCompany, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.intelliComboCompany.TabIndex = 4;
			this.intelliComboCompany.SelectedIndexChanged += new System.EventHandler(this.intelliComboCompany_SelectedIndexChanged);
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption10.Description = "";
			captionControlStyle41.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle41.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle41.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle41.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.DefaultStyle = captionControlStyle41;
			captionControlStyle42.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle42.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.DisabledStyle = captionControlStyle42;
			captionControlStyle43.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle43.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle43.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle43.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.FocusStyle = captionControlStyle43;
			captionControlStyle44.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle44.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.HoverStyle = captionControlStyle44;
			caption10.Style = captionStyle11;
			caption10.Text = "Street:";
			caption10.Underline = false;
			caption10.VisibleCaption = true;
			caption10.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxAddress, caption10);
			hyperlinkStyle11.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle11.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink10.Style = hyperlinkStyle11;
			hyperlink10.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxAddress, hyperlink10);
			this.textBoxAddress.Location = new System.Drawing.Point(16, 104);
			this.textBoxAddress.Name = "textBoxAddress";
			requiredSignStyle11.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign10.Style = requiredSignStyle11;
			requiredSign10.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxAddress, requiredSign10);
			shadow11.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow11.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxAddress, shadow11);
			this.textBoxAddress.Size = new System.Drawing.Size(272, 20);
			this.visualExtender1.SetStyleSource(this.textBoxAddress, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxAddress.TabIndex = 1;
			// 
			// textBoxPostalCode
			// 
			this.textBoxPostalCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption11.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption11.Description = "";
			captionControlStyle45.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle45.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle45.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle45.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.DefaultStyle = captionControlStyle45;
			captionControlStyle46.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle46.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.DisabledStyle = captionControlStyle46;
			captionControlStyle47.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle47.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle47.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle47.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.FocusStyle = captionControlStyle47;
			captionControlStyle48.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle48.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.HoverStyle = captionControlStyle48;
			caption11.Style = captionStyle12;
			caption11.Text = "Zip code:";
			caption11.Underline = false;
			caption11.VisibleCaption = true;
			caption11.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxPostalCode, caption11);
			hyperlinkStyle12.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle12.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink11.Style = hyperlinkStyle12;
			hyperlink11.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxPostalCode, hyperlink11);
			this.textBoxPostalCode.Location = new System.Drawing.Point(16, 152);
			this.textBoxPostalCode.Name = "textBoxPostalCode";
			requiredSignStyle12.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign11.Style = requiredSignStyle12;
			requiredSign11.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxPostalCode, requiredSign11);
			shadow12.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow12.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxPostalCode, shadow12);
			this.textBoxPostalCode.Size = new System.Drawing.Size(120, 20);
			this.visualExtender1.SetStyleSource(this.textBoxPostalCode, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxPostalCode.TabIndex = 2;
			// 
			// textBoxCity
			// 
			this.textBoxCity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			caption12.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption12.Description = "";
			captionControlStyle49.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle49.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle49.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle49.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.DefaultStyle = captionControlStyle49;
			captionControlStyle50.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle50.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.DisabledStyle = captionControlStyle50;
			captionControlStyle51.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			captionControlStyle51.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionControlStyle51.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle51.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.FocusStyle = captionControlStyle51;
			captionControlStyle52.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle52.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.HoverStyle = captionControlStyle52;
			caption12.Style = captionStyle13;
			caption12.Text = "City:";
			caption12.Underline = false;
			caption12.VisibleCaption = true;
			caption12.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxCity, caption12);
			hyperlinkStyle13.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle13.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink12.Style = hyperlinkStyle13;
			hyperlink12.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxCity, hyperlink12);
			this.textBoxCity.Location = new System.Drawing.Point(16, 200);
			this.textBoxCity.Name = "textBoxCity";
			requiredSignStyle13.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign12.Style = requiredSignStyle13;
			requiredSign12.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxCity, requiredSign12);
			shadow13.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow13.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxCity, shadow13);
			this.textBoxCity.Size = new System.Drawing.Size(272, 20);
			this.visualExtender1.SetStyleSource(this.textBoxCity, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.textBoxCity.TabIndex = 3;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// UserControlCustomerInput
			// 
			background6.Visible = true;
			this.visualExtender1.SetBackground(this, background6);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelBottom);
			this.Name = "UserControlCustomerInput";
			this.Size = new System.Drawing.Size(620, 431);
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelVehicle.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
