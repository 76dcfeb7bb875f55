using System;
using System.Text;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Holds information regarding
    /// a product's license state.
    /// </summary>
    public class LicenseInformation
    {
        #region Fields (3)

        /// <summary>
        /// The parameterless constructor leaves the status at the enum's default value and zero
        /// days left. With zero days left, neither Demo nor Volatile counts as valid.
        /// </summary>
        private bool _isValidated;
        private LicenseStatusType _licenseState;
        private int _numberOfDaysLeft;
        #endregion

        #region Constructors (2)

        /// <summary>
        /// Empty/dafault constructor.
        /// </summary>
        public LicenseInformation()
        {
            
        }
        /// <summary>
        /// Creates a new instance of <see cref="LicenseInformation"/>
        /// </summary>
        /// <param name="licenseState"></param>
        /// <param name="numberOfDaysLeft"></param>
        public LicenseInformation(LicenseStatusType licenseState, int numberOfDaysLeft) : this()
        {
            _licenseState = licenseState;
            _numberOfDaysLeft = numberOfDaysLeft;
        }
        #endregion

        #region Properties (3)

        /// <summary>
        /// Gets or sets the number of days left with this license.
        /// </summary>
        public int NumberOfDaysLeft
        {
            get { return _numberOfDaysLeft; }
            set { _numberOfDaysLeft = value; }
        }

        /// <summary>
        /// Gets or sets the status of the license.
        /// </summary>
        /// <remarks>
        /// Use this to figure out what type of license
        /// is loaded.
        /// </remarks>
        public LicenseStatusType Status
        {
            get { return _licenseState; }
            set { _licenseState = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether
        /// or not the current license has been
        /// validated against online author.
        /// </summary>
        /// <remarks>
        /// Currently not used.
        /// </remarks>
        public bool isValidated
        {
            get { return _isValidated; }
            set { _isValidated = value; }
        }
        #endregion

        #region Methods (2)

        // Public Methods (2) 
        /// <summary>
        /// Returns a string representing all of the instance's contents.
        /// </summary>
        /// <returns>Returns a string representing all of the instance's contents.</returns>
        /// <seealso cref="M:System.Object.ToString()"/>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("Status = {0};" +
                            "NumberOfDaysLeft = {1};", _licenseState.ToString(), _numberOfDaysLeft.ToString()
                );
            return sb.ToString();
        }

        /// <summary>
        /// Checks to see if this licence is valid.
        /// </summary>
        /// <param name="demoLength">The number of days a demo is valid.</param>
        /// <returns>Returns true if this licence is valid.</returns>
        public bool IsValid(int demoLength)
        {
            // A demo is valid only while days left is from 1 up to demoLength. With demoLength 30,
            // 30 days left is valid, but 0 or 31 is not.
            if (Status == LicenseStatusType.Demo &&
                NumberOfDaysLeft > 0 &&
                NumberOfDaysLeft <= demoLength)
            {
                return true;
            }
            // A volatile license has no upper bound on its days left. Only a positive count is
            // required.
            if (Status == LicenseStatusType.Volatile &&
                NumberOfDaysLeft > 0)
            {
                return true;
            }
            // A permanent license is valid whatever the day count.
            if (Status == LicenseStatusType.Permanent)
            {
                return true;
            }

            // Any other status is never valid.
            return false;
        }

        #endregion
    }
}
