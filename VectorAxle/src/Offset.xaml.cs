using System.Windows;
using System.Windows.Controls;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for Offset.xaml
    /// </summary>
    public partial class Offset : UserControl
    {
        /// <summary>
        /// Holds only the canvas declared in the layout.
        /// </summary>
        public Offset()
        {
            InitializeComponent();
        }
    }
}
