/*
 * Base for consumers of the text inside a metadata mark. Subclasses override Consume, guard it
 * with CanConsume and record into the shared metadata context.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers
{
    internal class MetadataMarkContentConsumerBase : IConsume<XmlNodeParsed>
    {
        protected TranslationUnitMetadataContext Context;

        public MetadataMarkContentConsumerBase(TranslationUnitMetadataContext context)
        {
            Context = context;
        }

        public virtual void Consume(XmlNodeParsed message)
        {
        }

        /// <summary>
        /// Needs both the metadata flag and the mark flag set. Element, whitespace and CDATA nodes
        /// inside a mark return false, because only XmlNodeType.Text passes.
        /// </summary>
        protected bool CanConsume(XmlNodeParsed node)
        {
            if (!Context.IsProcessingMetadata|| !Context.IsProcessingMark)
            {
                return false;
            }

            if (node.NodeType!=XmlNodeType.Text)
            {
                return false;
            }

            return true;
        }
    }
}
