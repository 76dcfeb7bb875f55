using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// A message box with a picture. Its first button raises OkClicked and its second CancelClicked;
    /// a button with no text is not shown. Result is left to the caller.
    /// </summary>
    public partial class InfoBox : Window
    {
        private bool _closeOnClick = true;

        public InfoBox()
        {
            InitializeComponent();
        }

        public event EventHandler OkClicked;
        public event EventHandler CancelClicked;

        public MessageBoxResult Result { get; set; } = MessageBoxResult.None;

        public BitmapImage Image
        {
            get => imageInfo.Source as BitmapImage;
            set => imageInfo.Source = value;
        }

        /// <summary>
        /// A blue box, or the default one.
        /// </summary>
        public void SetInfoBoxColor(bool blueBox)
        {
            Background = blueBox ? Brushes.LightSteelBlue : SystemColors.WindowBrush;
        }

        /// <summary>
        /// Fills the box. A rotated image turns round continuously (something is going on); with
        /// closeOnClick false the buttons leave the box open.
        /// </summary>
        public void SetContent(string header, string message, BitmapImage image, bool rotateImage, string okText, string cancelText, bool closeOnClick = true)
        {
            textBlockHeader.Text = header;
            textBlockMessage.Text = message;
            Image = image;
            var rotation = new RotateTransform();
            imageInfo.RenderTransform = rotation;
            if (rotateImage)
            {
                rotation.BeginAnimation(RotateTransform.AngleProperty, new DoubleAnimation(0, 360, TimeSpan.FromSeconds(2)) { RepeatBehavior = RepeatBehavior.Forever });
            }
            buttonOk.Content = okText;
            buttonOk.Visibility = string.IsNullOrEmpty(okText) ? Visibility.Collapsed : Visibility.Visible;
            buttonCancel.Content = cancelText;
            buttonCancel.Visibility = string.IsNullOrEmpty(cancelText) ? Visibility.Collapsed : Visibility.Visible;
            _closeOnClick = closeOnClick;
        }

        public bool? ShowModalDialog(IntPtr owner)
        {
            new WindowInteropHelper(this).Owner = owner;
            return ShowDialog();
        }

        public void Show(IntPtr owner)
        {
            new WindowInteropHelper(this).Owner = owner;
            Show();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            OkClicked?.Invoke(this, EventArgs.Empty);
            if (_closeOnClick) Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            CancelClicked?.Invoke(this, EventArgs.Empty);
            if (_closeOnClick) Close();
        }
    }
}
