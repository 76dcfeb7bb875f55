/*
 * Implements the report plugin contract for the host. The host sets Host and then calls
 * Initialize, which hands that host to Global.Initialize to fill the shared static services before
 * the three wheel alignment views are created. Name, caption, description, author and version
 * return fixed strings, while graphic, image, tile colour and state throw NotImplementedException
 * when accessed. Dispose clears the view list that Initialize built.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.WheelAlignmentReport
{
    internal class PluginClient : IReportPluginClient
    {
        /// <summary>
        /// The plugin host object Used to call the service manager
        /// </summary>
        private IPluginHost _pluginHost;

        public IList<IPluginView> PluginViews { get; private set; }

        public PluginFunctionality MainFunctionality { get; } = PluginFunctionality.Report | PluginFunctionality.Importer;

        /// <summary>
        /// Used to store all of the licenses
        /// </summary>
        private readonly List<LicenseCriteria> _licenseList = new List<LicenseCriteria>();

        #region Interface Functions

        public string Name { get; } = "WheelAlignmentReport";
        public IPluginGraphics Graphic { get => throw new NotImplementedException(); }
        public Bitmap Image { get => throw new NotImplementedException(); }
        public Bitmap Image64 { get => throw new NotImplementedException(); }
        public string Caption { get; } = "WheelAlignmentReport";
        public string Description { get; } = "Wheel Alignment Reports";
        public string Author { get; } = "Calvenia";
        public string Version { get; } = "1.0";
        public Color TileColor { get => throw new NotImplementedException(); }
        public PluginState State { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        /// <summary>
        /// Each read returns a new array built from _licenseList; nothing in this class adds to
        /// that list, so the array is empty.
        /// </summary>
        public LicenseCriteria[] Licenses { get => _licenseList.ToArray(); }
        public IPluginHost Host { get => _pluginHost; set => _pluginHost = value; }




        public void Dispose()
        {
            PluginViews.Clear();
            GC.Collect();
        }

        public bool Initialize()
        {
            // Host must be assigned before this call, because Global.Initialize reads its
            // ServiceManager to resolve every shared service.
            Global.Initialize(_pluginHost);
            PluginViews = new List<IPluginView>()
            {
                new WheelAlignmentCombinedView(),
                new WheelAlignmentSeparateView(),
                new WheelAlignmentTextView()
            };
            return true;
        }

        public void SetLogger(ILogger logger)
        {
        }

        public void SetView(IPluginView view)
        {
        }

        #endregion Interface Functions
    }
}
