/*
 * A tab view model that reads AxleConfiguration objects from XML files in a relative
 * "Configurations" folder when the tab becomes active. It tracks the selection both as an index
 * and as an object, and rebuilds per-axle limit view models whenever a configuration is selected.
 * New and Edit pass one configuration instance to two child objects built in the constructor.
 * Delete asks for confirmation, removes the file named after the URI-escaped configuration name,
 * reloads from disc and reselects a nearby entry. Load, New, Edit and Delete all read and write
 * the shared _selectedIndex and _selectedAxleConfiguration fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Controls.ControlInterfaces;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    internal class DefinitionAxleConfigurationViewModel : DefinitionTabBase, INavigableParentAxleConfiguration
    {

        #region Properties

        public ObservableCollection<AxleConfiguration> AxleConfigurations { get; set; } = new ObservableCollection<AxleConfiguration>();
        /// <summary>
        /// Gets the actived axle configuration
        /// </summary>
        public AxleConfiguration ActiveAxleConfiguration { get; set; } = new AxleConfiguration();

        #endregion

        #region Constructor

        public DefinitionAxleConfigurationViewModel(IOrderSubject orderSubject)
            : base(orderSubject)
        {
            this.TabType = Tabs.Axle;
            // Both children are registered with the base tab; the information control gets the
            // order subject, and the create view model gets the parent's window handle for its
            // dialogs.
            this.children.Add(_axleConfigurationInformation = new WPFAxleConfigurationInformation() { OrderSubject = orderSubject as OrderSubject });
            this.children.Add(_createAxleConfiguration = new CreateAxleConfigurationViewModel((orderSubject as OrderSubject).Parent.Handle));
        }

        #endregion

        #region Active

        public override Boolean Active
        {
            get
            {
                return base.Active;
            }
            // A reload happens only when the value changes to true; setting true again while
            // already active does not reread the disc.
            set
            {
                if (this.active != value)
                {
                    this.active = value;
                    if (active)
                    {
                        LoadAxleConfigurationsFromDisc();
                    }
                }
            }
        }

        #endregion

        #region functionality

        /// <summary>
        /// Reloading creates fresh instances, so the old selection is re-found by name; with no
        /// match, the selection stays unchanged.
        /// </summary>
        private void SetAxleConfiguration(String axleConfigurationName)
        {
            AxleConfiguration axleConfiguration = AxleConfigurations.Where(a => a.Name == axleConfigurationName).FirstOrDefault();
            if (axleConfiguration != null)
            {
                this.SelectedAxleConfiguration = axleConfiguration;
            }
        }

        private void LoadAxleConfigurationsFromDisc()
        {
            String[] fileListing;
            // The relative path resolves against the process working directory; a newly created
            // folder yields an empty listing.
            if (Directory.Exists("Configurations"))
                fileListing = Directory.GetFiles("Configurations", "*.xml");
            else
            {
                Directory.CreateDirectory("Configurations");
                fileListing = Directory.GetFiles("Configurations", "*.xml");
            }
            AxleConfigurations.Clear();
            XmlSerializerFactory factory = new XmlSerializerFactory();
            // AxleType and FrameType are registered as extra types so nested axle and frame data
            // deserialize.
            XmlSerializer serializer = factory.CreateSerializer(typeof(AxleConfiguration), new Type[] { typeof(AxleType), typeof(FrameType) });
            foreach (var file in fileListing)
            {
                // A file that fails to open or deserialize is skipped silently, and the remaining
                // files still load.
                try
                {
                    using (StreamReader stream = new StreamReader(file))
                    {
                        AxleConfigurations.Add((AxleConfiguration)serializer.Deserialize(stream));
                        stream.Close();
                        stream.Dispose();
                    }
                }
                catch { }
            }
            // With nothing loaded, the selection is cleared; since null skips CreateAxleLimits,
            // AxlesWithLimits keeps its previous list.
            if (AxleConfigurations.Count == 0)
            {
                this.HasData = false;
                this.SelectedAxleConfiguration = null;
                this.SelectedIndex = -1;
            }
            else
            {
                this.HasData = true;
                if (SelectedAxleConfiguration != null)
                {
                    // When the stored index does not match the selected object's position in the
                    // reloaded list, the selection is rebound by name; _selectedIndex itself is
                    // not changed here.
                    if (_selectedIndex != AxleConfigurations.IndexOf(SelectedAxleConfiguration))
                    {
                        SetAxleConfiguration(SelectedAxleConfiguration.Name);
                    }
                }
                // On a first load with no selection, only the index is set to 0;
                // SelectedAxleConfiguration is not assigned here.
                if (_selectedIndex == -1 && SelectedAxleConfiguration == null)
                    SelectedIndex = 0;
            }
        }

        #endregion

        #region Handling changes

        private int _selectedIndex = -1;
        public Int32 SelectedIndex
        {
            get { return _selectedIndex; }
            // Notifies only on a real change; New, Edit and Delete write _selectedIndex directly,
            // which raises no notification.
            set
            {
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    this.OnPropertyChanged("SelectedIndex");
                }
            }
        }

        private AxleConfiguration _selectedAxleConfiguration;
        public AxleConfiguration SelectedAxleConfiguration
        {
            get { return _selectedAxleConfiguration; }
            // Always notifies, even for the same value, and rebuilds the axle limits whenever the
            // value is non-null.
            set
            {
                _selectedAxleConfiguration = value;
                this.OnPropertyChanged("SelectedAxleConfiguration");
                if(_selectedAxleConfiguration != null)
                {
                    CreateAxleLimits();
                }
            }
        }

        /// <summary>
        /// Builds one limits view model per axle across all frames, in frame then axle order; for
        /// example, frames with 2 and 3 axles give 5 entries, each using the unit settings from the
        /// HomeBase configuration.
        /// </summary>
        private void CreateAxleLimits()
        {
            IHomeBaseConfiguration config = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            List<AxleWithLimitsViewModel> list = new List<AxleWithLimitsViewModel>();
            foreach(var fType in this.SelectedAxleConfiguration.Frames)
            {
                foreach(var aType in fType.Axles)
                {
                    list.Add(new AxleWithLimitsViewModel(aType, config.UnitTOE, config.UnitCamber, config.UnitCaster, config.UnitKPI, config.UnitTOEOutOnTurn, config.UnitMaxWheelTurn, config.UnitTOE));
                }
            }
            // A new list is assigned rather than the old one being changed, because List raises no
            // change events and only the setter notifies.
            AxlesWithLimits = list;
        }

        private List<AxleWithLimitsViewModel> _axlesWithLimits;
        public List<AxleWithLimitsViewModel> AxlesWithLimits
        {
            get { return _axlesWithLimits; }
            set
            {
                _axlesWithLimits = value;
                this.OnPropertyChanged("AxlesWithLimits");
            }
        }

        #endregion

        #region Button functions

        private WPFAxleConfigurationInformation _axleConfigurationInformation;

        private CreateAxleConfigurationViewModel _createAxleConfiguration;

        public override void New()
        {
            // RightSteered comes from the configured steering side, and both children receive this
            // same new instance.
            ActiveAxleConfiguration = new AxleConfiguration();
            var config = ServiceManager.Services.Service<IConfigurationService>();
            ActiveAxleConfiguration.RightSteered = config.HomeBaseConfiguration.SteeringIsOnRightSide;
            this._axleConfigurationInformation.EditAxleConfiguration(ActiveAxleConfiguration);
            this._createAxleConfiguration.AxleConfiguration = ActiveAxleConfiguration;
            // The index is set to -1 so that no list entry counts as the one being edited.
            this._selectedIndex = -1;
        }

        public override void Edit()
        {
            if (SelectedAxleConfiguration != null)
            {
                // Passes the selected instance itself, so changes made through the children act on
                // the object held in AxleConfigurations.
                this._axleConfigurationInformation.EditAxleConfiguration(SelectedAxleConfiguration);
                this._createAxleConfiguration.AxleConfiguration = SelectedAxleConfiguration;
                this._selectedIndex = AxleConfigurations.IndexOf(SelectedAxleConfiguration);
            }
        }

        public override void Delete()
        {
            if (SelectedAxleConfiguration != null)
            {
                WPFUtilities.MessageBox box = new WPFUtilities.MessageBox(
                    (String)this.Language.Button_Delete, String.Format(this.Language.Dialog_VehicleCriteriaDelete, SelectedAxleConfiguration.Name), 
                    (String)this.Language.Yes, (String)this.Language.No);
                box.ShowModalDialog((orderSubject as OrderSubject).Parent.Handle);
                if (box.Result == System.Windows.MessageBoxResult.Yes)
                {
                    // If the folder is missing, nothing is deleted or reloaded.
                    if (Directory.Exists("Configurations"))
                    {
                        // The file name is the URI-escaped name plus ".xml"; for example, "Truck
                        // A" becomes "Truck%20A.xml".
                        if (File.Exists($"Configurations\\{Uri.EscapeDataString(SelectedAxleConfiguration.Name)}.xml"))
                        {
                            File.Delete($"Configurations\\{Uri.EscapeDataString(SelectedAxleConfiguration.Name)}.xml");
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show($"Unable to delete configuration! {Uri.EscapeDataString(SelectedAxleConfiguration.Name)}.xml");
                        }
                        // The index is taken before the reload. The name lookup during the reload
                        // finds nothing for the deleted entry, so this index decides the new
                        // selection.
                        _selectedIndex = AxleConfigurations.IndexOf(SelectedAxleConfiguration);
                        LoadAxleConfigurationsFromDisc();
                        if (AxleConfigurations.Count > 0)
                        {
                            // For example, deleting index 2 of 4 selects the entry that followed
                            // it, now at index 2; deleting index 3 of 4 is out of range, so the
                            // last entry is selected.
                            if (_selectedIndex >= 0 && _selectedIndex < AxleConfigurations.Count)
                            {
                                SelectedAxleConfiguration = AxleConfigurations.ElementAt(_selectedIndex);
                            }
                            else
                            {
                                SelectedAxleConfiguration = AxleConfigurations.Last();
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
