/*
 * Turns the selected axle configuration into two bindable lists for the vehicle tab: Axles, a flat
 * copy of every axle, and AxleList, a display sequence of frame markers, axles and couplings.
 * Assigning SelectedAxleConfiguration drives everything: it runs PopulateAxleList, which fills
 * Axles and decides whether reference axle selection is offered, and then UpdateAxleList, which
 * rebuilds AxleList and TempRefAxle. In cam aligner mode each frame gets a reference axle, first
 * picked from the reference-capable types and moved when the user clicks an axle, which sets
 * CurrentAxleInList. TempRefAxle holds one entry per frame: 0 when no reference axle is marked,
 * otherwise that axle's one-based position in the frame.
 */
using CALVENIA.HomeBase.Constants;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using FrameType = CALVENIA.HomeBase.Data.FrameType;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    /// <summary>
    /// ViewModel for the TabVehicleControl
    /// </summary>
    public partial class TabVehicleViewModel : ViewModelBase
    {
        /// <summary>
        /// VehicleType is an auto-property without change notification, so neither it nor this
        /// integer view of it signals updates.
        /// </summary>
        public int NumericVehicleType => (int)VehicleType;
        public VehicleTypes VehicleType { get; set; }

        /// <summary>
        /// Helper variable for translation service
        /// </summary> 
        public object Language { get; } = ServiceManager.Services.Service<ILanguageService>().Translate;
        /// <summary>
        /// True if the Selected type is part of the selected axle configuration
        /// </summary>
        private bool _isSelected = false;
        /// <summary>
        /// The currently selected axleconfiguration
        /// </summary>
        private AxleConfiguration _selectedAxleConfiguration = new AxleConfiguration();

        /// <summary>
        /// Changing this does not rebuild AxleList; it takes effect on the next UpdateAxleList run
        /// or CurrentAxleInList assignment, and the notification fires even when the value is
        /// unchanged.
        /// </summary>
        private bool _camAligner;
        public bool CamAligner
        {
            get => _camAligner;
            set
            {
                _camAligner = value;
                OnPropertyChanged("CamAligner");
            }
        }

       
        /// <summary>
        /// The available axle configurations for the selected type
        /// </summary>
        private IEnumerable<AxleConfiguration> _vehicles;
        /// <summary>
        /// Obsevable collection of the different axle types for the selected configuration
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AxleListItem> AxleList { get; set; } = new System.Collections.ObjectModel.ObservableCollection<AxleListItem>();
        /// <summary>
        /// Flat list over all frames, filled by PopulateAxleList with new AxleType objects that
        /// carry only Type, AxleNo, FrameNumber, Driven and RightSteered from the source axles.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AxleType> Axles { get; } = new System.Collections.ObjectModel.ObservableCollection<AxleType>();
        /// <summary>
        /// The available axle configurations for the selected type
        /// </summary>
        public IEnumerable<AxleConfiguration> Vehicles
        {
            get => _vehicles;
            set
            {
                // Compared by reference, so assigning the instance already held raises no
                // notification.
                if (_vehicles != value)
                {
                   
                    _vehicles = value;
                    OnPropertyChanged("Vehicles");
                }
            }
        }

        /// <summary>
        /// The currently selected axle configuration
        /// </summary>
        public virtual AxleConfiguration SelectedAxleConfiguration
        {
            get => _selectedAxleConfiguration;
            set
            {
                // Null is ignored, which keeps the getter non-null because the field starts as a
                // new AxleConfiguration.
                if (value == null) return;
                if (_selectedAxleConfiguration != value)
                {
                    _selectedAxleConfiguration = value;
                    OnPropertyChanged("SelectedAxleConfiguration");
                }
                // Both lists are rebuilt on every non-null assignment, even of the current
                // instance, so reassigning refreshes them but also resets TempRefAxle and any
                // reference axle the user picked.
                PopulateAxleList();
                UpdateAxleList();
            }
        }
        /// <summary>
        /// Updates the Axlelist
        /// </summary>
        protected virtual void PopulateAxleList()
        {
            // Cleared first so repeated calls do not accumulate entries.
            Axles.Clear();
            bool refAxle = false;
            foreach (FrameType fTypes in _selectedAxleConfiguration.Frames)
            {
                foreach (AxleType axleTyp in fTypes.Axles)
                {
                    Axles.Add(new AxleType()
                    {
                        Type = axleTyp.Type,
                        AxleNo = axleTyp.AxleNo,
                        FrameNumber = axleTyp.FrameNumber,
                        Driven = axleTyp.Driven,
                        RightSteered = axleTyp.RightSteered,
                    });


                    // This rule differs from AxleIsReferenceType: any driven axle and PusherAxle
                    // count here, while undriven PrimarySteering, NonSteering and FeederLift do
                    // not. Example: a configuration with only an undriven PrimarySteering and a
                    // NonSteering axle leaves refAxle false.
                    bool isReferenceType = (axleTyp.Driven ||
                                            axleTyp.Type == (int)AxleTypes.PrimarySteeringDriven ||
                                            axleTyp.Type == (int)AxleTypes.NonSteeringLift ||
                                            axleTyp.Type == (int)AxleTypes.Tag) ||
                                            axleTyp.Type == (int)AxleTypes.PusherAxle;
              
                    if (isReferenceType)
                    {
                        refAxle = true;
                    }
                }
               
            }
            
            // Only when SelectReferenceTypeVisible is true; otherwise ShowRefAxleSelection and
            // SelectedReferenceType keep their previous values.
            if (SelectReferenceTypeVisible)
            {
                ShowRefAxleSelection = refAxle;
                if (!refAxle)
                {
                    SelectedReferenceType = 0;
                }
            }
          
        }
        private bool selectReferenceTypeVisible;
        /// <summary>
        /// Gates whether PopulateAxleList updates ShowRefAxleSelection and SelectedReferenceType;
        /// setting it does not rerun PopulateAxleList.
        /// </summary>
        public virtual bool SelectReferenceTypeVisible 
        { 
            get => selectReferenceTypeVisible;
            set 
            { 
                selectReferenceTypeVisible = value;
                OnPropertyChanged("SelectReferenceTypeVisible");
            }
        }
        private bool _showRefAxleSelection = false;
        /// <summary>
        /// Set by PopulateAxleList to whether any axle matched its own reference-type rule.
        /// </summary>
        public bool ShowRefAxleSelection 
        { 
            get
            {
                return _showRefAxleSelection;
            } 
            set
            {
                _showRefAxleSelection = value;
                OnPropertyChanged("ShowRefAxleSelection");
            } 
        }
        private AxleListItem _currentAxle;
        public AxleListItem CurrentAxleInList
        {
            get => _currentAxle;
            set
            {
                // Null assignments are ignored and leave the previous item current.
                if (value != null)
                {
                    _currentAxle = value;
                    if (CamAligner)
                    {
                        // Marker items (FrameStart, DollyStart, Coupling) keep the default
                        // FrameIndex 0, so for frame 0 this loop also marks them unselected and,
                        // on reference-capable clicks, non-reference.
                        foreach (AxleListItem item in AxleList.Where(x => x.FrameIndex == _currentAxle.FrameIndex))
                        {
                            item.Selected = item == _currentAxle;
                            // The reference moves only when the clicked axle's type is
                            // reference-capable; clicking a DriveAxle changes the selection but
                            // keeps the frame's reference axle.
                            if (AxleIsReferenceType(_currentAxle.Type))
                            {
                                if (item != _currentAxle)
                                {
                                    item.Reference = false;
                                }
                                else
                                {
                                    item.Reference = true;
                                    // Stores a one-based index: clicking AxleIndex 2 in frame 1
                                    // sets TempRefAxle[1] to 3. An entry for the frame must exist,
                                    // which UpdateAxleList provides.
                                    TempRefAxle[_currentAxle.FrameIndex] = item.AxleIndex + 1;
                                }
                            }
                        }
                    }

                    OnPropertyChanged("CurrentAxleInList");
                }
            }
        }

        private List<int> _tempRefAxle;
        /// <summary>
        /// Notifies only when the list is replaced; writes through the indexer in FindReferenceAxle
        /// and CurrentAxleInList raise nothing.
        /// </summary>
        public List<int> TempRefAxle
        {
            get => _tempRefAxle;
            set
            {
                _tempRefAxle = value;
                OnPropertyChanged("TempRefAxle");
            }
        }

        internal void UpdateAxleList()
        {
            // A fresh list per rebuild; one entry is added per frame before its axles, so entry
            // index matches frameIndex when FindReferenceAxle writes to it.
            TempRefAxle = new List<int>();
            AxleList.Clear();
            int frameIndex = 0;
            foreach (FrameType frame in _selectedAxleConfiguration.Frames)
            {
                TempRefAxle.Add(0);
                // The first frame opens with FrameStart, later frames with DollyStart, and every
                // frame closes with Coupling. Example: frames with 2 and 1 axles give FrameStart,
                // axle, axle, Coupling, DollyStart, axle, Coupling, seven items.
                if (frameIndex == 0)
                {
                    AxleList.Add(new AxleListItem() { Type = AxleTypes.FrameStart });
                }
                else
                {
                    AxleList.Add(new AxleListItem() { Type = AxleTypes.DollyStart });
                }
                int axleIndex = 0;
                foreach (AxleType axle in _selectedAxleConfiguration.Frames[frameIndex].Axles)
                {
                    AxleTypes type = (AxleTypes)axle.Type;
                    // Driven steer axles and driven feeder lifts are both listed as
                    // PrimarySteeringDriven, so AxleIsReferenceType treats them alike.
                    if (type == AxleTypes.PrimarySteering && axle.Driven) type = AxleTypes.PrimarySteeringDriven;
                    if (type == AxleTypes.FeederLift && axle.Driven) type = AxleTypes.PrimarySteeringDriven;
                    // AxleIndex is zero-based and restarts at 0 in each frame; the reference label
                    // is read from the translation object at run time through dynamic.
                    var item = new AxleListItem()
                    {
                        AxleIndex = axleIndex++,
                        FrameIndex = frameIndex,
                        Type = type,
                        RightSteered = axle.RightSteered,
                        Reference = false,
                        referenceText = ((dynamic)Language).CA_Setup_Tab_Control_Tab_Reference
                    };
                    // Only truck, bus, semitrailer and trailer configurations get a Click handler
                    // that makes the item current; items for other vehicle types cannot be picked
                    // this way.
                    if (IsTruckOrBus(_selectedAxleConfiguration.VehicleType) ||
                        (IsTrailer(_selectedAxleConfiguration.VehicleType) && _selectedAxleConfiguration.Frames[frameIndex].Axles.Count > 0))
                    {
                        item.Click = o => CurrentAxleInList = (AxleListItem)o;
                    }

                    AxleList.Add(item);
                }
                // Automatic reference placement happens only in cam aligner mode; otherwise every
                // TempRefAxle entry stays 0.
                if (CamAligner)
                {
                    FindReferenceAxle(frameIndex);
                }
                AxleList.Add(new AxleListItem() { Type = AxleTypes.Coupling });
                ++frameIndex;
            }
        }

        /// <summary>
        /// Marks the frame's first axle that can be the reference as its reference axle.
        /// </summary>
        private void FindReferenceAxle(int frameIndex)
        {
            // Markers never match because AxleIsReferenceType returns false for their types.
            // Example: a frame with a DriveAxle at index 0 and a Tag at index 1 marks the Tag and
            // sets the entry to 2; with no match the entry stays 0.
            AxleListItem item = AxleList.FirstOrDefault(x => x.FrameIndex == frameIndex && AxleIsReferenceType(x.Type));
            if (item == null) return;
            item.Reference = true;
            TempRefAxle[frameIndex] = item.AxleIndex + 1;
        }

        private bool IsTruckOrBus(int vehicleType)
        {
            return vehicleType == (int)VehicleTypes.Truck || vehicleType == (int)VehicleTypes.Bus;
        }
        private bool IsTrailer(int vehicleType)
        {
            return vehicleType == (int)VehicleTypes.SemiTrailer || vehicleType == (int)VehicleTypes.Trailer;
        }

        /// <summary>
        /// True for six types; DriveAxle, DoubleDriveAxle, PusherAxle and any other value,
        /// including the marker types, end at false. Driven steer and feeder lift axles arrive here
        /// already mapped to PrimarySteeringDriven by UpdateAxleList.
        /// </summary>
        public bool AxleIsReferenceType(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.PrimarySteering:
                case AxleTypes.NonSteering:
                case AxleTypes.PrimarySteeringDriven:
                case AxleTypes.NonSteeringLift:
                case AxleTypes.FeederLift:
                case AxleTypes.Tag:
                    return true;
                case AxleTypes.DriveAxle:
                    break;
                case AxleTypes.DoubleDriveAxle:
                    break;
                case AxleTypes.PusherAxle:
                    break;
            }
            return false;
        }

        private int _selectedReferenceType;
        /// <summary>
        /// PopulateAxleList sets this to 0 when reference selection is visible but no axle matches
        /// its reference rule.
        /// </summary>
        public virtual int SelectedReferenceType
        {
            get => _selectedReferenceType;
            set
            {
                _selectedReferenceType = value;
                OnPropertyChanged("SelectedReferenceType");
            }
        }



    }

    /// <summary>
    /// One entry of AxleList, either an axle or a FrameStart, DollyStart or Coupling marker;
    /// AxleIndex and FrameIndex are plain zero-based fields that raise no notification.
    /// </summary>
    public class AxleListItem : AxleTypeBase
    {
        public int AxleIndex;
        public int FrameIndex;
        private string _referenceText;
        /// <summary>
        /// Holds the translated reference label; the setter raises no change notification.
        /// </summary>
        public string referenceText
        {
            get
            {
                return _referenceText;
            }
            set
            {
                _referenceText = value;
            }
        }
    }
}
