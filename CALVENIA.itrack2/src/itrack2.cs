/*
 * A plug-in view control that the host drives through IPluginView: the host assigns PluginHost,
 * which is also handed to the DbHandler singleton, then calls StartView and StopView to switch the
 * active menu. Child screens live in MainGrid and are swapped by Display, which hides every child
 * through Clear and then shows or creates one of the requested type. GetCalibrations loads stored
 * calibrations and formats their differences in the configured angle units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.CodeDom.Compiler;
using System.Windows.Interop;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.itrack2.Persistance;
using CALVENIA.itrack2.CalibrationData;
using CALVENIA.Math;
using CALVENIA.itrack2.Properties;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for itrack2.xaml
    /// </summary>
    public partial class itrack2 : UserControl, IPluginView
    {
        IPluginHost pluginHost;
        public IPluginHost PluginHost
        {
            set
            {
                pluginHost = value;
                // Forwarded on every assignment so database access uses the same host; there is no
                // getter.
                DbHandler.Instance.PluginHost = pluginHost;
            }
        }

        public PluginFunctionality Functionality { get; } = PluginFunctionality.Projection;

        public itrack2()
        {
            // This setting is process-wide, so software rendering applies to all WPF content in
            // the process, not only to this control.
            RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
            InitializeComponent();

            // Static registration, so constructing another instance replaces the reference held by
            // MenuBase.
            MenuBase.MainControl = this;
        }

        public string Caption => Global.LanguageService.Translate.Itrack2Caption;
        public string SystemType => Global.LanguageService.Translate.Itrack2Settings;

        public System.Drawing.Bitmap Image => Properties.Resources.JT731_perspektiv_256x256;
        public System.Drawing.Bitmap Image64 => Properties.Resources.JT731_perspektiv_64x64;
        /// <summary>
        /// Assignments are ignored; the control always presents itself.
        /// </summary>
        public object ViewControl { get => this; set { } }
        public bool IsStarted { get; private set; }

        public void StartView()
        {
            IsStarted = true;
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
            UpdateView();
        }

        public void StopView()
        {
            IsStarted = false;
            MenuBase.ActivateMenu(MenuBase.MenuEnum.None);
        }

        public void UpdateView()
        {
            Global.HelpSystemService.RestoreBookmark<ItrackIIBookMark>();
        }

        public void Clear()
        {
            // Children are hidden rather than removed so that Display can reuse them with their
            // state; Collapsed children are also set to Hidden.
            for (int i = 0; i < MainGrid.Children.Count; ++i)
                if (MainGrid.Children[i].Visibility != Visibility.Hidden)
                {
                    MainGrid.Children[i].Visibility = Visibility.Hidden;
                }
        }

        public T Display<T>()
        {
            Clear();

            List<UIElement> children = MainGrid.Children.Cast<UIElement>().ToList();
            // Matches the exact runtime type, so an existing subclass of T is not reused.
            UIElement child = children.Find(x => x.GetType() == typeof(T));
            if (child == null)
            {
                // Needs a public parameterless constructor; a T that is not a UserControl is
                // returned without being added to the grid, so it is created anew on every call.
                T t = (T)Activator.CreateInstance(typeof(T));
                if (t is UserControl uc)
                {
                    MainGrid.Children.Add(uc);
                    // Each new screen binds to itself as its own data context.
                    uc.DataContext = uc;
                    uc.Visibility = Visibility.Visible;
                }
                return t;
            }
            else
            {
                if (child is UserControl uc)
                {
                    uc.Visibility = Visibility.Visible;
                }

                // Boxing through object is needed because a UIElement cannot be cast to an
                // unconstrained T directly.
                return (T)(object)child;
            }
        }

        public List<CalibrationModel> GetCalibrations(params string[] ids)
        {
            List<CalibrationModel> res = new List<CalibrationModel>();

            CalibrationDataHandler handler = new CalibrationDataHandler();
            List<Calibration> calibrations = handler.LoadCalibrationData().Items;
            // An empty ids list yields an empty result; duplicate ids do not duplicate entries,
            // and the loaded order is kept.
            calibrations = calibrations.Where(x => ids.Contains(x.UnitSerialNumber)).ToList();

            foreach (Calibration calibration in calibrations)
            {
                // Type 0 is formatted in the toe unit, any other type in the camber unit.
                AngleUnit unit = calibration.CalibrationType == 0 ? Global.HomeBaseConfiguration.UnitTOE : Global.HomeBaseConfiguration.UnitCamber;
                res.Add(new CalibrationModel
                {
                    DateTime = calibration.DateTime,
                    UnitSerialNumber = calibration.UnitSerialNumber,
                    CalibrationType = calibration.CalibrationType,
                    DiffValue = Angle.Format(calibration.DiffValue, unit, true)
                });
            }
            return res;
        }
    }
}
