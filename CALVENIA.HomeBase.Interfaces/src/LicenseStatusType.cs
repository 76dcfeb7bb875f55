namespace CALVENIA.HomeBase.Interfaces
{
    public enum LicenseStatusType
    {
        /// <summary>
        /// This is the first member, value 0, so a status that is never assigned reads as Unknown.
        /// </summary>
        Unknown,
        Invalid,
        /// <summary>
        /// Indicates that the license may be valid for another product or version. Details can be retrieved by
        /// checking the <see cref="ActivationMessage"/>.
        /// </summary>
        ProductInvalid,
        /// <summary>
        /// Indicates that the license status is valid but the software is only valid for an earlier version than
        /// the current one. Details can be retrieved from the <see cref="ActivationMessage"/>.
        /// </summary>
        VersionInvalid,
        Demo,
        Volatile,
        Permanent,
        Expired,
        // Could indicate hacking
        Tampered,
        OldVersion,
        Trial,
        Acquired,
        Prenumeration,
        Valid,
        NotActivated,
        NotUniqueLicenseAndMachine,
        NotValidFileLicenseKey,
        WrongMachine,
        Undefined
    }
}
