/*
 * Keeps a manufacturer (Brand) list and the selected manufacturer's model list, and drives a
 * WPFCreateModelConfiguration form for creating and editing entries. LoadManufacturers rebuilds
 * both lists from BrandsAndModelsDataUtils and re-selects the previous manufacturer by name.
 * Setting SelectedManufacturer clears SelectedModel and reloads the model list. New and Edit only
 * prepare the form's text boxes, mode and selection. Delete asks for confirmation, removes a model
 * or an empty manufacturer, and then reloads.
 */
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.ds;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    class DefinitionModelConfigurationViewModel : DefinitionTabBase
    {
        /// <summary>
        /// Loads manufacturers at once, and registers the form as a child; this is the same
        /// instance that New, Edit and the SelectedManufacturer setter later update.
        /// </summary>
        public DefinitionModelConfigurationViewModel(IOrderSubject orderSubject) : base(orderSubject)
        {
            TabType = Tabs.Model;

            LoadManufacturers();

            this.children.Add(createModelConfiguration = new WPFCreateModelConfiguration());
        }
        /// <summary>
        /// Marks the tab active and as having data without loading any manufacturers or models.
        /// </summary>
        public DefinitionModelConfigurationViewModel() : base(null)
        {
            this.active = true;
            this.HasSelectedData = true;
            this.HasData = true;
        }
        WPFCreateModelConfiguration createModelConfiguration = new WPFCreateModelConfiguration();
        public ObservableCollection<Brand> ManufacturerDefinitions { get; set; } = new ObservableCollection<Brand>();
        public ObservableCollection<BrandModel> ModelDefinitions { get; set; } = new ObservableCollection<BrandModel>();

        private Brand _selectedManufacturer;
        public Brand SelectedManufacturer
        {
            get { return _selectedManufacturer; }
            set
            {
                _selectedManufacturer = value;

                // Clearing the model first keeps a model from the previous manufacturer from
                // staying selected.
                SelectedModel = null;

                // With a null manufacturer, the model list and the model text box are left as they
                // were.
                if (_selectedManufacturer != null)
                {
                    LoadModels();
                    createModelConfiguration.textBoxModel.Text = string.Empty;
                }

                this.OnPropertyChanged("SelectedManufacturer");
            }
        }

        private BrandModel _selectedModel;
        public BrandModel SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;

                this.OnPropertyChanged("SelectedModel");
            }
        }

        public override bool Active
        {
            get => base.Active;
            set
            {
                // The early return means data reloads only on a change from inactive to active,
                // not on every repeated true.
                if (value == active) return;

                active = value;

                if (active)
                {
                    LoadManufacturers();
                }
            }
        }

        public override void New()
        {
            // Both boxes are unlocked, and the manufacturer name is pre-filled when one is
            // selected, so a new model can be entered under it.
            createModelConfiguration.textBoxManufacturer.IsReadOnly= false;
            createModelConfiguration.textBoxModel.IsReadOnly = false;
            createModelConfiguration.textBoxManufacturer.Text = string.Empty;
            createModelConfiguration.textBoxModel.Text = string.Empty;
            createModelConfiguration.Mode = WPFCreateModelConfiguration.FormMode.NEW;
            createModelConfiguration.SelectedManufacturer = _selectedManufacturer;

            if (_selectedManufacturer != null) createModelConfiguration.textBoxManufacturer.Text = _selectedManufacturer.Name;
            createModelConfiguration.SelectedModel = SelectedModel;
        }


        public override void Edit()
        {
            // Both boxes start locked; the manufacturer name stays read-only in edit mode, and
            // only the model box is unlocked below, when a model is selected.
            createModelConfiguration.textBoxManufacturer.IsReadOnly = true;
            createModelConfiguration.textBoxModel.IsReadOnly = true;

            var tempManufacturer = _selectedManufacturer;
            var tempModel = SelectedModel;

            createModelConfiguration.Mode = WPFCreateModelConfiguration.FormMode.EDIT;

            if (SelectedModel != null)
            {
                createModelConfiguration.textBoxModel.IsReadOnly = false;
                createModelConfiguration.textBoxManufacturer.Text = tempManufacturer.Name;
                createModelConfiguration.textBoxModel.Text = tempModel.Name;
                createModelConfiguration.SelectedManufacturer = _selectedManufacturer;
                createModelConfiguration.SelectedModel = SelectedModel;
            }
            else
            {
                // With no model selected, a warning is shown, the form returns to NONE mode and
                // the model box is emptied.
                MessageBox messageBox = new MessageBox($"{Language.Warning}"
                    ,$"{Language.Label_NoModelIsSelected}"
                    ,$"{Language.DialogFormDBConnectButtonOK}"
                    ,String.Empty);

                messageBox.ShowModalDialog(((OrderSubject)this.orderSubject).Parent.Handle);

                createModelConfiguration.Mode = WPFCreateModelConfiguration.FormMode.NONE;
                if (tempManufacturer != null) createModelConfiguration.textBoxManufacturer.Text = tempManufacturer.Name;
                createModelConfiguration.textBoxModel.Text = "";
                createModelConfiguration.SelectedManufacturer = _selectedManufacturer;
            }
        }

        public override void Delete()
        {
            MessageBox messageBox;

            // Example: a manufacturer with 3 models and no model selected only gets this warning.
            // A selected model is deleted after confirmation, a manufacturer with 0 models is
            // deleted after confirmation, and with no manufacturer selected the code falls through
            // to a reload without any dialog.
            if (SelectedModel == null && SelectedManufacturer != null && SelectedManufacturer.Models.Any())
            {                
                messageBox = new MessageBox($"{Language.Warning}"
                    , $"{Language.Label_NoselectedModelToDelete}"
                    , $"{Language.DialogFormDBConnectButtonOK}"
                    , String.Empty);
                messageBox.ShowModalDialog(((OrderSubject)this.orderSubject).Parent.Handle);
            }
            else
            {
                if (SelectedModel != null && SelectedManufacturer != null)
                {
                    messageBox = new MessageBox($"{Language.Button_Delete}"
                        , string.Format($"{Language.Dialog_ModelDelete}", SelectedModel)
                        , $"{Language.Yes}"
                        , $"{Language.No}");
                    messageBox.ShowModalDialog(((OrderSubject)this.orderSubject).Parent.Handle);

                    // Answering anything but Yes returns before the data is changed or the lists
                    // are reloaded.
                    if (messageBox.Result != System.Windows.MessageBoxResult.Yes) return;

                    BrandsAndModelsDataUtils.DeleteModel(SelectedManufacturer.Name, SelectedModel);

                    SelectedModel = null;
                }
                else if (SelectedManufacturer != null && !SelectedManufacturer.Models.Any())
                {
                    messageBox = new MessageBox($"{Language.Button_Delete}"
                        , string.Format($"{Language.Dialog_ManufacturerDelete}", SelectedManufacturer)
                        , $"{Language.Yes}"
                        , $"{Language.No}");
                    messageBox.ShowModalDialog(((OrderSubject)this.orderSubject).Parent.Handle);

                    if (messageBox.Result != System.Windows.MessageBoxResult.Yes) return;

                    BrandsAndModelsDataUtils.DeleteManufacturer(SelectedManufacturer.Name);

                    // The selection is cleared before the reload, so LoadManufacturers does not
                    // look up the deleted name.
                    SelectedManufacturer = null;
                }

                LoadManufacturers();
            }
        }

        public void LoadManufacturers()
        {
            List<Brand> data = BrandsAndModelsDataUtils.GetBrandsAndModels();
            // The name is captured before the lists are cleared, so the selection can be restored
            // on the freshly loaded Brand object.
            string currentBrand = SelectedManufacturer?.Name;

            ManufacturerDefinitions.Clear();
            ModelDefinitions.Clear();

            // Manufacturers are shown sorted by Name; the model list stays empty until a
            // manufacturer is re-selected.
            ManufacturerDefinitions.AddRange(data
                .OrderBy(x => x.Name));
            if (!String.IsNullOrEmpty(currentBrand))
            {
                // Single throws if no loaded brand, or more than one, has the remembered name.
                SelectedManufacturer = data.Single(x => x.Name == currentBrand);
                LoadModels();
            }
        }

        public void LoadModels()
        {
            // SelectedManufacturer must be non-null here; the callers call this only after
            // checking for or setting one.
            List<BrandModel> modelData = SelectedManufacturer.Models;

            ModelDefinitions.Clear();

            ModelDefinitions.AddRange(modelData.OrderBy(x => x.Name));
        }
    }
}
