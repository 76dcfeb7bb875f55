/*
 * A search dialog over the Customers table: on load it wraps that table in a DataView, and the
 * grid and the navigator both bind to that one view. Each search rebuilds the view's RowFilter
 * from the text boxes: text columns get a substring LIKE match, integer columns an exact match. OK
 * or a double-click reads the CustomerId of the current row into SelectedId and closes with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase
{
	public partial class FormCustomerSearch : FormBase, CALVENIA.HomeBase.Interfaces.IObserver
	{

		#region Public Properties

		/// <summary>
		/// Taken from _orderSubject at load and not copied, so the view filters that shared data
		/// set's Customers table.
		/// </summary>
		DataSet	_dsCustomers;
		/// <summary>
		/// Bound to both the grid and the navigator; every filter change goes through this view.
		/// </summary>
		DataView _dataView;
		/// <summary>
		/// Stays -1 until OK or a double-click picks a row, so callers should check DialogResult
		/// before using it.
		/// </summary>
		public int SelectedId
		{
			get
			{
				return _selectedId;
			}
		}
		int _selectedId = -1;
		#endregion

		public FormCustomerSearch()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public FormCustomerSearch(Form owner) : this()
		{
			Owner = owner;
		}

		private void FormCustomerSearch_Load(object sender, System.EventArgs e)
		{
			_dsCustomers = _orderSubject.dsOrders;

			// Starts with no filter or sort and shows current rows only, so deleted rows are
			// hidden. It must exist before BuildFilterString runs, because that method reads its
			// columns.
			_dataView = new DataView(_dsCustomers.Tables["Customers"], "", "", DataViewRowState.CurrentRows);
			Clear();
			_dataView.RowFilter = BuildFilterString();
			// Binding both controls to the same source and an empty member gives them one
			// CurrencyManager, whose Position buttonOK_Click and dataGrid1_DoubleClick read.
			dataGrid1.SetDataBinding(_dataView, "");
			dbNavigator1.SetDataBinding(_dataView, "");

			AddCustomDataTableStyle();
		}

		private void AddCustomDataTableStyle()
		{
			// The MappingName must equal the table name or the grid ignores the style. Only the
			// columns added below are shown, so ContactTitle, Region and Country stay out of the
			// grid.
			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = "Customers";     // Set our mapping name as the Customers table.
			ts1.AlternatingBackColor = Color.AliceBlue;
			ts1.GridLineColor = Color.MediumSlateBlue;
			
			// Add a GridColumnStyle and set its MappingName and
			// HeaderText properties.
			DataGridColumnStyle tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "CustomerId";
			// Headers come from Strings once, at load; FormCustomerSearch_LanguageChanged does not
			// refresh them.
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelCustomerID;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "CompanyName";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelCompanyName;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "FirstName";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelFirstName;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "LastName";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelLastName;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "Address";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelAddress;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "PostalCode";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelZIPCode;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "City";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelCity;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "Phone";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelPhone;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "Fax";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelFax;
			ts1.GridColumnStyles.Add(tbCustomerId);
			tbCustomerId = new DataGridTextBoxColumn();
			tbCustomerId.MappingName = "Email";
			tbCustomerId.HeaderText = Strings.Dialog_CustomerSearchLabelEmail;
			ts1.GridColumnStyles.Add(tbCustomerId);
			
			dataGrid1.TableStyles.Add(ts1);
		}

		private void Clear()
		{
			_txtCustomerId.Text = string.Empty;
			_txtCompanyName.Text = string.Empty;
			_txtFirstName.Text = string.Empty;
			_txtLastName.Text = string.Empty;
			_txtContactTitle.Text = string.Empty;
			_txtAddress.Text = string.Empty;
			_txtCity.Text = string.Empty;
			_txtRegion.Text = string.Empty;
			_txtPostalCode.Text = string.Empty;
			_txtCountry.Text = string.Empty;
			_txtPhone.Text = string.Empty;
			_txtFax.Text = string.Empty;
			_txtEmail.Text = string.Empty;
		}

		/// <summary>
		/// Makes user text literal inside a LIKE pattern: "*", "%", "[" and "]" are wrapped in
		/// brackets and a single quote is doubled, so "O'Brien*" becomes "O''Brien[*]".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach(char ch in value)
			{
				if(ch == '*' || ch == '%' || ch == '[' || ch == ']')
					sb.Append('[').Append(ch).Append(']');
				else if(ch == '\'')
					sb.Append("''");
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Appends one condition for a text box, joined by " AND " when a condition is already
		/// there. An empty box adds nothing. For an Int32 column, text that int.Parse rejects is
		/// skipped instead of raising an error.
		/// </summary>
		private string AddFilterRow(string filterstring, DataColumn column, object obj)
		{
			string Value = string.Empty;
			bool valid = true;
			if(obj is TextBox)
			{
				Value = ((TextBox)obj).Text;
			}
			string cType = column.DataType.ToString();
			if(cType == "System.Int32")
			{
				try
				{
					int.Parse(Value);
				}
				catch
				{
					valid = false;
				}
			}
			
			if((Value != null) && (Value.Length > 0) && valid)
			{
				if( filterstring != string.Empty )  filterstring += " AND ";
				switch(column.DataType.ToString())
				{
					case "System.Int32":
						// The number goes in quotes, as in CustomerId = '42'; the DataView
						// converts it to the column type.
						filterstring += " " + column.ColumnName + " = '" + Value + "'";
						break;
					case "System.String":
						// Wrapped in "*" on both sides, so "Ber" in the City box matches any city
						// containing "Ber".
						filterstring += " " + column.ColumnName + " LIKE '*" + EscapeLikeValue(Value) + "*'";
						break;
				}
			}
			return filterstring;
		}

		private string BuildFilterString()
		{
			string Filterstring = "";
			try
			{
				// Every filter starts by excluding the customer with id 1, even when all boxes are
				// empty.
				Filterstring = "CustomerId <> '1' ";
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["Address"], _txtAddress);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["City"], _txtCity);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["CompanyName"], _txtCompanyName);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["ContactTitle"], _txtContactTitle);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["Country"], _txtCountry);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["CustomerId"], _txtCustomerId);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["Email"], _txtEmail);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["Fax"], _txtFax);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["FirstName"], _txtFirstName);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["LastName"], _txtLastName);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["Phone"], _txtPhone);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["PostalCode"], _txtPostalCode);
				Filterstring = AddFilterRow(Filterstring, _dataView.Table.Columns["Region"], _txtRegion);
			}
			catch
			{}
			return Filterstring;
		}
	
		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			Clear();
			// Refiltering right after Clear leaves only the fixed id 1 exclusion, so the grid
			// shows every other customer again.
			_dataView.RowFilter = BuildFilterString();		
		}

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			_dataView.RowFilter = BuildFilterString();
		}

		/// <summary>
		/// Marks the box with an error icon when its text is not an integer, and clears the icon
		/// when it is. It never sets e.Cancel, so focus can still leave the box.
		/// </summary>
		private void _txtCustomerId_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox box = sender as TextBox;
			try
			{
				if(box.Text != null)
				{
					if(box.Text.Length > 0)
					{
						int ID = Int32.Parse(box.Text);
						errorProvider1.SetError(box, "");
					}
				}
			}
			catch
			{
				errorProvider1.SetError(box, "Not an integer value.");
			}
		
		}

		/// <summary>
		/// Runs before the focused control handles the key, so pressing Return anywhere on the form
		/// refilters. The base result is returned so the key is still processed normally.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if((keyData & Keys.Return) == Keys.Return)
			{
				_dataView.RowFilter = BuildFilterString();
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Wired to the KeyDown of every search text box, not only the customer id box.
		/// </summary>
		private void _txtCustomerId_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if((e.KeyCode & Keys.Return) == Keys.Return)
			{
				_dataView.RowFilter = BuildFilterString();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Position is -1 when the filtered view has no rows; the dialog then stays open with
			// SelectedId unchanged.
			if(this.BindingContext[_dataView].Position == -1)
				return;
			DataRowView row = _dataView[this.BindingContext[_dataView].Position];
			_selectedId = Convert.ToInt32(row["CustomerId"]);
			// Setting DialogResult on a form shown with ShowDialog closes it.
			DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void dataGrid1_DoubleClick(object sender, System.EventArgs e)
		{
			// Same selection path as buttonOK_Click, so a double-click on the grid confirms the
			// current row.
			if(this.BindingContext[_dataView].Position != -1)
			{
				DataRowView row = _dataView[this.BindingContext[_dataView].Position];
				_selectedId = Convert.ToInt32(row["CustomerId"]);
				DialogResult = DialogResult.OK;
			}
		}


		#region Language Implementation

		/// <summary>
		/// Replaces the window text, title, field captions and button texts with the current
		/// Strings values.
		/// </summary>
		private void FormCustomerSearch_LanguageChanged(object sender, System.EventArgs e)
		{
			this.Text = Strings.Dialog_CustomerSearch;
			visualExtender1.GetTitle(this).TitleText = Strings.Dialog_CustomerSearchTitle;
			visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_CustomerSearchSubTitle;
			
			//Labels
			visualExtender1.GetCaption(this._txtCustomerId).Text = Strings.Dialog_CustomerSearchLabelCustomerID;//Customer ID
			visualExtender1.GetCaption(this._txtCompanyName).Text = Strings.Dialog_CustomerSearchLabelCompanyName;
			visualExtender1.GetCaption(this._txtFirstName).Text = Strings.Dialog_CustomerSearchLabelFirstName;
			visualExtender1.GetCaption(this._txtLastName).Text = Strings.Dialog_CustomerSearchLabelLastName;
			visualExtender1.GetCaption(this._txtAddress).Text = Strings.Dialog_CustomerSearchLabelAddress;
			visualExtender1.GetCaption(this._txtEmail).Text = Strings.Dialog_CustomerSearchLabelEmail;
			visualExtender1.GetCaption(this._txtCity).Text = Strings.Dialog_CustomerSearchLabelCity;
			visualExtender1.GetCaption(this._txtPostalCode).Text = Strings.Dialog_CustomerSearchLabelZIPCode;
			visualExtender1.GetCaption(this._txtPhone).Text = Strings.Dialog_CustomerSearchLabelPhone;
			visualExtender1.GetCaption(this._txtFax).Text = Strings.Dialog_CustomerSearchLabelFax;

			//Buttons
			this.buttonSearch.Text = Strings.Dialog_CustomerSearchButtonSearch;
			this.buttonClear.Text = Strings.Dialog_CustomerSearchButtonClear;
			this.buttonOK.Text = Strings.Dialog_CustomerSearchButtonOK;
			this.buttonCancel.Text = Strings.Dialog_CustomerSearchButtonCancel;
		}

		#endregion

	}
}
