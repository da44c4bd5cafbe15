/*
 * Base for consumers of m:mark elements inside unit metadata. Subclasses override Consume, guard
 * it with CanConsume and work on the shared metadata context.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers
{
    internal class MetadataMarkConsumerBase : IConsume<XmlNodeParsed>
    {
        protected TranslationUnitMetadataContext Context;

        public MetadataMarkConsumerBase(TranslationUnitMetadataContext context)
        {
            Context = context;
        }

        public virtual void Consume(XmlNodeParsed message)
        {
        }

        /// <summary>
        /// Passes only while the metadata flag is set and the node is named m:mark, so marks
        /// outside a metadata block are ignored.
        /// </summary>
        protected bool CanConsume(XmlNodeParsed node)
        {
            if (!Context.IsProcessingMetadata)
            {
                return false;
            }

            return node.Name=="m:mark";
        }
    }
}
