using System;

namespace Garletor.TranslationResourcesApi.TB.Exceptions
{
    /// <summary>
    /// Search parameter missing exception.
    /// </summary>
    public class SearchParameterMissingException : ArgumentException
    {
        /// <summary>
        /// Creates new instace of <see cref="SearchParameterMissingException"/>.
        /// Search parameter missing exception, parameter name specified.
        /// </summary>
        /// <param name="paramName">Exception parameter name.</param>
        /// <param name="innerException">Inner exception details.</param>
        public SearchParameterMissingException(string paramName, Exception innerException) : base("Search parameter is missing", paramName, innerException)
        {
        }
    }
}
