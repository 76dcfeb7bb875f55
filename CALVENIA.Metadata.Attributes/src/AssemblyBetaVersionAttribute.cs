using System;

namespace CALVENIA.Metadata.Attributes
{
    /// <summary>
    /// Attribute assigned to the 
    /// <strong>Assembly</strong> class indicating whether the version of the unit 
    /// corresponds to a beta release
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyBetaVersionAttribute : Attribute
    {
        /// <summary>
        /// Flag to indicate that this version of the 
        /// unit is a beta release
        /// </summary>
        public bool IsBeta { get; set; }

        /// <summary>
        /// Parameterless constructor: treat build as a final release
        /// </summary>
        public AssemblyBetaVersionAttribute() : this (false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isBeta">True if this version of the unit is a beta release</param>
        public AssemblyBetaVersionAttribute(bool isBeta)
        {
            // IsBeta has a public setter, so a named argument such as IsBeta = true can override
            // the constructor value. An assembly carrying no attribute at all is read as a final
            // release.
            IsBeta = isBeta;
        }
    }
}
