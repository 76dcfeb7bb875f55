/*
 * Exception for a failed resource lookup; the one-string constructor puts a fixed "Resource not
 * found" prefix before the resource name.
 */
using System;

namespace CALVENIA.HomeBase.Services.Resources
{
    [Serializable()]
    public class ResourceNotFoundException : System.Exception
    {
        public ResourceNotFoundException() { }
        public ResourceNotFoundException(string resource) : base("Resource not found : " + resource) { }
        public ResourceNotFoundException(string message, Exception innerException): base(message, innerException) { }
    }
}
