/*
 * Declares two order-detail notification delegates, each taking a sender and plain EventArgs.
 */
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void OrderDetailsDataChangedEventHandler(object sender, System.EventArgs e);

    public delegate void OrderDetailsPositionChangedEventHandler(object sender, System.EventArgs e);
}
