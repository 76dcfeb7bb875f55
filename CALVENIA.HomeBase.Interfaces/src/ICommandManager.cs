using System;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Holds the host's well-known commands plus any commands registered by name.
    /// </summary>
    public interface ICommandManager
    {
        ICommand CommandShowStartMenu { get; set; }
        ICommand CommandManufacturerDelete { get; set; }
        ICommand CommandVehiclesCriteriaCopy { get; set; }
        ICommand CommandNavigator{ get; set; }
        ICommand CommandExit { get; set; }
        ICommand CommandFullScreen { get; set; }
        ICommand CommandReport { get; set; }
        ICommand CommandReportNavigation { get; set; }
        ICommand CommandOrderNew { get; set; }
        ICommand CommandPlugin { get; set; }
        ICommand CommandTogglePlugin { get; set; }
        ICommand CommandViewSettings { get; set; }
        ICommand CommandViewComments { get; set; }
        ICommand CommandViewHelp { get; set; }
        ICommand CommandViewDefinitions { get; set; }
        ICommand CommandContinue { get; set; }

        // Commands of the older Windows Forms screens.
        ICommand CommandCreateAxleConfiguration { get; set; }
        ICommand CommandCustomerDelete { get; set; }
        ICommand CommandCustomerEdit { get; set; }
        ICommand CommandCustomerNew { get; set; }
        ICommand CommandDefaultSettings { get; set; }
        ICommand CommandEmployeeDelete { get; set; }
        ICommand CommandEmployeeEdit { get; set; }
        ICommand CommandEmployeeNew { get; set; }
        ICommand CommandFrameConfigurationDelete { get; set; }
        ICommand CommandFrameConfigurationEdit { get; set; }
        ICommand CommandFrameConfigurationNew { get; set; }
        ICommand CommandIxranoStart { get; set; }
        ICommand CommandManufacturerEdit { get; set; }
        ICommand CommandManufacturerNew { get; set; }
        ICommand CommandOrderDelete { get; set; }
        ICommand CommandOrderDetailDelete { get; set; }
        ICommand CommandOrderDetailEdit { get; set; }
        ICommand CommandOrderDetailNew { get; set; }
        ICommand CommandOrderEdit { get; set; }
        ICommand CommandOrderTreeViewSortByCustomer { get; set; }
        ICommand CommandOrderTreeViewSortByOrder { get; set; }
        ICommand CommandOrderTreeViewSortByTask { get; set; }
        ICommand CommandOrderTreeViewSortByVehicles { get; set; }
        ICommand CommandPluginUpdate { get; set; }
        ICommand CommandSetDefaultData { get; set; }
        ICommand CommandVehicleCriteriaEdit { get; set; }
        ICommand CommandVehicleCriteriaNew { get; set; }
        ICommand CommandVehicleDelete { get; set; }
        ICommand CommandVehicleEdit { get; set; }
        ICommand CommandVehicleNew { get; set; }
        ICommand CommandVehiclesCriteriaDelete { get; set; }

        // Methods ------------------------------------------------------------
        /// <summary>
        /// Adds a Command to the Command Manager.
        /// </summary>
        /// <param name="commandObj"> Command to add
        ///  </param>
        void CmdAdd(ICommand commandObj);

        /// <summary>
        /// Executes the given command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="CommandKey"></param>
        void CmdExecute(object sender, String CommandKey);

        /// <summary>
        /// Gets the command with the key specified.
        /// </summary>
        /// <param name="CommandKey">
        /// The name of the command to get
        /// </param>
        /// <returns>
        /// The command with the requested name.
        /// </returns>
        ICommand CmdGet(string CommandKey);

        /// <summary>
        /// Gets the names of all of the commands registered
        /// in the command manager.
        /// </summary>
        /// <returns>
        /// Returns all of the commands that have been stored in the CommandManager.
        /// </returns>
        String[] CmdGetNames();
    }
}
