/*
 * Manages context info around each trans-unit. Any trans-unit node that is not an end element
 * inserts translation-unit context info and resets the structure-attribute marker. When
 * GenerateTransUnitStructure is on, it also feeds the element's attributes to the attribute
 * consumers. The end element attaches the collected context to the paragraph unit builder and then
 * removes it. StructureAttributeProcessed on the shared context links the two steps: it is reset
 * at the start and read at the end, and if it was changed in between, the end also returns to the
 * parent context.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class DocumentStructureForTranslationUnitElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly ContextBuilder _contextBuilder;
        private readonly List<IConsume<XmlNodeAttributeParsed>> _attributeConsumers;
        private readonly GeneralSettings _settings;

        public DocumentStructureForTranslationUnitElementConsumer(ParserProcessingContext context, ContextBuilder contextBuilder, GeneralSettings settings, List<IConsume<XmlNodeAttributeParsed>> attributeConsumers)
        {
            _context = context;
            _contextBuilder = contextBuilder;
            _attributeConsumers = attributeConsumers;
            _settings = settings;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            if (message.NodeType == XmlNodeType.EndElement)
            {
                // Context is assigned to the paragraph unit before the trans-unit and XLIFF
                // context info are removed, so the unit still receives them.
                _contextBuilder.AssignContextToParagraphUnitBuilder();
                if (_context.StructureAttributeProcessed != StructureAttribute.None)
                {
                    _contextBuilder.ReturnToParentContext();
                }
                _contextBuilder.RemoveTransUnitContextInfo();
                _contextBuilder.RemoveXliffContextsContextInfo();
            }
            else
            {
                _contextBuilder.InsertTranslationUnitContextInfo();
                // Resetting on each start keeps a value left by a previous trans-unit from
                // triggering ReturnToParentContext at this unit's end.
                _context.StructureAttributeProcessed = StructureAttribute.None;
                if (_settings.GenerateTransUnitStructure)
                {
                    RunAttributeConsumers(message);
                }
            }
        }

        private void RunAttributeConsumers(XmlNodeParsed message)
        {
            if (_attributeConsumers == null || !message.HasAttributes)
            {
                return;
            }
            // Every consumer sees every attribute. The outer loop runs over consumers, so the
            // first consumer gets all attributes before the second gets any. A null list or an
            // element without attributes does nothing.
            foreach (IConsume<XmlNodeAttributeParsed> attributeConsumer in _attributeConsumers)
            {
                foreach (XmlNodeAttributeParsed attribute in message.Attributes)
                {
                    attributeConsumer.Consume(attribute);
                }
            }
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            // The name match is case-insensitive and any node type passes, so both the start and
            // end trans-unit nodes reach Consume.
            return message.Name.Equals("trans-unit", StringComparison.OrdinalIgnoreCase);
        }
    }
}
