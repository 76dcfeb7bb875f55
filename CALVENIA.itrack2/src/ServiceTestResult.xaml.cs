/*
 * Collects service test results for two units into two observable lists that serve as data
 * contexts of two result views. AddResult can be called from any thread because it marshals onto
 * the UI dispatcher.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for ServiceTestResult.xaml
    /// </summary>
    public partial class ServiceTestResult
    {
        public class ResultItem
        {public string Text { get; set; }   public string Value { get; set; } }

        private readonly ObservableCollection<ResultItem> ResultsUnit1 = new ObservableCollection<ResultItem>();
        private readonly ObservableCollection<ResultItem> ResultsUnit2 = new ObservableCollection<ResultItem>();
        public ServiceTestResult()
        {
            InitializeComponent();
            // Each list is the data context of one view, so adding or clearing items updates that
            // view.
            ServiceResultsUnit1.DataContext = ResultsUnit1;
            ServiceResultsUnit2.DataContext = ResultsUnit2;
        }

        public void ClearResults()
        {
            ResultsUnit1.Clear();
            ResultsUnit2.Clear();
        }

        public void AddResult(string text, double value, MeasureControl.EcSide side)
        {
            // Invoke runs the change synchronously on the UI thread, which owns the bound
            // collections.
            Dispatcher.Invoke(() =>
            {
                // Any side other than Unit0 or Unit1 adds nothing.
                if (side == MeasureControl.EcSide.Unit0)
                {
                    // NaN is shown as "- - -". Other values use current-culture ToString, so 1.5
                    // may appear as "1,5".
                    ResultsUnit1.Add(new ResultItem { Text = text, Value = double.IsNaN(value) ? "- - -" : value.ToString() });
                    return;
                }
                else if (side == MeasureControl.EcSide.Unit1)
                {
                    ResultsUnit2.Add(new ResultItem { Text = text, Value = double.IsNaN(value) ? "- - -" : value.ToString() });
                    return;
                }
            });
        }
    }
}
