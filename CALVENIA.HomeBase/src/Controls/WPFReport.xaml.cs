/*
 * A WPF user control that builds a booklet of report pages for the current order, shows it in
 * ReportViewer, and lets the user show or hide each report type with checkboxes, pick a printer,
 * print, or export to PDF. The constructor gets its services from ServiceManager and subscribes to
 * the order subject's data events and to configuration changes; these handlers only raise a dirty
 * flag. InitializeReports enables and checks the checkboxes from the order data, rebuilds the
 * booklet from those checkbox states and scrolls to the section that matches the active plugin.
 * UpdateReports does that full rebuild only when the dirty flag is set, and otherwise just
 * refreshes the calibration checkbox and the scroll position. While checkboxes are set in code,
 * _ignore_checkboxes stops their change handlers from toggling report visibility.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;
using CALVENIA.Homebase.Reports.Utilities;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.Windows;
using CALVENIA.HomeBase.Reports;
using CALVENIA.Metadata;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using CALVENIA.HomeBase.Interfaces;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Controller.DeviceTypeCache;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.cs;
using Frame = CALVENIA.HomeBase.cs.Frame;


namespace CALVENIA.HomeBase.Controls
{
    public partial class WPFReport : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// CallerMemberName fills in the caller's property name when no name is passed, and blank
        /// or whitespace names raise no event.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Field

        // Services
        private IOrderSubject _orderSubject = null;
        private IBluetoothService _bluetoothService = null;
        private ITCDeviceService _deviceService = null;
        private ITreadReaderService _treadReaderService = null;

        // The Page object that holds the report
        private BookletModel _bookletModel;
        /// <summary>
        /// Dirty flag set by every subscribed order event and by configuration changes, and cleared
        /// by InitializeReports and UpdateReports; UpdateReports reads it to choose between a full
        /// rebuild and a light refresh.
        /// </summary>
        private bool _isOrderDataChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Declared dynamic so that keys such as Translation.Error resolve at run time; the message
        /// boxes cast them to string or object.
        /// </summary>
        public dynamic Translation { get; set; }

        #endregion

        #region Ctor

        public event PropertyChangedEventHandler PropertyChanged;

        public WPFReport()
        {
            _bluetoothService = ServiceManager.Services.Service<IBluetoothService>();

            _deviceService = ServiceManager.Services.Service<ITCDeviceService>();

            _treadReaderService = ServiceManager.Services.Service<ITreadReaderService>();
            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            Translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            // All six order events share one handler, so a change of any kind (axles, frames,
            // tires, wheels, position or calibration) marks the reports for a full rebuild on the
            // next UpdateReports.
            _orderSubject.OnAxleDataChanged += OrderDataChangedHandler;
            _orderSubject.OnFrameDataChanged += OrderDataChangedHandler;
            _orderSubject.OnTiresDataChange += OrderDataChangedHandler;
            _orderSubject.OnWheelsDataChange += OrderDataChangedHandler;
            _orderSubject.OnOrderPositionChanged += OrderDataChangedHandler;
            _orderSubject.OnCalibrationDataChanged += OrderDataChangedHandler;

            ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.ConfigurationChanged += WPFReport_ConfigurationChanged;

            // DataContext is set before InitializeComponent, so bindings created by the XAML
            // already find this control and its Translation property.
            DataContext = this;
            InitializeComponent();
        }

        private void WPFReport_ConfigurationChanged(object sender, string e)
        {
            // A configuration change is handled the same way as an order data change, so the next
            // UpdateReports rebuilds the booklet.
            OrderDataChangedHandler(this, EventArgs.Empty);
        }

        private void OrderDataChangedHandler(object sender, EventArgs e)
        {
            _isOrderDataChanged = true;
        }

        #endregion

        #region Method

        /// <summary>
        /// The report view and the printer list share one area; this method and ShowPrinterList
        /// swap which one is visible, and Hidden keeps the layout space of the other.
        /// </summary>
        private void ShowReport()
        {
            printerView.Visibility = Visibility.Hidden;
            reportView.Visibility = Visibility.Visible;
        }

        private void ShowPrinterList()
        {
            printerView.Visibility = Visibility.Visible;
            reportView.Visibility = Visibility.Hidden;
        }

        public void InitializeReports()
        {
            PluginPointer plugin = _orderSubject.ActivePlugin;

            bool isCallibrationReport = plugin.ReportScrollSection == PluginSection.Calibration;
            // Handlers are muted before the checkboxes are set, so they do not call
            // ToggleVisibility on the previous booklet, which is null on the first run.
            _ignore_checkboxes = true;
            // Toggle the checboxes
            bool hasWheelAlignment = HasWheelAlignment();
            // The third argument is the checked state used only when data exists. In a calibration
            // report only Calibration starts checked; otherwise Combined, Tire, Frame and Comments
            // do. Separate and Text are never checked here. Example: a calibration report with
            // wheel alignment data gives an enabled but unchecked Combined box.
            ToggleCheckboxAvailability(CombinedCheckbox, hasWheelAlignment, !isCallibrationReport);
            ToggleCheckboxAvailability(SeparateCheckbox, hasWheelAlignment, false);
            ToggleCheckboxAvailability(TextCheckbox, hasWheelAlignment, false);
            ToggleCheckboxAvailability(TireCheckbox, HasTireData(), !isCallibrationReport);
            ToggleCheckboxAvailability(FrameCheckbox, HasFrameData(), !isCallibrationReport);
            ToggleCheckboxAvailability(CalibrationCheckbox, HasCalibrationUnits(), isCallibrationReport);
            ToggleCheckboxAvailability(CommentsCheckbox, true, !isCallibrationReport);


            ShowReport();

            // Toggle the printer name
            PrintTile.Caption = PrintHelper.DefaultPrinter;

            // RenderReports reads each checkbox's IsEnabled and IsChecked, so it must run after
            // all the toggles above.
            RenderReports();
            // Handlers are turned back on only after rendering, and the dirty flag is cleared
            // because the booklet now matches the order data.
            _ignore_checkboxes = false;
            _isOrderDataChanged = false;

        }
        public void UpdateReports()
        {
            if (_isOrderDataChanged)
            {
                InitializeReports();
            }
            else
            {
                // Calibration units depend on device services, not on order events, so this box is
                // re-evaluated on every update. _ignore_checkboxes stays false here, so checkbox
                // change handlers run as usual.
                ToggleCheckboxAvailability(CalibrationCheckbox, HasCalibrationUnits(), _orderSubject.ActivePlugin.ReportScrollSection == PluginSection.Calibration);
                ScrollToActivePlugin();
                ShowReport();
                _isOrderDataChanged = false;
            }
        }


        /// <summary>
        /// A checkbox without data is always disabled and unchecked, whatever checkedCondition is.
        /// CreateReports relies on IsEnabled to decide which reports exist at all.
        /// </summary>
        private void ToggleCheckboxAvailability(CheckBox checkbox, bool hasData, bool checkedCondition)
        {
            if (hasData)
            {
                checkbox.IsEnabled = true;
                checkbox.IsChecked = checkedCondition;
            }
            else
            {
                checkbox.IsEnabled = false;
                checkbox.IsChecked = false;
            }
        }

        /// <summary>
        /// Order matters: the booklet is cleared and replaced, then filled by CreateReports before
        /// it is handed to the viewer and rendered, and only a rendered booklet can be scrolled.
        /// </summary>
        private void RenderReports()
        {
            ReportViewer.Clear();

            // Create the report page
            _bookletModel = new BookletModel();


            // Create the rows for the page
            CreateReports();
            
            
            // Give the original content
            ReportViewer.Set(_bookletModel);
            
            
            // Render
            ReportViewer.Render();

            // See if there is a plugin scroll section
            ScrollToActivePlugin();
        }

        /// <summary>
        /// Priority is Combined, then Frame, then Tire, then Calibration. The first case whose
        /// checkbox is enabled and whose functionality is active gets checked and scrolled to.
        /// Example: a visible plugin whose active functionality is Frame, with FrameCheckbox
        /// enabled, checks Frame and scrolls there. Combined is skipped in a calibration report.
        /// </summary>
        private void ScrollToActivePlugin()
        {
            var isCalReport = _orderSubject.ActivePlugin.ReportScrollSection == PluginSection.Calibration;

            bool isCombined = CheckActivePluginFunctionality(new PluginFunctionality[] { PluginFunctionality.Measure, PluginFunctionality.Centering }) && !isCalReport;
            bool isFrame = CheckActivePluginFunctionality(new PluginFunctionality[] { PluginFunctionality.Frame });
            bool isTire = CheckActivePluginFunctionality(new PluginFunctionality[] { PluginFunctionality.Tire });

            if (CombinedCheckbox.IsEnabled & isCombined) // Go to the wheel alignment page
            {
                CombinedCheckbox.IsChecked = true;
                this.ReportViewer.ScrollToReport(ReportTypes.Combined);
            }
            else if (FrameCheckbox.IsEnabled & isFrame)
            {
                FrameCheckbox.IsChecked = true;
                this.ReportViewer.ScrollToReport(ReportTypes.Frame);
            }
            else if (TireCheckbox.IsEnabled & isTire)
            {
                TireCheckbox.IsChecked = true;
                this.ReportViewer.ScrollToReport(ReportTypes.Tire);
            }
            else if (isCalReport)
            {
                // The calibration branch scrolls without touching CalibrationCheckbox, so an
                // unchecked calibration report stays hidden.
                this.ReportViewer.ScrollToReport(ReportTypes.Calibration);
            }
        }

        /// <summary>
        /// One header model and one footer model are shared by every report. Only types whose
        /// checkbox is enabled are added, and each report's initial visibility comes from its
        /// checkbox's checked state.
        /// </summary>
        private void CreateReports()
        {
            CustomHeaderModel header = new CustomHeaderModel(typeof(HeaderContainer));
            CustomFooterModel footer = new CustomFooterModel(typeof(FooterContainer));

            /*
             * Create all of the reports
             */
            if (CombinedCheckbox.IsEnabled)
            {
                // Combined and Separate each add two models, one with steering false and one with
                // steering true, both sharing one checkbox.
                _bookletModel.AddReport(new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, ReportTypes.Combined, steering: false, display: CombinedCheckbox.IsChecked.GetValueOrDefault()), out _);
                _bookletModel.AddReport(new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, ReportTypes.Combined, steering: true, display: CombinedCheckbox.IsChecked.GetValueOrDefault()), out _);
            }

            if (SeparateCheckbox.IsEnabled)
            {
                _bookletModel.AddReport(new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, ReportTypes.Individual, steering: false, display: SeparateCheckbox.IsChecked.GetValueOrDefault()), out _);
                _bookletModel.AddReport(new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, ReportTypes.Individual, steering: true, display: SeparateCheckbox.IsChecked.GetValueOrDefault()), out _);
            }

            // The Text checkbox controls the Detail report type and adds a single model with
            // steering false.
            if (TextCheckbox.IsEnabled) // Detail
            {
                _bookletModel.AddReport(new Reports.WheelAlignment.WheelAlignmentReportModel(header, footer, ReportTypes.Detail, steering: false, display: TextCheckbox.IsChecked.GetValueOrDefault()), out _);
            }

            if (FrameCheckbox.IsEnabled)
            {
                _bookletModel.AddReport(new Reports.WheelAlignment.FrameReportModel(header, footer, display: FrameCheckbox.IsChecked.GetValueOrDefault()), out _);
            }

            if (TireCheckbox.IsEnabled)
            {
                _bookletModel.AddReport(new Reports.TireReport.TireReportModel(header, footer, display: TireCheckbox.IsChecked.GetValueOrDefault()), out _);
            }

            // Details and Calibration are added even when their checkboxes are disabled; they are
            // only hidden when unchecked.
            _bookletModel.AddReport(new Reports.DetailsReport.DetailsReportModel(header, footer, display: CommentsCheckbox.IsChecked.GetValueOrDefault()), out _);
            _bookletModel.AddReport(new Reports.Calibration.CalibrationReportModel(header, footer, display: CalibrationCheckbox.IsChecked.GetValueOrDefault()), out _);
        }

        /// <summary>
        /// Returns true only if an active plugin exists, is visible, and has an ActiveFunctionality
        /// equal to one of the given values. A null plugin or an empty array gives false.
        /// </summary>
        private bool CheckActivePluginFunctionality(params PluginFunctionality[] pluginFunctionalities)
        {
            PluginPointer activeplugin = _orderSubject.ActivePlugin;

            if (activeplugin is null)
                return false;

            foreach (PluginFunctionality functionality in pluginFunctionalities)
            {
                if (activeplugin.ActiveFunctionality == functionality && activeplugin.IsVisible)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// The report view is shown first, so a print started from the printer list returns to the
        /// report. Only PrintQueueException is caught and shown as a translated error; other
        /// exceptions propagate.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            ShowReport();
            try
            {
                ReportViewer.PrintPages();
            }
            catch (System.Printing.PrintQueueException)
            {
                CALVENIA.WPFUtilities.MessageBox mb = new CALVENIA.WPFUtilities.MessageBox((string)Translation.Error, (object)Translation.InvalidPrinterName, (string)Translation.Dialog_ChangePasswordButtonOK, string.Empty);
                mb.Show(mb.GetHandle(this));
            }
        }


        /// <summary>
        /// The list is cleared and refilled from the installed printers each time it opens. Each
        /// item stores the printer name in Tag, which the selection handler reads back.
        /// </summary>
        private void Change_Click(object sender, EventArgs e)
        {
            ShowPrinterList();
            this.PrinterListbox.Items.Clear();
            foreach (string printer in PrintHelper.InstalledPrinters)
            {
                this.PrinterListbox.Items.Add(new ListBoxItem() { Content = printer, Tag = printer });
            }
        }

        private void PrinterCancel_Click(object sender, EventArgs e)
        {
            ShowReport();
        }


        /// <summary>
        /// The pattern checks skip a null or unexpected selection, such as the one left after
        /// Items.Clear. A valid selection becomes the default printer, updates the tile caption and
        /// returns to the report.
        /// </summary>
        private void PrinterListbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ListBox listBox)
            {
                if (listBox.SelectedItem is ListBoxItem listBoxItem)
                {
                    if (listBoxItem.Tag is string printerName)
                    {
                        LoadingScreen.Activate();
                        PrintHelper.DefaultPrinter = printerName;
                        PrintTile.Caption = PrintHelper.DefaultPrinter;
                        ShowReport();
                        LoadingScreen.DeActivate();
                    }
                }
            }
        }

        /// <summary>
        /// Only IOException is caught, and its own message is shown in the dialog; other exceptions
        /// propagate.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            try
            {
                ReportViewer.ExportToPDF();
            }
            catch (System.IO.IOException ioE)
            {
             
                CALVENIA.WPFUtilities.MessageBox mb = new CALVENIA.WPFUtilities.MessageBox((string)Translation.Error, ioE.Message, (string)Translation.Dialog_ChangePasswordButtonOK, string.Empty);
                mb.Show(mb.GetHandle(this));
            }

        }


        #region *** Checkbox ***
        /// <summary>
        /// Shows or hides every report of the type; Combined and Separate each have two.
        /// </summary>
        private void ToggleVisibility(ReportTypes reportType, bool show)
        {
            // If a type was not added to the booklet, for example because its checkbox was
            // disabled, nothing matches and the call does nothing.
            foreach (ReportModel report in _bookletModel.Reports.Where(r => r.ReportType == reportType))
                ReportViewer.ToggleVisibility(report, show);
        }

        /// <summary>
        /// Each checkbox handler follows the same pattern: return while InitializeReports is
        /// setting boxes, otherwise show or hide every report of its type based on the new checked
        /// state.
        /// </summary>
        private void CombinedCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Combined, CombinedCheckbox.IsChecked.GetValueOrDefault());
        }

        private void SeparateCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Individual, SeparateCheckbox.IsChecked.GetValueOrDefault());
        }

        private void TextCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Detail, TextCheckbox.IsChecked.GetValueOrDefault());
        }

        private void FrameCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Frame, FrameCheckbox.IsChecked.GetValueOrDefault());
        }

        private void TireCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Tire, TireCheckbox.IsChecked.GetValueOrDefault());
        }

        private void CommentsCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Comments, CommentsCheckbox.IsChecked.GetValueOrDefault());
        }

        private void CalibrationCheckbox_Changed(object sender, RoutedEventArgs e)
        {
            // Show
            if (_ignore_checkboxes)
                return;
            ToggleVisibility(ReportTypes.Calibration, CalibrationCheckbox.IsChecked.GetValueOrDefault());
        }
        #endregion

        /// <summary>
        /// Given the current order detail, returns whether this detail has wheel alignment information
        /// </summary>
        /// <returns></returns>
        public bool HasWheelAlignment()
        {
            // The current order detail row must hold an int OrderDetailId, because the cast throws
            // otherwise.
            int orderDetailId = (int)_orderSubject.CurrentOrderDetailItem["OrderDetailId"];

            Frame[] frames = _orderSubject.Frames.FindFrames(orderDetailId, 0); // Measured frames
            if (frames is null || frames.Length == 0)
            {
                return false;
            }

            // A frame counts as having alignment data when HorsiontalRef is above -100000, or when
            // any of its axles has OutOfSquare or TotalToe above -100000; the first frame that
            // passes returns true. Example: HorsiontalRef -100000 with one axle whose TotalToe is
            // 0.1 returns true.
            foreach (var frame in frames)
            {
                // Check the frames first
                if (frame.HorsiontalRef > -100000)
                {
                    return true;
                }

                // Check the axles
                Axle[] axles = _orderSubject.Axles.FindAxles(frame.FrameId);
                if (axles.Any(x => x.OutOfSquare > -100000d))
                {
                    return true;
                }
                if (axles.Any(x => x.TotalToe > -100000d))
                {
                    return true;
                }
            }

            return false;
        }

        private bool HasTireData()
        {
            int OrderDetailId = (int)_orderSubject.CurrentOrderDetailItem["OrderDetailId"];
            Frame[] frames = _orderSubject.Frames.FindFrames(OrderDetailId, 0);
            if (frames is null || frames.Length == 0)
            {
                return false;
            }
            // Only the first found frame is searched. The method returns true as soon as any wheel
            // on any of that frame's axles has at least one tire.
            Axle[] axles = _orderSubject.Axles.FindAxles(frames[0].FrameId);
            if (axles is null)
            {
                return false;
            }
            foreach (var axle in axles)
            {
                Wheel[] wheels = _orderSubject.Wheels.FindWheels(axle.AxleId);
                foreach (var wheel in wheels)
                {
                    Tire[] tires = _orderSubject.Tires.FindTires(wheel.WheelId);
                    if (tires.Length > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool HasFrameData()
        {
            int OrderDetailId = (int)_orderSubject.CurrentOrderDetailItem["OrderDetailId"];
            Frame[] frames = _orderSubject.Frames.FindFrames(OrderDetailId, 0);
            if (frames is null || frames.Length == 0)
            {
                return false;
            }
            // Frame data means the first found frame has at least one frame point; other frames
            // are not checked.
            FramePoint[] framePoints = _orderSubject.FramePoints.FindByFrame(frames[0].FrameId);
            if (framePoints is null || framePoints.Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set by InitializeReports while it changes checkboxes in code, and read by every checkbox
        /// change handler.
        /// </summary>
        bool _ignore_checkboxes = false;

        /// <summary>
        /// Returns true if any calibration units (USB cameras, enabled bluetooth units or a tread reader) exist
        /// </summary>
        /// <returns></returns>
        private bool HasCalibrationUnits()
        {
            // A unit counts when there is at least one saved USB device (its Id formatted as
            // six-digit hex), at least one stored Bluetooth unit that is enabled, or a non-empty
            // selected tread reader. The Bluetooth filter is deferred and runs only when Any is
            // reached.
            IEnumerable<string> usb = _deviceService.SavedDevicesMap().Select(x => x.Id.ToString("X6"));
            IEnumerable<string> bluetooth = _bluetoothService.StoredUnits.Where(x => _bluetoothService.UnitIsEnabled(x.Name)).Select(x => x.Name);
            string TreadReader = _treadReaderService.SelectedUnit;
            return usb.Any() || bluetooth.Any() || !string.IsNullOrEmpty(TreadReader);
        }

        #endregion
    }
}
