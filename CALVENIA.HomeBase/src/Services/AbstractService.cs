/*
 * Base class whose InitializeService and UnloadService each raise the matching event with empty
 * arguments, so an override that does not call the base method raises no event.
 */
using System;
using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Services
{
    /// <summary>
    /// Base of the HomeBase services: InitializeService and UnloadService raise Initialize and Unload.
    /// </summary>
    public abstract class AbstractService : IService
    {
        public event EventHandler Initialize;
        public event EventHandler Unload;

        public virtual void InitializeService()
        {
            OnInitialize(EventArgs.Empty);
        }

        public virtual void UnloadService()
        {
            OnUnload(EventArgs.Empty);
        }

        protected virtual void OnInitialize(EventArgs e)
        {
            // The event is null when no handler is subscribed, and then the call is skipped.
            Initialize?.Invoke(this, e);
        }

        protected virtual void OnUnload(EventArgs e)
        {
            Unload?.Invoke(this, e);
        }
    }
}
