/*
 * Exposes the control's two named canvases as read-only properties, so outside code can draw on
 * the left and right areas without reaching the fields directly.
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
    
    
    /// <summary>
    /// FrontScalesTC
    /// </summary>
    public partial class FrontScalesTC : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Returns the canvas object that the markup created, not a copy, so children added through
        /// it appear inside this control.
        /// </summary>
        public System.Windows.Controls.Canvas ScalesLeftCanvas {
            get {
                return this.LeftScaleCanvas;
            }
        }
        
        public System.Windows.Controls.Canvas ScalesRightCanvas {
            get {
                return this.RightScaleCanvas;
            }
        }
        
        public FrontScalesTC() {
            this.InitializeComponent();
        }
    }
}

#pragma warning restore 1591
