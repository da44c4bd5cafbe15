/*
 * Rewrites the state attribute of an XLIFF element on output from the writer context's segment
 * confirmation level. It inspects a parsed node's attributes, strips any existing state attribute
 * from them and writes the new value straight to the XmlTextWriter.
 */
using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    internal class StateAttributeService
    {
        private readonly WriterProcessingContext _context;
        private readonly XmlTextWriter _writer;

        public StateAttributeService(WriterProcessingContext context, XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }

        public virtual void ProcessStateAttribute(XmlNodeParsed message)
        {
            // Three guards leave the element untouched: updates switched off, an existing
            // user-defined value, or no confirmation level.
            if (!_context.ShouldUpdateTranslationState)
            {
                return;
            }

            if (StateAttributeValueIsUserDefined(message))
            {
                return;
            }

            if (string.IsNullOrEmpty(_context.SegmentConfirmationLevel))
            {
                return;
            }

            // Removing every parsed state attribute before writing means the node no longer
            // carries the old value once the new one is written.
            RemoveStateAttribute(message);

            var stateValue = ConvertFromXliffStatusToState(_context.SegmentConfirmationLevel);

            _writer.WriteAttributeString("state", stateValue);
        }

        private bool StateAttributeValueIsUserDefined(XmlNodeParsed message)
        {
            var stateAttributeValue = GetStateAttributeValue(message);
            // A missing attribute yields an empty string, which does not start with "x-", so only
            // explicit values such as "x-custom" or "X-Custom" count as user-defined.
            return stateAttributeValue.StartsWith("x-", StringComparison.InvariantCultureIgnoreCase);
        }

        private string GetStateAttributeValue(XmlNodeParsed message)
        {
            var stateAttribute = message.Attributes.FirstOrDefault(attribute =>
                "state".Equals(attribute.LocalName, StringComparison.Ordinal));

            if (stateAttribute != null)
            {
                return stateAttribute.Value;
            }

            return string.Empty;
        }

        private void RemoveStateAttribute(XmlNodeParsed message)
        {
            message.Attributes.RemoveAll(attribute =>
                "state".Equals(attribute.LocalName, StringComparison.Ordinal));
        }

        private string ConvertFromXliffStatusToState(string stateAttributeValue)
        {
            // For example, "needs_review_translation" becomes "needs-review-translation".
            return stateAttributeValue.Replace("_", "-");
        }
    }
}
