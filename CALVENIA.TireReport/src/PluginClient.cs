/*
 * Plugin entry point that the host drives. The host sets Host, then calls Initialize, which fills
 * Global from that host and creates the single TireReportView exposed through PluginViews.
 * Graphic, Image, Image64, TileColor and State throw NotImplementedException when accessed.
 * Licenses returns an array copy of _licenseList, which nothing in this class adds to.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.TireReport
{
    class PluginClient : IReportPluginClient
    {
        private readonly List<LicenseCriteria> _licenseList = new List<LicenseCriteria>();
        
        public IList<IPluginView> PluginViews { get; private set; }

        public PluginFunctionality MainFunctionality { get; } = PluginFunctionality.Tool | PluginFunctionality.View;

        public string Name { get; } = "TireReport";

        public string Caption { get; } = "TireReport";

        public string Description { get; } = "Tire Reports";

        public string Author { get; } = "Calvenia";

        public string Version { get; } = "1.0";

        public IPluginGraphics Graphic => throw new NotImplementedException();

        public Bitmap Image => throw new NotImplementedException();
        public Bitmap Image64 => throw new NotImplementedException();
        public Color TileColor => throw new NotImplementedException();
        public PluginState State { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public LicenseCriteria[] Licenses => _licenseList.ToArray();

        private IPluginHost _pluginHost;

        /// <summary>
        /// Host must be set before Initialize runs, because Initialize passes this field to
        /// Global.Initialize.
        /// </summary>
        public IPluginHost Host { get => _pluginHost; set { _pluginHost = value; } }

        public void Dispose()
        {
            // PluginViews stays null until Initialize runs, so calling Dispose first throws
            // NullReferenceException.
            PluginViews.Clear();
            GC.Collect();
        }

        public bool Initialize()
        {
            Global.Initialize(_pluginHost);
            PluginViews = new List<IPluginView> { new TireReportView() };
            return true;
        }

        public void SetLogger(ILogger logger) { /* Not Implemented */ }

        public void SetView(IPluginView view) { /* Not Implemented */ }
    }
}
