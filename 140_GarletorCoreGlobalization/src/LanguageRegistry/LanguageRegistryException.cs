/*
 * Thrown when language registry data fails validation, such as duplicate codes or broken parent
 * chains, or when a product does not support a requested language code.
 */
using System;
using System.Runtime.Serialization;


namespace Garletor.Core.Globalization.LanguageRegistry
{
    [Serializable]
    public class LanguageRegistryException : Exception
    {
        public LanguageRegistryException(string msg) : base(msg) {}
        public LanguageRegistryException() { }
        public LanguageRegistryException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds the exception from serialized data, matching the Serializable attribute.
        /// </summary>
        protected LanguageRegistryException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
