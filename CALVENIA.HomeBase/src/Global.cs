using CALVENIA.HomeBase.Logging;
using System.Linq;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Holds process-wide static state and the nested constants; the static fields are shared by
	/// every instance, so creating a Global adds no state of its own.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// Gets/Sets the busy state of the Homebase.
		/// </summary>
		/// <remarks>
		/// This should be true only when MainWindow.RefreshData is in-process.
		/// </remarks>
		private static bool _busy = false;

        /// <summary>
        /// Gets/Sets if operating in wide mode
        /// </summary>
        private static bool _wideScreen = false;

        /// <summary>
        /// For holding the logger.
        /// </summary>
        private static RotatingLog _rotatingLog = null;

        /// <summary>
        /// The program's own log, made on first use.
        /// </summary>
        public static RotatingLog MainLog => _rotatingLog ?? (_rotatingLog = new RotatingLog("MainLog", Properties.Settings.Default.LogDebugMessages));

		/// <summary>
		/// The constructor does nothing; all members that carry data are static or const.
		/// </summary>
		public Global()
		{
		}

		/// <summary>
		/// For holding constants
		/// </summary>
		/// <remarks>
		/// This class is really for future expandability
		/// </remarks>
		public class Const
        {
            /// <summary>
            /// The database server module name.
            /// </summary>
            /// <remarks>
            /// This is used to get the database module from database server when the application first loads.
            /// To tell the system that there are no database server for a particular module, set the right
            /// value to NoValue (listed below).
            /// </remarks>
            public const string DatabaseServerModuleName = "HOMEBASEDB";

            /// <summary>
			/// No mini or max value conditions
			/// </summary>
			public const double NoValue = -100000;

            /// <summary>
            /// The assembly name for the cam aligner system.
            /// </summary>
            public const string CamAlignerAssemblyName = "CALVENIA.CamAligner";

            /// <summary>
            /// The assembly name for the iTrack 2.0 system.
            /// </summary>
            public const string ITrack2AssemblyName = "CALVENIA.itrack2";

            /// <summary>
            /// The assembly name for the tire management system.
            /// </summary>
            public const string TireManagementAssemblyName = "CALVENIA.TireManagment";

            /// <summary>
            /// The assembly name for the LaserAM system.
            /// </summary>
            public const string LaserAMAssemblyName = "CALVENIA.LaserAM";
		}
	}
}
