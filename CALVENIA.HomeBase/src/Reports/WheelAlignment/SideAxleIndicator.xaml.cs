/*
 * Wraps an axleListBox so that two dependency properties can drive it from XAML or code: setting
 * AxleList passes the list to its SetAxleModels, and setting Index passes the number to its
 * SelectAxle. Each property's change callback forwards the new value through an instance method,
 * so the list box only hears about changes and never about the initial defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VectorAxleList;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    public partial class SideAxleIndicator : UserControl
    {
        /// <summary>
        /// Defaults to -1, and the callback fires only when the value actually changes, so
        /// assigning -1 first does nothing.
        /// </summary>
        public static readonly DependencyProperty IndexProperty
            = DependencyProperty.Register("Index",
                typeof(int), typeof(SideAxleIndicator),
                new PropertyMetadata(-1, new PropertyChangedCallback(IndexChanged)));

        private static void IndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SideAxleIndicator control)
            {
                control.SetIndex((int)e.NewValue);
            }
        }

        public int Index
        {
            get => (int)GetValue(IndexProperty);
            set => SetValue(IndexProperty, value);
        }

        public void SetIndex(int value)
        {
            // Invoke runs SelectAxle synchronously on the control's UI thread, so SetIndex can be
            // called from another thread and returns once the selection is made.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.axleListBox.SelectAxle(value);
            }));
        }

        public static readonly DependencyProperty AxleListProperty
            = DependencyProperty.Register("AxleList",
                typeof(List<AxleModel>), typeof(SideAxleIndicator),
                new PropertyMetadata(null, new PropertyChangedCallback(AxleListChanged)));

        private static void AxleListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SideAxleIndicator control)
            {
                control.SetAxleList((List<AxleModel>)e.NewValue);
            }
        }

        public List<AxleModel> AxleList
        {
            get => (List<AxleModel>)GetValue(AxleListProperty);
            set => SetValue(AxleListProperty, value);
        }

        private void SetAxleList(List<AxleModel> axles)
        {
            this.axleListBox.SetAxleModels(axles);
        }

        public SideAxleIndicator()
        {
            InitializeComponent();
        }
    }
}
