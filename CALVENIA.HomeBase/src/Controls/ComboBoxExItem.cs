/*
 * Holds one ComboBoxEx entry: its text, an index into the combo's ImageList (-1 for no image) and
 * an arbitrary tag. ToString returns the text, so the combo's fallback drawing shows the same
 * label.
 */
namespace CALVENIA.HomeBase.Controls
{
    public class ComboBoxExItem
    {
        private int _imageIndex;
        private string _text;
        private object _tag;

        public ComboBoxExItem(string text, int imageIndex, object tag)
        {
            _text = text;
            _imageIndex = imageIndex;
            _tag = tag;
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
