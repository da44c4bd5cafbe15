using System;
using System.Runtime.Serialization;

namespace Garletor.FileTypeSupport.Framework
{
    /// <summary>
    /// A file type could not do its work (a file it cannot read or write, a setting it cannot use).
    /// </summary>
    [Serializable]
    public class FileTypeSupportException : Exception
    {
        public FileTypeSupportException()
        {
        }

        public FileTypeSupportException(string message) : base(message)
        {
        }

        public FileTypeSupportException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected FileTypeSupportException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
