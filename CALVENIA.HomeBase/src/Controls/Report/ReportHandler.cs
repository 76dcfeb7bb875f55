/*
 * Links one plugin view to a checkbox in the report control's plugin panel and to the report
 * copies it adds to a booklet. ApplyReports refreshes the view, clones each of its reports into
 * the booklet and records whether any report is available or has data. Selected shows or hides
 * those clones in the report viewer and keeps the checkbox in step. The static IgnoreCheckboxes
 * flag is shared by every handler and stops checkbox clicks from changing selection.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Homebase.Reports.Models;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls.Report
{
    internal class ReportHandler
    {
        public static bool IgnoreCheckboxes;

        WPFReport _wpfReportControl;
        IPluginView _pluginView;

        public bool ShouldSelect { get; set; }

        public bool CanAvailable { get; set; }

        private List<ReportModel> _clonedReports = new List<ReportModel>();

        private CheckBox _checkBox { get; set; }

        /// <summary>
        /// The view's control is recast on every access, so reads always see its current object.
        /// </summary>
        private ReportModel[] _reports { get { return (ReportModel[])(object)_pluginView.ViewControl; } }

        public ReportHandler(WPFReport wpfReportControl, IPluginView pluginView)
        {
            _wpfReportControl = wpfReportControl;
            _pluginView = pluginView;
            _checkBox = new CheckBox()
            {
                Content = pluginView.Caption,
                IsEnabled = true,
                Margin = new Thickness(0, 0, 0, 10),
                IsChecked = true
            };
        }

        public void Map()
        {
            _checkBox.Checked += _checkBox_Changed;
            _checkBox.Unchecked += _checkBox_Changed;
            _wpfReportControl.PluginBox.Children.Add(_checkBox);
        }

        private bool _selected = false;
        private bool _available = false;

        public void Refresh()
        {
            _checkBox.Content = _pluginView.Caption;
        }

        public Homebase.Reports.Models.ReportTypes ReportType
        {
            get
            {
                // An empty view gives Undefined; otherwise the first report's type stands for the
                // whole view.
                if (_reports.Length == 0)
                    return Homebase.Reports.Models.ReportTypes.Undefined;
                return _reports[0].ReportType;
            }
        }

        private void _checkBox_Changed(object sender, RoutedEventArgs e)
        {
            if (IgnoreCheckboxes) return;
            // An indeterminate (null) state counts as unchecked.
            Selected = _checkBox.IsChecked ?? false;
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _clonedReports.ForEach(cr => _wpfReportControl.ReportViewer.ToggleVisibility(cr, value));
                // Assigning a changed value from code raises Checked or Unchecked, which re-enters
                // this setter with the same value unless IgnoreCheckboxes is set.
                _checkBox.IsChecked = value;
                _selected = value;
            }
        }

        public bool Available
        {
            get { return _available; }
            set
            {
                _checkBox.IsEnabled = value;
                if (!value)
                {
                    // Disabling always deselects, which hides every clone.
                    Selected = false;
                }
                _available = value;
            }
        }

        public void ApplyReports(BookletModel booklet)
        {
            _pluginView.UpdateView();
            bool available = false;
            bool hasData = false;
            foreach (ReportModel report in _reports)
            {
                ReportModel clone;
                booklet.AddReport(report, out clone);

                // Clones are kept so Selected can toggle their visibility later.
                _clonedReports.Add(clone);

                if (report.IsAvailable) available = true;
                if (report.HasData) hasData = true;
            }
            // Each flag is true if at least one report qualifies, and false when the view has no
            // reports.
            CanAvailable = available;
            ShouldSelect = hasData;
        }
    }
}
