/*
 * Drives the LaserAM plug-in's WinForms screens end to end against SQLite tables, with its host
 * faked. Host turns a dictionary into any interface the plug-in asks for, and Services hands those
 * proxies out by type. LaserAMOrder seeds criteria, an order and an order detail for vehicle 1,
 * wires the plug-in's Host, initializes it, docks its control into a shown Form and sets it
 * Running. The test classes then click buttons by name, type into the numeric boxes and read back
 * the Axles and Wheels rows the plug-in wrote. Modal dialogs are answered by a timer that polls
 * Application.OpenForms, and the remote control is fed through a pty whose SerialPort event is
 * raised by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.Tests.HomeBaseDs;
using Xunit;

namespace CALVENIA.Tests.LaserAMPlugin
{
    /// <summary>
    /// Answers an interface from named values (a delegate is called with the arguments), stores
    /// what is set and gives defaults for the rest: the parts of HomeBase's host (033, not built
    /// yet) that the plug-in reads.
    /// </summary>
    class Host : RealProxy
    {
        /// <summary>
        /// This is the caller's own dictionary, not a copy, so a key a test adds later (such as
        /// Configuration["UnitCamber"]) is seen by the proxy's next call.
        /// </summary>
        public readonly Dictionary<string, object> Values;
        Host(Type type, Dictionary<string, object> values) : base(type) { Values = values; }
        /// <summary>
        /// The transparent proxy implements T, and every member call on it arrives in Invoke below
        /// as a message.
        /// </summary>
        public static T Of<T>(Dictionary<string, object> values) => (T)new Host(typeof(T), values).GetTransparentProxy();

        /// <summary>
        /// Member names are matched with their "get_" and "set_" prefixes removed. A property and a
        /// method of the same name therefore share one entry, and a setter's value is what the
        /// matching getter returns afterwards.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            // The name is stripped only for getters here; setters take their own "set_" branch on
            // the next line, and methods keep their full name.
            string name = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name;
            object result = null;
            // A setter such as set_State stores its single argument under "State" and returns
            // nothing.
            if (method.Name.StartsWith("set_")) Values[method.Name.Substring(4)] = call.Args[0];
            else if (Values.TryGetValue(name, out object value)) result = value is Delegate d ? d.DynamicInvoke(call.Args) : value;
            else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void)) result = Activator.CreateInstance(method.ReturnType);
            // The reply carries no out arguments (null, 0) and reuses the call's context, which is
            // the reply shape RealProxy expects.
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// A fixed list of services: adding and unloading do nothing.
    /// </summary>
    class Services : IServiceManager
    {
        public object[] All;
        public void UnloadAllServices() { }
        public void AddService(CALVENIA.Interfaces.IService service, Type type) { }
        /// <summary>
        /// Returns the first entry whose runtime type implements T, or null when none does. Host
        /// proxies implement exactly the interface they were made for.
        /// </summary>
        public T Service<T>() => All.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// An order for the seeded vehicle 1 with one non-steering axle (total toe -2..2) on 035's
    /// SQLite tables, and the plug-in started as FormMain.CreatePluginPanel starts it.
    /// </summary>
    public abstract class LaserAMOrder : SqliteDatabaseTest, IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body. xUnit builds a new instance for
        /// every test, so each test starts with a fresh plug-in, window and database.
        /// </summary>
        protected readonly IPluginClient Plugin = new CALVENIA.LaserAM.LaserAM();
        /// <summary>
        /// Every state the plug-in reports to the host through SetPluginState, in the order it
        /// reported them.
        /// </summary>
        protected readonly List<PluginStateType> HostStates = new List<PluginStateType>();
        /// <summary>
        /// A real window that is shown, so the plug-in's controls are created and visible while the
        /// tests click them; Dispose releases it.
        /// </summary>
        protected readonly Form Window = new Form();
        /// <summary>
        /// Backing store for IHomeBaseConfiguration. Keys left unset read as defaults (0, false or
        /// null), and tests add keys such as SerialPort1 or MeasureTwinsteerPlay before the action
        /// that reads them.
        /// </summary>
        protected readonly Dictionary<string, object> Configuration = new Dictionary<string, object>();
        /// <summary>
        /// Kept so tests can change CurrentAxleNumber or CurrentFrameNumber. The tests then pause
        /// the plug-in and set it Running again before measuring.
        /// </summary>
        protected readonly Dictionary<string, object> DataLayerValues;
        /// <summary>
        /// Kept so subclass constructors can add more axle criteria to the same frame criteria, as
        /// the twin steer tests do for axle 2.
        /// </summary>
        protected readonly int FrameCriteriaId;

        /// <summary>
        /// length becomes vehicle criteria 1's Length, which the plug-in uses as the distance
        /// between the front and rear scales. The default of 10 m is the figure the tests' toe
        /// arithmetic divides by; 0 makes the plug-in ask for a distance. axleType picks the axle
        /// kind: 2 by default, 0 for the steering tests, 9 for the driven axle test.
        /// </summary>
        protected LaserAMOrder(double length = 10, int axleType = 2)
        {
            var criteria = new VehiclesCriteria().Find(1);
            criteria.Length = length;
            new VehiclesCriteria().Update(criteria);
            int frameCriteriaId = FrameCriteriaId = new FramesCriteria().Add(1, 1, 1, -1, "F1", "");
            // The total toe limits -2..2 decide how lblTotalToeMeasure is coloured: Black before
            // any reading, Lime once a total toe of 0 is saved.
            new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = frameCriteriaId, AxleNumber = 1, AxleType = axleType, DoMeasure = true, MaxTotalToe = 2, MinTotalToe = -2 });
            int orderId = new Orders().Add(1, "X", DateTime.Now, DateTime.Now, 0, 1, "", 1, 0);
            int detailId = new OrderDetails().Add(new OrderDetail { OrderId = orderId, VehicleCriteriaId = 1, Title = "LaserAM", StartDate = DateTime.Today, EndDate = DateTime.Today });
            // The keys are IDataLayer member names, so the proxy returns these table objects.
            // CurrentFrameNumber and CurrentAxleNumber make frame 1, axle 1 the one being
            // measured.
            var dataLayer = DataLayerValues = new Dictionary<string, object>
            {
                ["Axles"] = new Axles(), ["Frames"] = new Frames(), ["Wheels"] = new Wheels(), ["Orders"] = new Orders(),
                ["OrderDetails"] = new OrderDetails(), ["Vehicles"] = new Vehicles(), ["VehiclesCriteria"] = new VehiclesCriteria(),
                ["FramesCriteria"] = new FramesCriteria(), ["AxlesCriteria"] = new AxlesCriteria(), ["WheelsCriteria"] = new WheelsCriteria(),
                ["CurrentFrameNumber"] = 1, ["CurrentAxleNumber"] = 1,
            };
            var configuration = Host.Of<IHomeBaseConfiguration>(Configuration);
            // The resource and command services are empty proxies, so every one of their members
            // answers with a default.
            var services = new Services { All = new object[] {
                Host.Of<IConfigurationService>(new Dictionary<string, object> { ["HomeBaseConfiguration"] = configuration }),
                Host.Of<IResourceService>(new Dictionary<string, object>()), Host.Of<ICommandService>(new Dictionary<string, object>()) } };
            // The host gives the order and detail ids, the services, the data layer, and a
            // SetPluginState delegate that records states.
            Plugin.Host = Host.Of<IPluginHost>(new Dictionary<string, object>
            {
                ["CurrentOrderId"] = orderId, ["CurrentOrderDetailId"] = detailId, ["ServiceManager"] = services,
                ["DataLayer"] = Host.Of<IDataLayer>(dataLayer),
                ["SetPluginState"] = (Action<IPluginClient, PluginStateType>)((p, s) => HostStates.Add(s)),
            });
            // The steps run in this order: Initialize, parent the control, select the view, show
            // the window and set Running last. Tests that pause and set Running again rely on that
            // last step to reload data.
            Plugin.Initialize();
            Plugin.SetLogger(null);
            var panel = new Panel { Dock = DockStyle.Fill, Tag = Plugin, Parent = Window };
            Plugin.Graphic.PluginControl.Parent = panel;
            Plugin.Graphic.PluginControl.Dock = DockStyle.Fill;
            // The plug-in has exactly one view, as LaserAMStartTests asserts.
            Plugin.SetView(Plugin.PluginViews[0]);
            Window.Size = new System.Drawing.Size(820, 700);
            Window.Show();
            Plugin.State = PluginState.Running;
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; a name that is missing throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected T Find<T>(string name) where T : Control => (T)Plugin.Graphic.PluginControl.Controls.Find(name, true)[0];
        /// <summary>
        /// The step on screen is the one child of panelContainer, and tests assert its type to know
        /// which screen they reached.
        /// </summary>
        protected Control Step => Find<Panel>("panelContainer").Controls[0];
        /// <summary>Clicks a button of the plug-in's own bars (the step panels name buttons alike).</summary>
        protected void Click(string button) => ((Button)Plugin.Graphic.PluginControl.Controls.Cast<Control>()
            .Where(c => c.Name != "panelContainer").SelectMany(c => c.Controls.Find(button, true)).First()).PerformClick();

        /// <summary>Answers the next modal dialog of the named type from inside its message loop.</summary>
        protected static void Answer(string type, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, and that thread keeps pumping inside
            // ShowDialog. So it must be started before the click that opens the dialog, because
            // that click only returns once the dialog has closed.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Forms are matched by class name, so the caller does not need the dialog's type.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type);
                // The form may be listed before it is shown, so the tick waits for the next 50 ms
                // round.
                if (form == null || !form.Visible) return;
                // The timer is disposed before answering, so it answers one dialog only. A test
                // that expects two prompts registers one Answer before each click.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>
        /// The readings are typed in front left, rear left, front right, rear right order. With the
        /// default 10 m, 210, 200, 190, 200 give left toe (210 - 200) / 10 = 1 and right toe (190 -
        /// 200) / 10 = -1, so the total toe is 0.
        /// </summary>
        protected void Measure(params int[] frontLeftRearLeftFrontRightRearRight)
        {
            Click("btnMeasure");
            var names = new[] { "FrontLeft", "RearLeft", "FrontRight", "RearRight" };
            for (int i = 0; i < 4; i++)
                ((NumericUpDown)Step.Controls.Find("numericUpDown" + names[i], true)[0]).Value = frontLeftRearLeftFrontRightRearRight[i];
        }

        /// <summary>
        /// Measures 210, 200, 190, 200 (toe 1 and -1), sets the total toe and out-of-square targets to 0 (and the front
        /// scale's distance to the axle, when given) and reads the right rear scale on the rear axle adjust.
        /// </summary>
        protected void AdjustRearAxle(int rightRearScale, int? frontScaleToAxle = null)
        {
            // The adjust sequence: measure, open the target and distance step, enter targets, go
            // Next to the rear axle adjust, type the right rear reading, then View Data saves the
            // adjusted frame.
            Measure(210, 200, 190, 200);
            Click("btnAdjust");
            Assert.IsType<CALVENIA.LaserAM.LaserAMTotalToeAxleDistance>(Step);
            Step.Controls.Find("textBoxTotalToeTarget", true)[0].Text = "0";
            Step.Controls.Find("textBoxOutOfSquareTarget", true)[0].Text = "0";
            if (frontScaleToAxle != null)
                ((CALVENIA.LaserAM.Slider)Step.Controls.Find("FrontScaleToAxleSlider", true)[0]).Value = frontScaleToAxle.Value;
            Click("buttonNext");
            ((NumericUpDown)Assert.IsType<CALVENIA.LaserAM.AdjustRearAxle>(Step).Controls.Find("numericUpDownCurrentRightValue", true)[0]).Value = rightRearScale;
            Click("btnViewData");
        }

        /// <summary>
        /// The axle numbered CurrentAxleNumber on the order detail's first frame, which is the
        /// measured record.
        /// </summary>
        protected Axle MeasuredAxle => new Axles().FindAxles(new Frames().FindFrames(Plugin.Host.CurrentOrderDetailId)[0].FrameId).Single(a => a.AxleNumber == (int)DataLayerValues["CurrentAxleNumber"]);
        /// <summary>
        /// Single requires exactly one frame with Adjustment 1, so it throws if nothing was
        /// adjusted.
        /// </summary>
        protected Axle AdjustedAxle => new Axles().FindAxles(new Frames().FindFrames(Plugin.Host.CurrentOrderDetailId).Single(f => f.Adjustment == 1).FrameId)[0];

        /// <summary>
        /// LaserAMOrder lists IDisposable again, so xUnit's Dispose call maps to this hiding
        /// method. It pauses the plug-in before the window goes, and only then calls the database
        /// fixture's Dispose.
        /// </summary>
        public new void Dispose()
        {
            Plugin.State = PluginState.Paused;
            Window.Dispose();
            base.Dispose();
        }
    }

    public class LaserAMStartTests : LaserAMOrder
    {
        [Fact]
        public void Plugin_IsListedStartedOnViewDataAndClosedThroughTheHost()
        {
            // After the constructor, the view is already started and shows the view data step. Its
            // total toe label is Black because nothing has been measured yet.
            IPluginView view = Assert.Single(Plugin.PluginViews);
            Assert.Equal(PluginFunctionality.LaserAM, view.Functionality);
            Assert.Equal(PluginFunctionality.LaserAM, Assert.Single(Plugin.Licenses).UnlocksFunctionality);
            Assert.True(view.IsStarted);
            Assert.IsType<CALVENIA.LaserAM.LaserAMViewData>(Step);
            Assert.Equal(System.Drawing.Color.Black, Find<Label>("lblTotalToeMeasure").ForeColor);

            Click("buttonExit");
            // Exit reports Closed and then Visible to the host, in that order, and does not itself
            // stop the view; Pause does.
            Assert.Equal(new[] { PluginStateType.Closed, PluginStateType.Visible }, HostStates.ToArray());
            Plugin.State = PluginState.Paused;
            Assert.False(view.IsStarted);
        }
    }

    public class LaserAMMeasureTests : LaserAMOrder
    {
        [Fact]
        public void FourScaleReadings_SaveWheelToeTotalToeAndOutOfSquare()
        {
            Click("btnMeasure");
            var measure = Assert.IsType<CALVENIA.LaserAM.LaserAMMeasure>(Step);
            foreach (var reading in new Dictionary<string, int> { ["FrontLeft"] = 210, ["RearLeft"] = 200, ["FrontRight"] = 190, ["RearRight"] = 200 })
                ((NumericUpDown)measure.Controls.Find("numericUpDown" + reading.Key, true)[0]).Value = reading.Value;
            // CompletedMeasure turns true only once all four scales have readings.
            Assert.True(measure.CompletedMeasure);

            Click("btnViewData");
            Axle axle = MeasuredAxle;
            Assert.Equal(new[] { 0.0, -1.0 }, new[] { axle.TotalToe, axle.OutOfSquare });
            // Ordering by RightWheel puts the left wheel (false) first, giving toe 1 on the left
            // and -1 on the right.
            Assert.Equal(new[] { 1.0, -1.0 }, new Wheels().FindWheels(axle.AxleId).OrderBy(w => w.RightWheel).Select(w => w.Toe).ToArray());
            // Lime because the total toe of 0 lies inside the -2..2 criteria.
            Assert.Equal(System.Drawing.Color.Lime, Find<Label>("lblTotalToeMeasure").ForeColor);
        }

        [Fact]
        public void AdjustSequence_TargetsThenRearAxleAdjust_SavesTheAdjustedRows()
        {
            AdjustRearAxle(195);

            // Moving the right rear scale from 200 to 195 gives right toe (190 - 195) / 10 m.
            Axle axle = AdjustedAxle;
            // The total toe adds the left wheel's unchanged 1 to the right wheel's new -0.5,
            // giving 0.5.
            Assert.Equal(new[] { 0.5, -0.75 }, new[] { axle.TotalToe, axle.OutOfSquare });
            Assert.Equal(-0.5, new Wheels().FindWheelByAxleAndSide(axle.AxleId, true).Toe);
        }

        [Fact]
        public void LeavingAnUnfinishedMeasure_AsksThroughFormCancel()
        {
            Click("btnMeasure");
            ((NumericUpDown)Step.Controls.Find("numericUpDownFrontLeft", true)[0]).Value = 210;

            // The measure step has only its front left reading. Leaving it asks through
            // FormCancel, and No keeps the measure step on screen.
            Answer("FormCancel", f => f.DialogResult = DialogResult.No);
            Click("btnViewData");
            Assert.IsType<CALVENIA.LaserAM.LaserAMMeasure>(Step);

            // Yes gives up the unfinished reading and lets View Data open.
            Answer("FormCancel", f => f.DialogResult = DialogResult.Yes);
            Click("btnViewData");
            Assert.IsType<CALVENIA.LaserAM.LaserAMViewData>(Step);
        }

        [Fact]
        public void AdjustRefusedDuringAnUnfinishedMeasure_StaysOnTheMeasureAndAsksAgainOnLeaving()
        {
            // A complete first measure is saved first, so the second measure edits a record that
            // already has readings.
            Measure(210, 200, 190, 200);
            Click("btnViewData");
            Click("btnMeasure");
            ((NumericUpDown)Step.Controls.Find("numericUpDownFrontLeft", true)[0]).Value = 205;

            // Two prompts, each answered No: one for Adjust and one for View Data, and neither
            // leaves the measure step.
            Answer("FormCancel", f => f.DialogResult = DialogResult.No);
            Click("btnAdjust");
            Answer("FormCancel", f => f.DialogResult = DialogResult.No);
            Click("btnViewData");
            Assert.IsType<CALVENIA.LaserAM.LaserAMMeasure>(Step);
        }

        /// <summary>
        /// The handler is called directly with a null sender. Each call toggles the remote: the
        /// first opens the configured port and the second closes it.
        /// </summary>
        void ClickBluetooth() => typeof(CALVENIA.LaserAM.LaserAM).GetMethod("buttonBluetooth_Click", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Plugin, new object[] { null, EventArgs.Empty });

        /// <summary>Makes the pty the configured serial port and switches the remote on; gives the port it opened.</summary>
        SerialPort RemoteOn(Pty pty)
        {
            // Configuration keys the remote reads when it is switched on; the port is taken from
            // the plug-in's private controller by reflection.
            Configuration["SerialPort1"] = pty.PortName;
            Configuration["SerialPort1Baud"] = 9600;
            ClickBluetooth();
            object controller = typeof(CALVENIA.LaserAM.LaserAM).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Plugin);
            return (SerialPort)controller.GetType().GetField("serialPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
        }

        /// <summary>Writes the tokens on the pty and, once the port holds them, hands them to the remote.</summary>
        static void Send(Pty pty, SerialPort port, string tokens)
        {
            // ASCII gives one byte per character, so tokens.Length is also the byte count that the
            // wait below expects.
            pty.Device.Write(Encoding.ASCII.GetBytes(tokens), 0, tokens.Length);
            // Waits up to 5 s until the port's buffer holds every byte written, so the handler
            // sees the whole message at once.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => port.BytesToRead >= tokens.Length, 5000));
            // Mono never raises SerialPort.DataReceived: raised here as the driver raises it.
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null).Invoke(port, new object[] { null });
        }

        [Fact]
        public void RemoteTokens_OnTheConfiguredSerialPort_MoveFocusAndFillTheScales()
        {
            using (var pty = new Pty())
            {
                var port = RemoteOn(pty);
                Assert.Equal(pty.PortName, port.PortName);
                Action<string> send = tokens => Send(pty, port, tokens);
                // RIGHT, RIGHTLEFT, RIGHT leave the focus two buttons to the right, which
                // highlights btnAdjust in Aqua, so two tokens in one message are both applied.
                send("RIGHT");
                send("RIGHTLEFT");
                send("RIGHT");
                Assert.Equal(System.Drawing.Color.Aqua, Find<Button>("btnAdjust").BackColor);
                // LEFT moves the focus back one button, and DO presses the focused button, which
                // opens the measure step.
                send("LEFT");
                send("DO");
                var measure = Assert.IsType<CALVENIA.LaserAM.LaserAMMeasure>(Step);

                // Each message pairs a corner code with a reading, two per message: LF, RR, RF and
                // LR fill front left, rear right, front right and rear left.
                send("LF210RR200");
                send("RF190LR200");
                Assert.Equal(new[] { 210m, 200m, 190m, 200m }, new[] { "FrontLeft", "RearRight", "FrontRight", "RearLeft" }.Select(n => ((NumericUpDown)measure.Controls.Find("numericUpDown" + n, true)[0]).Value));
                // EXIT leaves the measure step for view data.
                send("EXIT");
                Assert.IsType<CALVENIA.LaserAM.LaserAMViewData>(Step);
                ClickBluetooth();
                // The second toggle closes the port the first one opened.
                Assert.False(port.IsOpen);
            }
        }

        [Fact]
        public void RearAxleAdjust_MovesTheOtherScaleByTheRatioOfTheScaleDistances()
        {
            // The right toe is -1 from (190 - 200) / 10. The front scale sits 3 m before the axle
            // and the rear scale 7 m after it, out of the 10 m between them.
            AdjustRearAxle(193, frontScaleToAxle: 3);

            // Right toe -1 turned to 0 moves the rear scale 7 m away by 7 and the front one 3 m away by 3.
            Wheel right = new Wheels().FindWheelByAxleAndSide(AdjustedAxle.AxleId, true);
            // Both scales end at 193, as the comment above works out.
            Assert.Equal(new[] { 0.0, 193, 193 }, new[] { right.Toe, right.FrontScale, right.RearScale });
        }

        [Fact]
        public void AxleToScaleSlider_PressedAndMovedOnTheAxle_KeepsItsValue()
        {
            Measure(210, 200, 190, 200);
            Click("btnAdjust");
            var slider = (CALVENIA.LaserAM.Slider)Step.Controls.Find("FrontScaleToAxleSlider", true)[0];
            slider.Value = 3;
            Control axle = slider.Controls.Find("pbAxle", true)[0];
            // The event's y is measured from pbAxle's top, so pointer - axle.Top is half the
            // picture's height, which puts the press on the axle's centre.
            int pointer = axle.Top + axle.Height / 2;
            // The mouse handlers are invoked directly with pbAxle as the sender, as if the axle
            // picture had been pressed and dragged.
            Action<string> mouse = handler => typeof(CALVENIA.LaserAM.Slider).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(slider, new object[] { axle, new MouseEventArgs(MouseButtons.Left, 1, 10, pointer - axle.Top, 0) });
            mouse("pbAxle_MouseDown");
            mouse("pbAxle_MouseMove");
            mouse("pbAxle_MouseMove");
            Step.Controls.Find("textBoxTotalToeTarget", true)[0].Text = "0";
            Step.Controls.Find("textBoxOutOfSquareTarget", true)[0].Text = "0";
            Click("buttonNext");

            // The distance of 3 set before the press is what the left wheel's row stores as
            // FrontDistance.
            Assert.Equal(3, new Wheels().FindWheelByAxleAndSide(MeasuredAxle.AxleId, false).FrontDistance);
        }

        [Fact]
        public void AxleToScaleArrows_WithinOneStepOfTheEnds_StopAtTheEnds()
        {
            Measure(210, 200, 190, 200);
            Click("btnAdjust");
            var slider = (CALVENIA.LaserAM.Slider)Step.Controls.Find("FrontScaleToAxleSlider", true)[0];
            var box = (CALVENIA.LaserAM.InvertedNumericUpDown)slider.Controls.Find("numericUpDownAxleDistance", true)[0];
            // A stored distance of 9.95 m on 10 m between the scales; the down arrow raises the value.
            slider.Value = 9.95m;
            box.DownButton();
            // Pressing the arrow near the end stops at the full 10 m rather than going past it.
            Assert.Equal(10m, slider.Value);
            slider.Value = 0.05m;
            box.UpButton();
            // Near 0 the up arrow lowers the value, and it stops at 0.
            Assert.Equal(0m, slider.Value);
        }

        [Fact]
        public void RemoteReading_SplitOverTwoMessages_IsTakenWhenComplete()
        {
            using (var pty = new Pty())
            {
                var port = RemoteOn(pty);
                Click("btnMeasure");
                // RR200 is complete and is taken at once; LF21 is held back.
                Send(pty, port, "RR200LF21");
                // The "0" completes the held LF21 as 210.
                Send(pty, port, "0");

                Assert.Equal(new[] { 210m, 200m }, new[] { "FrontLeft", "RearRight" }.Select(n => ((NumericUpDown)Step.Controls.Find("numericUpDown" + n, true)[0]).Value));
                ClickBluetooth();
            }
        }

        [Fact]
        public void AnglesAfterAMeasure_AreSavedOnTheAxlesOwnWheels_WhenTheNewWheelIdsAreIdsOfOtherAxles()
        {
            // An earlier order with six axles and two wheels: the next wheel ids, 3 to 6, are ids
            // of its axles, and axles 3 and 5 have a left and a right wheel.
            int detail = new OrderDetails().Add(new OrderDetail { OrderId = Plugin.Host.CurrentOrderId, VehicleCriteriaId = 1, Title = "Earlier", StartDate = DateTime.Today, EndDate = DateTime.Today });
            // A second order detail on the same order with its own frame, so its axle and wheel
            // ids sit in the same tables.
            int frame = new Frames().Add(new Frame { OrderDetailId = detail, FrameNumber = 1 });
            // The earlier order has six axles; its ids are what the comment above relies on.
            int[] axles = Enumerable.Range(1, 6).Select(n => new Axles().Add(new Axle { FrameId = frame, AxleNumber = n, AxleType = 2 })).ToArray();
            new Wheels().Add(new Wheel { AxleId = axles[2] });
            new Wheels().Add(new Wheel { AxleId = axles[4], RightWheel = true });

            Measure(210, 200, 190, 200);
            Click("btnViewData");
            // The unit is set after the measure; it is read when the angles step opens.
            Configuration["UnitCamber"] = CALVENIA.Math.AngleUnit.DecimalDegrees;
            Click("btnMoreAngles");
            Step.Controls.Find("abCamberLeft", true)[0].Controls[0].Text = "1.5";
            Step.Controls.Find("abCamberRight", true)[0].Controls[0].Text = "1.5";
            Click("btnViewData");

            // 1.5 degrees is 0.02618 rad, which matches the stored 26.18 mm/m to two places.
            Assert.All(new Wheels().FindWheels(MeasuredAxle.AxleId), w => Assert.Equal(26.18, w.Camber, 2));
            // The earlier order's two wheels keep camber 0, so the angles went only to the
            // measured axle's own wheels.
            Assert.Equal(new[] { 0.0, 0.0 }, axles.SelectMany(a => new Wheels().FindWheels(a)).Select(w => w.Camber).ToArray());
        }

        [Fact]
        public void AnAxleStoredWithItsRightWheelsOnly_IsOpenedAndMeasured()
        {
            // The axle is stored on both the measured (Adjustment 0) and the adjusted (Adjustment
            // 1) frame. Each holds only a right wheel and the -100000 markers.
            foreach (int adjustment in new[] { 0, 1 })
            {
                int frame = new Frames().Add(new Frame { OrderDetailId = Plugin.Host.CurrentOrderDetailId, Adjustment = adjustment, FrameNumber = 1, ScaleDist = 10 });
                int axle = new Axles().Add(new Axle { FrameId = frame, AxleNumber = 1, AxleType = 2, TotalToe = -100000, OutOfSquare = -100000 });
                new Wheels().Add(new Wheel { AxleId = axle, RightWheel = true, Toe = -100000 });
            }
            // Pausing and running again makes the plug-in open the stored frames.
            Plugin.State = PluginState.Paused;
            Plugin.State = PluginState.Running;

            Measure(210, 200, 190, 200);
            Click("btnViewData");
            // The measure saves a left and a right wheel, with toe 1 and -1, on the axle that had
            // a right wheel only.
            Assert.Equal(new[] { 1.0, -1.0 }, new Wheels().FindWheels(MeasuredAxle.AxleId).OrderBy(w => w.RightWheel).Select(w => w.Toe).ToArray());
        }

        [Fact]
        public void FrameNumberBelowOne_WithAMeasuredFrame_ShowsTheFirstFrame()
        {
            Measure(210, 200, 190, 200);
            Click("btnViewData");
            string shown = Find<Label>("lblTotalToeMeasure").Text;

            // A frame number of 0 with a measured frame stored; after the restart the label shows
            // the same text as for frame 1.
            DataLayerValues["CurrentFrameNumber"] = 0;
            Plugin.State = PluginState.Paused;
            Plugin.State = PluginState.Running;
            Assert.Equal(shown, Find<Label>("lblTotalToeMeasure").Text);
        }
    }

    public class LaserAMTwinsteerTests : LaserAMOrder
    {
        /// <summary>Steering axle 1 and second steering axle 2 measured, twin steer opened on axle 2 with
        /// the scales 1 m and 5 m before the axles (10 m between the scales).</summary>
        public LaserAMTwinsteerTests() : base(axleType: 0)
        {
            // Axle 2 is added on the same frame criteria, so the order has a steering axle 1 and a
            // second steering axle 2.
            new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = FrameCriteriaId, AxleNumber = 2, AxleType = 1, DoMeasure = true });
            foreach (int axle in new[] { 1, 2 })
            {
                // Each axle is selected, the plug-in is restarted so it opens that axle, and it is
                // measured with toe 1 and -1.
                DataLayerValues["CurrentAxleNumber"] = axle;
                Plugin.State = PluginState.Paused;
                Plugin.State = PluginState.Running;
                Measure(210, 200, 190, 200);
                Click("btnViewData");
            }
        }

        void StartTwinsteer(bool play)
        {
            // Read when the twin steer button is clicked, and it picks the step with play or the
            // step without it.
            Configuration["MeasureTwinsteerPlay"] = play;
            Click("buttonTwinsteer");
            // One slider value per axle, 1 m and then 5 m, each confirmed with Next.
            foreach (int distance in new[] { 1, 5 })
            {
                ((CALVENIA.LaserAM.Slider)Step.Controls.Find("FrontScaleToAxleSlider", true)[0]).Value = distance;
                Click("buttonNext");
            }
        }

        /// <summary>
        /// Types a reading into the current step's scale box.
        /// </summary>
        void Read(int scale) => ((NumericUpDown)Step.Controls.Find("numericUpDownCurrentValue", true)[0]).Value = scale;

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Twinsteer_IsMeasuredAndAdjusted_WithOrWithoutPlayAsConfigured(bool play)
        {
            StartTwinsteer(play);
            // Second axle at zero toe reads 200 + 1 mm/m * 5 m = 205 on the rear scale.
            if (play)
            {
                Assert.IsType<CALVENIA.LaserAM.LaserAMTwinsteer>(Step);
                Click("buttonNext");
                Read(195);
                Click("buttonNext");
                Click("buttonNext");
                Read(225);
                Click("buttonNext");
            }
            else
            {
                Assert.IsType<CALVENIA.LaserAM.LaserAMTwinsteerWithoutPlay>(Step);
                Click("buttonNext");
                Read(195);
                Click("buttonNext");
            }
            Click("btnViewData");
            Axle axle = MeasuredAxle;
            // The stored twin steer is (205 - reading) / 5 m: 195 gives 2, and the middle of 195
            // and 225, which is 210, gives -1. The play is (225 - 195) / 5 = 6. Without play,
            // -100000 marks that no play was read.
            Assert.Equal(play ? new[] { -1.0, 6.0 } : new[] { 2.0, -100000 }, new[] { axle.TwinSteer, axle.TwinsteerPlay });

            Click("buttonAdjustTwinsteer");
            Assert.IsType(play ? typeof(CALVENIA.LaserAM.LaserAMTwinsteerAdjust) : typeof(CALVENIA.LaserAM.LaserAMTwinsteerAdjustWithoutPlay), Step);
            // The adjust step and its target depend on whether the measure was taken with play.
            Assert.Equal(play ? "220" : "205", Step.Controls.Find("labelTargetValue", true)[0].Text);
        }

        [Fact]
        public void TwinsteerAdjustWithPlay_RightHandDriveReadAgainWithoutPlay_StartsFromTheRightWheelsLastReading()
        {
            // Right-hand drive: measured with play (both wheels store to-left-zero 225 and to-right-zero 195),
            // then read again without play (210) on the measured record.
            var criteria = new VehiclesCriteria().Find(1);
            // Right-hand drive is stored on the vehicle criteria, and the restart makes the
            // plug-in read it.
            criteria.RightHandDrive = true;
            new VehiclesCriteria().Update(criteria);
            Plugin.State = PluginState.Paused;
            Plugin.State = PluginState.Running;
            StartTwinsteer(true);
            Click("buttonNext");
            Read(195);
            Click("buttonNext");
            Click("buttonNext");
            Read(225);
            Click("buttonNext");
            Click("btnViewData");
            StartTwinsteer(false);
            Click("buttonNext");
            Read(210);
            Click("buttonNext");
            // Switching to the measured record before View Data makes the reading without play go
            // onto that record.
            Find<RadioButton>("radioButtonMeasure").PerformClick();
            Click("btnViewData");

            // The reading without play is stored on the right wheel only; the left one keeps 195.
            Configuration["MeasureTwinsteerPlay"] = true;
            Click("buttonAdjustTwinsteer");
            var adjust = Assert.IsType<CALVENIA.LaserAM.LaserAMTwinsteerAdjust>(Step);
            // The current value starts from the right wheel's last reading, 210, and the target
            // shown is 188.
            Assert.Equal(new[] { "210", "188" }, new[] { adjust.Controls.Find("numericUpDownCurrentValue", true)[0].Text, adjust.Controls.Find("labelTargetValue", true)[0].Text });
        }

        [Fact]
        public void TwinsteerAdjust_WithNoMeasurement_RaisesItsErrorAndGoesBackToMeasuring()
        {
            StartTwinsteer(true);
            // With twin steer started but nothing read, the adjust handler asks through
            // FormCancel; Yes is answered.
            Answer("FormCancel", f => f.DialogResult = DialogResult.Yes);
            typeof(CALVENIA.LaserAM.LaserAM).GetMethod("buttonAdjustTwinsteer_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Plugin, new object[] { null, EventArgs.Empty });
            // After the prompt the plug-in returns to the measure step.
            Assert.IsType<CALVENIA.LaserAM.LaserAMMeasure>(Step);
        }
    }

    public class LaserAMAnglesAndRunOutTests : LaserAMOrder
    {
        [Fact]
        public void MoreAngles_AreTypedInTheConfiguredUnitAndSavedInMillimetersPerMeter()
        {
            // Angles are typed in decimal degrees here but stored in mm/m, so 1.5 becomes 26.18 as
            // in the test above.
            Configuration["UnitCamber"] = CALVENIA.Math.AngleUnit.DecimalDegrees;
            Click("btnMoreAngles");
            Step.Controls.Find("abCamberLeft", true)[0].Controls[0].Text = "1.5";
            Click("btnViewData");

            Wheel left = new Wheels().FindWheelByAxleAndSide(MeasuredAxle.AxleId, false);
            Assert.Equal(26.18, left.Camber, 2);
            // Caster was never typed, so it keeps the -100000 marker for an angle with no reading.
            Assert.Equal(-100000, left.Caster);
        }

        [Fact]
        public void ToeRunOut_TakesTwoReadingsAndShowsTheTargetBetweenThem()
        {
            Click("btnRunOutInstru");
            var runOut = Assert.IsType<CALVENIA.LaserAM.ToeRunOutInstruction>(Step);
            // Clicking the axle picture starts the run-out steps; the handler is called directly
            // with a left click at 0, 0.
            runOut.GetType().GetMethod("pictureBoxAxle_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(runOut, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Func<string, Control> control = name => runOut.Controls.Find(name, true)[0];
            Action next = () => ((Button)control("btnNext")).PerformClick();
            next();
            next();
            Assert.Equal("Step: 3", control("labelStep").Text);
            ((NumericUpDown)control("nudInput")).Value = 10;
            next();
            next();
            ((NumericUpDown)control("nudInput")).Value = 21;
            next();
            // Readings 10 and 21, entered at steps 3 and 5, show the target 15 at step 6.
            Assert.Equal(new[] { "Step: 6", "15" }, new[] { control("labelStep").Text, control("labelLargeTargetValue").Text });
        }
    }

    public class LaserAMSteeringAxleTests : LaserAMOrder
    {
        /// <summary>
        /// Axle type 0 makes axle 1 a steering axle.
        /// </summary>
        public LaserAMSteeringAxleTests() : base(axleType: 0) { }

        /// <summary>
        /// Measures toe 1 on the left wheel and adjusts to total toe 0 with the front scale 3 m before the axle: the
        /// left wheel zeroed, then the right one turned to the target.
        /// </summary>
        void AdjustToTotalToeZero()
        {
            // Readings 210, 200, 200, 200 give left toe (210 - 200) / 10 = 1 and right toe 0.
            Measure(210, 200, 200, 200);
            Click("btnAdjust");
            Step.Controls.Find("textBoxTotalToeTarget", true)[0].Text = "0";
            ((CALVENIA.LaserAM.Slider)Step.Controls.Find("FrontScaleToAxleSlider", true)[0]).Value = 3;
            Click("buttonNext");
            // Toe zero: the left wheel (toe 1 mm/m) steered to zero reads 200 + 1 * 7 m on the rear scale.
            Assert.IsType<CALVENIA.LaserAM.LaserAMToeZero>(Step);
            Assert.Equal("207", Step.Controls.Find("labelTarget", true)[0].Text);
            ((NumericUpDown)Step.Controls.Find("numericUpDownChangeValue", true)[0]).Value = 207;
            Click("buttonNext");
            var adjust = Assert.IsType<CALVENIA.LaserAM.LaserAMAdjust>(Step);
            // The adjust target for the right wheel is 200 on the rear scale.
            Assert.Equal("200", adjust.Controls.Find("textBox_TargetAdjustmentValue", true)[0].Text);
            ((NumericUpDown)adjust.Controls.Find("numericUpDownCurrentValue", true)[0]).Value = 200;
            Click("btnViewData");
        }

        [Fact]
        public void SteeringAxleAdjust_ZeroesTheLeftWheelThenTurnsTheRightToTheTarget_SavesTheAdjustedRows()
        {
            AdjustToTotalToeZero();

            Axle axle = AdjustedAxle;
            // The total toe and both wheel toes end at 0 on the adjusted frame.
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, new[] { axle.TotalToe }.Concat(new Wheels().FindWheels(axle.AxleId).Select(w => w.Toe)));
        }

        [Fact]
        public void SteeringAxleAdjust_MovesTheOtherScaleByTheRatioOfTheScaleDistances()
        {
            AdjustToTotalToeZero();

            // The right wheel, at toe 1 after the zeroing, is turned to 0 on the rear scale (7 m):
            // 193 to 200 there, and 203 to 200 on the front scale (3 m).
            Wheel right = new Wheels().FindWheelByAxleAndSide(AdjustedAxle.AxleId, true);
            Assert.Equal(new[] { 0.0, 200, 200 }, new[] { right.Toe, right.FrontScale, right.RearScale });
        }

        [Fact]
        public void SteeringBoxCentrePoint_IsReadOnTheDriverSideAndSaved()
        {
            // Only the left (driver side) scales are read for the steering box centre point.
            Click("buttonSteeringBox");
            ((NumericUpDown)Step.Controls.Find("numericUpDownFrontLeft", true)[0]).Value = 205;
            ((NumericUpDown)Step.Controls.Find("numericUpDownRearLeft", true)[0]).Value = 200;
            Click("btnViewData");

            // (205 - 200) / 10 m gives the stored centre point of 0.5 on the left wheel.
            Assert.Equal(0.5, new Wheels().FindWheelByAxleAndSide(MeasuredAxle.AxleId, false).ToeCentrePoint);
        }

        [Fact]
        public void MoreAngles_AdjustedWithoutToeOutOnTurn_SavesNoToeOutOnTurnWhenAnotherAngleIsEdited()
        {
            // Toe-out on turn is typed in mm/m, and 49.1 typed is stored as 299.97.
            Configuration["UnitTOEOutOnTurn"] = CALVENIA.Math.AngleUnit.MillimeterMeter;
            Click("btnMoreAngles");
            Step.Controls.Find("angleboxTOOT20Left", true)[0].Controls[0].Text = "49.1";
            Click("btnViewData");
            Assert.Equal(299.97, MeasuredAxle.Toot20Left, 2);

            // Reopened on the adjusted record; looking at the measured one and back empties the entry.
            Click("btnMoreAngles");
            Find<RadioButton>("radioButtonMeasure").PerformClick();
            Find<RadioButton>("radioButtonAfterAdjustment").PerformClick();
            // Switching to the measured record and back to the adjusted one empties the toe-out on
            // turn box.
            Assert.Equal("", Step.Controls.Find("angleboxTOOT20Left", true)[0].Controls[0].Text);
            Step.Controls.Find("abCamberLeft", true)[0].Controls[0].Text = "1.0";
            Click("btnViewData");

            // Saving after another angle is edited stores the -100000 marker on both sides rather
            // than the earlier value.
            Assert.Equal(new[] { -100000.0, -100000 }, new[] { AdjustedAxle.Toot20Left, AdjustedAxle.Toot20Right });
        }

        [Fact]
        public void MoreAngles_MeasuredWithoutToeOutOnTurn_ShowsNoEntryAfterTheAdjustedOne()
        {
            Configuration["UnitTOEOutOnTurn"] = CALVENIA.Math.AngleUnit.MillimeterMeter;
            Click("btnMoreAngles");
            Step.Controls.Find("abCamberLeft", true)[0].Controls[0].Text = "1.0";
            Click("btnViewData");

            // Reopened on the adjusted record, which gets an entry; then the measured record, which has none.
            Click("btnMoreAngles");
            Step.Controls.Find("angleboxTOOT20Left", true)[0].Controls[0].Text = "49.1";
            Click("btnViewData");
            Click("btnMoreAngles");
            Find<RadioButton>("radioButtonMeasure").PerformClick();

            // The measured record has no toe-out on turn, so its box stays empty even after the
            // adjusted record got one.
            Assert.Equal("", Step.Controls.Find("angleboxTOOT20Left", true)[0].Controls[0].Text);
        }
    }

    public class LaserAMScaleDistanceTests : LaserAMOrder
    {
        /// <summary>
        /// A vehicle length of 0 means no scale distance is stored, so opening the measure step
        /// asks for one first.
        /// </summary>
        public LaserAMScaleDistanceTests() : base(length: 0) { }

        [Fact]
        public void TotalDistance_OutOf0To25IsRefused_AnotherIsStoredOnTheVehicleCriteria()
        {
            bool refused = false;
            // 30 is outside 0..25, so OK leaves the form open. 12.5 is then accepted and closes
            // it, letting the measure step open.
            Answer("FormLaserAMTotalDistance", form =>
            {
                form.Controls.Find("textBoxFrontToRearScaleDistance", true)[0].Text = "30";
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                refused = form.Visible;
                form.Controls.Find("textBoxFrontToRearScaleDistance", true)[0].Text = "12.5";
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
            });
            Click("btnMeasure");

            Assert.True(refused);
            // The accepted distance is written to vehicle criteria 1's Length.
            Assert.Equal(12.5, new VehiclesCriteria().Find(1).Length);
            Assert.IsType<CALVENIA.LaserAM.LaserAMMeasure>(Step);
        }
    }

    public class LaserAMTrailerDistanceTests : LaserAMOrder
    {
        /// <summary>A 12 m trailer (vehicle type 2): a front dolly frame and a rear frame.</summary>
        public LaserAMTrailerDistanceTests() : base(length: 12, axleType: (int)AxleTypes.PUSH_PULL_FRONT_DOLLY_DUAL)
        {
            // Vehicle type 2 with a front dolly axle on frame 1 and a rear dolly axle on a second
            // frame criteria, then a restart so the plug-in opens both.
            var criteria = new VehiclesCriteria().Find(1);
            criteria.VehicleType = 2;
            new VehiclesCriteria().Update(criteria);
            new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = new FramesCriteria().Add(1, 2, 1, -1, "F2", ""), AxleNumber = 1, AxleType = (int)AxleTypes.PUSH_PULL_REAR_DOLLY_DUAL, DoMeasure = true });
            Plugin.State = PluginState.Paused;
            Plugin.State = PluginState.Running;
        }

        [Fact]
        public void ScaleDistance_LongerThanTheTrailer_IsTakenAndStored()
        {
            Exception error = null;
            Answer("FormLaserAMTotalDistance", form =>
            {
                // Setting the text is wrapped so an ArgumentException for 20 is recorded instead
                // of ending the dialog callback.
                try { form.Controls.Find("textBoxFrontToRearScaleDistance", true)[0].Text = "20"; }
                catch (ArgumentException e) { error = e; }
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                // The form is closed explicitly, so the click that opened it returns even if OK
                // left it open.
                form.Close();
            });
            Click("buttonChangeDistance");

            Assert.Null(error);
            // 20 m, longer than the 12 m trailer, is stored as the new Length.
            Assert.Equal(20, new VehiclesCriteria().Find(1).Length);
        }
    }

    public class LaserAMDrivenAxleTests : LaserAMOrder
    {
        /// <summary>
        /// Axle type 9 is the driven non-steering axle that the test below measures.
        /// </summary>
        public LaserAMDrivenAxleTests() : base(axleType: 9) { }

        [Fact]
        public void DrivenNonSteeringAxle_IsMeasuredAndShown()
        {
            Measure(210, 200, 190, 200);
            Click("btnViewData");

            Assert.IsType<CALVENIA.LaserAM.LaserAMViewData>(Step);
            Assert.Equal(System.Drawing.Color.Lime, Find<Label>("lblTotalToeMeasure").ForeColor);
        }
    }
}
