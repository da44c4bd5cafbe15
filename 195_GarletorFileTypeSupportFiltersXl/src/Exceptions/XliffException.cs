using System;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Xliff.Exceptions
{
    /// <summary>
    /// A file the XLIFF file types do not take, with the reason.
    /// </summary>
    public class XliffException : FileTypeSupportException
    {
        public XliffException(string message)
            : base(message)
        {
        }

        public XliffException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
