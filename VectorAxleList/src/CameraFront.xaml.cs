/*
 * Controls what a markup-built control shows: a beam element switched on or off, and three stacked
 * color elements of which ChangeColor leaves exactly one visible. The constructor must run first,
 * because InitializeComponent is what binds the named elements these methods touch. After that,
 * ShowBeam, HideBeam and ChangeColor can be called in any order and in any mix, since each one
 * only sets Visibility values.
 */
#pragma warning disable 1591

namespace VectorAxleList {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    public partial class CameraFront : System.Windows.Controls.UserControl {
        
        public CameraFront() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Hidden is used rather than Collapsed, so the beam keeps its layout space and nearby
        /// elements do not shift when it is toggled.
        /// </summary>
        public void HideBeam() {
            this.beam.Visibility = System.Windows.Visibility.Hidden;
        }
        
        public void ShowBeam() {
            this.beam.Visibility = System.Windows.Visibility.Visible;
        }
        
        public void ChangeColor(camAxleList.BrandColor color) {
            switch (color) {
                case camAxleList.BrandColor.RED:
                    this.RED.Visibility = System.Windows.Visibility.Visible;
                    this.BLUE.Visibility = System.Windows.Visibility.Hidden;
                    this.SILVER.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case camAxleList.BrandColor.BLUE:
                    this.RED.Visibility = System.Windows.Visibility.Hidden;
                    this.BLUE.Visibility = System.Windows.Visibility.Visible;
                    this.SILVER.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case camAxleList.BrandColor.SILVER:
                    this.RED.Visibility = System.Windows.Visibility.Hidden;
                    this.BLUE.Visibility = System.Windows.Visibility.Hidden;
                    this.SILVER.Visibility = System.Windows.Visibility.Visible;
                    break;
                // Any value outside the three named cases, such as an undefined integer cast to
                // BrandColor, falls back to the RED layout.
                default:
                    this.RED.Visibility = System.Windows.Visibility.Visible;
                    this.BLUE.Visibility = System.Windows.Visibility.Hidden;
                    this.SILVER.Visibility = System.Windows.Visibility.Hidden;
                    break;
            }
        }
    }
}

#pragma warning restore 1591
