namespace CALVENIA.CamAligner.Pages.AlignTwinSteer
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for AdjustTwinSteerStep.xaml
    /// </summary>
    public partial class AdjustTwinSteerStep
    {
        /// <summary>
        /// Backing dependency property for <see cref="PrimaryValue"/>
        /// </summary>
        public static readonly DependencyProperty PrimaryValueProperty = DependencyProperty.Register("PrimaryValue", typeof(double), typeof(AdjustTwinSteerStep), new PropertyMetadata());

        /// <summary>
        /// Backing dependency property for <see cref="SecondaryValue"/>
        /// </summary>
        public static readonly DependencyProperty SecondaryValueProperty = DependencyProperty.Register("SecondaryValue", typeof(double), typeof(AdjustTwinSteerStep), new PropertyMetadata());

        /// <summary>
        /// Backing dependency property for <see cref="CombinedValue"/>
        /// </summary>
        public static readonly DependencyProperty CombinedValueProperty = DependencyProperty.Register("CombinedValue", typeof(double), typeof(AdjustTwinSteerStep), new PropertyMetadata());

        /// <summary>
        /// Backing dependency property for <see cref="PrimaryColor"/>
        /// </summary>
        public static readonly DependencyProperty PrimaryColorProperty = DependencyProperty.Register("PrimaryColor", typeof(Color), typeof(AdjustTwinSteerStep), new PropertyMetadata());

        /// <summary>
        /// Backing dependency property for <see cref="SecondaryColor"/>
        /// </summary>
        public static readonly DependencyProperty SecondaryColorProperty = DependencyProperty.Register("SecondaryColor", typeof(Color), typeof(AdjustTwinSteerStep), new PropertyMetadata());

        /// <summary>
        /// Backing dependency property for <see cref="CombinedColor"/>
        /// </summary>
        public static readonly DependencyProperty CombinedColorProperty = DependencyProperty.Register("CombinedColor", typeof(Color), typeof(AdjustTwinSteerStep), new PropertyMetadata());

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTwinSteerStep"/> class
        /// </summary>
        public AdjustTwinSteerStep()
        {
            // Builds the visual tree and wires the x:Name fields declared in the XAML; property
            // values set before this call can be overwritten by the markup.
            InitializeComponent();
        }

        /// <summary>
        /// Gets/sets the primary value
        /// </summary>
        public double PrimaryValue
        {
            get
            {
                // The unboxing cast is exact: the property is registered as double, so its default
                // is 0.0, never null, and the cast cannot fail.
                return (double) this.GetValue(PrimaryValueProperty);
            }

            set
            {
                // SetValue goes through the dependency property system, so bindings and change
                // notification see the new value; assigning a backing field instead would bypass
                // both.
                this.SetValue(PrimaryValueProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets the secondary value
        /// </summary>
        public double SecondaryValue
        {
            get
            {
                // Registered with empty metadata, so an unset secondary value reads as 0.0, which
                // cannot be told apart from a real zero reading.
                return (double)this.GetValue(SecondaryValueProperty);
            }

            set
            {
                this.SetValue(SecondaryValueProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets the combined value
        /// </summary>
        public double CombinedValue
        {
            get
            {
                // The combined value is stored as given; nothing here derives it from the primary
                // and secondary values, so callers must keep the three consistent.
                return (double)this.GetValue(CombinedValueProperty);
            }

            set
            {
                this.SetValue(CombinedValueProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets the primary color
        /// </summary>
        public Color PrimaryColor
        {
            get
            {
                // Color is a struct, so an unset property returns the default Color with every
                // channel 0, a fully transparent colour, rather than null.
                return (Color)this.GetValue(PrimaryColorProperty);
            }

            set
            {
                // The colour is stored as set; no range or alpha check is made here.
                this.SetValue(PrimaryColorProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets the secondary color
        /// </summary>
        public Color SecondaryColor
        {
            get
            {
                return (Color)this.GetValue(SecondaryColorProperty);
            }

            set
            {
                this.SetValue(SecondaryColorProperty, value);
            }
        }

        /// <summary>
        /// Gets/sets the combined color
        /// </summary>
        public Color CombinedColor
        {
            get
            {
                return (Color)this.GetValue(CombinedColorProperty);
            }

            set
            {
                this.SetValue(CombinedColorProperty, value);
            }
        }
    }
}
