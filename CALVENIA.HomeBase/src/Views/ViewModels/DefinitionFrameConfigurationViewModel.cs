/*
 * Lists frame configurations read from XML files in a relative "FrameConfigurations" folder, lets
 * the user pick one, and writes the chosen one into the order's selected vehicle criteria. Setting
 * Active to true reloads the files and, when the navigation parent is a
 * NewOrderNavigationViewModel, takes its axle configuration. After each reload the selection is
 * found again in the new list by FileName and its index is updated. New and Edit hand work to a
 * WPFCreateFrameConfiguration child; Delete removes the file and reselects a neighbour; Save
 * copies lengths and frame type, replaces the vehicle's frame member rows and updates axle front
 * distances.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    internal class DefinitionFrameConfigurationViewModel : DefinitionTabBase, INavigableSave
    {
        public FrameConfigurationViewModel FrameConfigurationViewModel { get; set; } = new FrameConfigurationViewModel();
        public AxleConfiguration? AxleConfiguration { get; set; }
        /// <summary>
        /// Dialog texts are read from this object by property name through dynamic, so a missing
        /// text fails only at run time.
        /// </summary>
        private readonly object? _language = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
        /// <summary>
        /// Set only by the constructor that takes an order subject; the parameterless constructor
        /// leaves it null, and New and Edit dereference it without a check.
        /// </summary>
        private readonly WPFCreateFrameConfiguration? _createFrameConfiguration;
        public DefinitionFrameConfigurationViewModel(IOrderSubject orderSubject) : base(orderSubject)
        {
            TabType = Tabs.Frame;
            // The creator is stored in the field as well as added to children, so New, Edit and
            // the reload can reach it directly.
            children.Add(_createFrameConfiguration = new WPFCreateFrameConfiguration(orderSubject));
        }

        /// <summary>
        /// Builds a tab with no order subject, holding one default straight frame configuration
        /// with no components, already marked active, selected and filled.
        /// </summary>
        public DefinitionFrameConfigurationViewModel() : base(null!)
        {
            active = true;
            HasSelectedData = true;
            HasData = true;
            SelectedFrameConfiguration = new FrameConfiguration(5,
                1,
                1,
                cs.FrameType.Straight,
                new List<VehicleFrameComponentHelper>()
                );
            FrameConfigurationViewModel = new FrameConfigurationViewModel()
            {
                FrameConfiguration = SelectedFrameConfiguration,
            };

            FrameConfigurations = new()
            {
                SelectedFrameConfiguration
            };
        }
        public override bool Active
        {
            get => base.Active;
            set
            {
                // Only a change to true does any work; repeating the current value or deactivating
                // returns before the reload.
                if (active == value) return;
                active = value;
                if (!active) return;
                LoadFilesFromDisc();
                // With any other parent, AxleConfiguration keeps its previous value.
                if (navigationParent is NewOrderNavigationViewModel pm)
                {
                    AxleConfiguration = pm.AxleConfiguration;
                    FrameConfigurationViewModel.AxleConfiguration = AxleConfiguration;
                }
            }
        }


        private List<FrameConfiguration>? _frameConfigurations;

        public List<FrameConfiguration>? FrameConfigurations
        {
            get => _frameConfigurations;
            set
            {
                _frameConfigurations = value;
                OnPropertyChanged();
            }
        }

        private FrameConfiguration? _selectedFrameConfiguration;

        public FrameConfiguration? SelectedFrameConfiguration
        {
            get => _selectedFrameConfiguration;
            set
            {
                _selectedFrameConfiguration = value;
                OnPropertyChanged();
                HasSelectedData = _selectedFrameConfiguration != null;

                // Pushing the selection into the frame view model keeps its display in step with
                // the list choice.
                FrameConfigurationViewModel.FrameConfiguration = _selectedFrameConfiguration;
            }
        }

        /// <summary>
        /// -1 means no row is chosen; the reload sets 0 when files exist and nothing is selected,
        /// and -1 when the folder is empty.
        /// </summary>
        private int _selectedFrameConfigurationIndex = -1;

        public int SelectedFrameConfigurationIndex
        {
            get => _selectedFrameConfigurationIndex;
            set 
            {
                _selectedFrameConfigurationIndex = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Reading this property is not free of side effects: with no selection it shows a modal
        /// warning every time it is read.
        /// </summary>
        public bool CanContinue
        {
            get => IsDataValid();
        }

        private bool IsDataValid()
        {
            if (SelectedFrameConfiguration is not null) return true;

            MessageBox msg = new(
                (string)(_language as dynamic).Warning,
                (object)(_language as dynamic).Dialog_PleaseSelectAFrameConfigurationBeforeContinuing,
                (string)(_language as dynamic).DialogFormDBConnectButtonOK,
                string.Empty);
            // The dialog owner comes from the order subject's Parent, so this assumes the subject
            // is an OrderSubject with a parent.
            msg.ShowModalDialog((orderSubject as OrderSubject)!.Parent!.Handle);
            return false;
        }

        /// <summary>
        /// Load the FrameConfigurations from Disc and populate the Collection
        /// </summary>
        private void LoadFilesFromDisc()
        {
            string[] files;

            List<FrameConfiguration> configurationsTmp = new();

            // The folder path is relative to the current working directory; creating it when
            // missing lets GetFiles return an empty list instead of throwing.
            if (Directory.Exists("FrameConfigurations"))
            {
                files = Directory.GetFiles("FrameConfigurations", "*.xml");
            }
            else
            {
                Directory.CreateDirectory("FrameConfigurations");
                files = Directory.GetFiles("FrameConfigurations", "*.xml");
            }

            foreach (string file in files)
            {
                // Cuts the name out of the path, e.g. "FrameConfigurations\\Long.xml": the last
                // backslash is at 19 so startIndex is 20, ".xml" starts at 24, and Substring(20,
                // 4) gives "Long"; only a backslash is treated as the separator.
                int startIndex = file.LastIndexOf('\\') + 1;
                int endIndex = file.IndexOf(".xml");
                string fileName = file.Substring(startIndex, endIndex - startIndex);

                // A file that cannot be read or parsed is skipped by the empty catch, so one bad
                // file does not stop the rest from loading.
                try
                {

                    // VehicleFrameComponentHelper is listed as an extra type so the serializer can
                    // handle the component items; a serializer is created for each file.
                    XmlSerializer x = new(typeof(FrameConfiguration),
                        new[]
                        {
                        typeof(VehicleFrameComponentHelper)
                        });
                    using(StreamReader read = new StreamReader(file))
                    {
                        configurationsTmp.Add((FrameConfiguration)x.Deserialize(read)!);
                        // A FileName stored in the XML is kept; the name taken from the path is
                        // used only when the stored one is blank.
                        if (string.IsNullOrWhiteSpace(configurationsTmp.Last().FileName))
                        {
                            configurationsTmp.Last().FileName = fileName;
                        }
                        read.Close();
                        read.Dispose();
                    }
                }
                catch
                {
                }
            }

            // Each reload produces new objects, so the old selected object is not in this list and
            // has to be found again by FileName.
            FrameConfigurations = configurationsTmp;

            if (FrameConfigurations.Count > 0)
            {
                HasData = true;
                // When the creator's configuration carries a different FileName than the current
                // selection, that name is copied onto the selected object so the lookup below
                // matches it.
                if(_createFrameConfiguration != null &&
                    SelectedFrameConfiguration != null &&
                    _createFrameConfiguration.frameConfigurationViewModel != null &&
                    _createFrameConfiguration.frameConfigurationViewModel.FrameConfiguration != null && 
                    _createFrameConfiguration.frameConfigurationViewModel.FrameConfiguration.FileName != SelectedFrameConfiguration.FileName)
                {
                    SelectedFrameConfiguration.FileName = _createFrameConfiguration.frameConfigurationViewModel.FrameConfiguration.FileName;
                }
                if (SelectedFrameConfiguration != null) 
                {
                    MarkSelectedFrameConfigurationInNewList();
                }
                else if (SelectedFrameConfiguration == null && SelectedFrameConfigurationIndex == -1) { SelectedFrameConfigurationIndex = 0; }
            }
            else
            {
                // An empty folder clears both the selection and its index.
                HasData = false;
                SelectedFrameConfiguration = null;
                SelectedFrameConfigurationIndex = -1;
            }
        }

        /// <summary>
        /// Marks the SelectedFrameConfuguration in the new list by marking the SelectedFrameConfigurationIndex
        /// corresponding to the new index based on the <see cref="DefinitionFrameConfigurationViewModel.FrameConfigurations"/> collection
        /// </summary>
        private void MarkSelectedFrameConfigurationInNewList()
        {
            // Matches by FileName because reloaded objects differ from the selected one; with
            // duplicate names the first match wins, and with no match the index is left as it was.
            var results = _frameConfigurations?.Where(f => f.FileName == SelectedFrameConfiguration?.FileName);
            var result = results?.FirstOrDefault();
            if(result != null)
            {
                // The index is written only when it changes, avoiding a redundant change
                // notification.
                if(SelectedFrameConfigurationIndex != FrameConfigurations!.IndexOf(result))
                {
                    SelectedFrameConfigurationIndex = FrameConfigurations.IndexOf(result);
                }
            }
        }

        public override void New()
        {
            _createFrameConfiguration!.NewFrameConfiguration();
        }

        public override void Edit()
        {
            if (SelectedFrameConfiguration is not null)
            {
                // The selected object itself is passed, not a copy made here.
                _createFrameConfiguration!.EditFrameConfiguration(SelectedFrameConfiguration);
            }
        }

        public override void Delete()
        {
            if (SelectedFrameConfiguration is null) return;
            MessageBox msg = new(
                (string)(_language as dynamic).Button_Delete,
                (object)((_language as dynamic).Dialog_VehicleCriteriaDelete + " " + SelectedFrameConfiguration.FileName),
                (string)(_language as dynamic).Yes,
                (string)(_language as dynamic).No);

            msg.ShowModalDialog((orderSubject as OrderSubject)!.Parent!.Handle);

            // Only a Yes answer goes on to delete.
            if (msg.Result != System.Windows.MessageBoxResult.Yes) return;

            if (!Directory.Exists("FrameConfigurations")) return;

            if (File.Exists($"FrameConfigurations\\{SelectedFrameConfiguration.FileName}.xml"))
            {
                File.Delete($"FrameConfigurations\\{SelectedFrameConfiguration.FileName}.xml");
            }

            // The old position is written to the backing field without notification, so it
            // survives the reload below.
            _selectedFrameConfigurationIndex = FrameConfigurations!.IndexOf(SelectedFrameConfiguration);
            LoadFilesFromDisc();
            if (!(FrameConfigurations!.Count > 0)) return;
            // Reselects the neighbour: deleting index 2 of 4 leaves 3 items and selects the one
            // that moved into slot 2; deleting index 3 of 4 fails 3 < 3, so the last item is
            // chosen.
            if(_selectedFrameConfigurationIndex >= 0 && _selectedFrameConfigurationIndex < FrameConfigurations!.Count)
            {
                SelectedFrameConfiguration = FrameConfigurations!.ElementAt(_selectedFrameConfigurationIndex);
            }
            else
            {
                SelectedFrameConfiguration = FrameConfigurations!.Last();
            }
        }

        public void Save()
        {
            // Nothing is saved unless the subject is an OrderSubject with a selected vehicle
            // criteria that Find returns.
            if (orderSubject is not OrderSubject subject) return;
            int index = subject.SelectedVehicleCriteria;
            if (index == -1) return;
            cs.VehicleCriteria vehicleCriteria = subject.VehiclesCriteria.Find(index)!;
            if (vehicleCriteria is null) return;

            if (vehicleCriteria is not null)
            {
                // Assumes a frame configuration is selected; the frame type enum is stored as its
                // integer value.
                vehicleCriteria.CabTowerLength = SelectedFrameConfiguration!.CabTowerLength;
                vehicleCriteria.ThroatLength = SelectedFrameConfiguration.ThroatLength;
                vehicleCriteria.CabTowerLength = SelectedFrameConfiguration.CabTowerLength;
                vehicleCriteria.FrameType = (int)SelectedFrameConfiguration.FrameType;
                vehicleCriteria.Length = SelectedFrameConfiguration.FrameLength;
                // The frame members saved before for this vehicle are removed, and the update below
                // writes their removal, so the members added next replace them.
                foreach (System.Data.DataRow oldFrameMember in subject.dsOrders.FrameMembers.Select("VehicleCriteriaId = " + vehicleCriteria.VehicleCriteriaId))
                    oldFrameMember.Delete();
                subject.VehiclesCriteria.Update(vehicleCriteria);

            }
            // One frame member row is added per component with its Distance, axle components
            // included, replacing the rows deleted above.
            foreach (VehicleFrameComponentHelper h in SelectedFrameConfiguration!.FrameComponents)
            {
                subject.FrameMembers.Add(vehicleCriteria!.VehicleCriteriaId, h.Distance);
            }

            // Every frame criteria of this vehicle is then checked for axles whose front distance
            // must follow the configuration.
            var frameVehicles = subject.FramesCriteria.FindByVehicle(vehicleCriteria!.VehicleCriteriaId);

            if (frameVehicles is null) return;

            foreach (var h in frameVehicles)
            {
                var axleFrame = subject.AxlesCriteria.FindByFrame(h.FrameCriteriaId);
                foreach (var axleComponent in SelectedFrameConfiguration.FrameComponents)
                {
                    if (!axleComponent.IsAxle) continue;
                    foreach (var item in axleFrame)
                    {
                        // An axle is matched when both its axle number and the frame's number
                        // equal the component's.
                        if (item.AxleNumber == axleComponent.AxleNumber && h.FrameNumber == axleComponent.FrameNumber)
                        {
                            //FrontLength = FrontDistance to first Axle -> outOfPlaceLength + FrontDistance
                            //Distance = FrontLength - outOfPlaceLength [sum form length of axles before] 
                            //Distance = (outOfPlaceLength + FrontDistance) - outOfPlaceLength
                            //Distance = FrontDistance
                            if (item.FrontDistance != axleComponent.Distance)
                            {
                                // Only changed distances are written, so unchanged axles are not
                                // updated.
                                item.FrontDistance = axleComponent.Distance;
                                subject.AxlesCriteria.Update(item);
                            }
                        }
                    }
                }
            }
        }
    }
}
