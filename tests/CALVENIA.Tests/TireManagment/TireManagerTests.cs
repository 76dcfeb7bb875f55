/*
 * Tests drive the tyre editor's model against an SQLite Tires table. The constructor stores two
 * axles' tyres and gives Global.Initialize a plug-in host built with Host.Of. That host supplies a
 * service list holding a dynamic Translate object and a data layer holding a Tires table. The
 * model holds both axles with the dual one current, and every ErrorEvent message lands in _errors.
 * Each test picks a tyre through the axle view's commands, edits or scans it, and then reads the
 * table back to see what was saved.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Tests.HomeBaseDs;
using CALVENIA.Tests.LaserAMPlugin;
using CALVENIA.TireManagment;
using CALVENIA.TireManagment.Models;
using CALVENIA.Utilities;
using CALVENIA.WpfUtilities.TireManagement;
using Xunit;

namespace CALVENIA.Tests.TireManagment
{
    /// <summary>
    /// The tyre editor's model on 035's SQLite Tires table, with a host (033's ServiceManager.Services starts WPF
    /// services, which Mono cannot load) handing over the data layer and a translation. The plug-in control and
    /// the menu (vehicle sync, axle navigation, scan flow), the axle overviews, converters, validation rules and
    /// 040's report content are WPF types or hold them.
    /// </summary>
    public class TireManagerTests : SqliteDatabaseTest
    {
        readonly TireData _steering, _dual;
        readonly TireInfoModel _model;
        readonly List<string> _errors = new List<string>();

        public TireManagerTests()
        {
            // Numbers 1, 0, 0, 2 store only the steering axle's two outer tyres, so the table
            // holds six rows in all: two for this axle and four for the dual one.
            _steering = Stored(new TireData(), 1, 0, 0, 2);
            _dual = Stored(new TireData(), 1, 2, 3, 4);
            dynamic translate = new ExpandoObject();
            translate.Invalid = "Invalid input";
            // Translate is dynamic, so the model can read Translate.Invalid by name; the error
            // test expects exactly this text.
            var services = new Services { All = new object[] { Host.Of<ILanguageService>(new Dictionary<string, object> { ["Translate"] = translate }) } };
            var dataLayer = Host.Of<IDataLayer>(new Dictionary<string, object> { ["Tires"] = new Tires() });
            Global.Initialize(Host.Of<IPluginHost>(new Dictionary<string, object> { ["ServiceManager"] = services, ["DataLayer"] = dataLayer }));
            // The dual axle is the current TireData, and its DoubleMountedModel is built on the
            // same four tyre objects, so a tyre selected in the axle view is one of _dual's tyres.
            _model = new TireInfoModel { TireDataCollection = new List<TireData> { _steering, _dual }, TireData = _dual };
            _model.AxleViewModelBase = new DoubleMountedModel(_dual.TireLeftOuter, _dual.TireLeftInner, _dual.TireRightInner, _dual.TireRightOuter);
            // Messages are appended in the order they are raised, so a test can compare the whole
            // list.
            _model.ErrorEvent += (s, e) => _errors.Add(e);
        }

        /// <summary>
        /// Numbers go to the tyres in the order left outer, left inner, right inner, right outer,
        /// and at least four must be passed. Only tyres given a number above zero are added to the
        /// table, but every tyre keeps the number it was given.
        /// </summary>
        static TireData Stored(TireData data, params int[] numbers)
        {
            var tires = new[] { data.TireLeftOuter, data.TireLeftInner, data.TireRightInner, data.TireRightOuter };
            for (int i = 0; i < 4; i++)
                if ((tires[i].TireNumber = numbers[i]) > 0)
                    new Tires().Add(tires[i]);
            return data;
        }

        [Fact]
        public void TyreData_CopiedToTheAxleAndVehicleAndSavedOnTheNextSelection()
        {
            Assert.Contains(_model.TireManufacturers, m => m.Name == "Michelin");
            _model.AxleViewModelBase.LeftOuterTireSelectedCommand.Execute(null);
            _model.SelectedManufacturer = "Michelin";
            _model.SelectedTire.Width = 315;

            // Paste reaches only the current axle: ordered by TireId, the two steering rows keep
            // an empty manufacturer and the four dual rows get the new one.
            _model.PasteCommand.Execute(null);
            Assert.Equal(new[] { "", "", "Michelin", "Michelin", "Michelin", "Michelin" }, new Tires().FindTires(0).OrderBy(t => t.TireId).Select(t => t.Manufacture));

            _model.SelectedTire.Model = "X Multi";
            _model.SelectedTireType = (int)TireType.Winter;
            // Copying to the vehicle also reaches the steering axle, so all six rows now carry
            // manufacturer, width, model and tyre type.
            _model.CopyToVehicleCommand.Execute(null);
            Assert.All(new Tires().FindTires(0), t => Assert.Equal(("Michelin", 315d, "X Multi", (int)TireType.Winter), (t.Manufacture, t.Width, t.Model, t.TireType)));

            // The new lifetime belongs to the left outer tyre and is written only when another
            // tyre is selected. The next line reads it back from the table after the right inner
            // tyre is chosen.
            _model.SelectedTire.LifeTime = 12000;
            ((DoubleMountedModel)_model.AxleViewModelBase).RightInnerTireSelectedCommand.Execute(null);
            Assert.Equal(12000, new Tires().Find(_dual.TireLeftOuter.TireId).LifeTime);
            // After the switch, the selection wraps the very TireData object of the right inner
            // tyre.
            Assert.Equal(_dual.TireRightInner, _model.SelectedTire.GetTire());
        }

        [Fact]
        public void TyreData_AxleViewErrorsAreReportedAsInvalidInput()
        {
            // An error flagged on the axle view must become HasErrors on the model and exactly one
            // ErrorEvent carrying the translated Invalid text.
            _model.AxleViewModelBase.HasError = true;
            _model.CheckInputCommand.Execute(null);
            Assert.True(_model.HasErrors);
            Assert.Equal(new[] { "Invalid input" }, _errors);
        }

        [Fact]
        public void ScanResult_PlacesDepthsFromTheInnerOrOuterEdgeAndKeepsImageAndDiagnosis()
        {
            _model.AxleViewModelBase.LeftOuterTireSelectedCommand.Execute(null);
            // The 600×202 picture is stored at half size, 300×101, as the assertion below shows.
            byte[] picture = BitmapConverter.ToByteArray(new Bitmap(600, 202));
            // With the flags false, true, the depths fill from the outer edge: 7 goes to
            // outer-most, 6 to outer, 5 to the centre, and both inner slots hold -100000. The
            // -100000 entry of the list takes no slot of its own.
            _model.SaveScanResult(new ScanResultModel { ScanValues = new List<double> { 7, 6, -100000, 5 }, ScanImageData = picture, TireDiagnostic = TireDiagnostics.WheelAlignment }, false, true);
            var left = _model.SelectedTire;
            Assert.Equal(new[] { -100000d, -100000, 5, 6, 7 }, new[] { left.PatternInnerMost, left.PatternInner, left.PatternCenter, left.PatternOuter, left.PatternOuterMost });
            Assert.Equal(new Size(300, 101), BitmapConverter.FromByteArray(left.PatternImage).Size);
            Assert.Equal((int)TireDiagnostics.WheelAlignment, left.DiagnosticIssue);

            _model.AxleViewModelBase.RightOuterTireSelectedCommand.Execute(null);
            // With the flags reversed, the same filling starts at the inner edge. With no image
            // given, PatternImage stays null.
            _model.SaveScanResult(new ScanResultModel { ScanValues = new List<double> { 7, 6, 5 } }, true, false);
            var right = _model.SelectedTire;
            Assert.Equal(new[] { 7d, 6, 5, -100000, -100000 }, new[] { right.PatternInnerMost, right.PatternInner, right.PatternCenter, right.PatternOuter, right.PatternOuterMost });
            Assert.Null(right.PatternImage);
            // Selecting the right tyre saved the left outer tyre's scan, so its centre depth of 5
            // is now in the table.
            Assert.Equal(5, new Tires().Find(_dual.TireLeftOuter.TireId).PatternCenter);
        }

        [Fact]
        public void Tyre_ChangesOnlyWhenAValueDiffersAndPassesOnThreeDepths()
        {
            var tire = new TireWrapper(new TireData().TireLeftOuter);
            List<double> depths = null;
            // The handler keeps the last depth list raised; it stays null while fewer than three
            // depths are set.
            tire.HasThreeTreadDepths += (s, d) => depths = d;

            tire.Manufacture = string.Empty;
            tire.PatternOuterMost = 4;
            tire.PatternInner = 6;
            Assert.Null(depths);
            // The third depth completes the set. The list is passed inner, centre, outer-most,
            // which gives 6, 5, 4.
            tire.PatternCenter = 5;

            Assert.True(tire.IsChanged);
            Assert.Equal(new[] { 6d, 5, 4 }, depths);
        }
    }
}
