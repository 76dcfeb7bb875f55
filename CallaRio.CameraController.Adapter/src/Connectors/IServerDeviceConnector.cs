/*
 * Adds serial-port control to the connector contract. The modem lines DCD, RI, CTS and DSR can be
 * read, and DTR and RTS are driven by setters. Baud rate, parity, stop bits, word length and flow
 * control (with its XOn and XOff bytes) each pair a read-only property with a setter. DataReceived
 * carries an int, while ModemStatus carries no data.
 */
using System;
using CallaRio.CameraController.Adapter.Connectors.Enums;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Connectors
{
    /// <summary>
    /// The serial link to a radio server modem.
    /// </summary>
    public interface IServerDeviceConnector : IConnector
    {
        event EventHandler<int> DataReceived;
        event EventHandler ModemStatus;

        uint BaudRate { get; }
        SerialParity Parity { get; }
        SerialStopBits StopBits { get; }
        SerialWordLength WordLength { get; }
        SerialFlowControl FlowControl { get; }
        byte XOn { get; }
        byte XOff { get; }
        bool DCD { get; }
        bool RI { get; }
        bool CTS { get; }
        bool DSR { get; }
        void SetDTR(bool dtr);
        void SetRTS(bool rts);
        void SetBaudRate(uint baudRate);
        void SetCharacteristics(SerialParity parity, SerialStopBits stopBits, SerialWordLength wordLength);
        void SetFlowControl(SerialFlowControl flowControl, byte xOn, byte xOff);

        /// <summary>
        /// Id is a single FTDI server device id, and DevicesList returns an array of the same type.
        /// </summary>
        FtdiServerDeviceId Id { get; }
        FtdiServerDeviceId[] DevicesList { get; }
    }
}
