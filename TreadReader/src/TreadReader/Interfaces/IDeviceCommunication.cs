using System;
using System.Threading.Tasks;
using TreadReader.Events;

namespace TreadReader.Interfaces
{
    /// <summary>
    /// Read and Write use the usual buffer, offset and size triple; size is a byte count from
    /// offset.
    /// </summary>
    public interface IDeviceCommunication
    {
        /// <summary>
        /// Dispatch on connection status change
        /// </summary>
        event EventHandler<StatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Check if adaptor found
        /// </summary>
        bool IsAdaptorAvailable { get; }
        /// <summary>
        /// Try connect to reference device, empty reference for connect to any device available
        /// </summary>
        Task Connect(string reference = "", int retry = 5);
        /// <summary>
        /// Reset write cache (if your device operates this way)
        /// </summary>
        void ResetTx();
        /// <summary>
        /// Write on device
        /// </summary>
        void Write(byte[] buffer, int offset, int size);
        /// <summary>
        /// Read device
        /// </summary>
        int Read(byte[] buffer, int offset, int size);
        /// <summary>
        /// Read current avaiable bytes
        /// </summary>
        int ReadCurrent(byte[] buffer, int offset, int size);
        /// <summary>
        /// Read data available
        /// </summary>
        bool DataAvailable();
        /// <summary>
        /// Count data avaiable
        /// </summary>
        int DataAvailableCount();
        /// <summary>
        /// Timeout for read device, if device does not implement timeouts for read cancel this.
        /// </summary>
        void ReadTimeout(int timeout);
        /// <summary>
        /// Check if is connected to device
        /// </summary>
        bool Connected { get; }
        /// <summary>
        /// Disconnect device
        /// </summary>
        void Disconnect();
    }
}
