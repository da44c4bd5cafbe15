/*
 * Exception for a language file that cannot be found. It adds no data, so each constructor only
 * forwards to Exception, and [Serializable] with the protected constructor lets it be rebuilt
 * after crossing a serialization boundary.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [Serializable]
    public class LanguageFileNotFoundException : Exception
    {
        // Normal overloaded constructors
        public LanguageFileNotFoundException()
            : base()
        { }

        public LanguageFileNotFoundException(string message)
            :
        base(message)
        { }

        public LanguageFileNotFoundException(string message, Exception innerException)
            :
        base(message, innerException)
        { }

        // This constructor is needed for serialization.
        protected LanguageFileNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
