using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Interaction logic for SimpleNumericUpDown.xaml
    /// </summary>
    public partial class SimpleNumericUpDown : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public enum ButtonsConfiguration
        {
            BC_NotValid,
            LeftDecreaseRightIncrease,
            RightDecreaseLeftIncrease
        }

        public static readonly DependencyProperty BtnConfigProperty = DependencyProperty.Register("BtnConfig", typeof(ButtonsConfiguration), typeof(SimpleNumericUpDown), new PropertyMetadata(ButtonsConfiguration.BC_NotValid, OnBtnConfigChanged));
        /// <summary>
        /// While MaxValue is NaN, the upper clamp never applies because any comparison with NaN is
        /// false. The constructor replaces this default with double.MaxValue.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(SimpleNumericUpDown), new PropertyMetadata(double.NaN));
        /// <summary>
        /// Clamping happens only when Value itself changes. MaxValue has no callback, so changing
        /// it leaves the current Value as it is.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(SimpleNumericUpDown), new PropertyMetadata(double.NaN, OnValueChanged));

        private double _stepSize;
        private string _leftContent;
        private string _rightContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleNumericUpDown"/> class.
        /// </summary>
        public SimpleNumericUpDown()
        {
            InitializeComponent();
            // Binds the XAML to this control's own properties instead of an inherited DataContext.
            this.LayoutRoot.DataContext = this;
            this.LeftContent = "";
            this.RightContent = "";
            this.StepSize = 1;
            this.MaxValue = double.MaxValue;
            // Must differ from the BC_NotValid metadata default. Otherwise no change callback
            // fires and both buttons keep the empty text set above.
            this.BtnConfig = ButtonsConfiguration.RightDecreaseLeftIncrease;
        }

        static void OnBtnConfigChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SimpleNumericUpDown counter = (SimpleNumericUpDown)d;
            counter.UpdateType((ButtonsConfiguration)e.NewValue);
        }

        /// <summary>
        /// BC_NotValid leaves the current button text as it is.
        /// </summary>
        private void UpdateType(ButtonsConfiguration config)
        {
            if (config == ButtonsConfiguration.LeftDecreaseRightIncrease)
            {
                this.LeftContent = "-";
                this.RightContent = "+";
            }
            else if (config == ButtonsConfiguration.RightDecreaseLeftIncrease)
            {
                this.LeftContent = "+";
                this.RightContent = "-";
            }
        }

        /// <summary>
        /// Gets or sets the behavior of this control's buttons.
        /// </summary>
        public ButtonsConfiguration BtnConfig
        {
            get { return (ButtonsConfiguration)GetValue(BtnConfigProperty); }
            set { SetValue(BtnConfigProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SimpleNumericUpDown counter = (SimpleNumericUpDown)d;
            counter.UpdateType((double)e.NewValue);
        }

        /// <summary>
        /// Runs from the Value change callback, so the SetCurrentValue calls here re-enter it once with
        /// the clamped value. The second pass is a no-op, and setting an equal value raises no
        /// further change. NaN fails both comparisons and is stored unchanged. Example: MaxValue 10
        /// and a new value of 12 gives 10; a new value of -1 gives 0.
        /// </summary>
        private void UpdateType(double newValue)
        {
            if (newValue > MaxValue)
            {
                SetCurrentValue(ValueProperty, MaxValue);
            }
            else if (newValue < 0)
            {
                SetCurrentValue(ValueProperty, 0.0);
            }
            else
            {
                SetCurrentValue(ValueProperty, newValue);
            }
        }

        /// <summary>
        /// Gets or sets the value of this component.
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount that is added/subtracted from the value when the up or down buttons are pressed, respectively.
        /// </summary>
        public double StepSize
        {
            get { return _stepSize; }
            set { _stepSize = value; }
        }

        /// <summary>
        /// Gets or sets the content on the left side of the SimpleNumericUpDown control
        /// </summary>
        public string LeftContent
        {
            get { return _leftContent; }
            set { _leftContent = value; NotifyPropertyChanged("LeftContent"); }
        }

        /// <summary>
        /// Gets or sets the content on the right side of the SimpleNumericUpDown control
        /// </summary>
        public string RightContent
        {
            get { return _rightContent; }
            set { _rightContent = value; NotifyPropertyChanged("RightContent"); }
        }

        /// <summary>
        /// Occurs when a property has changed
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propName"></param>
        public void NotifyPropertyChanged(string propName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// A NaN Value counts as 0, so the first press from NaN with StepSize 1 gives 1.
        /// </summary>
        private void IncreaseValue()
        {
            if (double.IsNaN(Value))
                Value = 0;

            Value += StepSize;
        }

        /// <summary>
        /// From NaN with StepSize 1 this goes 0, then -1, which the clamp turns back into 0.
        /// </summary>
        private void DecreaseValue()
        {
            if (double.IsNaN(Value))
                Value = 0;

            Value -= StepSize;
        }

        /// <summary>
        /// Under BC_NotValid neither button changes the value.
        /// </summary>
        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            if (BtnConfig == ButtonsConfiguration.RightDecreaseLeftIncrease)
                IncreaseValue();
            else if (BtnConfig == ButtonsConfiguration.LeftDecreaseRightIncrease)
                DecreaseValue();
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            if (BtnConfig == ButtonsConfiguration.RightDecreaseLeftIncrease)
                DecreaseValue();
            else if (BtnConfig == ButtonsConfiguration.LeftDecreaseRightIncrease)
                IncreaseValue();
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects a keystroke if it contains anything other than digits, '.' or ','. This
            // blocks '-', matching the non-negative range.
            Regex rgx = new Regex("[^0-9.,]+"); //regex that matches disallowed text
            e.Handled = rgx.IsMatch(e.Text);
        }
    }
}
