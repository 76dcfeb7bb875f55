/*
 * Tests for the WPF helpers. They cover ViewModelBase's per-property error store and its
 * ErrorsChanged notifications, Command and AsyncCommand execution and enabling, and how TireData
 * reads a tire designation into one tire's fields.
 */
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using CALVENIA.WpfUtilities.TireManagement;
using Xunit;

namespace CALVENIA.Tests.WPFUtilities
{
    public class WPFUtilitiesTests
    {
        [Fact]
        public void ViewModelBase_KeepsEachPropertysMessagesOnceAndTellsWhenTheyChange()
        {
            var viewModel = new ViewModelBase();
            var changed = new List<string>();
            viewModel.ErrorsChanged += (s, e) => changed.Add(e.PropertyName);

            viewModel.AddError("City", "too long");
            // The same message added twice is stored once and raises no second ErrorsChanged, as
            // the final event list shows.
            viewModel.AddError("City", "too long");
            viewModel.AddError("CompanyName", "empty", Severity.Warning);
            Assert.True(viewModel.HasErrors);
            var company = viewModel.GetErrors("CompanyName").Cast<CustomErrorType>().Single();
            Assert.Equal(Severity.Warning, company.Severity);
            // Errors added without a severity default to Error.
            Assert.Equal(Severity.Error, viewModel.GetErrors("City").Cast<CustomErrorType>().Single().Severity);

            // Removing a message that is not stored raises no event.
            viewModel.RemoveError("City", "other");
            viewModel.RemoveError("City", "too long");
            viewModel.RemoveError("CompanyName", "empty");

            Assert.False(viewModel.HasErrors);
            Assert.Empty(viewModel.GetErrors("City"));
            // One event is raised for each real add and each real remove, in call order.
            Assert.Equal(new[] { "City", "CompanyName", "City", "CompanyName" }, changed);
        }

        [Fact]
        public void Commands_RunTheirActionWhileEnabled()
        {
            object received = null;
            int raised = 0;
            var edit = new Command(parameter => received = parameter, true);
            edit.CanExecuteChanged += (s, e) => raised++;

            edit.Execute("order");
            // Disabling raises CanExecuteChanged once and makes CanExecute false whatever the
            // parameter.
            edit.IsEnabled = false;

            Assert.Equal("order", received);
            Assert.False(edit.CanExecute(null));
            Assert.Equal(1, raised);
            Assert.False(new Command(() => { }, false).CanExecute(null));

            object[] frame = null;
            // The object[] action gets the whole array as its parameter.
            new Command(values => frame = values).Execute(new object[] { 1, 2 });
            Assert.Equal(new object[] { 1, 2 }, frame);

            int? axle = null;
            new AsyncCommand<int?>(value => axle = value).Execute(3);
            // The value is checked right after Execute, so the action must have run by the time
            // Execute returns.
            Assert.Equal(3, axle);
        }

        [Theory]
        [InlineData("205 / 75 R 17,5", 205, 75, RadialConstructionTypes.R, 17.5)]
        [InlineData("315d22.5", 315, 82, RadialConstructionTypes.D, 22.5)]
        [InlineData("295/300R22.5", 295, 82, RadialConstructionTypes.R, 22.5)]
        public void TireData_AppliesTheDesignationToTheTire(string designation, double width, double aspectRatio, RadialConstructionTypes type, double size)
        {
            var tire = new TireData().TireLeftOuter;

            // The tire comes from another TireData instance, so the method changes only the tire
            // passed to it.
            new TireData().ApplyTireDesignation(tire, designation);

            Assert.Equal(width, tire.Width);
            Assert.Equal(aspectRatio, tire.AspectRatio);
            Assert.Equal((int)type, tire.RadialConstructionType);
            Assert.Equal(size, tire.Size);
        }

        [Fact]
        public void TireData_LeavesTheTireAsItIsForAnInvalidDesignation()
        {
            var tire = new TireData().TireLeftOuter;

            new TireData().ApplyTireDesignation(tire, "R/22");

            // An unreadable designation must leave the new tire's -100000 values unchanged.
            Assert.Equal(-100000, tire.Width);
            Assert.Equal(-100000, tire.RadialConstructionType);
        }
    }
}
