/*
 * Event data for a connection change: a Connected flag and a handheld identification that stays
 * empty unless the three-argument constructor sets it. ToString reports only the flag, as "True"
 * or "False".
 */
namespace TreadReader.Events
{
    public class StatusChangedEventArgs
    {
        public bool Connected;
        public string HandHeldIdentification = string.Empty;

        public StatusChangedEventArgs()
        {

        }

        public StatusChangedEventArgs(bool connected)
        {
            Connected = connected;
        }

        public StatusChangedEventArgs(bool connected, string handHeldIdentification)
        {
            Connected = connected;
            HandHeldIdentification = handHeldIdentification;
        }

        public override string ToString()
        {
            return Connected.ToString();
        }
    }
}
