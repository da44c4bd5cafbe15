/*
 * Base consumer for empty source, seg-source and target elements found inside a trans-unit.
 * CanConsume gates on the shared context and the processing scope. The protected helpers write an
 * element's start and end tags, publish the current paragraph unit's source or target content
 * between them, and set or clear the context flags that say which of the three elements is being
 * written. The base Consume itself writes nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    internal class SourceAndTargetEmptyElementBaseConsumer : ICanConsume<XmlNodeParsed>
    {
        protected readonly WriterProcessingContext Context;
        protected readonly StateAttributeService StateAttributeService;
        protected readonly MarkupDataEventsPublisher Publisher;
        protected readonly XmlTextWriter Writer;
        protected readonly ProcessingScope ProcessingScope;
        /// <summary>
        /// These names are compared ordinally against message.Name, so case and any prefix must
        /// match exactly.
        /// </summary>
        private static readonly List<string> AcceptedElements = new List<string>
        {
            "source", "seg-source", "target"
        };
        protected readonly StateQualifierAttributeService StateQualifierAttributeService;

        public SourceAndTargetEmptyElementBaseConsumer(WriterProcessingContext context, StateAttributeService stateAttributeService, ProcessingScope processingScope, MarkupDataEventsPublisher publisher, XmlTextWriter writer, StateQualifierAttributeService stateQualifierAttributeService)
        {
            Context = context;
            StateAttributeService = stateAttributeService;
            Publisher = publisher;
            Writer = writer;
            ProcessingScope = processingScope;
            StateQualifierAttributeService = stateQualifierAttributeService;
        }

        public virtual void Consume(XmlNodeParsed message)
        {
        }

        public virtual bool CanConsume(XmlNodeParsed message)
        {
            if (!Context.IsProcessingTransUnit)
                return false;

            if (!message.IsEmptyElement)
                return false;

            // The scope check does not depend on the element, so a message passes only when a
            // trans-unit is in scope and its name is exactly one of the accepted names. For
            // example, "Target" is rejected here even though IsTarget would accept it.
            if (!AcceptedElements.Any(acceptedElement => ProcessingScope.IsInScope("trans-unit") && acceptedElement.Equals(message.Name, System.StringComparison.Ordinal)))
                return false;

            return true;
        }

        protected void WriteStartElement(XmlNodeParsed message)
        {
            Writer.WriteStartElement(message.Prefix, message.LocalName, message.NamespaceURI);
        }

        protected void WriteEndElement()
        {
            Writer.WriteEndElement();
        }

        protected void PublishEventsFromCurrentParagraph()
        {
            // Source and seg-source both take the paragraph's source content. Anything else,
            // including no flag set at all, publishes the target content, so the flags decide
            // which side is written.
            if (Context.IsProcessingSource || Context.IsProcessingSegSource)
                Publisher.PublishEventsFrom(Context.CurrentParagraphUnit.Source);
            else
                Publisher.PublishEventsFrom(Context.CurrentParagraphUnit.Target);
        }

        /// <summary>
        /// Clears all three flags so that the next element is not read as source, seg-source or
        /// target by PublishEventsFromCurrentParagraph or by other readers of the context.
        /// </summary>
        protected void ResetContextProcessingFlags()
        {
            Context.IsProcessingSource = false;
            Context.IsProcessingSegSource = false;
            Context.IsProcessingTarget = false;
        }

        /// <summary>
        /// Each flag is assigned from the element name, so at most one is true afterwards and any
        /// flags left from an earlier element are overwritten.
        /// </summary>
        protected void SetContextProcessingFlags(XmlNodeParsed message)
        {
            Context.IsProcessingSource = IsSource(message);
            Context.IsProcessingSegSource = IsSegSource(message);
            Context.IsProcessingTarget = IsTarget(message);
        }

        protected static bool IsSource(XmlNodeParsed message)
        {
            return "source".Equals(message.Name, System.StringComparison.OrdinalIgnoreCase);
        }

        protected static bool IsSegSource(XmlNodeParsed message)
        {
            return "seg-source".Equals(message.Name, System.StringComparison.OrdinalIgnoreCase);
        }

        protected static bool IsTarget(XmlNodeParsed message)
        {
            return "target".Equals(message.Name, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
