/*
 * Provides a tab item whose header is a 24 by 24 image and which carries a NodeTypes value for
 * ITabItem. The constructor creates the image first, so each time ImageUri is set its setter can
 * load a new bitmap into that image.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CALVENIA.WPFUtilities
{
    public class TabItemType : System.Windows.Controls.TabItem , ITabItem
    {
        private NodeTypes nodeType;
        Image img;
        Uri imageUri;

        public TabItemType()
        {
            CreateImage();
        }

        private void CreateImage()
        {
            img = new Image();
            img.Width = 24;
            img.Height = 24;
            this.Header = img;
        }

        public Uri ImageUri
        {
            get { return imageUri; }
            set 
            { 
                imageUri = value;
                img.Source = new BitmapImage(imageUri);
            }
        }

        public NodeTypes NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }
    }
}
