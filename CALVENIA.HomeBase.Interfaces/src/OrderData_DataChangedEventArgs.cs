/*
 * Declares two change-notification delegates, each taking a sender and plain EventArgs.
 */
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void OrderDataChangedEventHandler(object sender, System.EventArgs e);

    public delegate void OrderPositionChangedEventHandler(object sender, System.EventArgs e);
}
