/*
 * Runs a dialog where the user picks the axle layout for the order's selected vehicle and then
 * writes that layout to the order as vehicle, frame, axle and wheel criteria. A layout is either a
 * built-in one, named by wheel formula or axle count, or a user layout read from the XML files in
 * the "Configurations" folder. The type combo's SelectedIndex serves as the vehicle type code
 * throughout. Changing it calls UpdateVehicleBox, which refills one list view, or two for the
 * combined type 5, and picking an item rebuilds the axle preview through the FrameItem overload of
 * GetAxleList. SaveData is public and separate from the OK button; it turns the selection into
 * rows through the order subject's criteria interfaces, using SaveFrame for layout files and the
 * int overload of GetAxleList for built-in names. Both GetAxleList overloads key on the list item
 * texts and fall back to CustomConfigurations for unknown names, so list texts, factory names and
 * layout Names must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.FrameListView;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;

namespace CALVENIA.HomeBase
{
    public partial class FormSelectAxleConfiguration : FormBase, IObserver
    {
        /// <summary>
        /// The parameterless constructor builds the controls and the VehicleTypeList. That list
        /// must exist before Load runs, because Load reads its VehicleTypesArray to fill both the
        /// trailer combo and the vehicle type combo.
        /// </summary>
        public FormSelectAxleConfiguration()
        {
            InitializeComponent();
            _vehicleTypeList = new VehicleTypeList();
            DialogResult = DialogResult.None;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the controls and the type list already
        /// exist when Owner is assigned. DialogResult is reset to None again, so the form starts
        /// with no result until a button sets one.
        /// </summary>
        public FormSelectAxleConfiguration(Form owner)
            : this()
        {
            Owner = owner;
            DialogResult = DialogResult.None;
        }

        #region Data
        /// <summary>
        /// This is the Id to preselect in the vehicle type combo. It is used only by Load and by
        /// SetVehicleType before the form is shown.
        /// </summary>
        private int _vehicleType = 1;

        /// <summary>
        /// The getter and setter are not symmetric. Reading returns the live combo index, while
        /// writing only stores _vehicleType, which Load later applies as the combo's SelectedValue,
        /// matched against VehicleType.Id.
        /// </summary>
        public int VehicleType
        {
            // SelectedIndex is -1 while the combo has no selection. SaveData stores this position,
            // not the bound VehicleType's Id, as the criteria's vehicle type.
            get { return comboBoxVehicleType.SelectedIndex; }
            // Only Load reads _vehicleType, so assigning this property after Load has run has no
            // effect on the combo's selection.
            set { _vehicleType = value; }
        }

        /// <summary>
        /// Holds the built-in layouts that SaveData searches by Name when a combined-type half has
        /// no XML file. UpdateVehicleBox appends ten layouts to it each time index 5 is filled, and
        /// SaveData's loops keep the last entry whose Name matches.
        /// </summary>
        private List<AxleConfiguration> standardConfigurations = new List<AxleConfiguration>();

        /// <summary>
        /// The second list view is shown only for the combined vehicle type (index 5). The first
        /// list then takes half its full width: 362 instead of 724, which is 2 × 362.
        /// </summary>
        public bool SecondVehicle
        {
            get { return secondVehicle; }
            private set
            {
                // The backing field is written before the layout changes. IsFormValid reads
                // secondVehicle directly to decide whether the second list also needs a selection.
                secondVehicle = value;
                if (secondVehicle)
                {
                    // Only the width changes between the two states; the height stays 396 either
                    // way.
                    lvFirstVehicle.Size = new Size(362, 396);
                    lvSecondVehicle.Visible = true;
                }
                // This is a separate test rather than an else, but together the two tests cover
                // both values, so every assignment resizes the first list and sets the second
                // list's visibility.
                if (!secondVehicle)
                {
                    lvFirstVehicle.Size = new Size(724, 396);
                    lvSecondVehicle.Visible = false;
                }
            }
        }

        /// <summary>
        /// Taken from the service registry when the form is constructed. Load reads
        /// HomeBaseConfiguration.HasScalesOnVehicle from it to decide which set of types the combo
        /// offers.
        /// </summary>
        private IConfigurationService _iconfigurationService =
            (IConfigurationService)ServiceManager.Services.Service<IConfigurationService>();
        /// <summary>
        /// A new instance is built at each SaveData call. It collects the values passed to
        /// service.Add, and its RightHandDrive is copied to RightSteered once the rows are written.
        /// </summary>
        private CALVENIA.HomeBase.cs.VehicleCriteria _newVehicleCriteria;
        /// <summary>
        /// Its VehicleTypesArray feeds both combos. While the combo is bound to the full array, a
        /// type's position in that array is the SelectedIndex that every index test in this form
        /// compares against.
        /// </summary>
        private VehicleTypeList _vehicleTypeList;

        /// <summary>
        /// Starts at 1. SaveData turns it into text for the criteria Comment, so any int value the
        /// caller sets is stored as is.
        /// </summary>
        private int _wheeldiameter = 1;
        /// <summary>
        /// Keeps the commander that Load returns from ButtonCommander.Connect referenced for as
        /// long as the form exists.
        /// </summary>
        private ButtonCommander _buttonCommandNew;

        /// <summary>
        /// Stays 0 until SaveData runs. SaveData then sets it to the id that service.Add returned
        /// for the new vehicle criteria and also writes that id to the order's
        /// SelectedVehicleCriteria.
        /// </summary>
        public int CriteriaID;
        /// <summary>
        /// Set at the end of SaveData from _newVehicleCriteria.RightHandDrive, so it reflects
        /// whichever source that branch used: the layout file or the order's steering flag.
        /// </summary>
        public bool RightSteered;

        /// <summary>
        /// No range check is made here. SaveData writes the value into the criteria Comment with
        /// ToString.
        /// </summary>
        public int Wheeldiameter
        {
            get { return _wheeldiameter; }
            set { _wheeldiameter = value; }
        }

        private int _wheeldiameter2 = 1;
        /// <summary>
        /// SaveData reads this only for the combined type (index 5), where the value follows the
        /// first diameter after a semicolon in Comment.
        /// </summary>
        public int Wheeldiameter2
        {
            get { return _wheeldiameter2; }
            set { _wheeldiameter2 = value; }
        }
        /// <summary>
        /// An output for the caller. SaveData fills it from the order's vehicle, or from the layout
        /// file when the vehicle's value is empty. The non-combined built-in path leaves it
        /// unchanged.
        /// </summary>
        public string Manufacturer = "";
        /// <summary>
        /// Follows the same rules as Manufacturer: taken from the vehicle, from the layout file
        /// when the vehicle's model is empty, and left unchanged on the non-combined built-in path.
        /// </summary>
        public string Model = "";
        /// <summary>
        /// 1901-01-01 serves as the "no model year" value. SaveData tests for Year == 1901 to
        /// decide whether the year should come from the layout file instead.
        /// </summary>
        public DateTime ModelYear = new DateTime(1901, 1, 1);

        /// <summary>
        /// Used as the vehicle length only for built-in layouts. It is forced to 0 for vehicle type
        /// index 2 before saving.
        /// </summary>
        public double FrontToRearScaleDistance { get; set; }
        #endregion

        /// <summary>
        /// Runs for every close, not only for Cancel. buttonNew, button1 and buttonCancel all carry
        /// DialogResult.Cancel in the designer, but buttonCancel_Click overrides it with Abort
        /// first, so only New and the hidden button reach this branch.
        /// </summary>
        private void FormSelectAxleConfiguration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A Cancel result keeps the dialog open, since e.Cancel is set. The custom layout
            // files are then read again, so a layout just created through New shows up in the
            // lists without reopening the form.
            if (DialogResult == DialogResult.Cancel)
            {
                e.Cancel = true;
                // This scan takes every file in the folder, not only "*.xml" as Load does. Any
                // file there must deserialize as an AxleConfiguration, or the exception leaves the
                // form half refreshed.
                string[] CustomConfigurationsFiles = Directory.GetFiles("Configurations");
                List<string> CustomConfigurationsFilesNames = new List<string>();
                // The list is cleared before reloading so that repeated New clicks do not stack
                // duplicate layouts.
                CustomConfigurations.Clear();
                foreach (string s in CustomConfigurationsFiles)
                {
                    // Strips the 15-character "Configurations\" prefix that GetFiles puts on each
                    // path. For example, "Configurations\My 6x2.xml" becomes "My 6x2.xml".
                    CustomConfigurationsFilesNames.Add(s.Remove(0, 15));
                    // Each file gets its own XmlSerializer for AxleConfiguration, in the same
                    // pattern that Load and ReadAxleConfFromXml use.
                    XmlSerializer reader =
                        new XmlSerializer(typeof(AxleConfiguration));
                    // The using block closes each file before the next one is opened, even when
                    // Deserialize throws.
                    using (StreamReader file = new StreamReader(s))
                    {
                        CustomConfigurations.Add((AxleConfiguration)reader.Deserialize(file));
                    }
                }
                // Rebuilds both list views from the reloaded CustomConfigurations for the vehicle
                // type currently chosen.
                UpdateVehicleBox();
            }
        }
        /// <summary>
        /// Holds the user layouts read from the Configurations folder. Load and the Cancel branch
        /// of FormClosing refill it, UpdateCustomerListBox reads it by VehicleType, and the custom
        /// lookups for saving and preview read it by Name.
        /// </summary>
        private List<AxleConfiguration> CustomConfigurations = new List<AxleConfiguration>();
        /// <summary>
        /// The backing field for SecondVehicle. The setter keeps it in step with the list widths
        /// and the second list's visibility.
        /// </summary>
        private bool secondVehicle;
        /// <summary>
        /// Filled in Load with entries 2 and 3 of VehicleTypesArray. Its SelectedIndex is read only
        /// by AddTrailerListViewItems, where it decides which list receives the trailer names.
        /// </summary>
        private ComboBox cbTrailerType;
        /// <summary>
        /// Created anew each time UpdateVehicleBox fills index 5. Its factory methods supply the
        /// entries appended to standardConfigurations.
        /// </summary>
        private CALVENIA.HomeBase.Data.CalveniaStandardAxleConfiguration standardConfiguration;

        /// <summary>
        /// This form does not assign it. When it is true, index 1 lists the 6x6, 8x8 and 8x8 TAG
        /// names, both factories build those layouts, and FindCorrectPictureID returns 26 for every
        /// user layout.
        /// </summary>
        public bool Garrorex;

        #region DataAction Interface
        /// <summary>
        /// The setup steps run in a fixed order. The type combo gets its DataSource and its
        /// selection first, then New is connected, and CustomConfigurations is filled before the
        /// final UpdateVehicleBox call so that user layouts appear in the lists.
        /// </summary>
        private void FormManufacturerNew_Load(object sender, EventArgs e)
        {
            #region Truck semi trailer
            // The trailer combo shows each entry by its Name property.
            cbTrailerType.DisplayMember = "Name";
            cbTrailerType.ValueMember = "Id";
            // Entries are added straight from the full array, so this combo's index 0 is the
            // array's entry 2 and its index 1 is entry 3.
            cbTrailerType.Items.Add(_vehicleTypeList.VehicleTypesArray[2]);
            cbTrailerType.Items.Add(_vehicleTypeList.VehicleTypesArray[3]);
            #endregion Truck semi trailer

            // ValueMember "Id" is what lets the SelectedValue assignment below select an entry by
            // its Id rather than by its position.
            comboBoxVehicleType.DisplayMember = "Name";
            comboBoxVehicleType.ValueMember = "Id";
            // With scales on the vehicle, the combined-vehicle entry is left out of the combo.
            // Every index test in this form assumes the full array order, so removing an entry
            // shifts the indices of any types after it.
            if (_iconfigurationService.HomeBaseConfiguration.HasScalesOnVehicle)
            {
                comboBoxVehicleType.DataSource = AddOnlySpecifiedVehicles();
            }
            else
            {
                // Bound to the full array, so combo positions equal array positions and the index
                // tests elsewhere line up with the type list's order.
                comboBoxVehicleType.DataSource = _vehicleTypeList.VehicleTypesArray;
            }

            // The order's stored type is written into _vehicleType through the setter. The next
            // line then selects it by Id, which also fires SelectedIndexChanged and fills the list
            // views once.
            VehicleType = (int)_orderSubject.SelectedVehicleType;
            comboBoxVehicleType.SelectedValue = _vehicleType;
            // The commander that Connect returns is stored in a field, so it stays referenced
            // after Load returns.
            _buttonCommandNew = ButtonCommander.Connect(buttonNew, _orderSubject.CmdMgr.CommandCreateAxleConfiguration);
            string[] CustomConfigurationsFiles;
            // If the folder is missing, GetFiles throws. The catch creates the folder and retries,
            // so a first run starts with an empty custom list instead of failing.
            try
            {
                CustomConfigurationsFiles = Directory.GetFiles("Configurations", "*.xml");
            }
            catch
            {
                Directory.CreateDirectory("Configurations");
                CustomConfigurationsFiles = Directory.GetFiles("Configurations", "*.xml");
            }
            // Emptied before reading, so the list holds exactly the layouts found by this scan.
            CustomConfigurations.Clear();
            // Every saved layout is loaded up front. GetAxleList and GetCustomerConfiguration
            // later search this list by Name, so two files with the same Name resolve to the later
            // one in the custom-row lookups.
            foreach (string s in CustomConfigurationsFiles)
            {
                XmlSerializer reader =
                new XmlSerializer(typeof(AxleConfiguration));
                using (StreamReader file = new StreamReader(s))
                {
                    CustomConfigurations.Add((AxleConfiguration)reader.Deserialize(file));
                }
            }
            // The earlier call, fired by setting SelectedValue, ran before CustomConfigurations
            // was filled. This call is the one that adds user layouts and restores the order's
            // previous selection among them.
            UpdateVehicleBox();
        }

        /// <summary>
        /// Returns the vehicle types except the one named Strings.Combined_Vehicle. The match is on
        /// the localized name, so it depends on the current language strings.
        /// </summary>
        private List<VehicleType> AddOnlySpecifiedVehicles()
        {
            // A new list is returned, so the shared VehicleTypesArray itself is not modified.
            List<VehicleType> vt = new List<VehicleType>();
            foreach (VehicleType v in _vehicleTypeList.VehicleTypesArray)
            {
                // Every entry with that name is dropped and the rest keep their array order. If
                // none matches, the result holds the full set.
                if (v.Name != Strings.Combined_Vehicle)
                    vt.Add(v);
            }
            return vt;
        }

        /// <summary>
        /// The dialog closes with OK only when a layout is selected, and for the combined type a
        /// second layout too. SaveData is not called here, so the owner is expected to call it
        /// after OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // When validation fails, IsFormValid has already placed the error icons, DialogResult
            // stays as it was, and the dialog remains open.
            if (IsFormValid())
            {
                try
                {
                    // The result is set before Close, so FormClosing sees OK rather than Cancel
                    // and lets the form close.
                    DialogResult = DialogResult.OK;
                    Close();
                    
                }
                catch (Exception ex)
                {
                    // Shows the message of any exception thrown while closing.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears old error marks first, so a corrected selection no longer shows the icon. The
        /// second list is checked only while it is visible for the combined type.
        /// </summary>
        private bool IsFormValid()
        {
            bool isValid = true;
            errorProvider1.Clear();

            // The first list needs a selection for every vehicle type, including the combined
            // type.
            if (lvFirstVehicle.SelectedItems.Count == 0)
            {
                errorProvider1.SetError(lvFirstVehicle, "You most choose a truck");
                // Puts 3 pixels of space between the list view and the error icon.
                errorProvider1.SetIconPadding(lvFirstVehicle, 3);
                isValid = false;
            }

            if (lvSecondVehicle.SelectedItems.Count == 0 && secondVehicle == true)
            {
                errorProvider1.SetError(lvSecondVehicle, "You most choose a semi trailer");
                errorProvider1.SetIconPadding(lvSecondVehicle, 3);
                isValid = false;
            }
            // Both checks run before the method returns, so the first and second lists can show
            // their error icons at the same time.
            return isValid;
        }

        /// <summary>
        /// Writes the vehicle criteria, then its frames, axles and two wheels per axle, all linked
        /// through the ids returned by each Add. It does nothing unless the form is valid, so the
        /// SelectedItems[0] reads below cannot hit an empty selection.
        /// </summary>
        public void SaveData()
        {
            // SaveData repeats the check. Calling it on an invalid form writes nothing and only
            // shows the error icons.
            if (IsFormValid())
            {
                // _orderSubject implements all four criteria interfaces. Each local views the same
                // object through one of them, for the vehicle, frame, axle and wheel rows.
                IVehiclesCriteria service = _orderSubject;
                IFramesCriteria FrameCriteriaService = _orderSubject;
                IAxlesCriteria AxleCriteriaService = _orderSubject;
                IWheelsCriteria WheelCriteriaService = _orderSubject;

                bool FormManufacturerNew = false;

                #region Vehicle criteria
                _newVehicleCriteria = new cs.VehicleCriteria();
                // The combo position is stored as the vehicle type. For example, with the full
                // array bound, choosing the sixth entry stores 5.
                _newVehicleCriteria.VehicleType = Convert.ToInt32(comboBoxVehicleType.SelectedIndex);
                // This only updates _vehicleType through the setter and does not move the combo
                // selection.
                VehicleType = _newVehicleCriteria.VehicleType;
                // The order's steering flag is the default here. The file-based branches below
                // replace it with the layout's RightSteered before Add.
                _newVehicleCriteria.RightHandDrive = _orderSubject.SelectedRightHandSteering;
                _newVehicleCriteria.Manufacturer = "";
                _newVehicleCriteria.Model = "";
                // The name is the selected list text. UpdateVehicleBox later compares the order's
                // criteria Name with the list texts to reselect this item when the dialog opens
                // again.
                _newVehicleCriteria.Name = lvFirstVehicle.SelectedItems[0].Text;
                // Comment carries the wheel diameter as text. For the combined type the second
                // diameter is appended after a semicolon. For example, 22 and 19 give "22;19".
                _newVehicleCriteria.Comment = Wheeldiameter.ToString();

                if (comboBoxVehicleType.SelectedIndex == 5)
                    _newVehicleCriteria.Comment = _newVehicleCriteria.Comment + ";" + Wheeldiameter2.ToString();

                // A new criteria starts with fixed values: UseCriteria off, status unloaded,
                // gravel road, measure load type and no country code.
                _newVehicleCriteria.UseCriteria = false;
                _newVehicleCriteria.Status = Convert.ToInt32(VehiclesCriteriaStatusType.Unloaded);
                _newVehicleCriteria.RoadType = Convert.ToInt32(VehicleRoadType.Gravel);
                _newVehicleCriteria.LoadType = Convert.ToInt32(VehicleLoadType.Measure);
                _newVehicleCriteria.CountriesIsoCode3 = "";


                // This is only a starting value. Every branch below replaces it with the id
                // returned by service.Add before it is used.
                int VehicleCriteriaId = 1;
                // This is the first frame number passed to SaveFrame. The non-combined built-in
                // path does not use it and numbers its frames with its own loop index.
                int FrameNumber = 1;

                // Index 5 is the combined vehicle. Each half is looked up first as a user XML
                // file, then among the built-in layouts that UpdateVehicleBox added to
                // standardConfigurations.
                if (comboBoxVehicleType.SelectedIndex == 5)
                {
                    AxleConfiguration UserDefinedConfiguration1 = null;
                    AxleConfiguration UserDefinedConfiguration2 = null;
                    // A file named after the list text takes precedence over a built-in layout of
                    // the same name.
                    if (File.Exists("Configurations\\" + lvFirstVehicle.SelectedItems[0].Text + ".xml"))
                    {
                        UserDefinedConfiguration1 =
                            ReadAxleConfFromXml(lvFirstVehicle.SelectedItems[0].Text);
                    }
                    else
                    {
                        // The flag is set only if this loop runs at least once, meaning the first
                        // half came from the built-in list. In that case the steering side comes
                        // from the order instead of from the layout. The loop keeps the last
                        // layout whose Name matches.
                        foreach (AxleConfiguration ac in standardConfigurations)
                        {
                            FormManufacturerNew = true;
                            if (ac.Name == lvFirstVehicle.SelectedItems[0].Text)
                                UserDefinedConfiguration1 = ac;
                        }
                    }
                    if (File.Exists("Configurations\\" + lvSecondVehicle.SelectedItems[0].Text + ".xml"))
                    {
                        UserDefinedConfiguration2 =
                            ReadAxleConfFromXml(lvSecondVehicle.SelectedItems[0].Text);
                    }
                    else
                    {
                        // The second half is searched without touching FormManufacturerNew, so
                        // where it comes from has no effect on the steering side.
                        foreach (AxleConfiguration ac in standardConfigurations)
                        {
                            if (ac.Name == lvSecondVehicle.SelectedItems[0].Text)
                                UserDefinedConfiguration2 = ac;
                        }
                    }
                    // Lägg till second vehicle i first vehicle listan.
                    if ((UserDefinedConfiguration1 != null) && (UserDefinedConfiguration2 != null))
                    {
                        // The second vehicle's frames are appended after the first
                        // configuration's last frame, and SaveFrame then stores them as the next
                        // frame numbers (2, 3 and so on after a one-frame truck layout) under the
                        // one vehicle criteria.
                        int counter = UserDefinedConfiguration1.Frames.Count;
                        // counter starts at the first layout's frame count and counter2 at 0. With
                        // a one-frame truck and a one-frame semitrailer, the semitrailer's
                        // Frames[0] is placed at index 1 of the truck's Frames.
                        int counter2 = 0;
                        foreach (FrameType s in UserDefinedConfiguration2.Frames)
                        {
                            // Add makes room at index counter, and the next statement fills that
                            // slot with the matching frame of the second layout.
                            UserDefinedConfiguration1.Frames.Add(new FrameType());
                            UserDefinedConfiguration1.Frames[counter] =
                                UserDefinedConfiguration2.Frames[counter2];
                            counter++;
                            counter2++;
                        }
                    }
                    // For a built-in first half, the order's flag, which was already set at the
                    // top, is assigned again. For a file-based first half, the flag comes from the
                    // file.
                    if (FormManufacturerNew)
                    {
                        _newVehicleCriteria.RightHandDrive = _orderSubject.SelectedRightHandSteering;
                    }
                    else
                    {
                        // This reads the first layout, which must be non-null here. It is null
                        // when the first name matches neither a file nor a built-in layout.
                        _newVehicleCriteria.RightHandDrive = UserDefinedConfiguration1.RightSteered;
                    }
                    // Manufacturer, model and year are copied from the order's vehicle onto the
                    // form's public fields for the caller to read.
                    Vehicle Vehicle = _orderSubject.Vehicles.Find(_orderSubject.SelectedVehicle);
                    // These fields are copied straight from the vehicle. Unlike the single-vehicle
                    // file path, empty values are not filled from the layout.
                    Manufacturer = Vehicle.Manufacturer;
                    Model = Vehicle.Model;
                    ModelYear = Vehicle.ModelYear;
                    // Length is left as the new VehicleCriteria holds it. Only the non-combined
                    // built-in path sets it from FrontToRearScaleDistance.
                    VehicleCriteriaId = service.Add(_newVehicleCriteria.Status,
                        _newVehicleCriteria.VehicleType,
                        _newVehicleCriteria.RightHandDrive,
                        Vehicle.Manufacturer,
                        Vehicle.Model,
                        _newVehicleCriteria.Name,
                        _newVehicleCriteria.Comment,
                        _newVehicleCriteria.Length,
                        _newVehicleCriteria.UseCriteria,
                        _newVehicleCriteria.LoadType,
                        _newVehicleCriteria.RoadType,
                        _newVehicleCriteria.CountriesIsoCode3,
                        (int)_newVehicleCriteria.FrameType,
                        _newVehicleCriteria.CabTowerLength, _newVehicleCriteria.ThroatLength);
                    // SaveFrame numbers the frames from FrameNumber upward and also rewrites the
                    // order's SelectedVehicleType from the layout.
                    SaveFrame(FrameCriteriaService, AxleCriteriaService, WheelCriteriaService, VehicleCriteriaId,
                        FrameNumber, UserDefinedConfiguration1);
                }
                else
                {
                    // Kolla om first vehicle står med custom axle configuration
                    if (File.Exists("Configurations\\" + lvFirstVehicle.SelectedItems[0].Text + ".xml"))
                    {
                        // ReadAxleConfFromXml has already changed the first driven type-2 axle of
                        // frame 0 to type 8 when the file's VehicleType is 0 or 1, so SaveFrame
                        // stores the changed type.
                        AxleConfiguration conf =
                            ReadAxleConfFromXml(lvFirstVehicle.SelectedItems[0].Text);
                        Vehicle Vehicle = _orderSubject.Vehicles.Find(_orderSubject.SelectedVehicle);
                        // An empty value on the order's vehicle is filled from the layout file.
                        // Only the public fields change; the Add call below still passes the
                        // vehicle's own values.
                        if (Vehicle.Manufacturer == "")
                        {
                            Manufacturer = conf.Manufacturer;
                        }
                        else
                        {
                            Manufacturer = Vehicle.Manufacturer;
                        }
                        if (Vehicle.Model == "")
                        {
                            Model = conf.Model;
                        }
                        else
                        {
                            Model = Vehicle.Model;
                        }
                        // A year of 1901 means unset (see ModelYear). The layout's year is text,
                        // so it is applied only when it parses; otherwise ModelYear keeps its
                        // previous value.
                        if (Vehicle.ModelYear.Year == 1901)
                        {
                            DateTime dt = new DateTime();
                            // TryParse reads the text with the current culture's date formats, so
                            // the same file can parse on one locale and fail on another.
                            if (DateTime.TryParse(conf.ModelYear, out dt))
                            {
                                ModelYear = dt;
                            }
                        }
                        else
                        {
                            ModelYear = Vehicle.ModelYear;
                        }
                        // The steering side comes from the layout file and replaces the order's
                        // flag that was set earlier.
                        _newVehicleCriteria.RightHandDrive = conf.RightSteered;
                        // Index 2 is the trailer type, which has no front-to-rear scale distance.
                        if (comboBoxVehicleType.SelectedIndex == 2)
                            FrontToRearScaleDistance = 0;
                        VehicleCriteriaId = service.Add(_newVehicleCriteria.Status,
                        _newVehicleCriteria.VehicleType,
                        _newVehicleCriteria.RightHandDrive,
                        Vehicle.Manufacturer, 
                        Vehicle.Model, 
                        _newVehicleCriteria.Name,
                        _newVehicleCriteria.Comment,
                        _newVehicleCriteria.Length,
                        _newVehicleCriteria.UseCriteria,
                        _newVehicleCriteria.LoadType,
                        _newVehicleCriteria.RoadType , 
                        _newVehicleCriteria.CountriesIsoCode3, 
                        (int)_newVehicleCriteria.FrameType, 
                        _newVehicleCriteria.CabTowerLength, _newVehicleCriteria.ThroatLength);
                        // FrameNumber is still 1, so the file's frames are stored as frames 1, 2
                        // and so on.
                        SaveFrame(FrameCriteriaService, AxleCriteriaService, WheelCriteriaService, VehicleCriteriaId,
                        FrameNumber, conf);
                    }
                    else
                    {
                        // Built-in layout path. The axles come from GetAxleList using the list
                        // item text, and every limit starts at the -100000 default.
                        Vehicle Vehicle = _orderSubject.Vehicles.Find(_orderSubject.SelectedVehicle);
                        if (comboBoxVehicleType.SelectedIndex == 2)
                            FrontToRearScaleDistance = 0;
                        // This is the only path that copies FrontToRearScaleDistance into the
                        // saved Length, after the trailer case has set it to 0.
                        _newVehicleCriteria.Length = FrontToRearScaleDistance;
                        // A built-in name carries no steering side, so the order's flag is used.
                        _newVehicleCriteria.RightHandDrive = _orderSubject.SelectedRightHandSteering;
                        // The empty Manufacturer and Model set at the top of SaveData are passed
                        // here, not the vehicle's values.
                        VehicleCriteriaId = service.Add(_newVehicleCriteria.Status,
                            _newVehicleCriteria.VehicleType,
                            _newVehicleCriteria.RightHandDrive,
                            _newVehicleCriteria.Manufacturer,
                            _newVehicleCriteria.Model,
                            _newVehicleCriteria.Name,
                            _newVehicleCriteria.Comment,
                            _newVehicleCriteria.Length,
                            _newVehicleCriteria.UseCriteria,
                            _newVehicleCriteria.LoadType,
                            _newVehicleCriteria.RoadType ,
                            _newVehicleCriteria.CountriesIsoCode3,
                            (int)_newVehicleCriteria.FrameType,
                            _newVehicleCriteria.CabTowerLength, _newVehicleCriteria.ThroatLength);
                        // The trailer (index 2) and the articulated type (index 4) are saved as
                        // two frames. Other types use one. For example, "3 AXLES" on a trailer
                        // gives frame 1 with one axle and frame 2 with two.
                        int FrameCounter = 1;
                        if (comboBoxVehicleType.SelectedIndex == 2 || comboBoxVehicleType.SelectedIndex == 4)
                            FrameCounter = 2;
                        // i runs from 1 to FrameCounter. It is both the frame number stored in the
                        // row and the selector that tells GetAxleList which frame's axles to
                        // return.
                        for (int i = 1; i < FrameCounter + 1; i++)
                        {
                            FrameItem f = new FrameItem();
                            // A user layout whose Name differs from its file name also reaches
                            // this path, because File.Exists fails on the Name. GetAxleList then
                            // falls back to CustomConfigurations and matches it by Name.
                            AxleCriteriaCollection acc = GetAxleList(lvFirstVehicle.SelectedItems[0].Text, i);
                            // A frame with no axles is not stored, so frame numbers in the
                            // database can have gaps.
                            if (acc.Count > 0)
                            {
                                // -100000 is the value used for every limit that has not been set
                                // anywhere in this form; here it is both parallelism limits.
                                int FrameCriteriaId = FrameCriteriaService.Add(VehicleCriteriaId,
                               i,
                               -100000,
                               -100000,
                               "",
                               string.Empty);
                                // Axles are saved in collection order. Each one receives its frame
                                // id before Add so the row is linked to the frame, and the id Add
                                // returns links its wheels.
                                foreach (AxleCriteria a in acc)
                                {
                                    a.FrameCriteriaId = FrameCriteriaId;
                                    int AxleCriteriaId = AxleCriteriaService.Add(a);
                                    // Every axle gets exactly one left and one right wheel row,
                                    // each with all limits at -100000.
                                    WheelCriteria w = new WheelCriteria();
                                    w.AxleCriteriaId = AxleCriteriaId;
                                    w.RightWheel = false;
                                    w.Name = "LeftWheel";
                                    SetWheelValueDefault(ref w);
                                    WheelCriteria w2 = new WheelCriteria();
                                    w2.AxleCriteriaId = AxleCriteriaId;
                                    w2.RightWheel = true;
                                    w2.Name = "RightWheel";
                                    SetWheelValueDefault(ref w2);
                                    // The left wheel row is added before the right one here, the
                                    // reverse of the order SaveFrame uses.
                                    WheelCriteriaService.Add(w);
                                    WheelCriteriaService.Add(w2);
                                }
                            }
                        }
                    }
                }
                // These are exposed to the caller and also written back to the order, so the new
                // criteria becomes the order's selected one.
                CriteriaID = VehicleCriteriaId;
                // Writing the new id to the order makes the next UpdateVehicleBox find this
                // criteria by id and reselect its name.
                _orderSubject.SelectedVehicleCriteria = CriteriaID;
                RightSteered = _newVehicleCriteria.RightHandDrive;
                #endregion
            }
        }

        /// <summary>
        /// Reads "Configurations\&lt;name&gt;.xml", where the name is the list item text. A missing
        /// or malformed file throws to the caller, since nothing here catches it.
        /// </summary>
        private AxleConfiguration ReadAxleConfFromXml(string fileName)
        {
            AxleConfiguration axleconfiguration;
            //Läser av xml.
            XmlSerializer reader =
                new XmlSerializer(typeof(AxleConfiguration));
            // The name is used unchanged to build the path, so it must match the file name exactly
            // apart from the ".xml" extension.
            using (StreamReader file = new StreamReader("Configurations\\" + fileName + ".xml"))
            {
                axleconfiguration = (AxleConfiguration)reader.Deserialize(file);
            }
            // Fult fix för att fixa så att semitrailer kan sedan 2013-06-21
            // I vanliga fall har gamla XML filer drivande auxlar som axleType 2 dvs non-steering.
            // Det ska numera huvudaxlarna vara axleType 8. Fixa till detta här.
            if (axleconfiguration.VehicleType == 0 || axleconfiguration.VehicleType == 1)
            {
                // Only the first driven type-2 axle of frame 0 is changed. Further driven type-2
                // axles keep their type.
                bool truckFixed = false;
                // counter follows the foreach position, so the type is changed through the Axles
                // list by index.
                int counter = 0;
                // Layouts of type 0 or 1 must have at least one frame, because Frames[0] is read
                // without a check.
                foreach (AxleType a in axleconfiguration.Frames[0].Axles)
                {
                    // For example, frame 0 axles of types 0, driven 2 and driven 2 become 0, 8 and
                    // 2. A non-driven type-2 axle is never changed.
                    if (a.Driven && a.Type == 2 && (!truckFixed))
                    {
                        axleconfiguration.Frames[0].Axles[counter].Type = 8;
                        truckFixed = true;
                    }
                    counter++;
                }
            }
            return axleconfiguration;
        }

        /// <summary>
        /// Stores each frame in order, numbering them frameNumber, frameNumber + 1 and so on. Each
        /// axle's limits come from the layout, with -100000 for every limit the layout does not
        /// carry, followed by a right and a left wheel row.
        /// </summary>
        private void SaveFrame(IFramesCriteria iFramesCriteria, IAxlesCriteria iAxlesCriteria,
            IWheelsCriteria iWheelsCriteria, int vehicleCriteriaId, int frameNumber, AxleConfiguration configuration)
        {
            // Frames are stored in the layout's order. Each frame takes its parallelism limits
            // from the layout, and its two text fields are empty.
            foreach (FrameType fr in configuration.Frames)
            {
                // The returned frame id links every axle saved for this frame.
                int FrameCriteriaId = iFramesCriteria.Add(vehicleCriteriaId,
                    frameNumber,
                    fr.ParallelismMax,
                    fr.ParallelismMin,
                    string.Empty,
                    string.Empty);

                foreach (AxleType a in fr.Axles)
                {
                    // This positional Add takes its values in a fixed order, and the trailing
                    // comments name each slot. Swapping two arguments would store a limit in the
                    // wrong column without any error.
                    int AxleCriteriaId = iAxlesCriteria.Add(FrameCriteriaId,
                        -100000, //DriverTo
                        -100000, //DriverTor
                        -100000, //PassengerTo
                        -100000, //PassengerTor
                        a.Driven, //Driven
                        a.ToeCenterPointMax,
                        a.ToeCenterPointMin,
                        string.Empty, //Model
                        string.Empty, //Manufacturer
                        string.Empty, //Comment
                        string.Empty, //SerialNumber
                        a.Type, //Type
                        a.AxleNo,
                        false,
                        -100000, //totaltot
                        a.TotalToeMax, //Max total toe
                        a.TotalToeMin, //MinTotalToe
                        a.TOOTLeft20Max, //toot20left
                        a.TOOTLeft20Min, //MinToot20Left
                        a.TOOTRight20Max, //MaxToot20Right
                        a.TOOTRight20Min, //MinToot20Right
                        -100000, //MaxTootMaxLeft
                        -100000, //MinTootMaxLeft
                        -100000, //MaxtootMaxRight
                        -100000, //MinTootMaxRight
                        a.OutOfSquareMax, //outof square
                        a.OutOfSquareMin,
                        -100000, //ratio
                        -100000,
                        a.TwinSteerMax, //twinsteer
                        a.TwinSteerMin);

                    // Both wheel rows take the same max-turn limits from the axle. Only camber,
                    // KPI and caster differ by side.
                    iWheelsCriteria.Add("RightWheel",
                        string.Empty,
                        AxleCriteriaId,
                        true,
                        -100000,
                        -100000,
                        a.MaxTurnRightMax,
                        a.MaxTurnLeftMax,
                        a.MaxTurnRightMin,
                        a.MaxTurnLeftMin,
                        a.CamberRightMax,
                        a.CamberRightMin,
                        a.KPIRightMax,
                        a.KPIRightMin,
                        a.CasterRightMax,
                        a.CasterRightMin,
                        -100000,
                        -100000,
                        -100000,
                        -100000);
                    // Like the right wheel, the left wheel row is added once per axle, after the
                    // right one. Its camber, KPI and caster limits come from the Left fields.
                    iWheelsCriteria.Add("LeftWheel",
                        string.Empty,
                        AxleCriteriaId,
                        false,
                        -100000,
                        -100000,
                        a.MaxTurnRightMax,
                        a.MaxTurnLeftMax,
                        a.MaxTurnRightMin,
                        a.MaxTurnLeftMin,
                        a.CamberLeftMax,
                        a.CamberLeftMin,
                        a.KPILeftMax,
                        a.KPILeftMin,
                        a.CasterLeftMax,
                        a.CasterLeftMin,
                        -100000,
                        -100000,
                        -100000,
                        -100000);
                }
                // frameNumber is a value parameter, so advancing it here does not change the
                // caller's FrameNumber variable.
                frameNumber++;
            }

            // After saving, the order's vehicle type follows the layout's own VehicleType, not the
            // combo index. For the combined type this is the first layout's type.
            _orderSubject.SelectedVehicleType = (VehicleTypes)configuration.VehicleType;
        }

        /// <summary>
        /// Hämta aktuell axelkonfiguration
        /// </summary>
        /// <param name="conf">Aktuell konfiguration, t.ex. "6x4"</param>
        /// <param name="frameNumber">Vilken vagn</param>
        /// <returns>Axelkonfiguration</returns>
        private AxleCriteriaCollection GetAxleList(string conf, int frameNumber)
        {
            // Returns a new collection on every call. Each axle gets an AxleNumber counted from 1
            // within its frame, an "Axle" name and all limits at -100000 from SetAxleValueDefault.
            // frameNumber matters only for names split across two frames: 6x2 on index 4 and 2, 3
            // or 4 AXLES on index 2.
            AxleCriteriaCollection acc = new AxleCriteriaCollection();
            #region Garrorex
            // The Garrorex layouts are checked before the standard ones. Their names ("6x6",
            // "8x8", "8x8 TAG") do not clash with the standard set, so at most one block fills
            // acc.
            if (Garrorex)
            {
                // All three 6x6 axles are driven. The first is SteeringPrimaryRight and the other
                // two are non-steering with independent suspension, which the preview draws the
                // same way.
                if (conf == "6x6")
                {
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = true;
                    a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryRight;
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = true;
                    a2.AxleType = (int)AxleCriteriaTypes.NonSteeringWithIndependentWheelSuspension;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                    AxleCriteria a3 = new AxleCriteria();
                    a3.AxleNumber = 3;
                    a3.Driven = true;
                    a3.AxleType = (int)AxleCriteriaTypes.NonSteeringWithIndependentWheelSuspension;
                    a3.Name = "Axle3";
                    SetAxleValueDefault(ref a3);
                    acc.Add(a3);
                }
                else if (conf == "8x8 TAG")
                {
                    // 8x8 TAG has the same first three axle types as 8x8 but ends in a tag axle
                    // with independent suspension. All four axles are driven.
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = true;
                    a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryRight;
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = true;
                    a2.AxleType = (int)AxleCriteriaTypes.SteeringSecondaryRight;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                    AxleCriteria a3 = new AxleCriteria();
                    a3.AxleNumber = 3;
                    a3.Driven = true;
                    a3.AxleType = (int)AxleCriteriaTypes.NonSteeringWithIndependentWheelSuspension;
                    a3.Name = "Axle3";
                    SetAxleValueDefault(ref a3);
                    acc.Add(a3);
                    AxleCriteria a4 = new AxleCriteria();
                    a4.AxleNumber = 4;
                    a4.Driven = true;
                    a4.AxleType = (int)AxleCriteriaTypes.TagWithIndependentWheelSuspension;
                    a4.Name = "Axle4";
                    SetAxleValueDefault(ref a4);
                    acc.Add(a4);
                }
                else if (conf == "8x8")
                {
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = true;
                    a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryRight;
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = true;
                    a2.AxleType = (int)AxleCriteriaTypes.SteeringSecondaryRight;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                    
                    AxleCriteria a3 = new AxleCriteria();
                    a3.AxleNumber = 3;
                    a3.Driven = true;
                    a3.AxleType = (int)AxleCriteriaTypes.NonSteeringWithIndependentWheelSuspension;
                    a3.Name = "Axle3";
                    SetAxleValueDefault(ref a3);
                    acc.Add(a3);
                    
                    AxleCriteria a4 = new AxleCriteria();
                    a4.AxleNumber = 4;
                    a4.Driven = true;
                    a4.AxleType = (int)AxleCriteriaTypes.NonSteeringWithIndependentWheelSuspension;
                    a4.Name = "Axle4";
                    SetAxleValueDefault(ref a4);
                    acc.Add(a4);
                }
            }
            #endregion
            // 4x2 is a non-driven steering axle stored as type 0, followed by a driven axle typed
            // SemiTrailerMainAxle. The truck layouts below use the same member for their driven
            // main axle.
            if (conf == "4x2")
            {
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = 0; //Styrande
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
                AxleCriteria a2 = new AxleCriteria();
                a2.AxleNumber = 2;
                a2.Driven = true;
                a2.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                a2.Name = "Axle2";
                SetAxleValueDefault(ref a2);
                acc.Add(a2);
            }
            else if (conf == "6x2")
            {
                // Index 4 is split into two frames: the front frame holds the steering and driven
                // axles, and the rear frame holds a single non-steering axle.
                if (comboBoxVehicleType.SelectedIndex == 4) // Semitrailer
                {
                    if (frameNumber == 1)
                    {
                        // Frame 1 of an index-4 6x2 holds the same two axles as 4x2.
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = 0; //Styrande
                        a.Name = "Axle1";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                        AxleCriteria a2 = new AxleCriteria();
                        a2.AxleNumber = 2;
                        a2.Driven = true;
                        a2.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                        a2.Name = "Axle2";
                        SetAxleValueDefault(ref a2);
                        acc.Add(a2);
                    }
                    else
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        // The name continues the vehicle's axle count ("Axle3") while AxleNumber
                        // restarts at 1 within the second frame.
                        a.Name = "Axle3";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                    }
                }
                else
                {
                    // Outside index 4, 6x2 is a single frame of three axles, and the third is
                    // non-steering and not driven.
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = false;
                    a.AxleType = 0; //Styrande
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = true;
                    a2.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                    AxleCriteria a3 = new AxleCriteria();
                    a3.AxleNumber = 3;
                    a3.Driven = false;
                    a3.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a3.Name = "Axle3";
                    SetAxleValueDefault(ref a3);
                    acc.Add(a3);
                }
            }
            else if (conf == "6x2 TAG")
            {
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = 0; //Styrande
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
                AxleCriteria a2 = new AxleCriteria();
                a2.AxleNumber = 2;
                a2.Driven = true;
                a2.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                a2.Name = "Axle2";
                SetAxleValueDefault(ref a2);
                acc.Add(a2);
                AxleCriteria a3 = new AxleCriteria();
                a3.AxleNumber = 3;
                a3.Driven = false;
                // 6x2 TAG differs from the single-frame 6x2 only in axle 3, which is a Tag axle
                // instead of a non-steering one.
                a3.AxleType = (int)AxleCriteriaTypes.Tag;
                a3.Name = "Axle3";
                SetAxleValueDefault(ref a3);
                acc.Add(a3);
            }
            else if (conf == "6x4")
            {
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryLeft; //Styrande
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
                AxleCriteria a2 = new AxleCriteria();
                a2.AxleNumber = 2;
                a2.Driven = true;
                a2.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                a2.Name = "Axle2";
                SetAxleValueDefault(ref a2);
                acc.Add(a2);
                AxleCriteria a3 = new AxleCriteria();
                a3.AxleNumber = 3;
                a3.Driven = true;
                // Axle 3 of 6x4 is stored as the raw type 2 and driven. This factory does not
                // apply the type-8 change that the file and custom paths make for driven type-2
                // axles.
                a3.AxleType = 2;
                a3.Name = "Axle3";
                SetAxleValueDefault(ref a3);
                acc.Add(a3);
            }
            else if (conf == "8x2")
            {
                // 8x2, 8x2 TAG and 8x4 share the order steer, second steer, driven main axle,
                // fourth axle. They differ only in axle 4: non-steering and not driven, Tag, or
                // non-steering and driven.
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryLeft; //Styrande
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
                AxleCriteria a2 = new AxleCriteria();
                a2.AxleNumber = 2;
                a2.Driven = false;
                a2.AxleType = (int)AxleCriteriaTypes.SteeringSecondaryLeft;
                a2.Name = "Axle2";
                SetAxleValueDefault(ref a2);
                acc.Add(a2);
                AxleCriteria a3 = new AxleCriteria();
                a3.AxleNumber = 3;
                a3.Driven = true;
                a3.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                a3.Name = "Axle3";
                SetAxleValueDefault(ref a3);
                acc.Add(a3);
                AxleCriteria a4 = new AxleCriteria();
                a4.AxleNumber = 4;
                a4.Driven = false;
                a4.AxleType = (int)AxleCriteriaTypes.NonSteering;
                a4.Name = "Axle4";
                SetAxleValueDefault(ref a4);
                acc.Add(a4);
            }
            else if (conf == "8x2 TAG")
            {
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryLeft; //Styrande
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
                AxleCriteria a2 = new AxleCriteria();
                a2.AxleNumber = 2;
                a2.Driven = false;
                a2.AxleType = (int)AxleCriteriaTypes.SteeringSecondaryLeft;
                a2.Name = "Axle2";
                SetAxleValueDefault(ref a2);
                acc.Add(a2);
                AxleCriteria a3 = new AxleCriteria();
                a3.AxleNumber = 3;
                a3.Driven = true;
                a3.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                a3.Name = "Axle3";
                SetAxleValueDefault(ref a3);
                acc.Add(a3);
                AxleCriteria a4 = new AxleCriteria();
                a4.AxleNumber = 4;
                a4.Driven = false;
                a4.AxleType = (int)AxleCriteriaTypes.Tag;
                a4.Name = "Axle4";
                SetAxleValueDefault(ref a4);
                acc.Add(a4);
            }
            else if (conf == "8x4")
            {
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = (int)AxleCriteriaTypes.SteeringPrimaryLeft; //Styrande
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
                AxleCriteria a2 = new AxleCriteria();
                a2.AxleNumber = 2;
                a2.Driven = false;
                a2.AxleType = (int)AxleCriteriaTypes.SteeringSecondaryLeft;
                a2.Name = "Axle2";
                SetAxleValueDefault(ref a2);
                acc.Add(a2);
                AxleCriteria a3 = new AxleCriteria();
                a3.AxleNumber = 3;
                a3.Driven = true;
                a3.AxleType = (int)AxleCriteriaTypes.SemiTrailerMainAxle;
                a3.Name = "Axle3";
                SetAxleValueDefault(ref a3);
                acc.Add(a3);
                AxleCriteria a4 = new AxleCriteria();
                a4.AxleNumber = 4;
                a4.Driven = true;
                a4.AxleType = (int)AxleCriteriaTypes.NonSteering;
                a4.Name = "Axle4";
                SetAxleValueDefault(ref a4);
                acc.Add(a4);
            }
            else if (conf == "1 AXLES")
            {
                // 1 AXLES is not split by frame, so any frameNumber gives the same single
                // non-steering axle.
                AxleCriteria a = new AxleCriteria();
                a.AxleNumber = 1;
                a.Driven = false;
                a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                a.Name = "Axle1";
                SetAxleValueDefault(ref a);
                acc.Add(a);
            }
            else if (conf == "2 AXLES")
            {
                // For a trailer (index 2), frame 1 is the drawbar part and frame 2 is the rest.
                // Names continue from "Axle3" on the rear frame, while numbers restart at 1.
                if (comboBoxVehicleType.SelectedIndex == 2) // Trailer
                {
                    if (frameNumber == 1)
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a.Name = "Axle1";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                    }
                    else
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a.Name = "Axle3";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                    }
                }
                else
                {
                    // Outside index 2, 2 AXLES is one frame with two non-steering axles numbered 1
                    // and 2.
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = false;
                    a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = false;
                    a2.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                }
            }
            else if (conf == "3 AXLES")
            {
                if (comboBoxVehicleType.SelectedIndex == 2) // Trailer
                {
                    if (frameNumber == 1)
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a.Name = "Axle1";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                    }
                    else
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a.Name = "Axle3";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                        AxleCriteria a2 = new AxleCriteria();
                        a2.AxleNumber = 2;
                        a2.Driven = false;
                        a2.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a2.Name = "Axle4";
                        SetAxleValueDefault(ref a2);
                        acc.Add(a2);
                    }
                }
                else
                {
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = false;
                    a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = false;
                    a2.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                    AxleCriteria a3 = new AxleCriteria();
                    a3.AxleNumber = 3;
                    a3.Driven = false;
                    a3.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a3.Name = "Axle3";
                    SetAxleValueDefault(ref a3);
                    acc.Add(a3);
                }
            }
            else if (conf == "4 AXLES")
            {
                // On a trailer, 4 AXLES puts two axles in each frame, named Axle1 and Axle2 in
                // frame 1 and Axle3 and Axle4 in frame 2, with numbers 1 and 2 in both.
                if (comboBoxVehicleType.SelectedIndex == 2) // Trailer
                {
                    if (frameNumber == 1)
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a.Name = "Axle1";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                        AxleCriteria a2 = new AxleCriteria();
                        a2.AxleNumber = 2;
                        a2.Driven = false;
                        a2.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a2.Name = "Axle2";
                        SetAxleValueDefault(ref a2);
                        acc.Add(a2);
                    }
                    else
                    {
                        AxleCriteria a = new AxleCriteria();
                        a.AxleNumber = 1;
                        a.Driven = false;
                        a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a.Name = "Axle3";
                        SetAxleValueDefault(ref a);
                        acc.Add(a);
                        AxleCriteria a2 = new AxleCriteria();
                        a2.AxleNumber = 2;
                        a2.Driven = false;
                        a2.AxleType = (int)AxleCriteriaTypes.NonSteering;
                        a2.Name = "Axle4";
                        SetAxleValueDefault(ref a2);
                        acc.Add(a2);
                    }
                }
                else
                {
                    AxleCriteria a = new AxleCriteria();
                    a.AxleNumber = 1;
                    a.Driven = false;
                    a.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a.Name = "Axle1";
                    SetAxleValueDefault(ref a);
                    acc.Add(a);
                    AxleCriteria a2 = new AxleCriteria();
                    a2.AxleNumber = 2;
                    a2.Driven = false;
                    a2.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a2.Name = "Axle2";
                    SetAxleValueDefault(ref a2);
                    acc.Add(a2);
                    AxleCriteria a3 = new AxleCriteria();
                    a3.AxleNumber = 3;
                    a3.Driven = false;
                    // Axle 3 of a non-trailer 4 AXLES layout is stored as the raw type 2 and not
                    // driven, while its neighbours are NonSteering.
                    a3.AxleType = 2;
                    a3.Name = "Axle3";
                    SetAxleValueDefault(ref a3);
                    acc.Add(a3);
                    AxleCriteria a4 = new AxleCriteria();
                    a4.AxleNumber = 4;
                    a4.Driven = false;
                    a4.AxleType = (int)AxleCriteriaTypes.NonSteering;
                    a4.Name = "Axle4";
                    SetAxleValueDefault(ref a4);
                    acc.Add(a4);
                }
            }

            // Falls back to a user layout of the selected name. GetCustomerAxleList takes the name
            // from lvFirstVehicle, not from conf.
            if (acc.Count == 0)
            {
                // The fallback result replaces acc, so the axles it returns also carry the -100000
                // defaults and "Axle" names built by GetCustomerAxleList.
                acc = GetCustomerAxleList(frameNumber);
                
            }

            return acc;
        }

        /// <summary>
        /// Returns the axles of the 1-based frame frameNumber from the user layout whose Name
        /// equals the first list's selection. Axle numbers restart at 1 within that frame, and the
        /// result is empty when no layout or frame matches.
        /// </summary>
        private AxleCriteriaCollection GetCustomerAxleList(int frameNumber)
        {
            AxleCriteriaCollection acc = new AxleCriteriaCollection();
            // The flag persists across frames, so at most one driven type-2 axle per call is
            // turned into type 8, matching the fix applied in ReadAxleConfFromXml.
            bool steerAxle = false;
            // Layouts are matched by Name, not by file name, so this finds user layouts whose file
            // name differs from their Name.
            foreach (AxleConfiguration ac in CustomConfigurations)
            {
                // SaveData calls this only after IsFormValid, so the first list has a selection
                // when SelectedItems[0] is read.
                if (lvFirstVehicle.SelectedItems[0].Text == ac.Name)
                {
                    // Despite its name, FrameNumber counts axles within the chosen frame; i is the
                    // frame counter.
                    int FrameNumber = 0;
                    int i = 0;
                    
                    foreach (FrameType ft in ac.Frames)
                    {
                        i++;
                        
                        // i is 1-based, like the frameNumber passed in, so a frameNumber of 1
                        // selects Frames[0]. A number past the last frame adds nothing.
                        if (i == frameNumber)
                        {
                            foreach (AxleType at in ft.Axles)
                            {
                                FrameNumber++;
                                AxleCriteria a = new AxleCriteria();
                                a.AxleNumber = FrameNumber;
                                a.Driven = at.Driven;
                                a.AxleType = at.Type;
                                a.Name = "Axle" + FrameNumber.ToString();
                                // For example, a frame with axles of types 0, driven 2 and driven
                                // 2 yields types 0, 8 and 2.
                                if (at.Driven && at.Type == 2 && (!steerAxle))
                                {
                                    a.AxleType = 8;
                                    steerAxle = true;
                                }
                                // The layout's own limits are not carried over here; every limit
                                // gets the -100000 default. SaveFrame, by contrast, stores the
                                // file's limits.
                                SetAxleValueDefault(ref a);
                                acc.Add(a);
                            }
                        }
                    }
                }
            }
            return acc;
        }

        /// <summary>
        /// Blanks the text fields and sets every limit to -100000, the unset value used throughout
        /// this form. It is called after the number, type and name are set and before the axle is
        /// saved.
        /// </summary>
        private void SetAxleValueDefault(ref AxleCriteria a)
        {
            // AxleNumber, Driven, AxleType, Name and FrameCriteriaId keep whatever the caller set;
            // only the three text fields and the limits are written.
            a.Model = "";
            a.Manufacturer = "";
            a.Comment = "";
            // Each Max and its matching Min get the same -100000, so a defaulted axle stores no
            // limit range. MaxOutOfSquare and MinOutOfSquare are each assigned twice with that
            // same value.
            a.MaxAxlePlay = -100000;
            a.MaxOutOfSquare = -100000;
            a.MaxRatio = -100000;
            a.MaxToeCentrePoint = -100000;
            a.MaxToot20Left = -100000;
            a.MaxToot20Right = -100000;
            a.MaxTootMaxLeft = -100000;
            a.MaxTootMaxRight = -100000;
            a.MaxTotalToe = -100000;
            a.MaxTwinSteerParallelism = -100000;
            a.MaxTwinsteerPlay = -100000;
            a.MaxOutOfSquare = -100000;
            a.MinAxlePlay = -100000;
            a.MinOutOfSquare = -100000;
            a.MinRatio = -100000;
            a.MinToeCentrePoint = -100000;
            a.MinToot20Left = -100000;
            a.MinToot20Right = -100000;
            a.MinTootMaxLeft = -100000;
            a.MinTootMaxRight = -100000;
            a.MinTotalToe = -100000;
            a.MinTwinSteerParallelism = -100000;
            a.MinTwinsteerPlay = -100000;
            a.MinOutOfSquare = -100000;
        }
        /// <summary>
        /// Same unset defaults for a wheel. The side and AxleCriteriaId must already be set by the
        /// caller.
        /// </summary>
        private void SetWheelValueDefault(ref WheelCriteria w)
        {
            // Comment is the only text field blanked; Name is left as the caller set it. Every Max
            // and Min limit, including the TOOT and MaxTurn ones, gets -100000.
            w.Comment = "";
            w.MaxCamber = -100000;
            w.MaxCaster = -100000;
            w.MaxMaxTurnLeft = -100000;
            w.MaxMaxTurnRight = -100000;
            w.MaxToe = -100000;
            w.MaxTOOTLeft = -100000;
            w.MaxTOOTRight = -100000;
            w.MaxKPI = -100000;
            w.MinCamber = -100000;
            w.MinCaster = -100000;
            w.MinMaxTurnLeft = -100000;
            w.MinMaxTurnRight = -100000;
            w.MinToe = -100000;
            w.MinTOOTLeft = -100000;
            w.MinTOOTRight = -100000;
            w.MinKPI = -100000;
        }

        #endregion DataAction Interface

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Abort rather than Cancel, so FormClosing lets the dialog close instead of treating
            // it as a refresh.
            DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// Sets the button texts, the vehicle type caption and the dialog's title and subtitle from
        /// the localized Strings resources.
        /// </summary>
        private void SelectAxleConfiguration_LanguageChanged(object sender, EventArgs e)
        {
            buttonOK.Text = Strings.Dialog_ManufacturerNewButtonOK;
            buttonCancel.Text = Strings.Dialog_ManufacturerNewButtonCancel;
            // The caption belongs to the visual extender attached to the type combo, not to the
            // combo itself, so it is reached through GetCaption.
            visualExtender1.GetCaption(comboBoxVehicleType).Text = Strings.Dialog_VehicleCriteriaEditLabelVehicleType;
            visualExtender1.GetTitle(this).TitleText = Strings.Button_NewOrder;
            buttonNew.Text = Strings.Button_New;
            visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_SelectAxleConfiguration;
        }

        /// <summary>
        /// Sätt typen som döper konfigurationen som ska användas.
        /// </summary>
        public void SetVehicleType(int type)
        {
            _vehicleType = type;
        }

        /// <summary>
        /// Every change of the type combo, including the ones made from code in Load, rebuilds both
        /// lists and the reselection.
        /// </summary>
        private void comboBoxVehicleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateVehicleBox();
        }

        /// <summary>
        /// Empties both lists, then refills them for the selected type index: 0 and 1 are trucks, 2
        /// is trailer, 3 is semitrailer, 4 is articulated, and 5 is combined. It adds the matching
        /// user layouts and reselects the order's current criteria by name.
        /// </summary>
        private void UpdateVehicleBox()
        {
            // ListView.Clear removes columns as well as items, so the second list is empty for
            // every type that does not refill it.
            lvFirstVehicle.Clear();
            lvSecondVehicle.Clear();
            // The index tests are separate ifs, but SelectedIndex holds a single value, so at most
            // one block runs. An index of -1 adds no built-in items.
            if (comboBoxVehicleType.SelectedIndex == 0)
            {
                // For index 0 the images are 2 and 3 from imageList1, which are the bus images.
                ListViewItem Truck4X2 = new ListViewItem(new string[]
                                               {
                                                   "4x2"
                                               }, 2, Color.Empty, Color.Empty,
                                           new Font("Microsoft Sans Serif", 15.75F,
                                                    FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
                ListViewItem Truck6X2TAG = new ListViewItem(new string[]
                                                {
                                                    "6x2 TAG"
                                                }, 3, Color.Empty, Color.Empty,
                                            new Font("Microsoft Sans Serif", 15.75F,
                                                     FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
                ListViewItem Truck6X4 = new ListViewItem(new string[]
                                                {
                                                    "6x4"
                                                }, 3, Color.Empty, Color.Empty,
                                            new Font("Microsoft Sans Serif", 15.75F,
                                                     FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
                lvFirstVehicle.Items.Add(Truck4X2);
                lvFirstVehicle.Items.Add(Truck6X2TAG);
                lvFirstVehicle.Items.Add(Truck6X4);
                // Index 0 offers no plain 6x2 entry. Its list is 4x2, 6x2 TAG and 6x4, each of
                // which both factories recognise.
                SecondVehicle = false;
            }
            if (comboBoxVehicleType.SelectedIndex == 1)
            {
                // With Garrorex set, index 1 shows only the three Garrorex names instead of the
                // seven truck layouts.
                if (Garrorex)
                {
                    AddGarrorexListViewItems();
                }
                else
                {
                    AddTruckListViewItems();
                }
                SecondVehicle = false;
            }
            // The trailer and semitrailer helpers set SecondVehicle themselves, according to the
            // current index.
            if (comboBoxVehicleType.SelectedIndex == 2)
            {
                AddTrailerListViewItems();

            }
            if (comboBoxVehicleType.SelectedIndex == 3)
            {
                AddSemiTrailerListViewItems();
            }
            if (comboBoxVehicleType.SelectedIndex == 4)
            {
                // Index 4 has a single built-in entry, 6x2, which both factories split into two
                // frames for this index.
                ListViewItem Semitrailer = new ListViewItem(new string[]
                                                {
                                                    "6x2"
                                                }, 0, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
                lvFirstVehicle.Items.Add(Semitrailer);
                SecondVehicle = false;
            }
            if (comboBoxVehicleType.SelectedIndex == 5)
            {
                // The seven truck names go to the first list for the combined type, the same list
                // index 1 shows without Garrorex.
                AddTruckListViewItems();
                // Lägg till en standard list med axel konfigurationer
                standardConfiguration = new CalveniaStandardAxleConfiguration();
                standardConfigurations.Add(standardConfiguration.CalveniaTruck4x2());
                standardConfigurations.Add(standardConfiguration.CalveniaTruck6x2());
                standardConfigurations.Add(standardConfiguration.CalveniaTruck6x2Tag());
                standardConfigurations.Add(standardConfiguration.CalveniaTruck6x4());
                standardConfigurations.Add(standardConfiguration.CalveniaTruck8x2());
                standardConfigurations.Add(standardConfiguration.CalveniaTruck8x2Tag());
                standardConfigurations.Add(standardConfiguration.CalveniaTruck8x4());
                // For index 5 this fills the second list with semitrailer layouts and makes it
                // visible.
                AddSemiTrailerListViewItems();
                // The three semitrailer layouts join the same list, so SaveData can resolve a
                // second-vehicle name without a file here as well.
                standardConfigurations.Add(standardConfiguration.CalveniaSemiTrailer1Axle());
                standardConfigurations.Add(standardConfiguration.CalveniaSemiTrailer2Axles());
                standardConfigurations.Add(standardConfiguration.CalveniaSemiTrailer3Axles());
                SecondVehicle = true;
                
            }
            // User layouts are appended after the built-in names, so they appear last in each
            // list.
            UpdateCustomerListBox();
            // The previous criteria is looked up by id. Find must return an object even for a new
            // order, because .Name is read without a null check.
            int selectedCriteria = _orderSubject.SelectedVehicleCriteria;
            string name = _orderSubject.VehiclesCriteria.Find(selectedCriteria).Name;
            // An empty or null name skips the reselection, and no item is selected.
            if (!String.IsNullOrEmpty(name))
            {
                foreach (ListViewItem item in lvFirstVehicle.Items)
                {
                    // Selecting the item by code fires SelectedIndexChanged, so the axle preview
                    // follows the restored selection.
                    if (item.Text == name)
                    {
                        item.Selected = true;
                        // Select activates the list view, moving focus to it after the item has
                        // been marked selected.
                        lvFirstVehicle.Select();
                    }
                }
            }
        }

        /// <summary>
        /// The seven names added here must match the strings that both GetAxleList overloads test,
        /// or a selection falls through to the user-layout lookups and, when no layout matches, to
        /// an empty axle list.
        /// </summary>
        private void AddTruckListViewItems()
        {
            // Image 9 is used for 4x2, 10 for the three 6-wheel names and 11 for the three 8-wheel
            // names.
            ListViewItem Truck4X2 = new ListViewItem(new string[]
                                                   {
                                                       "4x2"
                                                   }, 9, Color.Empty, Color.Empty,
                                               new Font("Microsoft Sans Serif", 15.75F,
                                                        FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Truck6X2 = new ListViewItem(new string[]
                                                    {
                                                        "6x2"
                                                    }, 10, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Truck6X2TAG = new ListViewItem(new string[]
                                                    {
                                                        "6x2 TAG"
                                                    }, 10, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Truck6X4 = new ListViewItem(new string[]
                                                    {
                                                        "6x4"
                                                    }, 10, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Truck8X2 = new ListViewItem(new string[]
                                                    {
                                                        "8x2"
                                                    }, 11, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Truck8X2TAG = new ListViewItem(new string[]
                                                    {
                                                        "8x2 TAG"
                                                    }, 11, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Truck8X4 = new ListViewItem(new string[]
                                                    {
                                                        "8x4"
                                                    }, 11, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));        
            lvFirstVehicle.Items.Add(Truck4X2);
            lvFirstVehicle.Items.Add(Truck6X2);
            lvFirstVehicle.Items.Add(Truck6X2TAG);
            lvFirstVehicle.Items.Add(Truck6X4);
            lvFirstVehicle.Items.Add(Truck8X2);
            lvFirstVehicle.Items.Add(Truck8X2TAG);
            lvFirstVehicle.Items.Add(Truck8X4);
        }

        /// <summary>
        /// All three items share image 26, the same index FindCorrectPictureID returns for every
        /// user layout while Garrorex is set.
        /// </summary>
        private void AddGarrorexListViewItems()
        {
            ListViewItem AMVL6X6 = new ListViewItem(new string[]
                                                       {
                                                           "6x6"
                                                       }, 26, Color.Empty, Color.Empty,
                                                   new Font("Microsoft Sans Serif", 15.75F,
                                                            FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem AMVL8X8 = new ListViewItem(new string[]
                                                    {
                                                        "8x8"
                                                    }, 26, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem AMVL8X8TAG = new ListViewItem(new string[]
                                                    {
                                                        "8x8 TAG"
                                                    }, 26, Color.Empty, Color.Empty,
                                                new Font("Microsoft Sans Serif", 15.75F,
                                                         FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));       
            lvFirstVehicle.Items.Add(AMVL6X6);
            lvFirstVehicle.Items.Add(AMVL8X8);
            lvFirstVehicle.Items.Add(AMVL8X8TAG);
        }

        private void AddTrailerListViewItems()
        {
            // These texts are the keys that both GetAxleList overloads split into two frames when
            // index 2 is selected.
            ListViewItem Axles2 = new ListViewItem(new string[]
                                                       {
                                                           "2 AXLES"
                                                       }, 12, Color.Empty, Color.Empty,
                                                   new Font("Microsoft Sans Serif", 15.75F,
                                                            FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Axles3 = new ListViewItem(new string[]
                                                   {
                                                       "3 AXLES"
                                                   }, 7, Color.Empty, Color.Empty,
                                               new Font("Microsoft Sans Serif", 15.75F,
                                                        FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Axles4 = new ListViewItem(new string[]
                                                   {
                                                       "4 AXLES"
                                                   }, 8, Color.Empty, Color.Empty,
                                               new Font("Microsoft Sans Serif", 15.75F,
                                                        FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            // The trailer list goes into the second view only for the combined type with the first
            // trailer type chosen in cbTrailerType. That combo is never shown, so in practice this
            // test depends on its index staying 0 or -1.
            if (comboBoxVehicleType.SelectedIndex == 5 && cbTrailerType.SelectedIndex == 0)
            {
                // Filling the second list makes SecondVehicle true, so IsFormValid then also
                // requires a selection there.
                lvSecondVehicle.Items.Add(Axles2);
                lvSecondVehicle.Items.Add(Axles3);
                lvSecondVehicle.Items.Add(Axles4);
                SecondVehicle = true;
            }
            else
            {
                lvFirstVehicle.Items.Add(Axles2);
                lvFirstVehicle.Items.Add(Axles3);
                lvFirstVehicle.Items.Add(Axles4);
                SecondVehicle = false;
            }
            
        }

        /// <summary>
        /// Unlike the trailer helper, only index 5 decides here whether the items go to the second
        /// list.
        /// </summary>
        private void AddSemiTrailerListViewItems()
        {
            // 1 AXLES exists only in the semitrailer set; the trailer set starts at 2 AXLES.
            ListViewItem Axles1 = new ListViewItem(new string[]
                                                   {
                                                       "1 AXLES"
                                                   }, 4, Color.Empty, Color.Empty,
                                               new Font("Microsoft Sans Serif", 15.75F,
                                                        FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Axles2 = new ListViewItem(new string[]
                                                   {
                                                       "2 AXLES"
                                                   }, 5, Color.Empty, Color.Empty,
                                               new Font("Microsoft Sans Serif", 15.75F,
                                                        FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            ListViewItem Axles3 = new ListViewItem(new string[]
                                                   {
                                                       "3 AXLES"
                                                   }, 6, Color.Empty, Color.Empty,
                                               new Font("Microsoft Sans Serif", 15.75F,
                                                        FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0)));
            if (comboBoxVehicleType.SelectedIndex == 5)
            {
                lvSecondVehicle.Items.Add(Axles1);
                lvSecondVehicle.Items.Add(Axles2);
                lvSecondVehicle.Items.Add(Axles3);
                SecondVehicle = true;
            }
            else
            {
                lvFirstVehicle.Items.Add(Axles1);
                lvFirstVehicle.Items.Add(Axles2);
                lvFirstVehicle.Items.Add(Axles3);
                SecondVehicle = false;
            }
        }

        /// <summary>
        /// Adds the user layouts for the current type to the first list. For the combined type it
        /// adds user trucks (type 1) to the first list and user semitrailers (type 3) to the
        /// second. Image 0 is used when no picture rule applies.
        /// </summary>
        private void UpdateCustomerListBox()
        {
            // Runs after the built-in items for the current index have been added, so user layouts
            // follow them in each list.
            foreach (AxleConfiguration ac in CustomConfigurations)
            {
                // Reset for each layout, so a picture chosen for one layout never carries over to
                // the next.
                int pictureId = 0;
                // Compares the stored VehicleType with the combo position, so a layout appears
                // under the type whose position equals its stored number.
                if (ac.VehicleType == comboBoxVehicleType.SelectedIndex)
                {
                    // Stored types 0 to 4 get a picture from their axle count. A layout stored as
                    // type 5 and shown under index 5 keeps image 0.
                    if (ac.VehicleType >= 0 && ac.VehicleType <= 4)
                        pictureId = FindCorrectPictureID(ac.VehicleType, ac);
                    // The item text is the layout Name. SaveData looks for a file of that name,
                    // and the factories use it as their lookup key.
                    lvFirstVehicle.Items.Add(new ListViewItem(new string[] { ac.Name }, pictureId, Color.Empty, Color.Empty,
                        new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0))));
                }
                // Under index 5 the test above adds only layouts stored as type 5. User trucks and
                // semitrailers reach the two lists through this block.
                if (comboBoxVehicleType.SelectedIndex == 5)
                {
                    if (ac.VehicleType == 1)
                    {
                        pictureId = FindCorrectPictureID(1, ac);
                        lvFirstVehicle.Items.Add(new ListViewItem(new string[] { ac.Name }, pictureId, Color.Empty, Color.Empty,
                            new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0))));
                    }
                    if (ac.VehicleType == 3)
                    {
                        pictureId = FindCorrectPictureID(3, ac);
                        // Type-3 layouts go to the second list, matching the built-in semitrailers
                        // that AddSemiTrailerListViewItems puts there for index 5.
                        lvSecondVehicle.Items.Add(new ListViewItem(new string[] { ac.Name }, pictureId, Color.Empty, Color.Empty,
                            new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, (System.Byte)(0))));
                    }
                }
            }
        }

        /// <summary>
        /// Picks the image from the total axle count over all frames. Indexes 13 to 25 are the
        /// "_green" images in imageList1, which mark user layouts, and Garrorex always uses 26. For
        /// example, a type-1 layout with 3 axles returns 23; a count no rule covers returns 0.
        /// </summary>
        private int FindCorrectPictureID(int vehicleType, AxleConfiguration configuration)
        {
            // Counts axles over every frame. A trailer stored as frames of 1 and 2 axles counts 3
            // and, as type 2, gets image 20.
            int axleCount = 0;
            foreach (FrameType frame in configuration.Frames)
            {
                foreach (AxleType axle in frame.Axles)
                {
                    axleCount++;
                }
            }
            // The Garrorex test comes after the count, and the count is not used when the flag is
            // set.
            if (Garrorex)
                return 26;

            // A count below a type's lowest rule falls out of the switch and returns 0. For
            // example, a 1-axle type-1 layout gets 0, as does every layout of type 5 or higher.
            switch (vehicleType)
            {
                case 0:
                    if (axleCount == 2) return 15;
                    if (axleCount >= 3) return 16;
                    break;
                case 1:
                    if (axleCount == 2) return 22;
                    if (axleCount == 3) return 23;
                    if (axleCount >= 4) return 24;
                    break;
                case 2:
                    if (axleCount == 2) return 25;
                    if (axleCount == 3) return 20;
                    if (axleCount >= 4) return 21;
                    break;
                case 3:
                    if (axleCount == 1) return 17;
                    if (axleCount == 2) return 18;
                    if (axleCount >= 3) return 19;
                    break;
                // A type-4 layout with 3 axles gets 13, and one with 4 or more gets 14.
                case 4:
                    if (axleCount == 3) return 13;
                    if (axleCount >= 4) return 14;
                    break;
            }
            return 0;
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Opens SelectVehicle as a modal dialog; its result is not read here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SelectVehicle selectVehicle = new SelectVehicle();
            selectVehicle.ShowDialog();
        }

        private void frameListViewAxles_Load(object sender, EventArgs e)
        {
        }

        private void cbTrailerType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by both list views. It rebuilds the axle preview from scratch each time; the old
        /// frames' axle lists are cleared first.
        /// </summary>
        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // f1 and f2 are the preview frames passed to the FrameItem overload of GetAxleList,
            // which reads their Number to choose the frame's axles.
            FrameListView.FrameItem f1 = null;
            FrameListView.FrameItem f2 = null;

            // For the combined type the preview is rebuilt even with nothing picked in the first
            // list, so choosing only the second vehicle still shows its axles.
            if (lvFirstVehicle.SelectedItems.Count > 0
                || comboBoxVehicleType.SelectedIndex == 5)
            {
                foreach (FrameItem item in frameListViewAxles.FrameItems)
                {
                    item.AxleItems.Clear();
                }
                frameListViewAxles.FrameItems.Clear();
                // Types 0, 1 and 3 preview one frame. The outer test passed without index 5, so
                // the first list has a selection and SelectedItems[0] can be read.
                if (comboBoxVehicleType.SelectedIndex == 0 ||
                    comboBoxVehicleType.SelectedIndex == 1 ||
                    comboBoxVehicleType.SelectedIndex == 3)
                {
                    f1 = new FrameItem();
                    f1.Number = 1;
                    frameListViewAxles.FrameItems.Add(f1);
                    // The returned axle items are copied one by one into the new frame's own list.
                    foreach (AxleItem o in GetAxleList(lvFirstVehicle.SelectedItems[0].Text, f1))
                    {
                        frameListViewAxles.FrameItems[0].AxleItems.Add(o);
                    }
                }
                else if (comboBoxVehicleType.SelectedIndex == 5)
                {
                    f1 = new FrameItem();
                    f1.Number = 1;
                    frameListViewAxles.FrameItems.Add(f1);
                    // Starts with an empty collection, so an empty first list still gives frame 1
                    // with no axles.
                    AxleItemCollection acc = new AxleItemCollection();
                    if (lvFirstVehicle.SelectedItems.Count > 0)
                        acc = GetAxleList(lvFirstVehicle.SelectedItems[0].Text, f1);
                    foreach (AxleItem o in acc)
                    {
                        frameListViewAxles.FrameItems[0].AxleItems.Add(o);
                    }
                    // The second frame is added only when a second vehicle is picked, so
                    // FrameItems[1] exists only in that case.
                    if (lvSecondVehicle.SelectedItems.Count > 0)
                    {
                        f2 = new FrameItem();
                        // The second vehicle's frame is numbered 1, so GetAxleList and
                        // GetCustomerConfiguration read its layout's first frame rather than a
                        // second one.
                        f2.Number = 1;
                        frameListViewAxles.FrameItems.Add(f2);
                        foreach (AxleItem o in GetAxleList(lvSecondVehicle.SelectedItems[0].Text, f2))
                        {
                            frameListViewAxles.FrameItems[1].AxleItems.Add(o);
                        }
                    }
                }
                else
                {
                    // Types 2 and 4 are previewed as two frames of the same layout, matching the
                    // two frames SaveData stores for them.
                    f1 = new FrameItem();
                    f1.Number = 1;
                    frameListViewAxles.FrameItems.Add(f1);
                    foreach (AxleItem o in GetAxleList(lvFirstVehicle.SelectedItems[0].Text, f1))
                    {
                        frameListViewAxles.FrameItems[0].AxleItems.Add(o);
                    }
                    // For types 2 and 4 the second frame is always added, even when GetAxleList
                    // returns no axles for it.
                    f2 = new FrameItem();
                    f2.Number = 2;
                    frameListViewAxles.FrameItems.Add(f2);
                    foreach (AxleItem o in GetAxleList(lvFirstVehicle.SelectedItems[0].Text, f2))
                    {
                        frameListViewAxles.FrameItems[1].AxleItems.Add(o);
                    }
                }
                // Called once, after every frame has been filled.
                frameListViewAxles.LayoutSections();
            }

        }

        #region Axle Configuration factory
        /// <summary>
        /// Preview counterpart of the AxleCriteria factory above. The same names give the same axle
        /// layout, drawn as FrameListView items. Steering side follows the order's right-hand
        /// steering flag, and the frame is chosen by f.Number.
        /// </summary>
        private FrameListView.AxleItemCollection GetAxleList(string conf, FrameListView.FrameItem f)
        {
            // Each item is built with frame f, and its Number counts from 1 within that frame.
            FrameListView.AxleItemCollection acc = new FrameListView.AxleItemCollection();
            #region Garrorex
            if (Garrorex)
            {
                // Every Garrorex preview axle is driven and drawn with independent suspension,
                // matching the types the saving factory stores for the same names.
                if (conf == "6x6")
                {
                    FrameListView.AxleItemPrimarySteering a =
                        new FrameListView.AxleItemPrimarySteering(f);
                    a.Driven = true;
                    a.Number = 1;
                    a.IndependentWheelSuspension = true;
                    // SteeredByLeftSide is true exactly when the order's right-hand steering flag
                    // is false.
                    a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                    acc.Add(a);
                    FrameListView.AxleItemNonSteering a2 =
                        new FrameListView.AxleItemNonSteering(f);
                    a2.Number = 2;
                    a2.IndependentWheelSuspension = true;
                    a2.Driven = true;
                    acc.Add(a2);
                    FrameListView.AxleItemNonSteering a3 =
                        new FrameListView.AxleItemNonSteering(f);
                    a3.Number = 3;
                    a3.IndependentWheelSuspension = true;
                    a3.Driven = true;
                    acc.Add(a3);
                }
                else if (conf == "8x8 TAG")
                {
                    FrameListView.AxleItemPrimarySteering a =
                        new FrameListView.AxleItemPrimarySteering(f);
                    a.Driven = true;
                    a.Number = 1;
                    a.IndependentWheelSuspension = true;
                    a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                    acc.Add(a);
                    FrameListView.AxleItemSecondarySteering a2 =
                        new FrameListView.AxleItemSecondarySteering(f);
                    a2.Driven = true;
                    a2.Number = 2;
                    a2.IndependentWheelSuspension = true;
                    a2.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                    acc.Add(a2);
                    FrameListView.AxleItemNonSteering a3 =
                        new FrameListView.AxleItemNonSteering(f);
                    a3.Number = 3;
                    a3.Driven = true;
                    a3.IndependentWheelSuspension = true;
                    acc.Add(a3);
                    FrameListView.AxleItemTag a4 =
                        new FrameListView.AxleItemTag(f);
                    a4.Number = 4;
                    a4.Driven = true;
                    a4.IndependentWheelSuspension = true;
                    acc.Add(a4);
                }
                else if (conf == "8x8")
                {
                    FrameListView.AxleItemPrimarySteering a =
                        new FrameListView.AxleItemPrimarySteering(f);
                    a.Driven = true;
                    a.IndependentWheelSuspension = true;
                    a.Number = 1;
                    a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                    acc.Add(a);
                    FrameListView.AxleItemSecondarySteering a2 =
                        new FrameListView.AxleItemSecondarySteering(f);
                    a2.Driven = true;
                    a2.Number = 2;
                    a2.IndependentWheelSuspension = true;
                    a2.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                    acc.Add(a2);
                    FrameListView.AxleItemNonSteering a3 =
                        new FrameListView.AxleItemNonSteering(f);
                    a3.Number = 3;
                    a3.Driven = true;
                    a3.IndependentWheelSuspension = true;
                    acc.Add(a3);
                    FrameListView.AxleItemNonSteering a4 =
                        new FrameListView.AxleItemNonSteering(f);
                    a4.Number = 4;
                    a4.Driven = true;
                    a4.IndependentWheelSuspension = true;
                    acc.Add(a4);
                }
            }
            #endregion
            // Built-in names take their steering side from the order, while
            // GetCustomerConfiguration takes it from the layout's RightSteered.
            if (conf == "4x2")
            {
                FrameListView.AxleItemPrimarySteering a =
                    new FrameListView.AxleItemPrimarySteering(f);
                a.Driven = false;
                a.Number = 1;
                a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a);
                FrameListView.AxleItemNonSteering a2 =
                    new FrameListView.AxleItemNonSteering(f);
                a2.Number = 2;
                a2.Driven = true;
                acc.Add(a2);
            }
            else if (conf == "6x2")
            {
                // Index 4 splits 6x2 into the same two frames as the saving factory: two axles in
                // frame 1 and one in frame 2.
                if (comboBoxVehicleType.SelectedIndex == 4) // Semitrailer
                {
                    if (f.Number == 1)
                    {
                        FrameListView.AxleItemPrimarySteering a =
                            new FrameListView.AxleItemPrimarySteering(f);
                        a.Driven = false;
                        a.Number = 1;
                        a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                        acc.Add(a);
                        FrameListView.AxleItemNonSteering a2 =
                            new FrameListView.AxleItemNonSteering(f);
                        a2.Number = 2;
                        a2.Driven = true;
                        acc.Add(a2);
                    }
                    else
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Number = 1;
                        a.Driven = false;
                        acc.Add(a);
                    }
                }
                else
                {
                    FrameListView.AxleItemPrimarySteering a =
                        new FrameListView.AxleItemPrimarySteering(f);
                    a.Driven = false;
                    a.Number = 1;
                    a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                    acc.Add(a);
                    FrameListView.AxleItemNonSteering a2 =
                        new FrameListView.AxleItemNonSteering(f);
                    a2.Number = 2;
                    a2.Driven = true;
                    acc.Add(a2);
                    FrameListView.AxleItemNonSteering a3 =
                        new FrameListView.AxleItemNonSteering(f);
                    a3.Number = 3;
                    a3.Driven = false;
                    acc.Add(a3);
                }
            }
            else if (conf == "6x2 TAG")
            {
                FrameListView.AxleItemPrimarySteering a =
                    new FrameListView.AxleItemPrimarySteering(f);
                a.Driven = false;
                a.Number = 1;
                a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a);
                FrameListView.AxleItemNonSteering a2 =
                    new FrameListView.AxleItemNonSteering(f);
                a2.Number = 2;
                a2.Driven = true;
                acc.Add(a2);
                FrameListView.AxleItemTag a3 = new FrameListView.AxleItemTag(f);
                a3.Number = 3;
                a3.Driven = false;
                acc.Add(a3);
            }
            else if (conf == "6x4")
            {
                // The preview draws axle 3 of 6x4 as a driven non-steering axle, while the saved
                // row uses the raw type 2.
                FrameListView.AxleItemPrimarySteering a =
                    new FrameListView.AxleItemPrimarySteering(f);
                a.Driven = false;
                a.Number = 1;
                a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a);
                FrameListView.AxleItemNonSteering a2 =
                    new FrameListView.AxleItemNonSteering(f);
                a2.Number = 2;
                a2.Driven = true;
                acc.Add(a2);
                FrameListView.AxleItemNonSteering a3 =
                    new FrameListView.AxleItemNonSteering(f);
                a3.Number = 3;
                a3.Driven = true;
                acc.Add(a3);
            }
            else if (conf == "8x2")
            {
                // 8x2, 8x2 TAG and 8x4 all draw a primary and a secondary steering axle, followed
                // by a driven axle and a fourth axle.
                FrameListView.AxleItemPrimarySteering a =
                    new FrameListView.AxleItemPrimarySteering(f);
                a.Driven = false;
                a.Number = 1;
                a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a);
                FrameListView.AxleItemSecondarySteering a2 =
                    new FrameListView.AxleItemSecondarySteering(f);
                a2.Driven = false;
                a2.Number = 2;
                a2.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a2);
                FrameListView.AxleItemNonSteering a3 =
                    new FrameListView.AxleItemNonSteering(f);
                a3.Number = 3;
                a3.Driven = true;
                acc.Add(a3);
                FrameListView.AxleItemNonSteering a4 =
                    new FrameListView.AxleItemNonSteering(f);
                a4.Number = 4;
                a4.Driven = false;
                acc.Add(a4);
            }
            else if (conf == "8x2 TAG")
            {
                FrameListView.AxleItemPrimarySteering a =
                   new FrameListView.AxleItemPrimarySteering(f);
                a.Driven = false;
                a.Number = 1;
                a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a);
                FrameListView.AxleItemSecondarySteering a2 =
                    new FrameListView.AxleItemSecondarySteering(f);
                a2.Driven = false;
                a2.Number = 2;
                a2.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a2);
                FrameListView.AxleItemNonSteering a3 =
                    new FrameListView.AxleItemNonSteering(f);
                a3.Number = 3;
                a3.Driven = true;
                acc.Add(a3);
                FrameListView.AxleItemTag a4 =
                    new FrameListView.AxleItemTag(f);
                a4.Number = 4;
                a4.Driven = false;
                acc.Add(a4);
            }
            else if (conf == "8x4")
            {
                FrameListView.AxleItemPrimarySteering a =
                    new FrameListView.AxleItemPrimarySteering(f);
                a.Driven = false;
                a.Number = 1;
                a.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a);
                FrameListView.AxleItemSecondarySteering a2 =
                    new FrameListView.AxleItemSecondarySteering(f);
                a2.Driven = false;
                a2.Number = 2;
                a2.SteeredByLeftSide = !_orderSubject.SelectedRightHandSteering;
                acc.Add(a2);
                FrameListView.AxleItemNonSteering a3 =
                    new FrameListView.AxleItemNonSteering(f);
                a3.Number = 3;
                a3.Driven = true;
                acc.Add(a3);
                FrameListView.AxleItemNonSteering a4 =
                    new FrameListView.AxleItemNonSteering(f);
                a4.Number = 4;
                a4.Driven = true;
                acc.Add(a4);
            }
            else if (conf == "1 AXLES")
            {
                // The single axle is drawn the same way for every frame number.
                FrameListView.AxleItemNonSteering a =
                    new FrameListView.AxleItemNonSteering(f);
                a.Driven = false;
                a.Number = 1;
                acc.Add(a);
            }
            else if (conf == "2 AXLES")
            {
                // Both frames of a trailer 2 AXLES show one non-steering axle, numbered 1 in each.
                if (comboBoxVehicleType.SelectedIndex == 2) // Trailer
                {
                    if (f.Number == 1)
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Driven = false;
                        a.Number = 1;
                        acc.Add(a);
                    }
                    else
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Number = 1;
                        a.Driven = false;
                        acc.Add(a);
                    }
                }
                else
                {
                    FrameListView.AxleItemNonSteering a =
                        new FrameListView.AxleItemNonSteering(f);
                    a.Driven = false;
                    a.Number = 1;
                    acc.Add(a);
                    FrameListView.AxleItemNonSteering a2 =
                        new FrameListView.AxleItemNonSteering(f);
                    a2.Number = 2;
                    a2.Driven = false;
                    acc.Add(a2);
                }
            }
            else if (conf == "3 AXLES")
            {
                // On a trailer, frame 1 shows one axle and frame 2 shows two, numbered from 1 in
                // each frame.
                if (comboBoxVehicleType.SelectedIndex == 2) // Trailer
                {
                    if (f.Number == 1)
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Driven = false;
                        a.Number = 1;
                        acc.Add(a);
                    }
                    else
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Number = 1;
                        a.Driven = false;
                        acc.Add(a);
                        FrameListView.AxleItemNonSteering a2 =
                            new FrameListView.AxleItemNonSteering(f);
                        a2.Number = 2;
                        a2.Driven = false;
                        acc.Add(a2);
                    }
                }
                else
                {
                    FrameListView.AxleItemNonSteering a =
                        new FrameListView.AxleItemNonSteering(f);
                    a.Driven = false;
                    a.Number = 1;
                    acc.Add(a);
                    FrameListView.AxleItemNonSteering a2 =
                        new FrameListView.AxleItemNonSteering(f);
                    a2.Number = 2;
                    a2.Driven = false;
                    acc.Add(a2);
                    FrameListView.AxleItemNonSteering a3 =
                        new FrameListView.AxleItemNonSteering(f);
                    a3.Number = 3;
                    a3.Driven = false;
                    acc.Add(a3);
                }
            }
            else if (conf == "4 AXLES")
            {
                // Here the combined type is treated like a trailer, so a "4 AXLES" second vehicle
                // previews only its frame-1 axles.
                if (comboBoxVehicleType.SelectedIndex == 2 ||
                    comboBoxVehicleType.SelectedIndex == 5) // Trailer
                {
                    // Frames 1 and 2 each show two axles, numbered 1 and 2.
                    if (f.Number == 1)
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Driven = false;
                        a.Number = 1;
                        acc.Add(a);
                        FrameListView.AxleItemNonSteering a2 =
                            new FrameListView.AxleItemNonSteering(f);
                        a2.Number = 2;
                        a2.Driven = false;
                        acc.Add(a2);
                    }
                    else
                    {
                        FrameListView.AxleItemNonSteering a =
                            new FrameListView.AxleItemNonSteering(f);
                        a.Number = 1;
                        a.Driven = false;
                        acc.Add(a);
                        FrameListView.AxleItemNonSteering a2 =
                            new FrameListView.AxleItemNonSteering(f);
                        a2.Number = 2;
                        a2.Driven = false;
                        acc.Add(a2);
                    }
                }
                else
                {
                    // Outside the trailer and combined types, 4 AXLES shows four non-steering
                    // axles, although the saving factory stores axle 3 as the raw type 2.
                    FrameListView.AxleItemNonSteering a =
                        new FrameListView.AxleItemNonSteering(f);
                    a.Driven = false;
                    a.Number = 1;
                    acc.Add(a);
                    FrameListView.AxleItemNonSteering a2 =
                        new FrameListView.AxleItemNonSteering(f);
                    a2.Number = 2;
                    a2.Driven = false;
                    acc.Add(a2);
                    FrameListView.AxleItemNonSteering a3 =
                        new FrameListView.AxleItemNonSteering(f);
                    a3.Number = 3;
                    a3.Driven = false;
                    acc.Add(a3);
                    FrameListView.AxleItemNonSteering a4 =
                        new FrameListView.AxleItemNonSteering(f);
                    a4.Number = 4;
                    a4.Driven = false;
                    acc.Add(a4);
                }
            }
            // An unknown name falls through to the user layouts, which are matched on conf and
            // f.Number.
            if (acc.Count == 0)
            {
                // conf and f are passed through, so the custom preview uses the text of the
                // clicked list, unlike GetCustomerAxleList, which reads the first list only.
                acc = GetCustomerConfiguration(conf, f);
            }
            return acc;
        }

        /// <summary>
        /// Maps each stored axle type of the layout's frame f.Number to a preview item. Steering
        /// side comes from the layout's RightSteered. Types not listed here add nothing, although
        /// they still advance the axle number.
        /// </summary>
        private FrameListView.AxleItemCollection GetCustomerConfiguration(string conf,
            FrameItem f)
        {
            FrameListView.AxleItemCollection acc = new FrameListView.AxleItemCollection();
            // Declared outside the layout loop, so numbering is not restarted per layout. Every
            // axle of the chosen frame advances it.
            int AxleNumber = 0;
            foreach (AxleConfiguration ac in CustomConfigurations)
            {
                if (conf == ac.Name)
                {
                    // FrameNumber is 1-based and is advanced after each frame, so f.Number 2
                    // selects Frames[1]. A number past the last frame returns an empty collection.
                    int FrameNumber = 1;
                    foreach (FrameType ft in ac.Frames)
                    {
                        if (FrameNumber == f.Number)
                        {
                            foreach (AxleType at in ft.Axles)
                            {
                                AxleNumber++;
                                // The Left steering types are drawn without independent
                                // suspension. Driven and the steering side come from the layout.
                                if (at.Type == (int)AxleCriteriaTypes.SteeringPrimaryLeft)
                                {
                                    FrameListView.AxleItemPrimarySteering a =
                                        new FrameListView.AxleItemPrimarySteering(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    a.Number = AxleNumber;
                                    a.SteeredByLeftSide = !ac.RightSteered;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.SteeringSecondaryLeft)
                                {
                                    FrameListView.AxleItemSecondarySteering a =
                                        new FrameListView.AxleItemSecondarySteering(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    a.Number = AxleNumber;
                                    a.SteeredByLeftSide = !ac.RightSteered;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.NonSteering)
                                {
                                    // Plain non-steering axles copy Driven directly and keep the
                                    // item's own suspension and wheel settings.
                                    FrameListView.AxleItemNonSteering a =
                                        new FrameListView.AxleItemNonSteering(f);
                                    a.Driven = at.Driven;
                                    a.Number = AxleNumber;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.Tag)
                                {
                                    // Tag axles are drawn without independent suspension here; the
                                    // independent variant is handled further down.
                                    FrameListView.AxleItemTag a =
                                        new FrameListView.AxleItemTag(f);
                                    a.Driven = at.Driven;
                                    a.Number = AxleNumber;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.SteeringPrimaryRight)
                                {
                                    FrameListView.AxleItemPrimarySteering a =
                                        new FrameListView.AxleItemPrimarySteering(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    // The ...Right axle types are drawn with independent wheel
                                    // suspension. Both the Left and Right types take their
                                    // steering side from the layout.
                                    a.IndependentWheelSuspension = true;
                                    a.Number = AxleNumber;
                                    a.SteeredByLeftSide = !ac.RightSteered;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.SteeringSecondaryRight)
                                {
                                    FrameListView.AxleItemSecondarySteering a =
                                        new FrameListView.AxleItemSecondarySteering(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    a.IndependentWheelSuspension = true;
                                    a.Number = AxleNumber;
                                    a.SteeredByLeftSide = !ac.RightSteered;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.NonSteeringWithIndependentWheelSuspension)
                                {
                                    // This type maps to the same non-steering item as NonSteering,
                                    // with independent suspension turned on.
                                    FrameListView.AxleItemNonSteering a =
                                        new FrameListView.AxleItemNonSteering(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    a.IndependentWheelSuspension = true;
                                    a.Number = AxleNumber;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.TagWithIndependentWheelSuspension)
                                {
                                    FrameListView.AxleItemTag a =
                                        new FrameListView.AxleItemTag(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    a.IndependentWheelSuspension = true;
                                    a.Number = AxleNumber;
                                    acc.Add(a);
                                }
                                else if (at.Type == (int)AxleCriteriaTypes.NonSteeringWithoutDoubleMountedWheels)
                                {
                                    // This is the only type that sets DoubleMountedWheel, here to
                                    // false, and it also turns independent suspension off
                                    // explicitly.
                                    FrameListView.AxleItemNonSteering a =
                                        new FrameListView.AxleItemNonSteering(f);
                                    if (at.Driven)
                                    {
                                        a.Driven = true;
                                    }
                                    else
                                    {
                                        a.Driven = false;
                                    }
                                    a.DoubleMountedWheel = false;
                                    a.IndependentWheelSuspension = false;
                                    a.Number = AxleNumber;
                                    acc.Add(a);
                                }
                            }
                        }
                        // Advanced after every frame, so only the frame whose position equals
                        // f.Number contributes axles.
                        FrameNumber++;
                    }
                }
            }

            // A new collection is returned. It is empty when no layout Name equals conf.
            return acc;
        }
        #endregion
    }
}
