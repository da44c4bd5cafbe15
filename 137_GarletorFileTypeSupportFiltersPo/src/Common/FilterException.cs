/*
 * Exception type for filter errors; the exception-taking constructor never completes, instead
 * rethrowing the given exception's inner exception, or the exception itself.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Common
{
    [Serializable]
    public class FilterException : Exception
    {
        public FilterException(Exception ex)
        {
            if (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
            else
            {
                throw ex;
            }
        }
        public FilterException(string message)
            : base(message)
        {
        }
    }
}
