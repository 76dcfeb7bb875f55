/*
 * Turns a selected axle configuration into two collections for a vehicle tab. Axles holds plain
 * copies of each frame's axles, and AxleList holds display items with frame start, frame and frame
 * end markers around each frame's axles. Assigning a non-null SelectedAxleConfiguration runs
 * PopulateAxleList and then UpdateAxleList. When CamAligner is true, UpdateAxleList also picks a
 * reference axle, stores its position in TempRefAxle, and gives reference-capable items on a Truck
 * or Bus a Click action that goes through CurrentAxleInList, which moves the Selected and
 * Reference flags.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Publishers;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Services.ConfigurationService;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class TabVehicleViewModel : ViewModelBase
    {
        #region Properties

        private int _selectedReferenceType;
        private IEnumerable<AxleConfiguration> _vehicles;
        private bool _camAligner;
        private int _tempRefAxle;
        private AxleListItem _currentAxle;

        /// <summary>
        /// Computed from VehicleType on each read; setting VehicleType raises no change
        /// notification for either property.
        /// </summary>
        public int NumericVehicleType { get { return (int)VehicleType; } }
        public VehicleTypes VehicleType { get; set; }

        public bool CamAligner
        {
            get { return _camAligner; }
            set
            {
                _camAligner = value;
                OnPropertyChanged(nameof(CamAligner));
            }
        }
        public IEnumerable<AxleConfiguration> Vehicles
        {
            get { return _vehicles; }
            set
            {
                if (_vehicles != value)
                {
                    _vehicles = value;
                    OnPropertyChanged(nameof(Vehicles));
                }
            }
        }
        public virtual AxleConfiguration SelectedAxleConfiguration
        {
            get { return _selectedAxleConfiguration; }
            set
            {
                // Null is ignored, so the axle loops never get a null configuration from here.
                // Both lists are rebuilt on every accepted assignment, including reassigning the
                // instance already selected.
                if (value == null) return;

                if (_selectedAxleConfiguration != value)
                {
                    _selectedAxleConfiguration = value;
                    OnPropertyChanged(nameof(SelectedAxleConfiguration));
                }

                PopulateAxleList();
                UpdateAxleList();
            }
        }
        public int TempRefAxle
        {
            get { return _tempRefAxle; }
            set
            {
                _tempRefAxle = value;
                OnPropertyChanged(nameof(TempRefAxle));
            }
        }
        #endregion Properties

        /// <summary>
        /// This will create <see cref="Axles"/> from the <see cref="SelectedAxleConfiguration"/>.
        /// </summary>
        protected virtual void PopulateAxleList()
        {
            // Axles is refilled with new AxleType objects that carry only Type, AxleNo,
            // FrameNumber, Driven and RightSteered from the source axles; any other property keeps
            // what the parameterless constructor gives it.
            Axles.Clear();
            bool refFrame = false;

            foreach (FrameType currentFrame in _selectedAxleConfiguration.Frames)
            {
                foreach (AxleType axleType in currentFrame.Axles)
                {
                    Axles.Add(new AxleType()
                    {
                        Type = axleType.Type,
                        AxleNo = axleType.AxleNo,
                        FrameNumber = axleType.FrameNumber,
                        Driven = axleType.Driven,
                        RightSteered = axleType.RightSteered
                    });

                    // An axle counts toward refFrame if it is flagged Driven or typed Driven or
                    // Reference, so unlike AxleIsReferenceType an undriven SingleTyres, Tandem or
                    // Ypion axle does not count.
                    if (axleType.Driven || axleType.Type == (int)AxleTypes.Driven ||
                        axleType.Type == (int)AxleTypes.Reference)
                    {
                        refFrame = true;
                    }
                }
            }

            // ShowRefAxleSelection and SelectedReferenceType are only touched while
            // SelectReferenceTypeVisible is true; with no qualifying axle the selection goes back
            // to index 0.
            if (SelectReferenceTypeVisible)
            {
                ShowRefAxleSelection = refFrame;
                if (!refFrame) SelectedReferenceType = 0;
            }
        }
        /// <summary>
        /// Sets the <see cref="CurrentAxleInList"/> in the view model. If <see cref="CamAligner"/> is <see langword="true"/>,
        /// <see cref="AxleListItem"/> will have their <see cref="AxleListItem.Selected"/> property changed.
        /// </summary>
        public AxleListItem CurrentAxleInList
        {
            get { return _currentAxle; }
            set
            {
                // Null is ignored. With CamAligner on, every AxleList item, markers included, gets
                // Selected true only if it is the new current item. Reference moves only when the
                // new item's type passes AxleIsReferenceType. TempRefAxle becomes AxleIndex + 1,
                // the same one-based position UpdateAxleList stores, e.g. the third axle of a
                // frame (AxleIndex 2) gives 3. The notification is raised even when the same item
                // is set again.
                if (value != null)
                {
                    _currentAxle = value;
                    if (CamAligner == true)
                    {
                        foreach (AxleListItem item in AxleList)
                        {
                            // Set the selected state of the current item.
                            item.Selected = (item == _currentAxle);

                            if (AxleIsReferenceType(_currentAxle.Type))
                            {
                                // If the current axle is the desired axle, set the Reference property to true and store
                                // the current axle index in the tempRefAxle value storage.
                                if (item != _currentAxle)
                                {
                                    item.Reference = false;
                                }
                                else
                                {
                                    item.Reference = true;
                                    TempRefAxle = item.AxleIndex + 1;
                                }
                            }
                        }
                    }

                    OnPropertyChanged(nameof(CurrentAxleInList));
                }
            }
        }
        public ObservableCollection<AxleListItem> AxleList { get; set; } = new ObservableCollection<AxleListItem>();
        public ObservableCollection<AxleType> Axles { get; } = new ObservableCollection<AxleType>();

        /// <summary>
        /// The translate object is read once when the view model is created; UpdateAxleList reads a
        /// label from it through dynamic, so a missing member fails only at run time.
        /// </summary>
        public object Language { get; } = ServiceManager.Services.Service<ILanguageService>().Translate;

        internal void UpdateAxleList()
        {
 	        // A TempRefAxle of 0 therefore means no reference axle was chosen in this pass, which
 	        // is what remains whenever CamAligner is false.
 	        TempRefAxle = 0; // Reset temporary reference axle back to default value
            AxleList.Clear();
            // SetRef records that a reference axle has been chosen, so no later axle in any frame
            // can take over; frameno indexes Frames in step with the foreach.
            bool SetRef = false;
            int frameno = 0;

            // This will build the AxleList from the OrderVehicle.AxleConfiguration.
            foreach (FrameType frame in _selectedAxleConfiguration.Frames)
            {
                // The first frame opens with a Framestart marker and each later frame with a Frame
                // marker; these marker items keep AxleIndex and FrameIndex at 0.
                if (frameno == 0) AxleList.Add(new AxleListItem() { Type = (AxleTypes)RealAxleTypes.Framestart });
                else AxleList.Add(new AxleListItem() { Type = (AxleTypes)RealAxleTypes.Frame });

                int axleno = 0;
                foreach (AxleType axle in _selectedAxleConfiguration.Frames[frameno].Axles)
                {
                    AxleTypes axleType = (AxleTypes)axle.Type;
                    // Driven SingleTyres and Driven Tandem axles are shown as Driven, and the
                    // reference rules below test this converted type.
                    if (axleType == AxleTypes.SingleTyres && axle.Driven) axleType = AxleTypes.Driven;
                    if (axleType ==AxleTypes.Tandem && axle.Driven) axleType = AxleTypes.Driven;

                    // axleno++ gives the item a zero-based AxleIndex and leaves axleno one-based
                    // for this axle, so TempRefAxle = axleno below stores e.g. 2 for the second
                    // axle.
                    AxleListItem item = new AxleListItem()
                    {
                        AxleIndex = axleno++,
                        FrameIndex = frameno,
                        Type = axleType,
                        RightSteered = axle.RightSteered,
                        Reference = false,
                        referenceText = (string)((dynamic)Language).CA_Setup_Tab_Control_Tab_Reference
                    };

                    #region Camalinger parts
                    if (CamAligner == true)
                    {
                        // Applies only when VehicleType equals TruckOrBus. The first
                        // reference-capable axle sets TempRefAxle, but SetRef only ends the search
                        // for a Reference or Driven axle. For example, SingleTyres at position 1
                        // and Driven at position 3 end with TempRefAxle 3. No item is flagged
                        // Reference here.
                        if (_selectedAxleConfiguration.VehicleType == (int)VehicleTypes.TruckOrBus && AxleIsReferenceType(axleType) && SetRef == false)
                        {
                            if (axleType == AxleTypes.Reference || axleType ==AxleTypes.Driven)
                            {
                                SetRef = true;
                            }
                            TempRefAxle = axleno;
                        }

                        // For a Truck or Bus, the first Driven axle becomes the reference and its
                        // item is flagged.
                        if (axleType == AxleTypes.Driven && SetRef == false && IsVehicleTruckOrBus((VehicleTypes)_selectedAxleConfiguration.VehicleType))
                        {
                            SetRef = true;
                            TempRefAxle = axleno;
                            item.Reference = true;
                        }

                        if (AxleIsReferenceType(axleType) && (IsVehicleTruckOrBus((VehicleTypes)_selectedAxleConfiguration.VehicleType)))
                        {
                            // Only reference-capable axles on a Truck or Bus get a click action;
                            // the clicked item is cast and passed to CurrentAxleInList.
                            item.Click = o => CurrentAxleInList = (AxleListItem)o;
                        }

                        // Runs at the last axle of the last frame when a Truck or Bus still has no
                        // reference. That axle is used if it qualifies; otherwise earlier axles of
                        // the same frame are searched backwards.
                        if (axle == _selectedAxleConfiguration.Frames[frameno].Axles.LastOrDefault() && 
                            _selectedAxleConfiguration.Frames.LastOrDefault() == frame && SetRef == false &&
                            IsVehicleTruckOrBus((VehicleTypes)_selectedAxleConfiguration.VehicleType)
                        ) 
                        {
                            if (!AxleIsReferenceType(axleType))
                            {
                                // Walks back from the axle before the last, using AxleNo - i as
                                // the position. The first qualifying axle sets SetRef, which
                                // blocks any further match. Its item was appended in an earlier
                                // pass, so AxleList can find it; the current item is not added
                                // yet. Here TempRefAxle takes that axle's AxleNo rather than a
                                // count from axleno.
                                for (int i = 1; i <= _selectedAxleConfiguration.Frames[frameno].Axles.Count(); ++i)
                                {
                                    if (AxleIsReferenceType((AxleTypes)
                                        _selectedAxleConfiguration.Frames[frameno].Axles.ElementAt(axle.AxleNo - i).Type) && SetRef == false)
                                    {
                                        AxleType tempAxleType = _selectedAxleConfiguration.Frames[frameno].Axles.ElementAt(axle.AxleNo - i);
                                        // Looks the axle up in AxleList by frame and axle index,
                                        // so the marker items inserted before the axles are
                                        // skipped.
                                        AxleList.First(x => x.FrameIndex == frameno && x.AxleIndex == axle.AxleNo - i &&
                                            AxleIsReferenceType(x.Type)).Reference = true;
                                        TempRefAxle = tempAxleType.AxleNo;
                                        SetRef = true;
                                    }
                                }
                            }
                            else 
                            { 
                                SetRef = true;
                                TempRefAxle = axleno;
                                item.Reference = true;
                            }
                        }
                    }
                    #endregion
                    // Appended after the reference checks, so its flags are already set when it
                    // enters the collection.
                    AxleList.Add(item);
                }

                // Every frame, including the last, is closed by a Frameend marker.
                AxleList.Add(new AxleListItem() { Type = (AxleTypes)RealAxleTypes.Frameend });
                ++frameno;
            }
        }
        /// <summary>
        /// Only Truck and Bus return true; every other value, TruckOrBus included, returns false.
        /// </summary>
        public bool IsVehicleTruckOrBus(VehicleTypes VehicleType)
        {
            switch(VehicleType)
            {
                case VehicleTypes.Truck:
                case VehicleTypes.Bus:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Exactly these five types can serve as a reference axle; any other value returns false.
        /// </summary>
        public bool AxleIsReferenceType(AxleTypes axleType)
        {
			switch(axleType)
            {
                case AxleTypes.SingleTyres:
                case AxleTypes.Tandem:
                case AxleTypes.Driven:
                case AxleTypes.Ypion:
                case AxleTypes.Reference:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Index of the selected reference type, bound by the WPF controls
        /// within TabVehicle.xaml.
        /// </summary>
        public virtual int SelectedReferenceType {
            get { return _selectedReferenceType; }
            set { _selectedReferenceType = value;OnPropertyChanged(nameof(SelectedReferenceType)); }
        }

        /// <summary>
        /// Identifies whether the reference type can be selected, bound by the WPF controls
        /// within TabVehicle.xaml.
        /// </summary>
        public virtual bool SelectReferenceTypeVisible
        {
            get { return selectReferenceTypeVisible; }
            set { selectReferenceTypeVisible = value; OnPropertyChanged(nameof(SelectReferenceTypeVisible)); }
        }

        bool _isSelected = false;
        /// <summary>
        /// Starts as an empty configuration rather than null, so the getter has a value before the
        /// first assignment.
        /// </summary>
        private AxleConfiguration _selectedAxleConfiguration = new AxleConfiguration();
        bool selectReferenceTypeVisible;
        private bool _showRefAxleSelection = false;

        public bool ShowRefAxleSelection
        {
            get { return _showRefAxleSelection; }
            set{ _showRefAxleSelection = value; OnPropertyChanged(nameof(ShowRefAxleSelection)); }
        }
    }

    public class AxleListItem : AxleTypeBase
    {
        /// <summary>
        /// AxleIndex is zero-based within its frame and FrameIndex is zero-based over Frames.
        /// </summary>
        public int AxleIndex, FrameIndex;
        private string _referenceText;
        /// <summary>
        /// Holds the translated reference label set in UpdateAxleList; setting it raises no change
        /// notification.
        /// </summary>
        public string referenceText
        {
            get { return _referenceText; }
            set
            {
                _referenceText = value;
            }
        }
    }
}
