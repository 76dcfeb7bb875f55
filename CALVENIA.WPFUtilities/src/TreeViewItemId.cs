using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// A tree view item with an integer ID extra
    /// </summary>
    public class TreeViewItemId : TreeViewItem
    {
        #region Fields
        private Uri _imageUrl;
        private Image _image;
        private TextBlock _textBlock;
        #endregion

        #region Constructors
        /// <summary>
        /// New instance
        /// </summary>
        public TreeViewItemId()
        {
            // The header is built once here, so _image and _textBlock exist before any property
            // setter runs.
            CreateStackPanel();
        }
        #endregion

        /// <summary>
        /// Need a stackpanel with images and text
        /// </summary>
        private void CreateStackPanel()
        {
            // create stack panel
            var stackPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };

            // create Image
            _image = new Image
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Width = 16.0,
                Height = 16.0,
                Margin = new Thickness(2.0)
            };
            stackPanel.Children.Add(_image);

            // create text block
            _textBlock = new TextBlock
            {
                Margin = new Thickness(2.0),
                VerticalAlignment = VerticalAlignment.Center
            };
            stackPanel.Children.Add(_textBlock);

            Header = stackPanel;
        }

        #region Properties
        /// <summary>
        /// My database ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The image Uri
        /// </summary>
        public Uri ImageUrl
        {
            get => _imageUrl;
            set
            {
                _imageUrl = value;
                // A null ImageUrl throws in the BitmapImage constructor after the field has
                // already been set.
                _image.Source = new BitmapImage(_imageUrl);
                // Freezing makes the bitmap read-only and usable from other threads.
                _image.Source.Freeze();
            }
        }

        /// <summary>
        /// Text displayed
        /// </summary>
        public string Text
        {
            get => _textBlock.Text;
            set => _textBlock.Text = value;
        }

        /// <summary>
        /// What type of node
        /// </summary>
        public NodeTypes NodeType { get; set; }
        #endregion
    }
}
