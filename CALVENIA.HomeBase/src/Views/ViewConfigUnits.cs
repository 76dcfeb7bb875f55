/*
 * Lets the user choose display units for six alignment angles, for length and for pressure through
 * eight combo boxes, and writes those choices into the shared HomeBase configuration. LoadData
 * binds each box to one of the four unit arrays. On its first call it fetches the configuration
 * service, then selects the stored units and enables the boxes only for an admin. The _locked flag
 * keeps those programmatic selections from counting as edits. While unlocked,
 * comboBox_SelectedIndexChanged marks the view as changed and enables the apply button. SaveData
 * copies each SelectedValue back into the configuration, calls Write and clears that state again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using CALVENIA.HomeBase.Resources;
using UnitType = CALVENIA.HomeBase.Controls.Settings.UnitType;

namespace CALVENIA.HomeBase.Views
{
    [ViewDescription("ViewConfigUnits")]
    public partial class ViewConfigUnits : ViewBase
    {
        #region ==================== Private Variables ==================================

        /// <summary>
        /// Both stay null until the first LoadData, which assigns them together. SaveData checks
        /// only the service before using the configuration.
        /// </summary>
        private IConfigurationService _iconfigurationService = null;
        private IHomeBaseConfiguration _iHomeBaseConfiguration = null;

        /// <summary>
        /// True while LoadData fills and selects the combo boxes, so the SelectedIndexChanged
        /// events it raises are not taken as user edits.
        /// </summary>
        private bool _locked = false;
        /// <summary>
        /// Backs the Changed property. A user selection sets it, and SaveData clears it after
        /// writing.
        /// </summary>
        private bool _isChanged = false;

        #endregion

        #region ==================== Units For Lists ====================================
        /// <summary>
        /// TYPES OF LENGHT UNITS
        /// </summary>
        UnitType[] _lenghtUnits = new UnitType[] {
            new UnitType(Strings.Millimeter, Convert.ToInt32(LenghtUnit.mm)),
            new UnitType(Strings.Centimeter, Convert.ToInt32(LenghtUnit.cm)),
            new UnitType(Strings.Meter, Convert.ToInt32(LenghtUnit.m)),
            new UnitType(Strings.Feet, Convert.ToInt32(LenghtUnit.ft)),
            new UnitType(Strings.Inch, Convert.ToInt32(LenghtUnit.inch))
        };

        /// <summary>
        /// DATA UNITS
        /// </summary>
        UnitType[] _unitsData = new UnitType[] {
            new UnitType(Strings.DegreesAndMinutes, Convert.ToInt32(AngleUnit.DEGREES)),
            new UnitType(Strings.DecimalDegree, Convert.ToInt32(AngleUnit.GRADE))
        };

        /// <summary>
        /// TOE UNITS
        /// </summary>
        UnitType[] _unitsTOEList = new UnitType[] {
            new UnitType(Strings.DegreesAndMinutes, Convert.ToInt32(AngleUnit.DEGREES)),
            new UnitType(Strings.DecimalDegree, Convert.ToInt32(AngleUnit.GRADE)),
            new UnitType(Strings.MillimeterPerMeter, Convert.ToInt32(AngleUnit.MM_PER_M)),
            new UnitType(Strings.FractionalInches, Convert.ToInt32(AngleUnit.INCH_PER_INCH))
        };

        /// <summary>
        /// PRESSURE UNITS
        /// </summary>
        UnitType[] _unitsPressureList = new UnitType[] {
            new UnitType("bar", Convert.ToInt32(PressureUnit.BAR)),
            new UnitType("hPa", Convert.ToInt32(PressureUnit.HPA)),
            new UnitType("kPa", Convert.ToInt32(PressureUnit.KPA)),
            new UnitType("psi", Convert.ToInt32(PressureUnit.LB_SQ_INCH)),
            new UnitType("psf", Convert.ToInt32(PressureUnit.LB_SQ_FOOT)),
            new UnitType("N/cm²", Convert.ToInt32(PressureUnit.N_SQ_CM)),
            new UnitType("N/m²", Convert.ToInt32(PressureUnit.N_SQ_M)),
            new UnitType("Kg/cm²", Convert.ToInt32(PressureUnit.KG_SQ_CM)),
            new UnitType("ftH2O", Convert.ToInt32(PressureUnit.FT_H2O)),
            new UnitType("ftHg", Convert.ToInt32(PressureUnit.FT_HG)),
            new UnitType("torr", Convert.ToInt32(PressureUnit.TORR)),
            new UnitType("atm", Convert.ToInt32(PressureUnit.ATM)),
            new UnitType("kN/m²", Convert.ToInt32(PressureUnit.KN_SQ_M))
        };

        #endregion

        #region ==================== Constructor ========================================

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewConfigUnits()
        {
            // Must run first, because it creates the button and combo boxes that the next lines
            // and every other method use.
            InitializeComponent();
            this.BackImage = new Bitmap(GetType().Assembly.GetManifestResourceStream(
                "CALVENIA.HomeBase.icons._255x255.gears1.png"));

            // The button starts disabled. Only comboBox_SelectedIndexChanged enables it, and
            // SaveData disables it again.
            buttonApplySettings.Enabled = false;
        }

        /// <summary>
        /// Translate
        /// </summary>
        protected override void OnTranslate()
        {
            base.OnTranslate();

            visualExtender1.GetTitle(panel1).TitleText = Strings.ViewConfigUnits;

            CaptionText = Strings.ViewConfigUnits;

            // Each caption is read from the Strings resource at call time, so the labels follow
            // whatever culture that resource resolves to when OnTranslate runs.
            visualExtender1.GetCaption(comboBoxToe).Text = Strings.Label_Toe;
            visualExtender1.GetCaption(comboBoxCamber).Text = Strings.Label_Camber;
            visualExtender1.GetCaption(comboBoxKPI).Text = Strings.Label_KPI;
            visualExtender1.GetCaption(comboBoxCaster).Text = Strings.Label_Caster;
            visualExtender1.GetCaption(comboBoxMaxWheelTurn).Text = Strings.Label_MaxWheelTurn;
            visualExtender1.GetCaption(comboBoxToeOutOnTurn).Text = Strings.Label_ToeOutOnTurn;
            visualExtender1.GetCaption(comboBoxLength).Text = Strings.Label_Length;
            buttonApplySettings.Text = Strings.Button_ApplySettings;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The bindings and data sources are released only when managed state is being
            // disposed, before the designer components are disposed and before the base class
            // runs.
            if (disposing)
            {
                comboBoxToe.DataBindings.Clear();
                comboBoxCamber.DataBindings.Clear();
                comboBoxKPI.DataBindings.Clear();
                comboBoxCaster.DataBindings.Clear();
                comboBoxMaxWheelTurn.DataBindings.Clear();
                comboBoxToeOutOnTurn.DataBindings.Clear();
                comboBoxLength.DataBindings.Clear();
                comboBoxPressure.DataBindings.Clear();

                // Setting DataSource to null detaches each box from its unit array and its
                // currency manager.
                comboBoxToe.DataSource = null;
                comboBoxCamber.DataSource = null;
                comboBoxKPI.DataSource = null;
                comboBoxCaster.DataSource = null;
                comboBoxMaxWheelTurn.DataSource = null;
                comboBoxToeOutOnTurn.DataSource = null;
                comboBoxLength.DataSource = null;
                comboBoxPressure.DataSource = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ==================== Public Methods =====================================

        /// <summary>
        /// Save Data
        /// </summary>
        public override void SaveData()
        {
            // Before any LoadData the service is null, and SaveData then does nothing, leaving
            // Changed and the button as they were.
            if (_iconfigurationService != null)
            {
                // SelectedValue holds the Unit int of the chosen UnitType, because ValueMember is
                // "Unit", and it is cast back to the enum. For example, picking the
                // millimeter-per-meter entry in the toe list stores AngleUnit.MM_PER_M. With no
                // selection, SelectedValue is null, and Convert.ToInt32 turns that into 0.
                _iHomeBaseConfiguration.UnitTOE = (AngleUnit)Convert.ToInt32(comboBoxToe.SelectedValue);
                _iHomeBaseConfiguration.UnitCamber = (AngleUnit)Convert.ToInt32(comboBoxCamber.SelectedValue);
                _iHomeBaseConfiguration.UnitKPI = (AngleUnit)Convert.ToInt32(comboBoxKPI.SelectedValue);
                _iHomeBaseConfiguration.UnitCaster = (AngleUnit)Convert.ToInt32(comboBoxCaster.SelectedValue);
                _iHomeBaseConfiguration.UnitMaxWheelTurn = (AngleUnit)Convert.ToInt32(comboBoxMaxWheelTurn.SelectedValue);
                _iHomeBaseConfiguration.UnitTOEOutOnTurn = (AngleUnit)Convert.ToInt32(comboBoxToeOutOnTurn.SelectedValue);
                _iHomeBaseConfiguration.UnitLenght = (LenghtUnit)Convert.ToInt32(comboBoxLength.SelectedValue);
                _iHomeBaseConfiguration.UnitPressure = (PressureUnit)Convert.ToInt32(comboBoxPressure.SelectedValue);

                // Write is called once, after all eight properties are updated, so the stored
                // configuration gets the full set of choices together.
                _iconfigurationService.Write();

                // The chained assignment clears the flag and disables the button in one step, so
                // the view reports no pending changes after a save.
                buttonApplySettings.Enabled = _isChanged = false;
            }
        }

        /// <summary>
        /// Load Data
        /// </summary>
        protected override void LoadData()
        {
            // The lock covers every DataSource and SelectedValue assignment below, each of which
            // can raise SelectedIndexChanged.
            _locked = true;
            // DisplayMember and ValueMember tell the box to show UnitType.Name and return
            // UnitType.Unit as SelectedValue.
            comboBoxToe.DisplayMember = "Name";
            comboBoxToe.ValueMember = "Unit";
            comboBoxToe.DataSource = _unitsTOEList;
            // Each box gets its own BindingContext. Camber, KPI, Caster, MaxWheelTurn and
            // ToeOutOnTurn all bind the same _unitsData array, and under one shared context they
            // would share a currency manager, so choosing a unit in one would move the others too.
            comboBoxToe.BindingContext = new BindingContext();

            comboBoxCamber.DisplayMember = "Name";
            comboBoxCamber.ValueMember = "Unit";
            comboBoxCamber.DataSource = _unitsData;
            comboBoxCamber.BindingContext = new BindingContext();

            comboBoxKPI.DisplayMember = "Name";
            comboBoxKPI.ValueMember = "Unit";
            comboBoxKPI.DataSource = _unitsData;
            comboBoxKPI.BindingContext = new BindingContext();

            comboBoxCaster.DisplayMember = "Name";
            comboBoxCaster.ValueMember = "Unit";
            comboBoxCaster.DataSource = _unitsData;
            comboBoxCaster.BindingContext = new BindingContext();

            comboBoxMaxWheelTurn.DisplayMember = "Name";
            comboBoxMaxWheelTurn.ValueMember = "Unit";
            comboBoxMaxWheelTurn.DataSource = _unitsData;
            comboBoxMaxWheelTurn.BindingContext = new BindingContext();

            comboBoxToeOutOnTurn.DisplayMember = "Name";
            comboBoxToeOutOnTurn.ValueMember = "Unit";
            comboBoxToeOutOnTurn.DataSource = _unitsData;
            comboBoxToeOutOnTurn.BindingContext = new BindingContext();

            comboBoxLength.DisplayMember = "Name";
            comboBoxLength.ValueMember = "Unit";
            comboBoxLength.DataSource = _lenghtUnits;
            comboBoxLength.BindingContext = new BindingContext();

            comboBoxPressure.DisplayMember = "Name";
            comboBoxPressure.ValueMember = "Unit";
            comboBoxPressure.BindingContext = new BindingContext();
            comboBoxPressure.DataSource = _unitsPressureList;

            // The service is looked up only on the first LoadData. Later calls reuse the same
            // service and configuration object.
            if (_iconfigurationService == null)
            {
                _iconfigurationService = ServiceManager.Services.Service<IConfigurationService>();
                _iHomeBaseConfiguration = _iconfigurationService.HomeBaseConfiguration;
            }

            // Each stored enum is converted to int so it matches the Unit values in the bound
            // list. For example, AngleUnit.GRADE selects the decimal-degree entry.
            comboBoxToe.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitTOE);
            comboBoxCamber.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitCamber);
            comboBoxKPI.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitKPI);
            comboBoxCaster.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitCaster);
            comboBoxMaxWheelTurn.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitMaxWheelTurn);
            comboBoxToeOutOnTurn.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitTOEOutOnTurn);
            comboBoxLength.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitLenght);
            comboBoxPressure.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.UnitPressure);

            // A user who is not an admin sees the stored units but cannot change them, so the
            // apply button stays disabled for that user.
            if (!_orderSubject.CurrentLoggedInEmployee.IsAdmin)
            {
                comboBoxToe.Enabled = false;
                comboBoxCamber.Enabled = false;
                comboBoxKPI.Enabled = false;
                comboBoxCaster.Enabled = false;
                comboBoxMaxWheelTurn.Enabled = false;
                comboBoxToeOutOnTurn.Enabled = false;
                comboBoxLength.Enabled = false;
                comboBoxPressure.Enabled = false;
            }
            else
            {
                comboBoxToe.Enabled = true;
                comboBoxCamber.Enabled = true;
                comboBoxKPI.Enabled = true;
                comboBoxCaster.Enabled = true;
                comboBoxMaxWheelTurn.Enabled = true;
                comboBoxToeOutOnTurn.Enabled = true;
                comboBoxLength.Enabled = true;
                comboBoxPressure.Enabled = true;
            }

            // The lock is released only after every box is bound and selected, so only selections
            // made after LoadData returns count as changes.
            _locked = false;
        }

        #endregion

        #region ==================== Public Properties ==================================

        /// <summary>
        /// Gets if unit settings are changed
        /// </summary>
        public override bool Changed
        {
            // Reports unsaved selections: true from the first user change after LoadData until
            // SaveData writes.
            get
            {
                return _isChanged;
            }
        }

        #endregion

        #region ==================== Events Methods =====================================

        /// <summary>
        /// Shared selection handler. The new value is not compared with the stored unit, so picking
        /// a different unit and then the original one still counts as a change.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_locked)
            {
                buttonApplySettings.Enabled = _isChanged = true; 
            }
        }

        /// <summary>
        /// The apply button saves straight away. SaveData then clears Changed and disables this
        /// button again.
        /// </summary>
        private void buttonApplySettings_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        #endregion
    }
}
