using System;

namespace CallaRio.CameraController.Controller.Exceptions
{
    /// <summary>
    /// Exception that occurs when pairing is in progress and a incompatible function is called.
    /// </summary>
    public class PairingInProgressException : Exception
    {
        /// <summary>
        /// Carries only a message; no inner exception is kept.
        /// </summary>
        public PairingInProgressException(string message)
            : base(message)
        {
        }
    }
}
