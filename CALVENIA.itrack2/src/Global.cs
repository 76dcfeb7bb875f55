/*
 * Holds application-wide state in static fields: the plugin services, the two JBC communication
 * heads with their status objects, the distance laser with the centre-line tool status, and shared
 * measurement values. Init must run before any of this is used. It resolves the services from
 * DbHandler's plugin host and subscribes to device connections. It also makes sure each head and
 * the laser are non-null objects before their status objects are initialised. After that, the
 * DeviceConnected handler swaps in handlers for devices that connect later and re-initialises the
 * matching status object.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.Communication;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Persistance;
using System;
using System.Collections.Generic;

namespace CALVENIA.itrack2
{
    public static class Global
    {
        public static DistanceLaser Laser = null;
        public static CentreLineToolStatus CentreLineToolStatus;

        public static IBluetoothService BluetoothService;
        public static ILanguageService LanguageService;
        public static IHelpSystem HelpSystemService;
        public static IConfigurationService ConfigurationService;
        public static ICommandService CommandService;
        public static IHomeBaseConfiguration HomeBaseConfiguration;

        public static ILogger Logger { get; set; }

        public static void Init()
        {
            // HomeBaseConfiguration must be assigned before the equipment flag is read below.
            BluetoothService = DbHandler.Instance.PluginHost.ServiceManager.Service<IBluetoothService>();
            BluetoothService.DeviceConnected += BluetoothService_DeviceConnected;
            LanguageService = DbHandler.Instance.PluginHost.ServiceManager.Service<ILanguageService>();
            HelpSystemService = DbHandler.Instance.PluginHost.ServiceManager.Service<IHelpSystem>();            
            HomeBaseConfiguration = DbHandler.Instance.PluginHost.ServiceManager.Service<IConfigurationService>().HomeBaseConfiguration;
            ConfigurationService = DbHandler.Instance.PluginHost.ServiceManager.Service<IConfigurationService>();
            CommandService = DbHandler.Instance.PluginHost.ServiceManager.Service<ICommandService>();

            // The distance laser is disabled whenever the configuration lists no centre-line tool.
            BluetoothService.DisableDistanceLaser = !HomeBaseConfiguration.Equipment.CentreLineTool;

            JbcStatus[0] = new JbcStatus();
            JbcStatus[1] = new JbcStatus();
            CentreLineToolStatus = new CentreLineToolStatus();

            CommunicationHead[0] = BluetoothService.GetJBCUnit(0);
            CommunicationHead[1] = BluetoothService.GetJBCUnit(1);
            Laser = BluetoothService.GetDistanceLaserUnit(0);

            // The beam command is sent only when a laser unit was returned and is open; a null
            // laser yields false.
            if (Laser?.IsOpen ?? false)
            {
                Laser.SendMessage(LASER_Command.LASER_BEAM);
            }

            // Units the service did not return become JBC objects built with null, so the status
            // Init calls below never receive null.
            if (CommunicationHead[0] == null)
                CommunicationHead[0] = new JBC(null);

            if (CommunicationHead[1] == null)
                CommunicationHead[1] = new JBC(null);

            if (Laser == null)
                Laser = new DistanceLaser(null);

            JbcStatus[0].Init(CommunicationHead[0]);
            JbcStatus[1].Init(CommunicationHead[1]);
            
            CentreLineToolStatus.Init(Laser);
        }

        /// <summary>
        /// When device (i.e. bluetooth devices) are connected you will receive a notification
        /// </summary>
        /// <param name="sender">Originator of the notification</param>
        /// <param name="e">Event arguments</param>
        private static void BluetoothService_DeviceConnected(object sender, HomeBase.Interfaces.ConnectionArgs e)
        {
            // A JBC handler whose unit index is not below the two-slot array length is ignored.
            if (e.JBChandler != null)
            {
                if(e.Unit < CommunicationHead.Length)
                {
                    CommunicationHead[e.Unit] = e.JBChandler;
                    JbcStatus[e.Unit].Init(e.JBChandler);
                }
            }

            // A laser that connects later replaces the current one, receives the beam command
            // again and re-initialises the centre-line tool status.
            if (e.DistanceLaserHandler != null)
            {
                Laser = e.DistanceLaserHandler;
                Laser.SendMessage(LASER_Command.LASER_BEAM);
                CentreLineToolStatus.Init(Laser);
            }
        }

        public static string BrandString
        {
            get
            {
                // Trimmed and lower-cased with the current culture; this throws if Brand is null.
                return HomeBaseConfiguration.Brand.Trim().ToLower();
            }
        }

        public enum MeasurementMode
        {
            Before_Adjustement, After_Adjustement
        }

        /// <summary>
        /// Two slots, at indexes 0 and 1, filled by Init and replaced by DeviceConnected.
        /// </summary>
        public static JBC[] CommunicationHead = new JBC[2];

        public static bool BatteryCommandAllowed = false;

        public static JbcStatus[] JbcStatus = new JbcStatus[2];

        /// <summary>
        /// Starts at the same DbHandler.NoValue marker that the limit setters test.
        /// </summary>
        public static double CenterLine = DbHandler.NoValue;

        public static ScaleIndicatorType ScaleIndicator { get; set; } = new ScaleIndicatorType();

        public static List<double> LeftOffset = new List<double>();
        public static List<double> RightOffset = new List<double>();
        /// <summary>
        /// These lists start with two zeros, so indexes 0 and 1 can be read before any value is
        /// stored.
        /// </summary>
        public static List<double> FrameCenterLineBeforeRoll = new List<double>() { 0, 0 };

        public static List<double> FrameFrontDistance = new List<double>() { 0, 0 };
        public static List<double> FrameFrontMiddle = new List<double>() { 0, 0 };

        public static readonly double DistanceBetweenLasers = 421.7;
        public static readonly double DistanceBetweenLasersVertical = 190;

        public static readonly double ScaleWidth = 190;

        public static int OrderNumberId = -1;
        public static bool SkipMeasureSetup = false;
    }
}
