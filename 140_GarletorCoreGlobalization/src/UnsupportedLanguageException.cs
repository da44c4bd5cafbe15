/*
 * Serializable exception marking an unsupported language. LanguageBase catches it during culture
 * lookup to record the language as unsupported, and GetCultureInfoAsync throws it again.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.Core.Globalization
{
    [Serializable]
    public class UnsupportedLanguageException : Exception
    {
        public UnsupportedLanguageException()
        {
        }

        public UnsupportedLanguageException(string message)
            : base(message)
        {
        }

        public UnsupportedLanguageException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Used by binary serialization to rebuild the exception from stored data.
        /// </summary>
        protected UnsupportedLanguageException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }
    }
}
