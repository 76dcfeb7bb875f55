using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace VectorAxle
{
    /// <summary>
    ///     Interaction logic for NonSteeringSingleWheelDriven.xaml
    /// </summary>
    public class NonSteeringSingleWheelDriven : UserControl, IComponentConnector
    {
        internal Canvas axel;

        internal Canvas Layer_1;

        internal Tire wheel_R1;

        internal Tire wheel_L1;

        private bool _contentLoaded;

        public NonSteeringSingleWheelDriven()
        {
            InitializeComponent();
        }

        /// <summary>Rotates the left-side tire (wheel_L1) relative to the axle by a toe angle.</summary>
        /// <param name="value">Toe angle in degrees (clamped to ±10°).</param>
        public void SetLeftToeRotation(double value)
        {
            if (Math.Abs(value) > 10.0)
            {
                value = ((!(value > 0.0)) ? (-10.0) : 10.0);
            }

            var rotateTransform = new RotateTransform(2.0 * value);
            wheel_L1.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel_L1.RenderTransform = rotateTransform;
        }

        /// <summary>Rotates the right-side tire (wheel_R1) relative to the axle by a toe angle.</summary>
        /// <param name="value">Toe angle in degrees (clamped to ±10°).</param>
        public void SetRightToeRotation(double value)
        {
            if (Math.Abs(value) > 10.0)
            {
                value = ((!(value > 0.0)) ? (-10.0) : 10.0);
            }

            var rotateTransform = new RotateTransform(-2.0 * value);
            wheel_R1.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel_R1.RenderTransform = rotateTransform;
        }

        /// <summary>Rotates the entire assembly to simulate an out-of-square condition.</summary>
        /// <param name="value">Out-of-square angle in degrees (clamped to ±5°).</param>
        public void SetOutOfSquareRotation(double value)
        {
            if (value > -1000.0 && !double.IsNaN(value))
            {
                if (Math.Abs(value) > 5.0)
                {
                    value = ((!(value > 0.0)) ? (-5.0) : 5.0);
                }

                var rotateTransform = new RotateTransform(-1.0 * value);
                RenderTransformOrigin = new Point(0.5, 0.5);
                RenderTransform = rotateTransform;
                RenderTransformOrigin = new Point(0.5, 0.5);
                RenderTransform = rotateTransform;
            }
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
            Uri resourceLocator = new Uri("/VectorAxle;component/nonsteeringsinglewheeldriven.xaml", UriKind.Relative);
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
                    Layer_1 = (Canvas)target;
                    break;
                case 3:
                    wheel_R1 = (Tire)target;
                    break;
                case 4:
                    wheel_L1 = (Tire)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
