using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VectorAxle
{
    /// <summary>
    ///     Interaction logic for IndependentNonSteering.xaml
    /// </summary>
    public class IndependentNonSteering : UserControl, IComponentConnector
    {
        internal Canvas axel;

        internal Canvas gradients_steer_6;

        internal Polygon polygon28;

        internal Polygon polygon30;

        internal Polygon polygon32;

        internal Polyline polyline34;

        internal Polygon polygon36;

        internal Polygon polygon38;

        internal Polygon polygon40;

        internal Polygon polygon42;

        internal Canvas gradients_steer_5;

        internal Rectangle rect58;

        internal Rectangle rect73;

        internal Rectangle rect88;

        internal Rectangle rect103;

        internal Rectangle rect118;

        internal Rectangle rect133;

        internal Rectangle rect148;

        internal Canvas gradients_steer_4;

        internal Rectangle rect235;

        internal Rectangle rect250;

        internal Rectangle rect265;

        internal Rectangle rect280;

        internal Canvas gradients_steer_3;

        internal Polyline polyline300;

        internal Polyline polyline319;

        internal Canvas gradients_steer_2;

        internal Path path339;

        internal Path path358;

        internal Canvas gradients_steer_1;

        internal Polyline polyline388;

        internal Polyline polyline409;

        internal Polyline polyline430;

        internal Polyline polyline451;

        internal Polyline polyline460;

        internal Path path469;

        internal Canvas gradients_steer_0;

        internal Canvas inner_stroke;

        internal Path path565;

        internal Canvas outlines_steer_new;

        internal Polyline polyline640;

        internal Line line642;

        internal Polyline polyline644;

        internal Line line646;

        internal Polyline polyline648;

        internal Line line650;

        internal Polyline polyline652;

        internal Line line654;

        internal Polyline polyline656;

        internal Polyline polyline658;

        internal Polyline polyline660;

        internal Polyline polyline662;

        internal Line line664;

        internal Polyline polyline666;

        internal Line line668;

        internal Polyline polyline670;

        internal Polyline polyline672;

        internal Line line674;

        internal Polyline polyline676;

        internal Line line678;

        internal Polyline polyline680;

        internal Line line682;

        internal Polyline polyline684;

        internal Polyline polyline686;

        internal Polyline polyline688;

        internal Polyline polyline690;

        internal Line line692;

        internal Line line694;

        internal Line line696;

        internal Polyline polyline698;

        internal Line line700;

        internal Line line702;

        internal Line line704;

        internal Line line706;

        internal Polyline polyline708;

        internal Polyline polyline710;

        internal Line line712;

        internal Polyline polyline714;

        internal Polyline polyline716;

        internal Path path718;

        internal Polyline polyline720;

        internal Path path722;

        internal Path path724;

        internal Path path726;

        internal Path path728;

        internal Path path730;

        internal Path path732;

        internal Path path734;

        internal Path path736;

        internal Line line738;

        internal Tire wheel_L;

        internal Tire wheel_R;

        private bool _contentLoaded;

        public IndependentNonSteering()
        {
            InitializeComponent();
        }

        /// <summary>Rotates the left-side tire (wheel_L) relative to the axle by a toe angle.</summary>
        /// <param name="value">Toe angle in degrees (clamped to ±10°).</param>
        public void SetLeftToeRotation(double value)
        {
            if (Math.Abs(value) > 10.0)
            {
                value = ((!(value > 0.0)) ? (-10.0) : 10.0);
            }

            var rotateTransform = new RotateTransform(2.0 * value);
            wheel_L.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel_L.RenderTransform = rotateTransform;
        }

        /// <summary>Rotates the right-side tire (wheel_R) relative to the axle by a toe angle.</summary>
        /// <param name="value">Toe angle in degrees (clamped to ±10°).</param>
        public void SetRightToeRotation(double value)
        {
            if (Math.Abs(value) > 10.0)
            {
                value = ((!(value > 0.0)) ? (-10.0) : 10.0);
            }

            var rotateTransform = new RotateTransform(-2.0 * value);
            wheel_R.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel_R.RenderTransform = rotateTransform;
        }

        /// <summary>Rotates the entire axle to simulate an out-of-square condition.</summary>
        /// <param name="value">Out-of-square angle in degrees (clamped to ±5°).</param>
        public void SetOutOfSquareRotation(double value)
        {
            if (!(value > -1000.0) || double.IsNaN(value))
            {
                return;
            }

            if (Math.Abs(value) > 5.0)
            {
                value = ((!(value > 0.0)) ? (-5.0) : 5.0);
            }

            var rotateTransform = new RotateTransform(-1.0 * value);
            axel.RenderTransformOrigin = new Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform;
            axel.RenderTransformOrigin = new Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform;
        }

        /// <summary>
        ///     InitializeComponent
        /// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            Uri resourceLocator = new Uri("/VectorAxle;component/independentnonsteering.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    axel = (Canvas)target;
                    break;
                case 2:
                    gradients_steer_6 = (Canvas)target;
                    break;
                case 3:
                    polygon28 = (Polygon)target;
                    break;
                case 4:
                    polygon30 = (Polygon)target;
                    break;
                case 5:
                    polygon32 = (Polygon)target;
                    break;
                case 6:
                    polyline34 = (Polyline)target;
                    break;
                case 7:
                    polygon36 = (Polygon)target;
                    break;
                case 8:
                    polygon38 = (Polygon)target;
                    break;
                case 9:
                    polygon40 = (Polygon)target;
                    break;
                case 10:
                    polygon42 = (Polygon)target;
                    break;
                case 11:
                    gradients_steer_5 = (Canvas)target;
                    break;
                case 12:
                    rect58 = (Rectangle)target;
                    break;
                case 13:
                    rect73 = (Rectangle)target;
                    break;
                case 14:
                    rect88 = (Rectangle)target;
                    break;
                case 15:
                    rect103 = (Rectangle)target;
                    break;
                case 16:
                    rect118 = (Rectangle)target;
                    break;
                case 17:
                    rect133 = (Rectangle)target;
                    break;
                case 18:
                    rect148 = (Rectangle)target;
                    break;
                case 19:
                    gradients_steer_4 = (Canvas)target;
                    break;
                case 20:
                    rect235 = (Rectangle)target;
                    break;
                case 21:
                    rect250 = (Rectangle)target;
                    break;
                case 22:
                    rect265 = (Rectangle)target;
                    break;
                case 23:
                    rect280 = (Rectangle)target;
                    break;
                case 24:
                    gradients_steer_3 = (Canvas)target;
                    break;
                case 25:
                    polyline300 = (Polyline)target;
                    break;
                case 26:
                    polyline319 = (Polyline)target;
                    break;
                case 27:
                    gradients_steer_2 = (Canvas)target;
                    break;
                case 28:
                    path339 = (Path)target;
                    break;
                case 29:
                    path358 = (Path)target;
                    break;
                case 30:
                    gradients_steer_1 = (Canvas)target;
                    break;
                case 31:
                    polyline388 = (Polyline)target;
                    break;
                case 32:
                    polyline409 = (Polyline)target;
                    break;
                case 33:
                    polyline430 = (Polyline)target;
                    break;
                case 34:
                    polyline451 = (Polyline)target;
                    break;
                case 35:
                    polyline460 = (Polyline)target;
                    break;
                case 36:
                    path469 = (Path)target;
                    break;
                case 37:
                    gradients_steer_0 = (Canvas)target;
                    break;
                case 38:
                    inner_stroke = (Canvas)target;
                    break;
                case 39:
                    path565 = (Path)target;
                    break;
                case 40:
                    outlines_steer_new = (Canvas)target;
                    break;
                case 41:
                    polyline640 = (Polyline)target;
                    break;
                case 42:
                    line642 = (Line)target;
                    break;
                case 43:
                    polyline644 = (Polyline)target;
                    break;
                case 44:
                    line646 = (Line)target;
                    break;
                case 45:
                    polyline648 = (Polyline)target;
                    break;
                case 46:
                    line650 = (Line)target;
                    break;
                case 47:
                    polyline652 = (Polyline)target;
                    break;
                case 48:
                    line654 = (Line)target;
                    break;
                case 49:
                    polyline656 = (Polyline)target;
                    break;
                case 50:
                    polyline658 = (Polyline)target;
                    break;
                case 51:
                    polyline660 = (Polyline)target;
                    break;
                case 52:
                    polyline662 = (Polyline)target;
                    break;
                case 53:
                    line664 = (Line)target;
                    break;
                case 54:
                    polyline666 = (Polyline)target;
                    break;
                case 55:
                    line668 = (Line)target;
                    break;
                case 56:
                    polyline670 = (Polyline)target;
                    break;
                case 57:
                    polyline672 = (Polyline)target;
                    break;
                case 58:
                    line674 = (Line)target;
                    break;
                case 59:
                    polyline676 = (Polyline)target;
                    break;
                case 60:
                    line678 = (Line)target;
                    break;
                case 61:
                    polyline680 = (Polyline)target;
                    break;
                case 62:
                    line682 = (Line)target;
                    break;
                case 63:
                    polyline684 = (Polyline)target;
                    break;
                case 64:
                    polyline686 = (Polyline)target;
                    break;
                case 65:
                    polyline688 = (Polyline)target;
                    break;
                case 66:
                    polyline690 = (Polyline)target;
                    break;
                case 67:
                    line692 = (Line)target;
                    break;
                case 68:
                    line694 = (Line)target;
                    break;
                case 69:
                    line696 = (Line)target;
                    break;
                case 70:
                    polyline698 = (Polyline)target;
                    break;
                case 71:
                    line700 = (Line)target;
                    break;
                case 72:
                    line702 = (Line)target;
                    break;
                case 73:
                    line704 = (Line)target;
                    break;
                case 74:
                    line706 = (Line)target;
                    break;
                case 75:
                    polyline708 = (Polyline)target;
                    break;
                case 76:
                    polyline710 = (Polyline)target;
                    break;
                case 77:
                    line712 = (Line)target;
                    break;
                case 78:
                    polyline714 = (Polyline)target;
                    break;
                case 79:
                    polyline716 = (Polyline)target;
                    break;
                case 80:
                    path718 = (Path)target;
                    break;
                case 81:
                    polyline720 = (Polyline)target;
                    break;
                case 82:
                    path722 = (Path)target;
                    break;
                case 83:
                    path724 = (Path)target;
                    break;
                case 84:
                    path726 = (Path)target;
                    break;
                case 85:
                    path728 = (Path)target;
                    break;
                case 86:
                    path730 = (Path)target;
                    break;
                case 87:
                    path732 = (Path)target;
                    break;
                case 88:
                    path734 = (Path)target;
                    break;
                case 89:
                    path736 = (Path)target;
                    break;
                case 90:
                    line738 = (Line)target;
                    break;
                case 91:
                    wheel_L = (Tire)target;
                    break;
                case 92:
                    wheel_R = (Tire)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
