/*
 * A WinForms user control for confirming, picking or entering one vehicle's VIN, type,
 * manufacturer, model, model year, steering side and mileage. SetData must run first: it loads
 * manufacturers, stored vehicles and models from the IDataLayer, binds the combos and matches the
 * given VIN against the stored vehicles, with tiers running from exact to fuzzy. When nothing
 * matches, it posts VehicleNotFoundEvent. UseExisting, CreateNew and Edit only switch which fields
 * are editable. IsDataValid checks the fields and copies them into m_vehicle and m_milage, which
 * GetData hands back. The selection handlers on the VIN and manufacturer combos share m_vehicle,
 * m_models and m_manfacturers with SetData, and reload or refill fields as the user picks entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using System.Resources;
using System.Globalization;

namespace CALVENIA.TAsync
{
	public class UserControlVehicleInput : System.Windows.Forms.UserControl
	{
    public delegate void VehicleFoundHandler(object sender, EventArgs e);
    /// <summary>
    /// Posted by FoundVehicle through the parent's BeginInvoke after a VIN picked from the list
    /// matched a stored vehicle.
    /// </summary>
    public event VehicleFoundHandler VehicleFoundEvent;
    public delegate void VehicleNotFoundHandler(object sender, EventArgs e);
    /// <summary>
    /// Posted by FoundNoVehicle when SetData finds no stored vehicle whose VIN resembles the one
    /// passed in.
    /// </summary>
    public event VehicleNotFoundHandler VehicleNotFoundEvent;

    #region Private members
    /// <summary>
    /// Supplies the vehicle type combo's items. Dispose unbinds that combo before disposing this
    /// list.
    /// </summary>
    private VehicleTypeList _vehicleTypeList = new VehicleTypeList();
		private System.Windows.Forms.Panel panelTop;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.Panel panelVehicle;
		private System.Windows.Forms.TextBox textBoxModelYear;
    private System.Windows.Forms.GroupBox groupBoxSteering;
    private System.Windows.Forms.RadioButton radioButtonRight;
		private System.Windows.Forms.RadioButton radioButtonLeft;
		private System.Windows.Forms.ComboBox comboBoxVehicleType;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
    private System.Windows.Forms.Panel panelBottom;
 
    private IntelliCombo intelliComboManufacturer;
    private IntelliCombo intelliComboModel;
    private System.Windows.Forms.TextBox textBoxVehicleMilage;
    private IntelliCombo intelliComboRegNumber;
    private System.Windows.Forms.RichTextBox richTextBoxInfo;
    /// <summary>
    /// Holds one message per field for IsDataValid. Setting an empty message removes the icon, so
    /// each check that passes clears its earlier error.
    /// </summary>
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.ComponentModel.IContainer components;

    #endregion

    #region Model
    /// <summary>
    /// The vehicle being shown and edited. SetData or the VIN handler replaces it with a matched
    /// stored vehicle, and IsDataValid writes the accepted field values into it.
    /// </summary>
    private CALVENIA.HomeBase.cs.Vehicle			m_vehicle;
		/// <summary>
		/// Every manufacturer from the data layer. These fields start as null, so SetData must run
		/// before any member that loops over them.
		/// </summary>
		private CALVENIA.HomeBase.cs.Manufacturer[]	m_manfacturers;
		/// <summary>
		/// Models of the manufacturer matched last. Each match of a stored manufacturer name
		/// replaces this array.
		/// </summary>
		private CALVENIA.HomeBase.cs.Model[]			m_models;
		/// <summary>
		/// All stored vehicles, including the one with id 1 that the VIN list leaves out.
		/// FoundSimilarVehicle and the duplicate VIN check both search this full array.
		/// </summary>
		private CALVENIA.HomeBase.cs.Vehicle[]			m_vehicles;
    private IDataLayer              m_iDatalayer;
    private int m_milage;
    #endregion

    public UserControlVehicleInput()
		{
      InitializeComponent();
      LanguageChanged();
		}
   
    /// <summary>
    /// Loads the lookup lists, fills the combos and tries to match the given vehicle against the
    /// stored ones. m_manfacturers must be non-empty, because entry 0 is used for the initial model
    /// list. Calls FoundNoVehicle when nothing similar is found.
    /// </summary>
    public void SetData(CALVENIA.HomeBase.cs.Vehicle vehicle, int milage, IDataLayer iDatalayer)
    {
      // Becomes the VIN list's data source: the passed vehicle first, then each stored vehicle
      // except id 1.
      ArrayList vehicles = new ArrayList();
      ArrayList manufacturers = new ArrayList();

      m_vehicle = vehicle;

      m_vehicle.ModelYear = vehicle.ModelYear;
      
      // The vehicle passed in always occupies index 0 of the VIN list. The search below starts at
      // 1, and the selection handler ignores index 0.
      vehicles.Add(m_vehicle);
      // Index 0 of the manufacturer list is the vehicle's own manufacturer text. The selection
      // loop below starts at 1 to skip it.
      manufacturers.Add(m_vehicle.Manufacturer);
      
      m_iDatalayer = iDatalayer;
      // Three lookups run one after another. Until a similar manufacturer is found below, m_models
      // holds the models of the first manufacturer in the array.
      m_manfacturers = m_iDatalayer.Manufacturers.GetAll();
      m_vehicles = m_iDatalayer.Vehicles.GetAll();
      m_models = m_iDatalayer.Models.FindByManufacturer(m_manfacturers[0].ManufacturerId);

      comboBoxVehicleType.DisplayMember = "Name";
      comboBoxVehicleType.ValueMember = "Id";
      // DataSource is assigned before SelectedValue, so the value can be looked up among the bound
      // type items. VehicleType is converted to int to compare with their Id values.
      comboBoxVehicleType.DataSource = _vehicleTypeList.VehicleTypesArray;
      comboBoxVehicleType.SelectedValue = Convert.ToInt32(m_vehicle.VehicleType);


      bool foundSimilarVeh = false;

      // Filter out the "Unknown" vehicle
      // VehicleId = Vehicle.UNKNOWN = 1
      foreach (CALVENIA.HomeBase.cs.Vehicle veh in m_vehicles) 
        if (veh.VehicleId != 1)
          vehicles.Add(veh);

      // foundVeh must be assigned before it is passed by ref. If no match is found it still holds
      // the passed vehicle.
      CALVENIA.HomeBase.cs.Vehicle foundVeh = m_vehicle;
      // This runs before the VIN list is bound, so m_vehicle already refers to the matched stored
      // vehicle when the list is searched for its number.
      if(this.FoundSimilarVehicle(m_vehicle.RegNumber,m_vehicles, ref foundVeh))
      {
        foundSimilarVeh = true;
        m_vehicle = foundVeh;
      }
      // BeginUpdate and EndUpdate hold back redrawing while the list is bound. If binding selects
      // the first item, the VIN handler sees index 0 and does nothing.
      intelliComboRegNumber.BeginUpdate();
      intelliComboRegNumber.DisplayMember = "RegNumber";
      intelliComboRegNumber.ValueMember = "VehicleId";
      intelliComboRegNumber.DataSource = vehicles;
      intelliComboRegNumber.EndUpdate();
      if(foundSimilarVeh)
      {
        // Setting SelectedIndex fires the VIN handler. It clears the form and refills it through
        // FoundVehicle, and it may post VehicleFoundEvent. The manufacturer and model bindings
        // below then replace what it put into those combos.
        for(int i=1;i<intelliComboRegNumber.Items.Count;i++)
        {
          if(((CALVENIA.HomeBase.cs.Vehicle)(intelliComboRegNumber.Items[i])).RegNumber == m_vehicle.RegNumber)
          {
            intelliComboRegNumber.SelectedIndex = i;
            break;
          }
        }
      }




      int selectedIndex = -1; // Initialize
      // Only the first similar manufacturer sets selectedIndex and reloads the model list. Later
      // entries are still added to the list.
      foreach (Manufacturer man in m_manfacturers) 
      {
        // Every stored manufacturer is added after the string at index 0, so the list mixes one
        // string with Manufacturer objects.
        manufacturers.Add(man);
        if (selectedIndex == -1)
          if (FoundSimilarString(man.ManufacturesName, m_vehicle.Manufacturer)) 
          {
            selectedIndex = man.ManufacturerId;
            intelliComboManufacturer.Text = man.ManufacturesName;
            // Loading here replaces the models of the first manufacturer with those of the matched
            // one before the model combo is bound below.
            m_models = m_iDatalayer.Models.FindByManufacturer(man.ManufacturerId);
            intelliComboModel.BeginUpdate();
            intelliComboModel.DisplayMember = "ModelsName";
            intelliComboModel.ValueMember = "ModelsId";
            intelliComboModel.DataSource = m_models;
            intelliComboModel.SelectedValue = -1;
            intelliComboModel.EndUpdate();
          }
      }

      intelliComboManufacturer.BeginUpdate();
      intelliComboManufacturer.DisplayMember = "ManufacturerName";
      intelliComboManufacturer.ValueMember = "ManufacturerId";
      intelliComboManufacturer.DataSource = manufacturers;
      intelliComboManufacturer.EndUpdate();

      // Binds whichever model array is current: the one for the first manufacturer, or the one for
      // the first similar manufacturer. Setting SelectedValue to -1 clears the model choice.
      intelliComboModel.BeginUpdate();
      intelliComboModel.DisplayMember = "ModelsName";
      intelliComboModel.ValueMember = "ModelsId";
      intelliComboModel.DataSource = m_models;
      intelliComboModel.SelectedValue = -1;
      intelliComboModel.EndUpdate();

      // selectedIndex holds a ManufacturerId, not a list position. It is only tested against -1
      // here.
      if (selectedIndex == -1)
        intelliComboManufacturer.SelectedIndex = 0;
      else
      {
        // There is no break, so if several entries are similar to the vehicle's manufacturer, the
        // last one stays selected.
        for (int i = 1; i < intelliComboManufacturer.Items.Count; ++i) 
        {
          if (this.FoundSimilarString(intelliComboManufacturer.Items[i].ToString(), m_vehicle.Manufacturer)) 
          {
            // Each change of selection fires intelliComboManufacturer_SelectedIndexChanged. That
            // handler reloads m_models only when the item's text equals a stored name, ignoring
            // case.
            intelliComboManufacturer.SelectedIndex = i;
          }
        }
      }
      // Exactly one radio button is checked, so IsDataValid can read the steering side from
      // radioButtonRight alone.
      if (m_vehicle.RightHandDrive)
        radioButtonRight.Checked = true;
      else
        radioButtonLeft.Checked = true;
      
      // This runs after every combo is bound, so FoundNoVehicle can select manufacturer and model
      // entries before it posts VehicleNotFoundEvent.
      if (!foundSimilarVeh)
        this.FoundNoVehicle();

      // The mileage is stored only after matching. GetData returns it until a valid IsDataValid
      // call replaces it.
      m_milage = milage;

      // A year of 1901 marks "no model year". IsDataValid stores 1 Jan 1901 when the year box is
      // left empty.
      if (m_vehicle.ModelYear.Year != 1901)
        textBoxModelYear.Text = m_vehicle.ModelYear.Year.ToString();

      textBoxVehicleMilage.Text = Convert.ToString(milage);          
    }
    /// <summary>
    /// Returns the vehicle and mileage as last committed by a successful IsDataValid, or as set by
    /// SetData.
    /// </summary>
    public CALVENIA.HomeBase.cs.Vehicle GetData(ref int milage)
    {
      // The out value comes from the ref parameter. The returned vehicle is the current m_vehicle,
      // which may be a stored vehicle chosen by matching.
      milage = m_milage;
      return m_vehicle;
    }
    /// <summary>
    /// Sets or clears an error icon per field and writes the fields into m_vehicle and m_milage
    /// only when all checks pass. On failure the model is left unchanged.
    /// </summary>
    public bool IsDataValid()
    {
      bool bValid = true;

      // Pads the error icon two pixels away from the year and mileage boxes.
      errorProvider1.SetIconPadding(textBoxModelYear, 2);
      errorProvider1.SetIconPadding(textBoxVehicleMilage, 2);


      // A VIN made of spaces only is treated as empty once trimmed.
      if (intelliComboRegNumber.Text.Trim() == null || intelliComboRegNumber.Text.Trim().Length == 0)
      {
        errorProvider1.SetError(intelliComboRegNumber, Resources.Strings.TAsyncVehicleInputPleaseEnterAVIN);
        bValid = false;
      }
      else
      {
        // A duplicate VIN is only an error while the VIN box is enabled, as in CreateNew. In
        // UseExisting and Edit the box is disabled, so a VIN matching a stored vehicle is
        // accepted.
        if (intelliComboRegNumber.Enabled)
        {
          // The test uses exact text equality, so "ab123" typed against a stored "AB123" is not
          // flagged, although FoundSimilarVehicle would treat them as the same.
          foreach (CALVENIA.HomeBase.cs.Vehicle veh in m_vehicles)
          {
            if (intelliComboRegNumber.Text == veh.RegNumber)
            {
              errorProvider1.SetError(intelliComboRegNumber,Resources.Strings.TAsyncVehicleInputVINAlreadyExist);
              bValid = false;
            }
          }
        }

      }

      if (textBoxModelYear.Text.Trim() != null && textBoxModelYear.Text.Trim().Length != 0)
      {
        try
        {
          string format = "yyyy";
          // The invariant culture keeps the "yyyy" parse independent of the user's regional
          // settings.
          DateTimeFormatInfo dtInf = new CultureInfo("", false).DateTimeFormat;
          // Text that is not a year, such as "abcd", makes ParseExact throw, and the catch reports
          // it. "1899" parses but fails the bound below. "1901" passes, yet it equals the no-year
          // marker, so SetData will later show an empty year for it.
          DateTime temp = DateTime.ParseExact(this.textBoxModelYear.Text.Trim(), format, dtInf);
          // A parse of "yyyy" alone always yields month 1 and day 1, so only the year bound
          // decides this test.
          if (temp.Year >= 1901 && temp.Month >= 1 && temp.Day >= 1)
          {
            errorProvider1.SetError(textBoxModelYear, "");
          }
          else
          {
            errorProvider1.SetError(textBoxModelYear, Resources.Strings.TAsyncVehicleInputPleaseEnterAValidYear);
            bValid = false;            
          }
        }
        catch
        {
          errorProvider1.SetError(textBoxModelYear, Resources.Strings.TAsyncVehicleInputPleaseEnterAValidYear);
          bValid = false;
        }
      }
      else
      {
        errorProvider1.SetError(textBoxModelYear, "");
      }

      // Milage
      textBoxVehicleMilage.Text = textBoxVehicleMilage.Text.Trim();
      // The box text was trimmed in place just above. A box left empty is accepted, and no error
      // is set or cleared for it.
      if (textBoxVehicleMilage.Text != null && textBoxVehicleMilage.Text.Length != 0)
      {
        try
        {
          // Convert.ToInt32 throws on text that is not a number and on values outside Int32, such
          // as 3000000000; both go to the catch. A negative value such as "-5" passes.
          int milage = Convert.ToInt32(this.textBoxVehicleMilage.Text);
          errorProvider1.SetError(textBoxVehicleMilage, "");
        }
        catch
        {
          errorProvider1.SetError(textBoxVehicleMilage, Resources.Strings.TAsyncVehicleInputNotAValidNumber);
          bValid = false;
        }
      }

      if (bValid) 
      {
        // Register data in Model
        m_vehicle.RegNumber = intelliComboRegNumber.Text;
        // The combo text is stored as it stands, so a manufacturer or model typed in and absent
        // from the lists is saved unchanged.
        m_vehicle.Manufacturer = intelliComboManufacturer.Text;
        m_vehicle.Model = intelliComboModel.Text;
        if (radioButtonRight.Checked)
          m_vehicle.RightHandDrive = true;
        else
          m_vehicle.RightHandDrive = false;

        DateTime dtTemp = new DateTime(1901,1,1);
        if (textBoxModelYear.Text.Trim() != null && textBoxModelYear.Text.Trim().Length != 0)
        {
          string format = "yyyy";
          DateTimeFormatInfo dtInf = new CultureInfo("", false).DateTimeFormat;
          // Parsing cannot fail here, because the same trimmed text already parsed during
          // validation above.
          dtTemp = DateTime.ParseExact(this.textBoxModelYear.Text.Trim(), format, dtInf);
        }
        
        m_vehicle.ModelYear = dtTemp;
        // When no type is selected, SelectedValue is null and Convert.ToInt32 returns 0.
        m_vehicle.VehicleType = Convert.ToInt32(comboBoxVehicleType.SelectedValue);

        // An empty mileage box passes validation and keeps the previous m_milage.
        if (this.textBoxVehicleMilage.Text.Trim().Length != 0)
          m_milage = Convert.ToInt32(this.textBoxVehicleMilage.Text.Trim());
      }

      return bValid;
    }

    /// <summary>
    /// Treats two strings as the same value typed slightly differently. Case and every space are
    /// ignored, the lengths may differ by at most one, and at most one position may differ. For
    /// example, "ab 123" and "AB124" become "AB123" and "AB124": 4 of 5 positions match, 4 &gt; 3,
    /// so the result is true.
    /// </summary>
    private bool FoundSimilarString(string str1, string str2)
    {
      // ToUpper follows the current culture. Trim removes whitespace at both ends, and the loops
      // below remove only inner ' ' characters, so an inner tab stays. A null argument throws
      // here.
      str1 = str1.ToUpper().Trim();
      str2 = str2.ToUpper().Trim();

      string tempString = "";
      for (int i=0;i<str1.Length;i++)
      {
        if(str1[i]!=Convert.ToChar(" "))
          tempString += str1[i].ToString(); 
      }
      str1 = tempString;
      tempString = "";

      for (int i=0;i<str2.Length;i++)
      {
        if(str2[i]!=Convert.ToChar(" "))
          tempString += str2[i].ToString(); 
      }
      str2 = tempString;

      // Different lengths are compared position by position from the start, so one inserted
      // character early in the string shifts everything after it. "XABC" and "ABC" fail this way.
      if (System.Math.Abs(str1.Length - str2.Length) > 1) 
        return false;
      // Strings equal after normalising return true at once. The counting below handles equal
      // lengths with one different character and lengths that differ by one.
      if (str1 == str2) 
        return true;

      // Matches are counted only up to the shorter length. For example, "ABC" and "ABCD" give 3
      // matches, and 3 > 1 returns true. "AB12" and "XY12" give 2 matches, 2 is not > 2, so the
      // result is false.
      int matches = 0;
      if (str1.Length <= str2.Length) 
      {
        for (int i = 0; i < str1.Length; i++)
          if (str1[i] == str2[i])
            matches += 1;
        // The threshold is the shorter length minus 2, so a shorter string of 0 or 1 characters
        // always counts as similar once the length test has passed.
        if (matches > str1.Length - 2)
          return true;
      } 
      else 
      {
        // This branch mirrors the one above, with str2 as the shorter string.
        for (int i = 0; i < str2.Length; i++)
          if (str2[i] == str1[i])
            matches += 1;
        if (matches > str2.Length - 2)
          return true;
      }
      return false;
    }
    // Try to find the vehicle matching the one defined in the first parameter
    // in the vehicle array given as the two parameter
    // If found the found vehicle will be put into the refference third parameter
    private bool FoundSimilarVehicle(string vehicleStr, CALVENIA.HomeBase.cs.Vehicle[] vehicles, ref CALVENIA.HomeBase.cs.Vehicle vehicleFound)
    {
      // This is the exact match
      foreach (Vehicle vehicle in vehicles)
      {
        // The passes run from strict to loose. Inside the first pass that succeeds, the vehicle
        // earliest in the array wins. From the second pass on, Trim is called on each RegNumber,
        // so those values must not be null.
        if (vehicleStr == vehicle.RegNumber)
        {
          vehicleFound = vehicle;
          return true;
        }
      }
      // Try to see if a trim will be sufficient
      foreach (Vehicle vehicle in vehicles)
      {
        if (vehicleStr.Trim() == vehicle.RegNumber.Trim())
        {
          vehicleFound = vehicle;
          return true;
        }
      }
      // Try without considering upper and lower case
      foreach (Vehicle vehicle in vehicles)
      {
        if (vehicleStr.Trim().ToUpper() == vehicle.RegNumber.Trim().ToUpper())
        {
          vehicleFound = vehicle;
          return true;
        }
      }            
      // This fuzzy pass also ignores inner spaces and accepts one differing character.
      foreach (Vehicle vehicle in vehicles)
      {
        // Unlike the earlier passes, this one can match a different vehicle whose VIN differs by
        // one character, such as "AB123" against a stored "AB124".
        if (this.FoundSimilarString(vehicleStr,vehicle.RegNumber))
        {
          vehicleFound = vehicle;
          return true; 
        }
      }

      return false;
    }

    // Properties of Controls
    public void UseExisting()
    {
      // Every field except the mileage box is locked. The mileage box is left enabled in all three
      // modes.
      intelliComboRegNumber.Enabled = false;
      textBoxModelYear.Enabled = false;
      comboBoxVehicleType.Enabled = false;
      intelliComboManufacturer.Enabled = false;
      intelliComboModel.Enabled = false;
      radioButtonLeft.Enabled = false;
      radioButtonRight.Enabled = false;
      // Info
      this.richTextBoxInfo.Clear();
      // The info box is cleared first, so it shows only the message of the current mode.
      richTextBoxInfo.AppendText(Resources.Strings.TAsyncVehicleInputVehicleIsFoundInDatabase + Environment.NewLine);
    }
    public void CreateNew()
    {
      // Enabling the VIN box turns on the duplicate check in IsDataValid, so a VIN that is already
      // stored fails validation in this mode.
      intelliComboRegNumber.Enabled = true;
      textBoxModelYear.Enabled = true;
      comboBoxVehicleType.Enabled = true;
      intelliComboManufacturer.Enabled = true;
      intelliComboModel.Enabled = true;
      radioButtonLeft.Enabled = true;
      radioButtonRight.Enabled = true;
      // Info
      this.richTextBoxInfo.Clear();
      richTextBoxInfo.AppendText(Resources.Strings.TAsyncVehicleInputNewVehicleWillBeCreatedInDatabase + Environment.NewLine);
    }
    /// <summary>
    /// Everything except the VIN may be changed. Keeping the VIN disabled also skips the duplicate
    /// check in IsDataValid.
    /// </summary>
    public void Edit()
    {
      intelliComboRegNumber.Enabled = false;
      textBoxModelYear.Enabled = true;
      comboBoxVehicleType.Enabled = true;
      intelliComboManufacturer.Enabled = true;
      intelliComboModel.Enabled = true;
      radioButtonLeft.Enabled = true;
      radioButtonRight.Enabled = true;
      // Info
      this.richTextBoxInfo.Clear();
      richTextBoxInfo.AppendText(Resources.Strings.TAsyncVehicleInputEditExistingVehicle + Environment.NewLine);
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose (bool disposing)
    {
      if (disposing) 
      {        

        // The combos are unbound before the type list is disposed so that they no longer refer to
        // its items.
        comboBoxVehicleType.DataSource = null;

        // The model and manufacturer combos are unbound from the arrays loaded by SetData.
        intelliComboModel.DataSource = null;
        intelliComboManufacturer.DataSource = null;

        intelliComboModel.DataSource = null;
        intelliComboModel.DataSource = null;
        _vehicleTypeList.Dispose();

        if (components != null) 
        {
          // components owns visualExtender1 and errorProvider1, because both were created with
          // this container.
          components.Dispose();
        }
      }
      base.Dispose (disposing);
    }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      PureComponents.EntrySet.Extenders.VisualExtender.Background background39 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
      PureComponents.EntrySet.Extenders.VisualExtender.Background background40 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
      PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption15 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle57 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle58 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle59 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle60 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink17 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign17 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow17 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALVENIA.TAsync.UserControlVehicleInput));
      PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption16 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle61 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle62 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle63 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle64 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink18 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign18 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow18 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption17 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle65 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle66 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle67 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle68 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink19 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign19 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow19 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption18 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle69 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle70 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle71 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle72 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink20 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign20 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow20 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption19 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle73 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle74 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle75 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle76 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink21 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign21 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow21 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption20 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle77 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle78 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle79 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle80 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink22 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign22 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow22 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption21 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle81 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle82 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle83 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle84 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink23 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign23 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow23 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Caption caption22 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle85 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle86 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle87 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle88 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink24 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign24 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow24 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds7 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
      PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Captions captions7 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle89 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle90 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle91 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle92 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
      PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
      PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow25 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
      PureComponents.EntrySet.Extenders.VisualExtender.Theme theme7 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
      PureComponents.EntrySet.Extenders.VisualExtender.Titles titles3 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
      PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
      PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
      PureComponents.EntrySet.Extenders.VisualExtender.Background background41 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
      PureComponents.EntrySet.Extenders.VisualExtender.Background background42 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
      this.panelTop = new System.Windows.Forms.Panel();
      this.panelVehicle = new System.Windows.Forms.Panel();
      this.intelliComboRegNumber = new CALVENIA.TAsync.IntelliCombo();
      this.textBoxVehicleMilage = new System.Windows.Forms.TextBox();
      this.intelliComboModel = new CALVENIA.TAsync.IntelliCombo();
      this.intelliComboManufacturer = new CALVENIA.TAsync.IntelliCombo();
      this.textBoxModelYear = new System.Windows.Forms.TextBox();
      this.groupBoxSteering = new System.Windows.Forms.GroupBox();
      this.radioButtonRight = new System.Windows.Forms.RadioButton();
      this.radioButtonLeft = new System.Windows.Forms.RadioButton();
      this.comboBoxVehicleType = new System.Windows.Forms.ComboBox();
      this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
      this.panelBottom = new System.Windows.Forms.Panel();
      this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.panelTop.SuspendLayout();
      this.panelVehicle.SuspendLayout();
      this.groupBoxSteering.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
      this.panelBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // panelTop
      // 
      background39.Visible = true;
      this.visualExtender1.SetBackground(this.panelTop, background39);
      this.panelTop.Controls.Add(this.panelVehicle);
      this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTop.Location = new System.Drawing.Point(0, 0);
      this.panelTop.Name = "panelTop";
      this.panelTop.Padding = new System.Windows.Forms.Padding(3);
      this.panelTop.Size = new System.Drawing.Size(619, 360);
      this.visualExtender1.SetStyleSource(this.panelTop, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Backgrounds);
      this.panelTop.TabIndex = 0;
      // 
      // panelVehicle
      // 
      this.panelVehicle.BackColor = System.Drawing.Color.AliceBlue;
      backgroundStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
      backgroundStyle11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
      backgroundStyle11.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
      backgroundStyle11.ImageStyle = imageStyle11;
      watermarkStyle11.Font = new System.Drawing.Font("Wingdings", 8.25F);
      backgroundStyle11.WatermarkStyle = watermarkStyle11;
      background40.Style = backgroundStyle11;
      background40.Visible = true;
      this.visualExtender1.SetBackground(this.panelVehicle, background40);
      this.panelVehicle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      caption15.Description = "";
      captionControlStyle57.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle57.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle15.DefaultStyle = captionControlStyle57;
      captionControlStyle58.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle58.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle15.DisabledStyle = captionControlStyle58;
      captionControlStyle59.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle59.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle15.FocusStyle = captionControlStyle59;
      captionControlStyle60.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle60.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle15.HoverStyle = captionControlStyle60;
      caption15.Style = captionStyle15;
      caption15.Text = "Caption";
      caption15.Underline = false;
      caption15.VisibleCaption = false;
      caption15.VisibleShape = false;
      this.visualExtender1.SetCaption(this.panelVehicle, caption15);
      this.panelVehicle.Controls.Add(this.intelliComboRegNumber);
      this.panelVehicle.Controls.Add(this.textBoxVehicleMilage);
      this.panelVehicle.Controls.Add(this.intelliComboModel);
      this.panelVehicle.Controls.Add(this.intelliComboManufacturer);
      this.panelVehicle.Controls.Add(this.textBoxModelYear);
      this.panelVehicle.Controls.Add(this.groupBoxSteering);
      this.panelVehicle.Controls.Add(this.comboBoxVehicleType);
      hyperlinkStyle17.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle17.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink17.Style = hyperlinkStyle17;
      hyperlink17.Visible = false;
      this.visualExtender1.SetHyperlink(this.panelVehicle, hyperlink17);
      this.panelVehicle.Location = new System.Drawing.Point(3, 3);
      this.panelVehicle.Name = "panelVehicle";
      requiredSignStyle17.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSign17.Style = requiredSignStyle17;
      requiredSign17.Visible = false;
      this.visualExtender1.SetRequiredSign(this.panelVehicle, requiredSign17);
      shadow17.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow17.Visible = true;
      this.visualExtender1.SetShadow(this.panelVehicle, shadow17);
      this.panelVehicle.Size = new System.Drawing.Size(614, 349);
      this.visualExtender1.SetStyleSource(this.panelVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.panelVehicle.TabIndex = 1;
      title3.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
      titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
      titleStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
      titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
      titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
      titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      titleStyle3.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Right;
      titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      titleStrip3.Size = 4;
      titleStyle3.TitleStrip = titleStrip3;
      title3.Style = titleStyle3;
      title3.SubtitleText = "Subtitle text / description";
      title3.TitleText = " Vehicle Information";
      title3.VisibleTitle = true;
      title3.VisibleTitleStrip = true;
      this.visualExtender1.SetTitle(this.panelVehicle, title3);
      caption16.Alignment = System.Drawing.ContentAlignment.TopLeft;
      caption16.Description = "";
      captionControlStyle61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle61.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle61.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle16.DefaultStyle = captionControlStyle61;
      captionControlStyle62.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle62.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle16.DisabledStyle = captionControlStyle62;
      captionControlStyle63.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle63.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle63.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle63.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle16.FocusStyle = captionControlStyle63;
      captionControlStyle64.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle64.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle64.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle16.HoverStyle = captionControlStyle64;
      caption16.Style = captionStyle16;
      caption16.Text = "VIN:";
      caption16.Underline = false;
      caption16.VisibleCaption = true;
      caption16.VisibleShape = true;
      this.visualExtender1.SetCaption(this.intelliComboRegNumber, caption16);
      hyperlinkStyle18.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle18.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink18.Style = hyperlinkStyle18;
      hyperlink18.Visible = false;
      this.visualExtender1.SetHyperlink(this.intelliComboRegNumber, hyperlink18);
      this.intelliComboRegNumber.IntelliActivated = false;
      this.intelliComboRegNumber.Location = new System.Drawing.Point(16, 64);
      this.intelliComboRegNumber.Name = "intelliComboRegNumber";
      requiredSignStyle18.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSignStyle18.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
      requiredSignStyle18.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
      requiredSign18.Style = requiredSignStyle18;
      requiredSign18.Visible = true;
      this.visualExtender1.SetRequiredSign(this.intelliComboRegNumber, requiredSign18);
      shadow18.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow18.Visible = false;
      this.visualExtender1.SetShadow(this.intelliComboRegNumber, shadow18);
      this.intelliComboRegNumber.Size = new System.Drawing.Size(256, 21);
      this.visualExtender1.SetStyleSource(this.intelliComboRegNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.intelliComboRegNumber.TabIndex = 0;
      this.intelliComboRegNumber.SelectedIndexChanged += new System.EventHandler(this.intelliComboRegNumber_SelectedIndexChanged);
      caption17.Alignment = System.Drawing.ContentAlignment.TopLeft;
      caption17.Description = "";
      captionControlStyle65.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle65.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle65.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle65.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle17.DefaultStyle = captionControlStyle65;
      captionControlStyle66.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle66.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle17.DisabledStyle = captionControlStyle66;
      captionControlStyle67.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle67.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle67.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle67.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle17.FocusStyle = captionControlStyle67;
      captionControlStyle68.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle68.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle17.HoverStyle = captionControlStyle68;
      caption17.Style = captionStyle17;
      caption17.Text = "Mileage:";
      caption17.Underline = false;
      caption17.VisibleCaption = true;
      caption17.VisibleShape = true;
      this.visualExtender1.SetCaption(this.textBoxVehicleMilage, caption17);
      hyperlinkStyle19.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle19.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink19.Style = hyperlinkStyle19;
      hyperlink19.Visible = false;
      this.visualExtender1.SetHyperlink(this.textBoxVehicleMilage, hyperlink19);
      this.textBoxVehicleMilage.Location = new System.Drawing.Point(288, 168);
      this.textBoxVehicleMilage.Name = "textBoxVehicleMilage";
      requiredSignStyle19.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSign19.Style = requiredSignStyle19;
      requiredSign19.Visible = false;
      this.visualExtender1.SetRequiredSign(this.textBoxVehicleMilage, requiredSign19);
      shadow19.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow19.Visible = false;
      this.visualExtender1.SetShadow(this.textBoxVehicleMilage, shadow19);
      this.textBoxVehicleMilage.Size = new System.Drawing.Size(256, 20);
      this.visualExtender1.SetStyleSource(this.textBoxVehicleMilage, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.textBoxVehicleMilage.TabIndex = 10;
      caption18.Alignment = System.Drawing.ContentAlignment.TopLeft;
      caption18.Description = "";
      captionControlStyle69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle69.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle69.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle18.DefaultStyle = captionControlStyle69;
      captionControlStyle70.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle70.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle18.DisabledStyle = captionControlStyle70;
      captionControlStyle71.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle71.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle71.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle71.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle18.FocusStyle = captionControlStyle71;
      captionControlStyle72.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle72.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle72.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle18.HoverStyle = captionControlStyle72;
      caption18.Style = captionStyle18;
      caption18.Text = "Model:";
      caption18.Underline = false;
      caption18.VisibleCaption = true;
      caption18.VisibleShape = true;
      this.visualExtender1.SetCaption(this.intelliComboModel, caption18);
      hyperlinkStyle20.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle20.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink20.Style = hyperlinkStyle20;
      hyperlink20.Visible = false;
      this.visualExtender1.SetHyperlink(this.intelliComboModel, hyperlink20);
      this.intelliComboModel.IntelliActivated = true;
      this.intelliComboModel.ItemHeight = 13;
      this.intelliComboModel.Location = new System.Drawing.Point(16, 216);
      this.intelliComboModel.Name = "intelliComboModel";
      requiredSignStyle20.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSignStyle20.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
      requiredSignStyle20.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
      requiredSign20.Style = requiredSignStyle20;
      requiredSign20.Visible = false;
      this.visualExtender1.SetRequiredSign(this.intelliComboModel, requiredSign20);
      shadow20.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow20.Visible = false;
      this.visualExtender1.SetShadow(this.intelliComboModel, shadow20);
      this.intelliComboModel.Size = new System.Drawing.Size(256, 21);
      this.visualExtender1.SetStyleSource(this.intelliComboModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.intelliComboModel.TabIndex = 9;
      caption19.Alignment = System.Drawing.ContentAlignment.TopLeft;
      caption19.Description = "";
      captionControlStyle73.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle73.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle73.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle19.DefaultStyle = captionControlStyle73;
      captionControlStyle74.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle74.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle19.DisabledStyle = captionControlStyle74;
      captionControlStyle75.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle75.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle75.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle75.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle19.FocusStyle = captionControlStyle75;
      captionControlStyle76.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle76.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle76.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle19.HoverStyle = captionControlStyle76;
      caption19.Style = captionStyle19;
      caption19.Text = "Manufacturer:";
      caption19.Underline = false;
      caption19.VisibleCaption = true;
      caption19.VisibleShape = true;
      this.visualExtender1.SetCaption(this.intelliComboManufacturer, caption19);
      hyperlinkStyle21.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle21.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink21.Style = hyperlinkStyle21;
      hyperlink21.Visible = false;
      this.visualExtender1.SetHyperlink(this.intelliComboManufacturer, hyperlink21);
      this.intelliComboManufacturer.IntelliActivated = true;
      this.intelliComboManufacturer.ItemHeight = 13;
      this.intelliComboManufacturer.Location = new System.Drawing.Point(16, 168);
      this.intelliComboManufacturer.Name = "intelliComboManufacturer";
      requiredSignStyle21.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSignStyle21.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
      requiredSignStyle21.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
      requiredSign21.Style = requiredSignStyle21;
      requiredSign21.Visible = false;
      this.visualExtender1.SetRequiredSign(this.intelliComboManufacturer, requiredSign21);
      shadow21.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow21.Visible = false;
      this.visualExtender1.SetShadow(this.intelliComboManufacturer, shadow21);
      this.intelliComboManufacturer.Size = new System.Drawing.Size(256, 21);
      this.visualExtender1.SetStyleSource(this.intelliComboManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.intelliComboManufacturer.TabIndex = 8;
      this.intelliComboManufacturer.SelectedIndexChanged += new System.EventHandler(this.intelliComboManufacturer_SelectedIndexChanged);
      caption20.Alignment = System.Drawing.ContentAlignment.TopLeft;
      caption20.Description = "";
      captionControlStyle77.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle77.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle77.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle20.DefaultStyle = captionControlStyle77;
      captionControlStyle78.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle78.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle20.DisabledStyle = captionControlStyle78;
      captionControlStyle79.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle79.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle79.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle79.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle20.FocusStyle = captionControlStyle79;
      captionControlStyle80.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle80.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle80.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle20.HoverStyle = captionControlStyle80;
      caption20.Style = captionStyle20;
      caption20.Text = "Model Year:";
      caption20.Underline = false;
      caption20.VisibleCaption = true;
      caption20.VisibleShape = true;
      this.visualExtender1.SetCaption(this.textBoxModelYear, caption20);
      hyperlinkStyle22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle22.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink22.Style = hyperlinkStyle22;
      hyperlink22.Visible = false;
      this.visualExtender1.SetHyperlink(this.textBoxModelYear, hyperlink22);
      this.textBoxModelYear.Location = new System.Drawing.Point(16, 264);
      this.textBoxModelYear.Name = "textBoxModelYear";
      requiredSignStyle22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSignStyle22.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
      requiredSignStyle22.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
      requiredSign22.Style = requiredSignStyle22;
      requiredSign22.Visible = false;
      this.visualExtender1.SetRequiredSign(this.textBoxModelYear, requiredSign22);
      shadow22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow22.Visible = false;
      this.visualExtender1.SetShadow(this.textBoxModelYear, shadow22);
      this.textBoxModelYear.Size = new System.Drawing.Size(256, 20);
      this.visualExtender1.SetStyleSource(this.textBoxModelYear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.textBoxModelYear.TabIndex = 5;
      // 
      // groupBoxSteering
      // 
      this.groupBoxSteering.BackColor = System.Drawing.Color.Transparent;
      caption21.Description = "";
      captionControlStyle81.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle81.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle81.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle21.DefaultStyle = captionControlStyle81;
      captionControlStyle82.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle82.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle21.DisabledStyle = captionControlStyle82;
      captionControlStyle83.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle83.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle83.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle83.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle21.FocusStyle = captionControlStyle83;
      captionControlStyle84.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle84.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle84.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle21.HoverStyle = captionControlStyle84;
      caption21.Style = captionStyle21;
      caption21.Text = "Caption";
      caption21.Underline = false;
      caption21.VisibleCaption = false;
      caption21.VisibleShape = true;
      this.visualExtender1.SetCaption(this.groupBoxSteering, caption21);
      this.groupBoxSteering.Controls.Add(this.radioButtonRight);
      this.groupBoxSteering.Controls.Add(this.radioButtonLeft);
      hyperlinkStyle23.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle23.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink23.Style = hyperlinkStyle23;
      hyperlink23.Visible = false;
      this.visualExtender1.SetHyperlink(this.groupBoxSteering, hyperlink23);
      this.groupBoxSteering.Location = new System.Drawing.Point(288, 64);
      this.groupBoxSteering.Name = "groupBoxSteering";
      requiredSignStyle23.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSignStyle23.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
      requiredSignStyle23.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
      requiredSign23.Style = requiredSignStyle23;
      requiredSign23.Visible = false;
      this.visualExtender1.SetRequiredSign(this.groupBoxSteering, requiredSign23);
      shadow23.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow23.Visible = false;
      this.visualExtender1.SetShadow(this.groupBoxSteering, shadow23);
      this.groupBoxSteering.Size = new System.Drawing.Size(256, 56);
      this.visualExtender1.SetStyleSource(this.groupBoxSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.groupBoxSteering.TabIndex = 7;
      this.groupBoxSteering.TabStop = false;
      this.groupBoxSteering.Text = "Steering";
      // 
      // radioButtonRight
      // 
      this.radioButtonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioButtonRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonRight.Location = new System.Drawing.Point(8, 32);
      this.radioButtonRight.Name = "radioButtonRight";
      this.radioButtonRight.Size = new System.Drawing.Size(88, 16);
      this.visualExtender1.SetStyleSource(this.radioButtonRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Backgrounds);
      this.radioButtonRight.TabIndex = 1;
      this.radioButtonRight.Text = "Right";
      // 
      // radioButtonLeft
      // 
      this.radioButtonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioButtonLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.radioButtonLeft.Location = new System.Drawing.Point(8, 16);
      this.radioButtonLeft.Name = "radioButtonLeft";
      this.radioButtonLeft.Size = new System.Drawing.Size(88, 16);
      this.visualExtender1.SetStyleSource(this.radioButtonLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Backgrounds);
      this.radioButtonLeft.TabIndex = 0;
      this.radioButtonLeft.Text = "Left";
      // 
      // comboBoxVehicleType
      // 
      caption22.Alignment = System.Drawing.ContentAlignment.TopLeft;
      caption22.Description = "";
      captionControlStyle85.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
      captionControlStyle85.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle85.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle22.DefaultStyle = captionControlStyle85;
      captionControlStyle86.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle86.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle22.DisabledStyle = captionControlStyle86;
      captionControlStyle87.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle87.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
      captionControlStyle87.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle87.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle22.FocusStyle = captionControlStyle87;
      captionControlStyle88.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
      captionControlStyle88.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionControlStyle88.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      captionStyle22.HoverStyle = captionControlStyle88;
      caption22.Style = captionStyle22;
      caption22.Text = "Vehicle Type:";
      caption22.Underline = false;
      caption22.VisibleCaption = true;
      caption22.VisibleShape = true;
      this.visualExtender1.SetCaption(this.comboBoxVehicleType, caption22);
      this.comboBoxVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      hyperlinkStyle24.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      hyperlinkStyle24.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
      hyperlink24.Style = hyperlinkStyle24;
      hyperlink24.Visible = false;
      this.visualExtender1.SetHyperlink(this.comboBoxVehicleType, hyperlink24);
      this.comboBoxVehicleType.ItemHeight = 13;
      this.comboBoxVehicleType.Location = new System.Drawing.Point(16, 112);
      this.comboBoxVehicleType.Name = "comboBoxVehicleType";
      requiredSignStyle24.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      requiredSignStyle24.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
      requiredSignStyle24.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
      requiredSign24.Style = requiredSignStyle24;
      requiredSign24.Visible = false;
      this.visualExtender1.SetRequiredSign(this.comboBoxVehicleType, requiredSign24);
      shadow24.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      shadow24.Visible = false;
      this.visualExtender1.SetShadow(this.comboBoxVehicleType, shadow24);
      this.comboBoxVehicleType.Size = new System.Drawing.Size(256, 21);
      this.visualExtender1.SetStyleSource(this.comboBoxVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
      this.comboBoxVehicleType.TabIndex = 6;
      // 
      // visualExtender1
      // 
      backgroundStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
      backgroundStyle12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
      backgroundStyle12.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
      backgroundStyle12.ImageStyle = imageStyle12;
      watermarkStyle12.Font = new System.Drawing.Font("Wingdings", 8.25F);
      backgroundStyle12.WatermarkStyle = watermarkStyle12;
      backgrounds7.Style = backgroundStyle12;
      backgrounds7.Visible = true;
      this.visualExtender1.Backgrounds = backgrounds7;
      captionStyle23.DefaultStyle = captionControlStyle89;
      captionStyle23.DisabledStyle = captionControlStyle90;
      captionStyle23.FocusStyle = captionControlStyle91;
      captionStyle23.HoverStyle = captionControlStyle92;
      captions7.Style = captionStyle23;
      captions7.VisibleCaption = true;
      captions7.VisibleShape = true;
      this.visualExtender1.Captions = captions7;
      this.visualExtender1.HostingForm = this;
      hyperlinks7.Style = hyperlinkStyle25;
      hyperlinks7.Visible = true;
      this.visualExtender1.Hyperlinks = hyperlinks7;
      requiredSigns7.Style = requiredSignStyle25;
      requiredSigns7.Visible = true;
      this.visualExtender1.RequiredSigns = requiredSigns7;
      shadow25.Visible = true;
      this.visualExtender1.Shadows = shadow25;
      theme7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
      theme7.Brightness = 0;
      theme7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      theme7.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
      this.visualExtender1.Theme = theme7;
      titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
      titleStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
      titleStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
      titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
      titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      titleStyle4.TitleColor = System.Drawing.Color.White;
      titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
      titleStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      titleStrip4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
      titleStrip4.Size = 5;
      titleStyle4.TitleStrip = titleStrip4;
      titles3.Style = titleStyle4;
      titles3.Visible = true;
      this.visualExtender1.Titles = titles3;
      background41.Visible = true;
      this.visualExtender1.SetBackground(this.panelBottom, background41);
      this.panelBottom.Controls.Add(this.richTextBoxInfo);
      this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelBottom.Location = new System.Drawing.Point(0, 368);
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Padding = new System.Windows.Forms.Padding(3);
      this.panelBottom.Size = new System.Drawing.Size(619, 64);
      this.visualExtender1.SetStyleSource(this.panelBottom, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Backgrounds);
      this.panelBottom.TabIndex = 1;
      // 
      // richTextBoxInfo
      // 
      this.richTextBoxInfo.BackColor = System.Drawing.SystemColors.Info;
      this.richTextBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.richTextBoxInfo.Location = new System.Drawing.Point(3, 3);
      this.richTextBoxInfo.Name = "richTextBoxInfo";
      this.richTextBoxInfo.Size = new System.Drawing.Size(613, 58);
      this.visualExtender1.SetStyleSource(this.richTextBoxInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Backgrounds);
      this.richTextBoxInfo.TabIndex = 0;
      this.richTextBoxInfo.Text = "";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      background42.Visible = true;
      this.visualExtender1.SetBackground(this, background42);
      this.Controls.Add(this.panelBottom);
      this.Controls.Add(this.panelTop);
      this.Name = "UserControlVehicleInput";
      this.Size = new System.Drawing.Size(619, 432);
      this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Backgrounds);
      this.panelTop.ResumeLayout(false);
      this.panelVehicle.ResumeLayout(false);
      this.panelVehicle.PerformLayout();
      this.groupBoxSteering.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
      this.panelBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);

		}

    



		#endregion

    /// <summary>
    /// Reloads the model list whenever the typed or picked manufacturer equals a stored one,
    /// ignoring case. The model selection is reset to none.
    /// </summary>
    private void intelliComboManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Get the models for the selected Mnaufacturer
      if (intelliComboManufacturer.SelectedIndex > -1)
      {
        // The loop has no break, so every stored name that matches reloads the models, and the
        // last one wins.
        foreach (Manufacturer man in m_manfacturers) 
        {
          // Only case is ignored here, unlike the fuzzy match in SetData, so "Volvo " with a
          // trailing space does not match "VOLVO".
          if (man.ManufacturesName.ToUpper() == intelliComboManufacturer.Text.ToUpper())
          { 
            // Rewriting the text gives it the stored spelling and case.
            intelliComboManufacturer.Text = man.ManufacturesName; 
            m_models = m_iDatalayer.Models.FindByManufacturer(man.ManufacturerId);
            intelliComboModel.BeginUpdate();
            intelliComboModel.DisplayMember = "ModelsName";
            intelliComboModel.ValueMember = "ModelsId";
            intelliComboModel.DataSource = m_models;
            // A new manufacturer clears the model choice, so a model of the previous manufacturer
            // cannot stay selected.
            intelliComboModel.SelectedValue = -1;
            intelliComboModel.EndUpdate();
          }
        }
      }
    }

    // If vehicle was not found a similar vehicle is probably found
    private void FoundNoVehicle()
    {
      // Try to find similar manufacturer
      foreach (Manufacturer man in m_manfacturers)
        if (man.ManufacturesName.ToUpper() == m_vehicle.Manufacturer.ToUpper())
        {
          // Index 0 of the list is the vehicle's own manufacturer string, so it always passes the
          // test in the inner loop. A later entry is chosen instead only if its text also matches,
          // because the last hit wins. If the selection changes, the manufacturer handler reloads
          // m_models before the model search below uses it.
          intelliComboManufacturer.Text = man.ManufacturesName;
          for (int i=0;i<intelliComboManufacturer.Items.Count;i++)
          {
            if (intelliComboManufacturer.Items[i].ToString().ToUpper() == m_vehicle.Manufacturer.ToUpper())
              intelliComboManufacturer.SelectedIndex = i;
          }
          break;
        }
      // Try to find similar Model
      foreach (Model mod in m_models)
        if (mod.ModelsName.ToUpper() == m_vehicle.Model.ToUpper())
        {
          intelliComboModel.Text = mod.ModelsName;
          for (int i=0;i<intelliComboModel.Items.Count;i++)
          {
            if (intelliComboModel.Items[i].ToString().ToUpper() == m_vehicle.Model.ToUpper())
              intelliComboModel.SelectedIndex = i;
          }
          // The break stops at the first matching model name. The inner loop still selects the
          // last list item whose text matches.
          break;
        }

      try
      {
        // BeginInvoke posts the event to the parent's message loop, so handlers run after the
        // current call, such as SetData, has returned. The empty catch also absorbs the case where
        // there is no parent or no subscriber.
        this.Parent.BeginInvoke(new VehicleNotFoundHandler(VehicleNotFoundEvent.Invoke), new object[] { this, EventArgs.Empty });
      }
      catch{}
    }

    // If vehicle was not found a similar vehicle is probably found
    // next we have to find the exact manufacturer and model which is 
    // most likely a "copy" of it
    private void FoundVehicle()
    {
      // The raw text is set first, so the box still shows the manufacturer when no list entry
      // matches it.
      intelliComboManufacturer.Text = m_vehicle.Manufacturer;

      // Find Manufacturer
      foreach (Manufacturer man in m_manfacturers)
        if (man.ManufacturesName.ToUpper() == m_vehicle.Manufacturer.ToUpper())
        {
          // The matching stored name replaces the raw text with the stored spelling, and the loop
          // below selects the matching list entry.
          intelliComboManufacturer.Text = man.ManufacturesName;
          for (int i=0;i<intelliComboManufacturer.Items.Count;i++)
          {
            if (intelliComboManufacturer.Items[i].ToString().ToUpper() == m_vehicle.Manufacturer.ToUpper())
              intelliComboManufacturer.SelectedIndex = i;
          }
          break;
        }
      // Find Model
      foreach (Model mod in m_models)
        if (mod.ModelsName.ToUpper() == m_vehicle.Model.ToUpper())
        {
          // As with the manufacturer, a model is picked only when its name equals the vehicle's
          // model apart from case.
          intelliComboModel.Text = mod.ModelsName;
          for (int i=0;i<intelliComboModel.Items.Count;i++)
          {
            if (intelliComboModel.Items[i].ToString().ToUpper() == m_vehicle.Model.ToUpper())
              intelliComboModel.SelectedIndex = i;
          }
          break;
        }
      // Find ModelYear
      if (m_vehicle.ModelYear.Year != 1901)
        textBoxModelYear.Text = m_vehicle.ModelYear.Year.ToString();
      else
        textBoxModelYear.Text = "";
      // Puts back the stored type, which ClearInformation had reset to list index 1 just before.
      comboBoxVehicleType.SelectedValue = Convert.ToInt32(m_vehicle.VehicleType);
      try
      {
        // The event is posted to the parent's message loop, and the empty catch absorbs a missing
        // parent or an event with no subscriber.
        this.Parent.BeginInvoke(new VehicleFoundHandler(VehicleFoundEvent.Invoke), new object[] { this, EventArgs.Empty });
      }
      catch{}
    }
    /// <summary>
    /// Resets manufacturer, model and type before a newly picked VIN is applied. Model year,
    /// steering and mileage keep their values, and FoundVehicle does not set the steering radios
    /// either.
    /// </summary>
    private void ClearInformation()
    {
      intelliComboModel.SelectedIndex = -1;
      intelliComboManufacturer.SelectedIndex = -1;
      intelliComboModel.Text = "";
      intelliComboManufacturer.Text = "";
      // Vehicle Type = Personbil
      comboBoxVehicleType.SelectedIndex = 1;
    }

    /// <summary>
    /// Index 0 is the vehicle passed to SetData, so picking it does not trigger a lookup.
    /// </summary>
    private void intelliComboRegNumber_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The first element in the list should be blank
      if (intelliComboRegNumber.SelectedIndex > 0)
      {
        // The form is cleared first so no values from the previously shown vehicle remain when the
        // new one is only partly matched.
        ClearInformation();
        // The lookup uses the selected text, so the exact pass usually finds the very vehicle that
        // was picked.
        CALVENIA.HomeBase.cs.Vehicle foundVeh = m_vehicle;
        if(this.FoundSimilarVehicle((intelliComboRegNumber.Text),m_vehicles, ref foundVeh))
        {
          m_vehicle = foundVeh;
          // FoundVehicle fills the other fields from m_vehicle, so m_vehicle must be replaced
          // before this call.
          FoundVehicle();
          intelliComboRegNumber.Text = foundVeh.RegNumber;
          // Setting SelectedIndex here re-enters this handler; the repeated lookup finds the same
          // vehicle again.
          for(int i=0;i<intelliComboRegNumber.Items.Count;i++)
          {
            if(intelliComboRegNumber.Items[i].ToString() == m_vehicle.RegNumber)
              intelliComboRegNumber.SelectedIndex = i;
          }
        }

      }
    }

    /// <summary>
    /// Reloads every caption from the string resources. It is called from the constructor, after
    /// InitializeComponent, because the captions must exist before their text can be replaced.
    /// </summary>
    public void LanguageChanged()
    {
      // Each caption object was attached to its control in InitializeComponent. Only its text is
      // replaced here.
      visualExtender1.GetCaption(intelliComboRegNumber).Text = Resources.Strings.TAsyncVehicleInputIntelliComboRegNumber;
      visualExtender1.GetCaption(comboBoxVehicleType).Text = Resources.Strings.TAsyncVehicleInputIntelliComboVehicleType; 
      visualExtender1.GetCaption(intelliComboManufacturer).Text = Resources.Strings.TAsyncVehicleInputintelliComboManufacturer;
      visualExtender1.GetCaption(intelliComboModel).Text = Resources.Strings.TAsyncVehicleInputintelliComboModel; 
      visualExtender1.GetCaption(textBoxModelYear).Text = Resources.Strings.TAsyncVehicleInputtextBoxModelYear; 
      visualExtender1.GetCaption(textBoxVehicleMilage).Text = Resources.Strings.TAsyncVehicleInputtextBoxVehicleMilage; 
      // The group box and radio buttons carry no extender caption, so their own Text is set
      // directly.
      groupBoxSteering.Text = Resources.Strings.TAsyncVehicleInputgroupBoxSteering;

      radioButtonLeft.Text =Resources.Strings.TAsyncVehicleInputradioButtonLeft;
      radioButtonRight.Text = Resources.Strings.TAsyncVehicleInputradioButtonRight;
      // The title of the vehicle panel is also translated; its subtitle text is left unchanged.
      this.visualExtender1.GetTitle(this.panelVehicle).TitleText = Resources.Strings.TAsyncVehicleInputpanelVehicle;
     
    }
  }
}
