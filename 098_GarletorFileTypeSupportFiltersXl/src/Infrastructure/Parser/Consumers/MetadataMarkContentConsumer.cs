/*
 * Appends the value of each accepted parsed node to CurrentContent of the shared
 * TranslationUnitMetadataContext. This builds the text that MetadataMarkConsumer stores under the
 * current mark id when the mark closes.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers
{
    internal class MetadataMarkContentConsumer : MetadataMarkContentConsumerBase
    {
        public MetadataMarkContentConsumer(MXliffMarkupBuilder mXliffMarkupBuilder) : base(mXliffMarkupBuilder.TranslationUnitMetadataContext)
        {
        }       
       
        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }
            
            // Text split across several nodes is joined in the order the nodes arrive.
            Context.CurrentContent.Append(message.Value);
        }
    }
}
