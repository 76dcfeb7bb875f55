using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CALVENIA.HomeBase;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// The older Windows Forms screens that derive from Form itself. Those deriving from FormBase look up the
    /// resource service in ServiceManager.Services when they load, which Mono cannot build (see ServiceTests).
    /// </summary>
    [Collection("HomeBase windows")]
    public class OlderFormsTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        [Fact]
        public void TyreSizes_RearrangedListIsSaved_AndTheChosenSizeGivesTheWheelDiameter()
        {
            // The form reads and writes the tyre list at the path it fixes beside the program.
            string file = Application.StartupPath + "\\TireSize.xml";
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            File.WriteAllText(file, "<tiredata>" + string.Concat(new[] { "A", "B", "C" }.Select((n, i) =>
                "<tire><tiresize>" + n + "</tiresize><overalldiameter>" + (1000 + 100 * i) + "</overalldiameter><loadedradius>480</loadedradius></tire>")) + "</tiredata>");
            try
            {
                using (var form = new FormRearrangeTireSize())
                {
                    form.Show();
                    Control list = Find<Panel>(form, "panelTireList");
                    Assert.False(Find<Button>(list.Controls[0], "buttonUp").Enabled);
                    Find<Button>(list.Controls[0], "buttonDown").PerformClick();
                    Pump();
                    Find<Button>(form, "buttonAdd").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(new[] { "B", "A", "C" }, XDocument.Parse(File.ReadAllText(file)).Descendants("tiresize").Select(e => e.Value));

                using (var form = new FormTireSize())
                {
                    form.Show();
                    Find<ComboBox>(form, "comboBoxTruck").SelectedIndex = 0;
                    Find<Button>(form, "buttonOK").PerformClick();
                    Assert.Equal(1100, form.WheelDiameter);
                }
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void FormMountScales_OffersReversedScalesOnlyForTrailersWithTheScalesOffTheVehicle()
        {
            using (var form = new FormMountScales())
            {
                form.Show();
                Control reverse = Find<CheckBox>(form, "checkBoxScaleReverse");
                form.VehicleType = 3;
                Assert.True(reverse.Visible);
                form.ScalesAreMountOnVehicle = true;
                Assert.False(reverse.Visible);
                form.ScalesAreMountOnVehicle = false;
                form.VehicleType = 1;
                Assert.False(reverse.Visible);
            }
        }
    }
}
