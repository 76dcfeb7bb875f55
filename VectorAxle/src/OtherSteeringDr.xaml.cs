using System.Windows;
using System.Windows.Controls;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for OtherSteeringDr.xaml
    /// </summary>
    public partial class OtherSteeringDr : UserControl
    {
        /// <summary>
        /// Wraps an OtherSteering drawing inside the axel canvas.
        /// </summary>
        public OtherSteeringDr()
        {
            InitializeComponent();
        }
    }
}
