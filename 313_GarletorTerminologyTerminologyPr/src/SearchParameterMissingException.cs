/*
 * ArgumentException with a fixed message that names the missing search parameter and wraps the
 * underlying cause.
 */
using System;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class SearchParameterMissingException :  ArgumentException
    {
        public SearchParameterMissingException(string paramName, Exception innerException) 
            : base("Search parameter is missing", paramName, innerException) { }
    }
}
