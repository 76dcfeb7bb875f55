namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// The numbers are fixed explicitly, so stored or compared values stay stable if members are
    /// reordered. Unknown is zero, so an unset status never counts as valid. Only Demo, Volatile
    /// and Permanent mark a usable licence; the rest mark refusals.
    /// </summary>
    public enum LicensStatusType 
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown=0,
        /// <summary>
        /// Denotes that the license string is invalid
        /// </summary>
        Invalid=1,
        /// <summary>
        /// Denotes that the license is not valid for this product
        /// </summary>
        ProductInvalid=2,
        /// <summary>
        /// Denotes that the license is not valid for this version
        /// </summary>
        VersionInvalid=3,
        /// <summary>
        /// The license is valid, but is for a demo version
        /// </summary>
        Demo=4,
        /// <summary>
        /// The license is valid, but is for a version that will expire
        /// </summary>
        Volatile=5,
        /// <summary>
        /// The license is valid and permanent
        /// </summary>
        Permanent=6,
        /// <summary>
        /// License is expired
        /// </summary>
        Expired=7,
        /// <summary>
        /// License has been tempered with
        /// </summary>
        Tampered=8
    }
}
