/*
 * Registers the frame report as a report plugin. The host sets Host, then Initialize passes it to
 * Global and creates the single FrameReportView. Dispose clears that view list.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NORVEDEX.Logging.Core;

namespace CALVENIA.FrameReport
{
    class PluginClient : IReportPluginClient
    {

        /// <summary>
        /// The list is empty, so Licenses yields an empty array.
        /// </summary>
        private readonly List<LicenseCriteria> _licenseList = new List<LicenseCriteria> {};
        private IPluginHost _pluginHost;


        #region Properties

        public IList<IPluginView> PluginViews { get; private set; }
        public string Name { get; } = "DetailsReport";
        public string Caption { get; } = "DetailsReport";
        public string Description { get; } = "Details Reports";
        public string Author { get; } = "Calvenia";
        public string Version { get; } = "1.0";
        /// <summary>
        /// Graphic, the images, TileColor and State always throw NotSupportedException when used.
        /// </summary>
        public IPluginGraphics Graphic => throw new NotSupportedException();

        public Bitmap Image => throw new NotSupportedException();
        public Bitmap Image64 => throw new NotSupportedException();


        public Color TileColor => throw new NotSupportedException();


        public PluginState State { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public PluginFunctionality MainFunctionality { get; } = PluginFunctionality.ProgramInterface | PluginFunctionality.Report;
        public LicenseCriteria[] Licenses => _licenseList.ToArray();

        public IPluginHost Host { get => _pluginHost; set => _pluginHost = value; }

        #endregion
        /// <summary>
        /// PluginViews is only set by Initialize, so Dispose expects Initialize to have run.
        /// </summary>
        public void Dispose()
        {
            PluginViews.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Host must be set first, because Global.Initialize reads the service manager from it.
        /// This method always reports success.
        /// </summary>
        public bool Initialize()
        {
            Global.Initialize(_pluginHost);
            PluginViews = new List<IPluginView> {
                new FrameReportView()
            };

            return true;
        }

        /// <summary>
        /// The logger is not kept; SetLogger and SetView do nothing.
        /// </summary>
        public void SetLogger(ILogger logger)
        {
        }

        public void SetView(IPluginView view)
        {
        }
    }
}
