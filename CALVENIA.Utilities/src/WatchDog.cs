/*
 * Runs a callback once if Pet is not called again before the timeout ends. Start and Pet each
 * replace the pending one-shot timer, and Stop cancels it.
 */
using System;
using System.Threading;

namespace CALVENIA.Utilities
{
    public class WatchDog
    {
        Action<object> _barkAction;
        Timer _t;
        int _timeout;
        object _state;

        /// <summary>
        /// The timeout stays 0 and the state null, so Start fires the callback almost at once with
        /// null.
        /// </summary>
        public WatchDog(Action<object> barkAction)
        {
            this._barkAction = barkAction;
        }
        public WatchDog(Action<object> barkAction, object state, int timeMs)
        {
            this._barkAction = barkAction;
            this._timeout = timeMs;
            this._state = state;
        }

        public void Start()
        {
            Pet();
        }

        void Bark(object state)
        {
            _t.Dispose();
            _barkAction?.Invoke(_state);
        }

        public void Pet()
        {
            _t?.Dispose();
            // An Infinite period makes the timer fire only once, on a thread-pool thread.
            _t = new Timer(Bark, this, _timeout, Timeout.Infinite);
        }

        public void Stop()
        {
            _t?.Dispose();
        }
    }
}
