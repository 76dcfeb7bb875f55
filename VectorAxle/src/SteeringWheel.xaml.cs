/*
 * Hosts the steering-wheel graphic and can mirror its axel element for right-hand drive.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for SteeringWheel.xaml
    /// </summary>
    public partial class SteeringWheel : UserControl
    {

        public SteeringWheel()
        {
            InitializeComponent();
        }

        public void RightHandDrive()
        {
            // Scale -1 flips only x, and the centre origin keeps the element in place; calling
            // this again reapplies the flip and does not undo it.
            ScaleTransform myScaleTransform = new ScaleTransform(-1, 1);
            axel.RenderTransformOrigin = new Point(0.5, 0.5);
            axel.RenderTransform = myScaleTransform;
        }
    }
}
