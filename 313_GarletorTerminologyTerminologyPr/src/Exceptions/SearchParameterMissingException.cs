/*
 * ArgumentException with a fixed message, whose ParamName names the missing search parameter and
 * which wraps the underlying cause.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core.Exceptions
{
    [Serializable]
    public class SearchParameterMissingException : ArgumentException
    {
        public SearchParameterMissingException(string paramName, Exception innerException) : base("Search parameter is missing", paramName, innerException)
        {
        }
    }
}
