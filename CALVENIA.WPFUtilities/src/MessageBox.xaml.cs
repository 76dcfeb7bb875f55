using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// The program's own message box: a header, a message and up to two buttons. The first button
    /// answers Yes, the second No; a button with no text is not shown, and closing the window
    /// leaves the result None.
    /// </summary>
    public partial class MessageBox : Window
    {
        public MessageBox(string header, object message, string firstButton, string secondButton = null)
        {
            InitializeComponent();
            Title = header;
            textBlockHeader.Text = header;
            Message = message;
            buttonFirst.Content = firstButton;
            buttonFirst.Visibility = string.IsNullOrEmpty(firstButton) ? Visibility.Collapsed : Visibility.Visible;
            buttonSecond.Content = secondButton;
            buttonSecond.Visibility = string.IsNullOrEmpty(secondButton) ? Visibility.Collapsed : Visibility.Visible;
        }

        public MessageBoxResult Result { get; private set; } = MessageBoxResult.None;

        public object Message
        {
            get => contentMessage.Content;
            set => contentMessage.Content = value;
        }

        /// <summary>
        /// The window handle of the window that holds the visual, or IntPtr.Zero when it is not shown.
        /// </summary>
        public IntPtr GetHandle(Visual visual)
        {
            return (PresentationSource.FromVisual(visual) as HwndSource)?.Handle ?? IntPtr.Zero;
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

        private void ButtonFirst_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void ButtonSecond_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }
    }
}
