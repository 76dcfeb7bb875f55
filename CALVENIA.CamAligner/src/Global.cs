/*
 * Holds the plugin's shared state in static fields: service references resolved from
 * PluginHost.ServiceManager, a database handler, frame measurement lists and the camera colour.
 * Init must run after PluginHost is assigned and before any code reads LanguageService, DbHandler
 * or the other service fields. The Bluetooth helpers look the service up again on each call. The
 * remaining helpers map an angle unit to a translated label and the configured brand to a camera
 * colour.
 */
using System;
using CALVENIA.CamAligner.Persistence;
using CALVENIA.Math;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Threading;
using NORVEDEX.Logging.Core;
using CALVENIA.Interfaces;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner
{
    /// <summary>
    /// Provides static access to objects used around the entire program.
    /// </summary>
    public class Global
    {

        /// <summary>
        /// Development and Production share the values of Debug and Release, so comparing against
        /// either name of a pair gives the same result.
        /// </summary>
        public enum RunMode
        {
            Debug, Release, Test,
            Development = Debug, Production = Release
        }

        public static CALVENIA.HomeBase.Interfaces.ILanguageService LanguageService;
        public static CALVENIA.HomeBase.Interfaces.ICommandService CommandService;
        public static IHelpSystem HelpSystemService;
        public static IHomeBaseConfiguration HomeBaseConfiguration;
        public static ITCDeviceService TCDeviceService;
        public static CALVENIA.CamAligner.Persistence.IDbHandler DbHandler;
        public static IPluginService PluginService;
        public static CALVENIA.HomeBase.Interfaces.ILicensedPlugin Plugin;
        
        public static IPluginHost PluginHost { get; set; }
        public static ILogger Logger { get; set; }
        public static RunMode CurrentRunMode = RunMode.Release;

        public static double CenterLine = -100000;
        public static List<double> LeftOffset = new();
        public static List<double> RightOffset = new();
        /// <summary>
        /// These three lists start with two zero entries, so indexes 0 and 1 can be read before any
        /// value is stored.
        /// </summary>
        public static List<double> FrameCenterLineBeforeRoll = new() { 0, 0 };
        public static List<double> FrameFrontDistance = new() { 0, 0 };
        public static List<double> FrameFrontMiddle = new() { 0, 0 };
        public static int OrderNumberId = -1;

        public static void Init()
        {
            LanguageService = PluginHost.ServiceManager.Service<ILanguageService>();
            // Only the language and command services are initialised here; the others are used as
            // returned.
            LanguageService.InitializeService();
            HelpSystemService = PluginHost.ServiceManager.Service<IHelpSystem>();
            CommandService = PluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.ICommandService>();
            CommandService.InitializeService();
            TCDeviceService = PluginHost.ServiceManager.Service<ITCDeviceService>();
            HomeBaseConfiguration = PluginHost.ServiceManager.Service<IConfigurationService>().HomeBaseConfiguration;
            PluginService = PluginHost.ServiceManager.Service<IPluginService>();
            DbHandler = new DbHandler();
            Sound.Player.Init();
            // Relies on HomeBaseConfiguration being assigned earlier in Init, so this line has to
            // stay after it.
            ColorOfCamera = ConvertBrandStringToCameraColor(Global.HomeBaseConfiguration.Brand);
        }

        public static void StopBluetooth()
        {
            // CurrentDispatcher is the dispatcher of the calling thread, and the lookup and stop
            // run through it.
            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                var bluetoothService = PluginHost.ServiceManager.Service<IBluetoothService>();
                // If Service returns null, nothing is stopped and no exception is thrown.
                bluetoothService?.StopAutoConnect();
            });
        }

        public static void RestartBluetooth()
        {
            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                var bluetoothService = PluginHost.ServiceManager.Service<IBluetoothService>();
                bluetoothService?.StartAutoConnect();
            });
        }

        public static string GetAngleUnitLabel(CALVENIA.Math.AngleUnit unit, bool addParentheses = false)
        {
            string result;
            // Only MillimeterPerMeter has a label; any other unit yields an empty string.
            switch (unit)
            {
                case CALVENIA.Math.AngleUnit.MillimeterPerMeter:
                    result = Global.LanguageService.Translate.MillimeterPerMeter;
                    break;
                default:
                    result = "";
                    break;
            }
            // An empty label is never wrapped, so a unit without a label returns "" even with
            // addParentheses set; MillimeterPerMeter with addParentheses becomes its translation
            // inside "(" and ")".
            if (result != "" & addParentheses)
            {
                result = "(" + result + ")";
            }
            return result;
        }

        public enum CameraColor{
             Red,
             Blue,
             Silver
        }

        public static CameraColor ColorOfCamera;

        /// <summary>
        /// Matching ignores case and surrounding spaces, so " GalbeTro " maps to Blue. Any unknown
        /// brand falls back to Silver, and a null brand throws.
        /// </summary>
        private static CameraColor ConvertBrandStringToCameraColor(string brand)
        {
            switch (brand.Trim().ToLower())
            {
                case "alrovan":
                case "calvenia":
                    return CameraColor.Red;
                case "galbetro":
                    return CameraColor.Blue;
                default:
                    return CameraColor.Silver;
            }
        }
    }
}
