/*
 * Tracks mark elements inside translation-unit metadata in the TranslationUnitMetadataContext
 * shared through the markup builder. A start element records its id, and the matching end element
 * stores the text that MetadataMarkContentConsumer gathered under that id.
 */
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers
{
    internal class MetadataMarkConsumer : MetadataMarkConsumerBase
    {
        public MetadataMarkConsumer(MXliffMarkupBuilder markupBuilder) : base(markupBuilder.TranslationUnitMetadataContext)
        {
        }       
               
        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            // Set true on a start element and false on any other node that gets past CanConsume,
            // such as the end element.
            Context.IsProcessingMark = message.NodeType == XmlNodeType.Element;

            if (message.NodeType == XmlNodeType.EndElement)
            {
                Context.AddContentEntry();
                return;
            }

            var idAttribute = message.Attributes.FirstOrDefault(attr => attr.Name == "id");

            // Without an id attribute CurrentId keeps its earlier value, which after a previous
            // end element is the reset value.
            if (idAttribute == null)
            {
                return;
            }

            Context.CurrentId = idAttribute.Value;
        }
    }
}
