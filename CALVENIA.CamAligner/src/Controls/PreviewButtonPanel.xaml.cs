/*
 * Builds a row of numbered radio buttons whose count comes from NoOfButtons, and highlights the
 * button whose text equals ActiveIndex. Changing NoOfButtons rebuilds every button and reapplies
 * ActiveIndex; changing ActiveIndex only restyles them. Each button runs PreviewCommand from the
 * inherited DataContext with its 1-based number as the parameter.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CALVENIA.CamAligner.Controls
{
    public partial class PreviewButtonPanel : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// No default value is given, so the int default 0 applies and the panel stays empty until
        /// a count is set.
        /// </summary>
        public static readonly DependencyProperty NoOfButtonsProperty = DependencyProperty.Register("NoOfButtons", typeof(int), typeof(PreviewButtonPanel), new PropertyMetadata(NoOfButtonsChanged));
        public static readonly DependencyProperty ActiveIndexProperty = DependencyProperty.Register("ActiveIndex", typeof(string), typeof(PreviewButtonPanel), new PropertyMetadata(ActiveIndexWasChanged));
        public PreviewButtonPanel()
        {
            InitializeComponent();
        }

        public int NoOfButtons
        {
            get { return (int)GetValue(NoOfButtonsProperty); }
            set { SetValue(NoOfButtonsProperty, value); }
        }
        static void NoOfButtonsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PreviewButtonPanel pbp && e.NewValue is int newNoOfButtons)
            {
                pbp.UpdateNoOfButtons(newNoOfButtons);
            }
        }
        void UpdateNoOfButtons(int noOfButtons)
        {
            ButtonPanel.Children.Clear();
            CreateButtons(noOfButtons);
            // New buttons start unstyled, so the current ActiveIndex is applied to them again.
            UpdateActiveIndex(ActiveIndex);
        }

        public string ActiveIndex
        {
            get { return (string)GetValue(ActiveIndexProperty); }
            set { SetValue(ActiveIndexProperty, value); }
        }

        static void ActiveIndexWasChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PreviewButtonPanel)d).UpdateActiveIndex((string)e.NewValue);
        }
        void UpdateActiveIndex(string value)
        {
            foreach (RadioButton child in ButtonPanel.Children)
            {
                // Matching is by text, so ActiveIndex "3" selects the third button. Other buttons
                // aren't unchecked here; WPF radio buttons sharing a parent uncheck each other.
                if ((string)child.Content == value)
                {
                    child.BorderBrush = Brushes.Red;
                    child.BorderThickness = new Thickness(3);
                    child.IsChecked = true;
                }
                else
                {
                    child.BorderBrush = Brushes.Black;
                    child.BorderThickness = new Thickness(1);
                }
            }
        }

        void CreateButtons(int noOfButtons)
        {
            for (int i = 0; i < noOfButtons; i++)
            {
                var buttonNumber = i + 1;
                var radioButton = new RadioButton()
                {
                    Content = buttonNumber.ToString()
                };
                // With no explicit source the binding resolves against the DataContext, and the
                // parameter is the same 1-based number shown on the button.
                radioButton.SetBinding(Button.CommandProperty, new Binding("PreviewCommand"));
                radioButton.CommandParameter = buttonNumber;
                // Binding Width to the button's own ActualHeight keeps each button square as the
                // panel height changes.
                var binding = new Binding
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.Self),
                    Path = new PropertyPath("ActualHeight")
                };
                BindingOperations.SetBinding(radioButton, WidthProperty, binding);
                ButtonPanel.Children.Add(radioButton);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }
}
