/*
 * Fills the tire list with up to three of the most recently used tire sizes, then a divider entry,
 * then every size sorted by designation. Picking an entry copies its overall diameter into the
 * diameter text box and stores its designation and list index. A lost selection is put back to the
 * last picked index. WheelDiameter is reparsed from the text box on each read, so a typed value
 * replaces the picked one. The list loads on the Loaded event, after InitializeComponent has built
 * the box.
 */
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFTireSize.xaml
    /// </summary>
    public partial class WPFTireSize : UserControl
    {
        public ObservableCollection<TireItem> TireList { get; set; }

        private int _wheelDiameter = 1;
        private int _wheelSelectedIndex = -1;
        public int WheelDiameter
        {
            get
            {
                // On a failed parse TryParse leaves the field at 0 and the getter returns -1, so
                // text such as "abc" reads as -1.
                if (int.TryParse(WheelDiameterBox.Text, out this._wheelDiameter))
                {
                    return this._wheelDiameter;
                }
                return -1;
            }
            set { this._wheelDiameter = value; }
        }
        public string WheelName = "";

        public WPFTireSize()
        {
            TireList = new ObservableCollection<TireItem>();
            // The XAML binds to this anonymous object's Lang and TireList members, so both must
            // keep these names.
            this.DataContext = new
            {
                Lang = ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate,
                TireList = TireList
            };
            InitializeComponent();
        }
        #region Data Functions
        public void LoadTireData()
        {
            DataTable tireTable = TireSize.Table;
            // Clearing first keeps a second Loaded event from adding every entry again.
            TireList.Clear();
            //Get the last 3 used
            foreach (DataRow row in tireTable.Select("LastUsed IS NOT NULL", "LastUsed DESC").Take(3))
            {
                // Recent sizes also appear once more in the full sorted list below the divider.
                this.TireList.Add(new TireItem() { Designation = (string)row["tiresize"], Diameter = (int)row["overalldiameter"], IsDivider = false });
            }
            //divider
            TireList.Add(new TireItem() { IsDivider = true });
            //Add all
            foreach (DataRow row in tireTable.Select("", "tiresize ASC"))
            {
                this.TireList.Add(new TireItem() { Designation = (string)row["tiresize"], Diameter = (int)row["overalldiameter"], IsDivider = false });
            }
        }

        #endregion
        #region Event Handlers

        private void ComboBoxTireName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox box = sender as ComboBox;
            if (box.SelectedIndex != -1)
            {
                TireItem tireItem = box.SelectedItem as TireItem;
                this._wheelDiameter = tireItem.Diameter;
                this.WheelDiameterBox.Text = this._wheelDiameter.ToString();
                this.WheelName = tireItem.Designation;
                this._wheelSelectedIndex = box.SelectedIndex;
            }
            else
            {
                // Puts back the last picked entry, which raises this handler again; before any
                // pick the stored index is -1, so the box stays empty.
                box.SelectedIndex = this._wheelSelectedIndex;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.LoadTireData();
        }

        #endregion


    }
}
