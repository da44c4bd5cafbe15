/*
 * Base for consumers of the source and target unit metadata elements. Subclasses override Consume
 * and guard it with CanConsume.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers
{
    internal class TranslationUnitMetadataConsumerBase: IConsume<XmlNodeParsed>
    {
        protected TranslationUnitMetadataContext Context;

        public TranslationUnitMetadataConsumerBase(TranslationUnitMetadataContext context)
        {
            Context = context;
        }

        public virtual void Consume(XmlNodeParsed message)
        {
        }

        /// <summary>
        /// Self-closing elements are rejected because they have no matching end node. If they were
        /// accepted, a start/end toggle would set state on them that nothing ever clears.
        /// </summary>
        protected bool CanConsume(XmlNodeParsed message)
        {
            if (message.IsEmptyElement)
            {
                return false;
            }

            return message.Name == "m:tunit-metadata" || message.Name== "m:tunit-target-metadata";
        }
    }
}
