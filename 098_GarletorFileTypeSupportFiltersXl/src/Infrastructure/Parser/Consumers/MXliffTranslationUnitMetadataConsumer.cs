/*
 * Drives the unit metadata state. A metadata start element turns on the flag that the mark
 * consumers test. The matching end element writes the collected contents onto tag pairs in the
 * source or target paragraph, then clears the contents and the flag.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.BaseCommonConsumers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers
{
    internal class MXliffTranslationUnitMetadataConsumer : TranslationUnitMetadataConsumerBase
    {
        private readonly MXliffMarkupBuilder _markupBuilder;
        
        public MXliffTranslationUnitMetadataConsumer(MXliffMarkupBuilder mXliffMarkupBuilder)
            : base(mXliffMarkupBuilder.TranslationUnitMetadataContext)
        {
            _markupBuilder = mXliffMarkupBuilder;
        }

        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            // End elements require an open paragraph unit; m:tunit-metadata updates the source and
            // m:tunit-target-metadata updates the target.
            if (message.NodeType == XmlNodeType.EndElement)
            {
                var containers = _markupBuilder.ContainersContext;
                var tags = Context.TagIdsWithContents;
                var paragraph = message.Name == "m:tunit-metadata" ? containers.CurrentParagraphUnit.Source : containers.CurrentParagraphUnit.Target;
              
                _markupBuilder.TagBuilder.UpdateTagContents(paragraph, tags);
                // The contents are cleared only after they are applied, so the next metadata block
                // starts empty.
                Context.ResetTagContents();
                Context.IsProcessingMetadata = false;
            }
            else
            {
                Context.IsProcessingMetadata = true;
            }
          
        }
    }
}
