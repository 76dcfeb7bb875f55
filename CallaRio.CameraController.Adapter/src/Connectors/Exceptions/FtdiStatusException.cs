/*
 * Exception carrying the FT_STATUS code that caused it; the code is exposed as Status and quoted
 * in the message.
 */
using System;
using CallaRio.CameraController.Adapter.Driver.Enums;

namespace CallaRio.CameraController.Adapter.Connectors.Exceptions
{
    public class FtdiStatusException : Exception
    {
        public FT_STATUS Status { get; }
        public FtdiStatusException(FT_STATUS status) : base($"A bad {nameof(FT_STATUS)} code ({status}) was received")
        {
            Status = status;
        }
    }
}
