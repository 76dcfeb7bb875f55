/*
 * Unit tests for the shared helpers, each one standalone. The helpers tested are salted password
 * hashing, reading assembly metadata, the measuring-method text for reports, the dispatcher
 * thread, the watchdog timer, numeric limits with a rolling average buffer, and bitmap byte
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using CALVENIA.HomeBase.cs;
using CALVENIA.Metadata.Attributes;
using CALVENIA.Utilities;
using Xunit;

namespace CALVENIA.Tests.Utilities
{
    public class UtilitiesTests
    {
        [Fact]
        public void Password_HashedWithNewSalt_VerifiesAndWrongOneDoesNot()
        {
            // As the employee forms store it: salt and hash of salt + password.
            var salt = PasswordProtection.GetSalt();
            var stored = PasswordProtection.HashString(salt + "secret");

            Assert.Equal(stored, PasswordProtection.HashString(salt + "secret"));
            Assert.NotEqual(stored, PasswordProtection.HashString(salt + "Secret"));
            // SHA1 gives 20 bytes, and Base64 of 20 bytes is ceil(20 / 3) * 4 = 28 characters.
            Assert.Equal(28, stored.Length); // SHA1 in Base64
            // A new salt must decode to 16 random bytes.
            Assert.Equal(16, Convert.FromBase64String(salt).Length);
        }

        [Fact]
        public void AssemblyInfo_ReadsVersionProductAndBetaFlag()
        {
            var name = new AssemblyName("CALVENIA.Tests.Beta") { Version = new Version(4, 2, 1, 7) };
            // A run-only dynamic assembly carries the version and both attributes, so AssemblyInfo
            // can be checked without a special build.
            var asm = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run, new[]
            {
                new CustomAttributeBuilder(typeof(AssemblyProductAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "HomeBase" }),
                new CustomAttributeBuilder(typeof(AssemblyBetaVersionAttribute).GetConstructor(new[] { typeof(bool) }), new object[] { true }),
            });

            var info = new AssemblyInfo(asm);
            Assert.Equal("4.2.1.7", info.AssemblyVersion);
            Assert.Equal("HomeBase", info.Product);
            Assert.True(info.BetaVersion);

            // Without the attribute the build counts as a final release.
            Assert.False(new AssemblyInfo(typeof(UtilitiesTests).Assembly).BetaVersion);
        }

        [Fact]
        public void MethodTranslation_WritesTheMethodOfEachReferenceType()
        {
            // Each text is set to the last '_' segment of its key, for example
            // "..._ReferenceType_item_0" becomes "0", so the output shows which key the method
            // looked up.
            dynamic language = new ExpandoObject();
            var texts = (IDictionary<string, object>)language;
            foreach (var key in new[] { "CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Singlesided", "CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Doublesided",
                "Label_FixedOrMobileScales", "Label_UseTowbarTool", "CA_Setup_Tab_Control_Tab_Reference", "CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_0",
                "CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_1", "Label_Geometric" })
                texts[key] = key.Substring(key.LastIndexOf('_') + 1);

            var detail = new OrderDetail { PluginTitle = "LaserAM", UseFixedScales = true, UseTowbarToolFullTrailer = true, UseTowbarToolSemiTrailer = true };
            // The local function captures the variable detail, not the object, so after detail is
            // reassigned below it sets and reads the new OrderDetail.
            string Method(ReferenceType type) { detail.ReferenceType = type; return ReportHelper.MethodTranslation(detail, language); }

            var nl = Environment.NewLine;
            // With no reference type, the method gives the title, then Doublesided because
            // SinglesidedSteerbox is false, then the scales label, then one towbar line for each
            // of the two trailer flags. There is no reference line.
            Assert.Equal("LaserAM" + nl + "Doublesided" + nl + "FixedOrMobileScales" + nl + "UseTowbarTool" + nl + "UseTowbarTool", Method(ReferenceType.None));
            // Vehicle and Parking pick the combo items 0 and 1 after the "Reference" label, and
            // Geometric uses its own label.
            Assert.EndsWith(nl + "Reference: 0", Method(ReferenceType.Vehicle));
            Assert.EndsWith(nl + "Reference: 1", Method(ReferenceType.Parking));
            Assert.EndsWith(nl + "Reference: Geometric", Method(ReferenceType.Geometric));

            detail = new OrderDetail { PluginTitle = "TA180", SinglesidedSteerbox = true };
            // Without the scale and towbar flags, only the title and the steerbox line remain.
            Assert.Equal("TA180" + nl + "Singlesided", Method(ReferenceType.None));
            Assert.Equal("", ReportHelper.MethodTranslation(null, language));
        }

        [Fact]
        public void DispatcherThread_RunsQueuedWorkInOrderOnItsThread_AndSurvivesAThrow()
        {
            // The work runs on a thread named by Start, which the first item records as "1
            // Worker".
            var dispatcher = new DispatcherThread();
            dispatcher.Start("Worker");
            var seen = new List<string>();
            var done = new ManualResetEventSlim();
            dispatcher.Invoke(() => seen.Add("1 " + Thread.CurrentThread.Name));
            dispatcher.Invoke(() => throw new InvalidOperationException());
            dispatcher.Invoke(() => seen.Add("2"));
            dispatcher.Invoke(() => done.Set());
            // Stop comes right after queueing, yet the wait below expects the queued items still
            // to run. The throwing item must not keep "2" from being added.
            dispatcher.Stop();

            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { "1 Worker", "2" }, seen);
        }

        [Fact]
        public void WatchDog_BarksOnlyWhenNotPetted()
        {
            var barked = new ManualResetEventSlim();
            object state = null;
            // The watchdog is set to 300 ms with "cam" as its state. Petting every 100 ms for
            // about 500 ms must keep it silent. Once petting stops, it must call back with that
            // state within 3 seconds.
            var dog = new WatchDog(s => { state = s; barked.Set(); }, "cam", 300);
            dog.Start();
            for (int i = 0; i < 5; i++)
            {
                Thread.Sleep(100);
                dog.Pet();
            }
            Assert.False(barked.IsSet);

            Assert.True(barked.Wait(3000));
            Assert.Equal("cam", state);
        }

        [Fact]
        public void Limit_HoldsItsBounds_AndDoubleBufferAveragesTheLastValues()
        {
            var limit = new Limit(-1, 2);
            // Both bounds are inclusive, and a NaN value, or a NaN bound, is never within.
            Assert.True(limit.IsWithin(-1));
            Assert.True(limit.IsWithin(2));
            Assert.False(limit.IsWithin(2.001));
            Assert.False(limit.IsWithin(double.NaN));
            Assert.False(new Limit(double.NaN, 1).IsWithin(0));

            // The buffer holds 3 values. After 1 and 2 the average is 1.5. Pushing 3 and then 10
            // drops the 1, leaving {2, 3, 10} with average 5, min 2 and max 10. After Reset the
            // empty buffer averages to NaN.
            var buffer = new DoubleBuffer(3);
            Assert.False(buffer.Filled);
            buffer.Push(1);
            buffer.Push(2);
            Assert.Equal(1.5, buffer.GetValue());
            buffer.Push(3);
            buffer.Push(10); // overwrites the oldest
            Assert.Equal(5, buffer.GetValue());
            Assert.Equal(2, buffer.Min);
            Assert.Equal(10, buffer.Max);
            buffer.Reset();
            Assert.True(double.IsNaN(buffer.GetValue()));
        }

        [Fact]
        public void BitmapConverter_BitmapToBytesAndBack()
        {
            var bitmap = new Bitmap(4, 3);
            // A single coloured pixel at (1, 2) checks that both size and pixel data survive the
            // round trip.
            bitmap.SetPixel(1, 2, Color.FromArgb(255, 200, 10, 30));

            var bytes = BitmapConverter.ToByteArray(bitmap);
            var back = BitmapConverter.FromByteArray(bytes);

            Assert.Equal(new Size(4, 3), back.Size);
            Assert.Equal(Color.FromArgb(255, 200, 10, 30).ToArgb(), back.GetPixel(1, 2).ToArgb());
            // A null input gives null in both directions instead of throwing.
            Assert.Null(BitmapConverter.ToByteArray(null));
            Assert.Null(BitmapConverter.FromByteArray(null));
        }
    }
}
