using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Views;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// The screens' view models that run without ServiceManager (which Mono cannot build, see ServiceTests).
    /// </summary>
    public class ScreenTests
    {
        // Every view name the built screens hand to ViewManager (FormMain's panels, the navigator tree, the order view's
        // Continue) names a view of the program by ViewManager's own path.
        [Fact]
        public void ViewNames_TheScreensActivate_NameViewsOfTheProgram()
        {
            string path = (string)typeof(ViewManager).GetField("_assemblyPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (string name in new[] { "StartFlat", "Help", "Settings", "Comments", "Reports", "Continue", "NewOrder", "Navigator", "Definitions", "OrderFlat", "CustomerFlat", "VehicleFlat", "EmployeeFlat", "ChoosePlugin" })
                Assert.True(typeof(ViewManager).Assembly.GetType(path + name)?.BaseType == typeof(ViewBase), name);
        }

        [Fact]
        public void NewOrderAxleConfigurationInformation_FillsTheConfiguration_AndHidesSteeringForTrailers()
        {
            // The custom brand list's folder is made here, as in the 035 test: on first use the code sets Windows access rules.
            string custom = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CALVENIA", "Homebase4");
            bool made = !Directory.Exists(custom);
            Directory.CreateDirectory(custom);
            try
            {
                var model = new AxleConfigurationInformationViewModel { AxleConfiguration = new AxleConfiguration { VehicleType = (int)VehicleTypes.Truck } };
                model.ReloadManufacturers();
                model.SelectedManufacturer = model.Manufacturers.Single(b => b.Name == "Volvo");
                model.SelectedModel = model.Models.Single(m => m.Name == "FH");
                model.IsRightHandDrive = true;

                Assert.Equal("Volvo", model.AxleConfiguration.Manufacturer);
                Assert.Equal("FH", model.AxleConfiguration.Model);
                Assert.True(model.AxleConfiguration.RightSteered);
                Assert.True(model.IsSelectSteeringVisible);
                model.AxleConfiguration.VehicleType = (int)VehicleTypes.Trailer;
                Assert.False(model.IsSelectSteeringVisible);
            }
            finally { if (made) Directory.Delete(Path.GetDirectoryName(custom), true); }
        }
    }
}
