namespace CallaRio.CameraController.Controller.Models
{
    /// <summary>
    /// Represents an optional parameter on the api level. The main purpose is to track whether a valid value
    /// is required, or if it exists or not. Parameters are immutable after construction.
    /// </summary>
    public class ApiParameter<T>
    {
        /// <summary>
        /// Checks if this parameter has one value.
        /// </summary>
        public bool HasValidValue { get; }

        /// <summary>
        /// Gets the value wrapped in the parameter. If <see cref="HasValidValue"/> is false,
        /// the value returned may be null or contain garbage.
        /// </summary>
        public T Value { get; }

        /// <summary>
        /// Sets validity explicitly, for values whose validity cannot be judged by comparing
        /// against a sentinel.
        /// </summary>
        internal ApiParameter(bool hasValidValue, T value)
        {
            HasValidValue = hasValidValue;
            Value = value;
        }

        /// <summary>
        /// Construct a valid parameter with a provided value.
        /// </summary>
        /// <param name="value">The value to assume</param>
        /// <param name="invalidValue">A default value that invalidates the value</param>
        internal ApiParameter(T value, T invalidValue = default)
        {
            // For value types the null check always passes, so only the sentinel decides: new
            // ApiParameter<int>(0) is invalid, while new ApiParameter<int>(0, -1) is valid.
            HasValidValue = value != null && !value.Equals(invalidValue);
            Value = value;
        }
    }
}
