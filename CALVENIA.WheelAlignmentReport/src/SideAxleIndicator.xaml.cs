/*
 * Side view of a list of axles that forwards two dependency properties to the axleListBox element.
 * AxleList hands over the list of AxleModel items, and Index selects an axle through SetIndex.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for SideAxleIndicator.xaml
    /// </summary>
    public partial class SideAxleIndicator : UserControl
    {
        #region Index
        /// <summary>
        /// Defaults to -1. The callback fires only when the value changes, so assigning -1 to a
        /// fresh control never calls SelectAxle.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(
            "Index",
            typeof(int),
            typeof(SideAxleIndicator),
            new PropertyMetadata(-1, IndexChanged));

        private static void IndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SideAxleIndicator sai)
                sai.SetIndex((int)e.NewValue);
        }
        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        /// <summary>
        /// Public, so callers can select an axle directly without going through Index, which then
        /// keeps its old value. Dispatcher.Invoke runs SelectAxle synchronously on the control's
        /// dispatcher.
        /// </summary>
        public void SetIndex(int value)
        {
            this.Dispatcher.Invoke(new Action(() => this.axleListBox.SelectAxle(value)));
        }
        #endregion

        #region AxleList
        public static readonly DependencyProperty AxleListProperty = DependencyProperty.Register(
            "AxleList",
            typeof(List<VectorAxleList.AxleModel>),
            typeof(SideAxleIndicator),
            new PropertyMetadata(null, AxleListChanged));

        /// <summary>
        /// Fires only when a different list instance is assigned, because List compares by
        /// reference. Changing the same list in place and reassigning it does not reach
        /// SetAxleModels. A null list is passed on as is.
        /// </summary>
        private static void AxleListChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SideAxleIndicator sai)
                sai.SetAxleList((List<VectorAxleList.AxleModel>)e.NewValue);
        }

        public List<VectorAxleList.AxleModel> AxleList
        {
            get { return (List<VectorAxleList.AxleModel>)GetValue(AxleListProperty); }
            set { SetValue(AxleListProperty, value); }
        }

        private void SetAxleList(List<VectorAxleList.AxleModel> axles)
        {
            this.axleListBox.SetAxleModels(axles);
        }
        #endregion

        public SideAxleIndicator()
        {
            InitializeComponent();
        }
    }
}
