namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Represents a language. Used by plugins to provide a new language.
    /// </summary>
    public class Language
    {
        #region Fields (2)

        /// <summary>
        /// Set only by the constructor. There are no setters, so an instance made with the
        /// parameterless constructor keeps a null name and code.
        /// </summary>
        private string _name;
        private string _code;
        #endregion

        #region Constructors (1)

        /// <summary>
        /// Empty constructor
        /// </summary>
        public Language()
        {
            
        }

        /// <summary>
        /// Creates a new instance of <see cref="Language"/>.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="code"></param>
        public Language(string name, string code)
        {
            // Values are stored as given. Nothing checks that the code is a valid culture name.
            _name = name;
            _code = code;
        }

        #endregion

        #region Properties (2)

        /// <summary>
        /// Gets the name of the <see cref="Language"/>, i.e Svenska.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the culture code of the <see cref="Language"/>, i.e sv-SE.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }
        #endregion
    }
}
