/*
 * User control whose axel element can be mirrored horizontally.
 */
using System.Windows.Controls;

namespace VectorAxle {

    public partial class SteeringBox : UserControl {
        public SteeringBox() {
            InitializeComponent();
        }

        public void RightHandDrive() {
            System.Windows.Media.ScaleTransform transform = new System.Windows.Media.ScaleTransform(-1, 1);
            // The centred origin makes the -1 X scale flip the axel in place, not about its left
            // edge.
            this.axel.RenderTransformOrigin = new System.Windows.Point(.5, .5);
            this.axel.RenderTransform = transform;
        }
    }
}
