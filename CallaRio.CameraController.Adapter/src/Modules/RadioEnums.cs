namespace CallaRio.CameraController.Adapter.Modules
{
    /// <summary>
    /// Message types of the DNT radio's serial protocol (the byte after 0xFB and the length).
    /// </summary>
    internal enum DntMessage : byte
    {
        GetRegister = 0x03,
        SetRegister = 0x04,
        TxData = 0x05,
        GetRadioNum = 0x13,
        SetEepromReply = 0x14,
        TxDataReply = 0x15,
        RxDataReply = 0x26,
        AnnounceOrError = 0x27
    }

    /// <summary>
    /// First payload byte of an announce: a remote has joined the base's network.
    /// </summary>
    internal enum DntAnnounceStatus : byte
    {
        Announce = 0xA2,
        AnnounceNoNetwork = 0xA3
    }

    /// <summary>
    /// Second byte of a packet from the WIT radio in protocol mode.
    /// </summary>
    internal enum WITPackageType : byte
    {
        Info = 0x69,
        Connect = 0x63,
        Disconnect = 0x64
    }
}
