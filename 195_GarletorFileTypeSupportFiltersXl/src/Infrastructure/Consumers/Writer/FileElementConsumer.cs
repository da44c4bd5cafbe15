/*
 * Rewrites the start tag of an XLIFF file element so that its target-language attribute carries
 * the language held in the shared writer context. CanConsume accepts only element nodes named
 * file, and only while the context asks for the target language to be overwritten. Consume then
 * copies the tag and each attribute in order, putting the context language in place of an existing
 * target-language value, or appending the attribute when none is present.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    internal class FileElementConsumer : ICanConsume<XmlNodeParsed>
    {
        private readonly WriterProcessingContext _context;
        private readonly System.Xml.XmlTextWriter _writer;

        public FileElementConsumer(WriterProcessingContext context, System.Xml.XmlTextWriter writer)
        {
            _context = context;
            _writer = writer;
        }


        public bool CanConsume(XmlNodeParsed message)
        {
            if (message.NodeType != System.Xml.XmlNodeType.Element)
                return false;

            if (!"file".Equals(message.LocalName, StringComparison.Ordinal))
                return false;

            if (!TargetlanguageMustBeOverwritten())
                return false;

            return true;
        }


        public void Consume(XmlNodeParsed message)
        {
            // Only the start tag is written here, so the element stays open on the writer for the
            // content that follows.
            _writer.WriteStartElement(message.Prefix, message.LocalName, message.NamespaceURI);
            message.Attributes.ForEach(attribute =>
            {
                // Matching is by local name alone, so a target-language attribute in any namespace
                // is replaced. For example, with context language fr-FR, target-language="de-DE"
                // is written as fr-FR while the other attributes keep their values.
                var value = AttributeIsTargetLanguage(attribute) ? GetTargetLanguage() : attribute.Value;
                _writer.WriteAttributeString(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI, value);
            });

            // The attribute is appended after the copied ones, with no prefix or namespace, so the
            // element carries the language even when the input lacked it.
            if (!HasTargetLangAttribute(message))
                WriteTargetAttributeLanguage(message);
        }

        private bool TargetlanguageMustBeOverwritten()
        {
            return _context.OverwriteTargetLanguage;
        }

        private bool HasTargetLangAttribute(XmlNodeParsed message)
        {
            return message.Attributes.Any(AttributeIsTargetLanguage);
        }

        private bool AttributeIsTargetLanguage(XmlNodeAttributeParsed attribute)
        {
            return "target-language".Equals(attribute.LocalName, StringComparison.Ordinal);
        }

        private void WriteTargetAttributeLanguage(XmlNodeParsed message)
        {
            var attributeValue = GetTargetLanguage();
            _writer.WriteAttributeString("target-language", attributeValue);
        }

        private string GetTargetLanguage()
        {
            // The attribute text is whatever the context value's ToString returns.
            return _context.TargetLanguage.ToString();
        }
    }
}
