/*
 * Builds a vertical list of AxleTypeItem rows from an AxleList and passes each row's add click on
 * as its own AxleItemAddedEvent. Forwarding keeps the same event arguments but makes this list the
 * sender.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls
{
    public partial class ListAxleTypeItem : UserControl
    {
        public ListAxleTypeItem()
        {
            InitializeComponent();
        }

        public void LoadAxleTypes(AxleList axleList)
        {
            AxleTypeItem item;
            int index = 0;
            // A null list adds no rows.
            if (axleList != null)
            {
                // Walking backwards while index counts up numbers the rows from the end: with
                // three entries, entry 2 gets 0 and entry 0 gets 2. Because Dock Top puts
                // later-added controls above earlier ones, entry 0 ends up at the top.
                for (int i = axleList.ListAxleType.Count - 1; i >= 0; i--)
                {
                    AxleType type = (AxleType)axleList.ListAxleType[i];
                    item = new AxleTypeItem();
                    item.SetAxleType(type, index);
                    item.Location = new System.Drawing.Point(0, index * item.Size.Height + 2);
                    item.Dock = DockStyle.Top;
                    item.AxleItemAdded += new AxleTypeItem.AxleItemClickedEventArgsHandler(axleTypeItem_AxleItemAdded);
                    Controls.Add(item);
                    index++;
                }
            }
        }

        private void axleTypeItem_AxleItemAdded(object sender, AxleItemAddedEventArgs e)
        {
            if (AxleItemAddedEvent != null)
                AxleItemAddedEvent(this, e);
        }

        public delegate void AxleItemAddedHandler(object sender, AxleItemAddedEventArgs e);
        
        public event AxleItemAddedHandler AxleItemAddedEvent;
    }
}
