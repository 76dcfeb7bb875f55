/*
 * Provides a WPF form for entering a manufacturer and a model name and writing them to the custom
 * brand and model data through ds.BrandsAndModelsDataUtils. Mode picks what Save does: NEW adds a
 * manufacturer or a model, EDIT renames SelectedModel under SelectedManufacturer, and NONE shows a
 * notice. Validation comes in two forms: HasErrors checks the text boxes without showing anything,
 * while IsDataValid, reached through CanContinue, shows a message box for each empty field. Save
 * returns early on errors, then checks the model name against every known brand before writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls;

public partial class WPFCreateModelConfiguration : UserControl, INavigable, INavigableSave
{
    private INavigable _navigationParent;
    private bool _hasErrors;
    /// <summary>
    /// Typed dynamic, so members such as Label_Model are bound at runtime and their names are not
    /// checked by the compiler.
    /// </summary>
    private readonly dynamic Language;
        
    public enum FormMode
    {
        NEW,
        DELETE,
        EDIT,
        NONE
    }
        
    public FormMode Mode { get; set; }

    public bool HasErrors
    {
        // Every read reruns ValidateInput and stores the result, so the flag follows the current
        // text box contents and never shows a dialog.
        get => _hasErrors = !ValidateInput();
        private set => _hasErrors = value;
    }

    public WPFCreateModelConfiguration()
    {
        Language = ServiceManager.Services.Service<ILanguageService>().Translate;
        Mode = FormMode.NEW;
        _hasErrors = false;
        InitializeComponent();
    }

    public ds.Brand SelectedManufacturer { get; set; }
    public ds.BrandModel SelectedModel { get; set; }

    public bool Active { get; set; }

    public INavigable NavigationParent
    {
        set => _navigationParent = value;
    }

    /// <summary>
    /// Because this calls IsDataValid, reading it can open one or two message boxes.
    /// </summary>
    public bool CanContinue => IsDataValid();

    public bool ShowCommandBar => true;
        
    /// <summary>
    /// Walks every model of every brand from GetBrandsAndModels and returns false when any model
    /// name equals modelName. The match is case-sensitive, so an existing "X5" stops "X5" but not
    /// "x5". Each match opens its own dialog, so a name found under two brands shows two.
    /// </summary>
    private bool CheckIfManufacturerAndModelExists(string manufactureName, string modelName)
    {
        bool result = true;
        List<ds.Brand> manufacturers = ds.BrandsAndModelsDataUtils.GetBrandsAndModels();

        foreach (ds.Brand manufacturer in manufacturers)
        {
            foreach (ds.BrandModel model in manufacturer.Models)
            {
                if (model.Name.Equals(modelName))
                {
                    WPFUtilities.MessageBox messageBox = new WPFUtilities.MessageBox($"{Language.Label_ModelAlreadyExists}", $"{Language.Label_ModelMustBeUnique}", $"{Language.DialogFormDBConnectButtonOK}", "");
                    messageBox.ShowModalDialog(messageBox.GetHandle(this));
                    result = false;
                }
            }
        }
        return result;
    }
        
    public void Save()
    {
        if ( HasErrors )
        {
            return;
        }
        // Names are trimmed before they are compared and stored.
        string manufacturerName = textBoxManufacturer.Text.Trim();
        string modelName = textBoxModel.Text.Trim();
        if ( Mode == FormMode.NEW)
        {
            if (CheckIfManufacturerAndModelExists(manufacturerName, modelName))
            {
                List<ds.Brand> customManufacturers = ds.BrandsAndModelsDataUtils.GetCustomBrandsAndModels();
                // The manufacturer is matched case-insensitively, and only against the custom
                // list. An unknown manufacturer is added together with the model. For a known one,
                // the model is added unless a case-insensitive match already exists, which is how
                // a custom "X5" blocks "x5" after the earlier case-sensitive check let it through.
                if (!customManufacturers.Any(x => x.Name.ToLower() == manufacturerName.ToLower()))
                {
                    ds.BrandsAndModelsDataUtils.AddManufacturerAndModel(manufacturerName, modelName);
                }                     
                else                                                                                                         
                {                                                                                                            
                    List<ds.BrandModel> models = customManufacturers.First(x => x.Name.ToLower() == manufacturerName.ToLower()).Models;
                    if (!models.Any(x => x.Name.ToLower().Equals(modelName.ToLower())))                                      
                    {                                                                                                        
                        ds.BrandsAndModelsDataUtils.AddModel(manufacturerName, modelName);                                   
                    }                                                                                                        
                    else                                                                                                     
                    {
                        WPFUtilities.MessageBox messageBox = new WPFUtilities.MessageBox($"{Language.Label_Model}", $"{Language.Label_ModelAlreadyExists}" + ": " + modelName, $"{Language.DialogFormDBConnectButtonOK}", "");
                        messageBox.ShowModalDialog(messageBox.GetHandle(this));                                               
                    }                                                                                                        
                }                                                    
            }
        }
        else if ( Mode == FormMode.EDIT )
        {
            if (CheckIfManufacturerAndModelExists(manufacturerName, modelName))
            {
                // The original manufacturer name and model object are passed with the new model
                // name, so the manufacturer text box has no effect in EDIT mode.
                // SelectedManufacturer and SelectedModel must be set before Save runs.
                ds.BrandsAndModelsDataUtils.UpdateManufacturerAndModel( SelectedManufacturer.Name, SelectedModel, modelName);
            }
        }
        else if ( Mode == FormMode.NONE )
        {
            WPFUtilities.MessageBox messageBox = new WPFUtilities.MessageBox($"{Language.Label_NoModelIsSelected}", $"{Language.Label_NoModelIsSelected}", $"{Language.DialogFormDBConnectButtonOK}", "");
            messageBox.ShowModalDialog(messageBox.GetHandle(this));
        }
    }
        
    private bool ValidateInput()
    {
        if (textBoxManufacturer.Text.Length < 1) return false;
        if (textBoxModel.Text.Length < 1) return false;
        return true;
    }
        
    public bool IsDataValid()
    {
        // Each empty field below shows its own dialog, so when both are empty the user sees two in
        // a row.
        bool returnValue = !string.IsNullOrEmpty(textBoxManufacturer.Text) && !string.IsNullOrEmpty(textBoxModel.Text);
        if (textBoxManufacturer.Text.Length < 1)
        {
            WPFUtilities.MessageBox messageBox = new WPFUtilities.MessageBox($"{Language.Label_Manufacturer}", $"{Language.Label_ManufacturerCanNotBeEmpty}", $"{Language.DialogFormDBConnectButtonOK}", "");
            messageBox.ShowModalDialog(messageBox.GetHandle(this));
            returnValue = false;
        }

        if (textBoxModel.Text.Length < 1)
        {
            WPFUtilities.MessageBox messageBox = new WPFUtilities.MessageBox($"{Language.Label_Model}", $"{Language.Label_ModelCanNotBeEmpty}", $"{Language.DialogFormDBConnectButtonOK}", "");
            messageBox.ShowModalDialog(messageBox.GetHandle(this));
            returnValue = false;
        }

        // Keeps the stored flag in line with the dialogs just shown.
        _hasErrors = !returnValue;
        return returnValue;
    }
}
