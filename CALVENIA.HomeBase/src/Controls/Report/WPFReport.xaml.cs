/*
 * Hosts the report booklet for the current order and the controls to print it, export it to PDF
 * and pick a printer. The constructor gathers one ReportHandler per report view and wires every
 * order and configuration change event to a single dirty flag. InitializeReports rebuilds the
 * booklet, then resets each handler's selection and availability and scrolls to the section that
 * fits the active plug-in. UpdateReports refreshes the handlers and rebuilds everything only when
 * the dirty flag is set; otherwise it just scrolls and shows the report. The printer list and the
 * report view share one area, and only one of them is visible at a time.
 */
using CALVENIA.Homebase.Reports;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.Homebase.Reports.Utilities;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Windows;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Report
{
    public partial class WPFReport : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name, and blank names raise nothing, so
        /// an explicit empty string is ignored.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Typed as dynamic, so members such as Error or InvalidPrinterName are looked up at run
        /// time and the compiler does not check them.
        /// </summary>
        public dynamic Translation { get; set; }
        /// <summary>
        /// Every method walks this list in the order the constructor sets, and CreateReports
        /// applies the handlers in that same order.
        /// </summary>
        private System.Collections.Generic.List<ReportHandler> _reportHandlers = new System.Collections.Generic.List<ReportHandler>();
        private IOrderSubject _orderSubject;
        private BookletModel _bookletModel;
        private IPluginService _pluginService;
        /// <summary>
        /// Set by any order or configuration change and cleared by InitializeReports, so
        /// UpdateReports can choose between a full rebuild and a simple scroll.
        /// </summary>
        private bool _isOrderDataChanged;
        public WPFReport()
        {
            this._pluginService = ServiceManager.Services.Service<IPluginService>();
            this._orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            this.Translation = ServiceManager.Services.Service<ILanguageService>().Translate;

            // All seven order events share one handler that only marks the data dirty, so nothing
            // is redrawn until UpdateReports runs.
            this._orderSubject.OnAxleDataChanged += this.OrderDataChangedHandler;
            this._orderSubject.OnFrameDataChanged += this.OrderDataChangedHandler;
            this._orderSubject.OnTiresDataChange += this.OrderDataChangedHandler;
            this._orderSubject.OnWheelsDataChange += this.OrderDataChangedHandler;
            this._orderSubject.OnOrderPositionChanged += this.OrderDataChangedHandler;
            this._orderSubject.OnOrderDetailsDataChanged += this.OrderDataChangedHandler;
            this._orderSubject.OnCalibrationDataChanged += this.OrderDataChangedHandler;
            ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.ConfigurationChanged += this.WPFReport_ConfigurationChanged;

            // Set before InitializeComponent so the XAML bindings resolve against this control
            // from the start.
            this.DataContext = this;

            this.InitializeComponent();

            // Builds one handler for each view of each loaded report plug-in client.
            System.Collections.Generic.List<ReportHandler> plugins = new System.Collections.Generic.List<ReportHandler>();
            foreach (var plugin in this._pluginService.LoadedPlugins.OfType<IReportPluginClient>())
            {
                foreach (var view in plugin.PluginViews)
                {
                    ReportHandler handler = new ReportHandler(this, view);
                    plugins.Add(handler);
                }
            }
            // HomeBase's own reports give each kind that no report plug-in brings (details and calibration always).
            foreach (ReportTypes type in new[] { ReportTypes.Combined, ReportTypes.Separate, ReportTypes.Text, ReportTypes.Frame, ReportTypes.Tire, ReportTypes.Comments, ReportTypes.Calibration })
                if (!plugins.Any(x => x.ReportType == type))
                    plugins.Add(new ReportHandler(this, new BuiltInReportView(type)));

            // Groups the handlers by type in this fixed sequence, and Map is called only after the
            // list is final.
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.General));
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.OrderScale));
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.WayOfWork));
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.Signature));
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.CrossBeam));
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.WheelRoundout));
            this._reportHandlers.AddRange(plugins.Where(x => x.ReportType == ReportTypes.Guide));
            this._reportHandlers.ForEach(x => x.Map());
        }
        /// <summary>
        /// A configuration change is handled as an order change, so the next UpdateReports rebuilds
        /// the booklet.
        /// </summary>
        private void WPFReport_ConfigurationChanged(object sender, string e)
        {
            this.OrderDataChangedHandler(this, System.EventArgs.Empty);
        }
        private void OrderDataChangedHandler(object sender, System.EventArgs e)
        {
            this._isOrderDataChanged = true;
        }
        private void ShowReport()
        {
            this.printerView.Visibility = Visibility.Hidden;
            this.reportView.Visibility = Visibility.Visible;
        }
        private void ShowPrinterList()
        {
            this.printerView.Visibility = Visibility.Visible;
            this.reportView.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Changes every handler of the given type, and does nothing if none match.
        /// </summary>
        private void SetSelectByType(ReportTypes reportType, bool selected)
        {
            this._reportHandlers.Where(x => x.ReportType == reportType).ToList().ForEach(x => x.Selected = selected);
        }
        private void SetAvailableByType(ReportTypes reportType, bool available)
        {
            this._reportHandlers.Where(x => x.ReportType == reportType).ToList().ForEach(x => x.Available = available);
        }
        /// <summary>
        /// Scrolls only when at least one handler of that type is available, so the viewer is never
        /// sent to a hidden section.
        /// </summary>
        private void ScrollToByType(ReportTypes reportType)
        {
            if (this._reportHandlers.Where(x => x.ReportType == reportType && x.Available).Count() > 0)
            {
                this.ReportViewer.ScrollToReport(reportType);
            }
        }
        public void InitializeReports()
        {
            PluginPointer pluginPointer = this._orderSubject.ActivePlugin;

            bool showReportsSection = pluginPointer.ReportScrollSection == PluginSection.Reports;

            // The static flag stays raised for the whole reset and is lowered at the end, so every
            // bulk Selected and Available change below happens with it set.
            ReportHandler.IgnoreCheckboxes = true;
            this.ShowReport();
            this.PrintTile.Caption = PrintHelper.DefaultPrinter;
            this.RenderReports();

            foreach (ReportHandler handler in this._reportHandlers)
            {
                // Each handler first takes its own defaults, and the type-wide overrides that
                // follow win because they run later.
                handler.Selected = handler.ShouldSelect;
                handler.Available = handler.CanAvailable;
            }

            // These four types never start out selected, except that Guide is selected again in
            // the reports-section case below.
            this.SetSelectByType(ReportTypes.WheelRoundout, false);
            this.SetSelectByType(ReportTypes.Guide, false);
            this.SetSelectByType(ReportTypes.OrderScale, false);
            this.SetSelectByType(ReportTypes.WayOfWork, false);

            // When the active plug-in scrolls to the Reports section, Guide is the only one of
            // these seven types left available, and it is also selected.
            if (showReportsSection)
            {
                this.SetAvailableByType(ReportTypes.WheelRoundout, false);
                this.SetAvailableByType(ReportTypes.CrossBeam, false);
                this.SetAvailableByType(ReportTypes.WayOfWork, false);
                this.SetAvailableByType(ReportTypes.General, false);
                this.SetAvailableByType(ReportTypes.Signature, false);
                this.SetAvailableByType(ReportTypes.OrderScale, false);
                this.SetAvailableByType(ReportTypes.Guide, true);
                this.SetSelectByType(ReportTypes.Guide, true);
            }

            ReportHandler.IgnoreCheckboxes = false;
            // The booklet now matches the data, so later UpdateReports calls skip the rebuild
            // until another change event fires.
            this._isOrderDataChanged = false;
        }
        public void UpdateReports()
        {
            // Dispatcher.Invoke is synchronous, so every handler has finished Refresh before the
            // second block checks the dirty flag, and both blocks wait for ContextIdle priority.
            this.Dispatcher.Invoke(new System.Action(() =>
            {
                this._reportHandlers.ForEach(x => x.Refresh());
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);

            this.Dispatcher.Invoke(new System.Action(() =>
            {
                if (this._isOrderDataChanged)
                {
                    this.InitializeReports();
                }
                else
                {
                    this.ScrollToActivePlugin();
                    this.ShowReport();
                    this._isOrderDataChanged = false;
                }
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }
        private void RenderReports()
        {
            // A fresh BookletModel is filled by the handlers before the viewer gets it, and the
            // scroll comes after Render so the target section exists.
            this.ReportViewer.Clear();
            this._bookletModel = new BookletModel();
            this.CreateReports();
            this.ReportViewer.Set(this._bookletModel);
            this.ReportViewer.Render();
            this.ScrollToActivePlugin();
        }
        private void ScrollToActivePlugin()
        {
            // The checks run in priority order: axle, then wheels, then tires, then the Reports
            // section. For example, a visible plug-in with WheelMeasure active goes to Signature,
            // and if nothing matches the view does not scroll.
            bool showReportsSection = this._orderSubject.ActivePlugin.ReportScrollSection == PluginSection.Reports;
            bool axle = ((this.CheckActivePluginFunctionality(PluginFunctionality.JobNonCloneableAxle, PluginFunctionality.JobCloneableAxle)) && (!showReportsSection));
            bool wheels = (this.CheckActivePluginFunctionality(PluginFunctionality.WheelMeasure));
            bool tires = (this.CheckActivePluginFunctionality(PluginFunctionality.TireMeasure));
            if (axle)
            {
                this.ScrollToByType(ReportTypes.General);
            }
            else if (wheels)
            {
                this.ScrollToByType(ReportTypes.Signature);
            }
            else if (tires)
            {
                this.ScrollToByType(ReportTypes.CrossBeam);
            }
            else if (showReportsSection)
            {
                this.ScrollToByType(ReportTypes.Guide);
            }
        }
        private void CreateReports()
        {
            this._reportHandlers.ForEach(rh => rh.ApplyReports(this._bookletModel));
        }
        /// <summary>
        /// Returns true when the active plug-in is visible and its active functionality equals any
        /// of the arguments; a null plug-in or an empty list returns false.
        /// </summary>
        private bool CheckActivePluginFunctionality(params PluginFunctionality[] pluginFunctionalities)
        {
            PluginPointer pluginPointer = this._orderSubject.ActivePlugin;
            if (pluginPointer == null)
                return false;

            foreach (PluginFunctionality pluginFunctionality in pluginFunctionalities)
            {
                if (pluginPointer.ActiveFunctionality == pluginFunctionality && pluginPointer.IsVisible)
                    return true;
            }

            return false;
        }

        private void Print_Click(object sender, System.EventArgs e)
        {
            // Switches back from the printer list first, so the pages print from the visible
            // report.
            this.ShowReport();
            try
            {
                this.ReportViewer.PrintPages();
            }
            catch (PrintQueueException ex)
            {
                string error = this.Translation.Error;
                object invalidPrinter = this.Translation.InvalidPrinterName;
                string ok = this.Translation.Dialog_ChangePasswordButtonOK;
                CALVENIA.WPFUtilities.MessageBox messageBox = new CALVENIA.WPFUtilities.MessageBox(error, invalidPrinter, ok, string.Empty);
                messageBox.Show(messageBox.GetHandle(this));
            }
        }
        private void Change_Click(object sender, System.EventArgs e)
        {
            this.ShowPrinterList();
            // The list is rebuilt on every open, and each item's Tag holds the printer name that
            // the selection handler reads.
            this.PrinterListbox.Items.Clear();
            foreach (string printerName in PrintHelper.InstalledPrinters)
            {
                this.PrinterListbox.Items.Add(new ListBoxItem() { Content = printerName, Tag = printerName });
            }
        }

        private void PrinterCancel_Click(object sender, System.EventArgs e)
        {
            this.ShowReport();
        }

        private void PrinterListbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The pattern checks skip clearing or a non-string Tag, so only a real printer choice
            // triggers the work below.
            if (sender is ListBox listbox && listbox.SelectedItem is ListBoxItem listboxItem && listboxItem.Tag is string printerName)
            {
                LoadingScreen.Activate();
                PrintHelper.DefaultPrinter = printerName;
                this.PrintTile.Caption = PrintHelper.DefaultPrinter;
                // A full InitializeReports follows the new default printer, which also resets
                // selections and clears the dirty flag, all behind the loading screen.
                this.InitializeReports();
                LoadingScreen.DeActivate();
            }
        }

        private void Export_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only an IOException is caught, and its own message is shown to the user
                // untranslated.
                this.ReportViewer.ExportToPDF();
            }
            catch (IOException ex)
            {
                string error = this.Translation.Error;
                string errorMessage = ex.Message;
                string errorOK = this.Translation.Dialog_ChangePasswordButtonOK;
                CALVENIA.WPFUtilities.MessageBox messageBox = new CALVENIA.WPFUtilities.MessageBox(error, errorMessage, errorOK, string.Empty);
                messageBox.Show(messageBox.GetHandle(this));
            }
        }
    }
}
