/*
 * Keeps the program's commands in two ways: as public ICommand properties that callers assign and
 * read directly, and in a Hashtable registry keyed by command name. CmdAdd fills the registry, and
 * CmdGet, CmdGetNames and CmdExecute read it. The two are separate: setting a property does not
 * register the command, and CmdAdd sets no property.
 */
using System.Collections;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Data;

public class CommandManager : ICommandManager
{
    #region All Commands

    /// <summary>
    /// Gets or sets the show start menu command.
    /// </summary>
    /// <value>The command show start menu.</value>
    public ICommand CommandShowStartMenu { get; set; }

    public ICommand CommandManufacturerDelete { get; set; }
    public ICommand CommandPrevious { get; set; }

    public ICommand CommandVehiclesCriteriaDelete { get; set; }
    public ICommand CommandVehiclesCriteriaCopy { get; set; }
    public ICommand CommandNavigator { get; set; }
    public ICommand CommandExit { get; set; }
    public ICommand CommandFullScreen { get; set; }

    public ICommand CommandReport { get; set; }
    public ICommand CommandReportNavigation { get; set; }

    /// <summary>
    /// Command used to print the report directly either by the end of an alignment or from the order screen
    /// </summary>
    /// <value>The command print direct.</value>
    public ICommand CommandPrintDirect { get; set; }

    public ICommand CommandPrint { get; set; }

    public ICommand CommandOrderNew { get; set; }

    public ICommand CommandPlugin { get; set; }

    public ICommand CommandSetActionIcons { get; set; }
    public ICommand CommandAddActionIcons { get; set; }
    public ICommand CommandViewSettings { get; set; }
    public ICommand CommandViewComments { get; set; }
    public ICommand CommandViewHelp { get; set; }
    public ICommand CommandViewDefinitions { get; set; }
    public ICommand CommandTogglePanelAction { get; set; }

    public ICommand CommandContinue { get; set; }
    public ICommand CommandTogglePlugin { get; set; }

    // Commands of the older Windows Forms screens.
    public ICommand CommandCreateAxleConfiguration { get; set; }
    public ICommand CommandCustomerDelete { get; set; }
    public ICommand CommandCustomerEdit { get; set; }
    public ICommand CommandCustomerNew { get; set; }
    public ICommand CommandDefaultSettings { get; set; }
    public ICommand CommandEmployeeDelete { get; set; }
    public ICommand CommandEmployeeEdit { get; set; }
    public ICommand CommandEmployeeNew { get; set; }
    public ICommand CommandFrameConfigurationDelete { get; set; }
    public ICommand CommandFrameConfigurationEdit { get; set; }
    public ICommand CommandFrameConfigurationNew { get; set; }
    public ICommand CommandIxranoStart { get; set; }
    public ICommand CommandManufacturerEdit { get; set; }
    public ICommand CommandManufacturerNew { get; set; }
    public ICommand CommandOrderDelete { get; set; }
    public ICommand CommandOrderDetailDelete { get; set; }
    public ICommand CommandOrderDetailEdit { get; set; }
    public ICommand CommandOrderDetailNew { get; set; }
    public ICommand CommandOrderEdit { get; set; }
    public ICommand CommandOrderTreeViewSortByCustomer { get; set; }
    public ICommand CommandOrderTreeViewSortByOrder { get; set; }
    public ICommand CommandOrderTreeViewSortByTask { get; set; }
    public ICommand CommandOrderTreeViewSortByVehicles { get; set; }
    public ICommand CommandPluginUpdate { get; set; }
    public ICommand CommandSetDefaultData { get; set; }
    public ICommand CommandVehicleCriteriaEdit { get; set; }
    public ICommand CommandVehicleCriteriaNew { get; set; }
    public ICommand CommandVehicleDelete { get; set; }
    public ICommand CommandVehicleEdit { get; set; }
    public ICommand CommandVehicleNew { get; set; }

    #endregion

    /// <summary>
    /// Keys are command names compared with default string equality, so lookups are case-sensitive;
    /// "Exit" and "exit" are different entries.
    /// </summary>
    private readonly Hashtable _htCommands = new();

    #region ICommandManager Members

    public void CmdAdd(ICommand commandObj)
    {
        // Hashtable.Add throws if a command with the same name is already registered or if the
        // name is null, so each name can be added once.
        _htCommands.Add(commandObj.Name, commandObj);
    }

    public ICommand CmdGet(string CommandKey)
    {
        // An unknown key returns null instead of throwing.
        if (_htCommands.Contains(CommandKey))
            return _htCommands[CommandKey] as ICommand;
        else
            return null;
    }

    public string[] CmdGetNames()
    {
        var list = new ArrayList();
        // Names are read from each command's Name at call time, and their order follows Hashtable
        // enumeration, which is not guaranteed to match insertion order.
        foreach (DictionaryEntry dict in _htCommands)
        {
            var commandObj = dict.Value as ICommand;
            list.Add(commandObj.Name);
        }

        // ToArray with typeof(string) yields a typed array that can be cast to string[]; with no
        // commands registered the result is an empty array.
        return (string[])list.ToArray(typeof(string));
    }

    public void CmdExecute(object sender, string CommandKey)
    {
        // An unregistered key is ignored silently; the sender is passed unchanged to the command's
        // Execute.
        if (_htCommands.Contains(CommandKey))
        {
            var cmd = _htCommands[CommandKey] as ICommand;
            cmd.Execute(sender);
        }
    }


    #endregion
}
