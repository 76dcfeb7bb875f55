/*
 * Code-behind for a WPF user control whose whole layout lives in its XAML; the class adds no logic
 * of its own.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports
{
    /// <summary>
    /// Interaction logic for ReducedHeaderContainer.xaml
    /// </summary>
    public partial class ReducedHeaderContainer : UserControl
    {
        public ReducedHeaderContainer()
        {
            // Loads the XAML markup, and named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
