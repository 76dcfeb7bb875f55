namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Event data carrying one value; CreateFrameConfiguration raises NewFileName with the configuration name.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T name)
        {
            Name = name;
        }

        public T Name { get; }
    }
}
