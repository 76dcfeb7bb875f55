/*
 * Shows a label whose displayed content follows a bindable Text dependency property, copied into
 * valueLabel by a change callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.Controls
{
    /// <summary>
    /// Interaction logic for CalveniaLabel.xaml
    /// </summary>
    public partial class CalveniaLabel : UserControl
    {
        /// <summary>
        /// With a null default, the callback runs only on a real change, so valueLabel keeps its
        /// XAML content until Text is first set.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(Object), typeof(CalveniaLabel), new PropertyMetadata(null, TextPropertyChanged));
        private static void TextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is CalveniaLabel theLabel)
            {
                // A null new value clears the shown content.
                theLabel.valueLabel.Content = (string)e.NewValue;
            }
        }
        /// <summary>
        /// Bindings call SetValue directly and skip this setter, so extra logic belongs in the
        /// callback.
        /// </summary>
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        public CalveniaLabel()
        {
            InitializeComponent();
        }
    }
}
