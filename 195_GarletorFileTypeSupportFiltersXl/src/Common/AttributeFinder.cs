using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    /// <summary>
    /// Reads attribute values of a parsed element by their full name.
    /// </summary>
    internal class AttributeFinder
    {
        private readonly XmlNodeParsed _message;

        public AttributeFinder(XmlNodeParsed message)
        {
            _message = message;
        }

        /// <summary>
        /// The value of the first attribute with this name, matched exactly; null when the element
        /// has none.
        /// </summary>
        public string Value(string name)
        {
            return _message?.Attributes.FirstOrDefault(attribute => string.Equals(attribute.Name, name, StringComparison.Ordinal))?.Value;
        }
    }
}
