/*
 * Records context information for content control entities by passing the entity's type to
 * ContextInformationService, so both start and end tags reach the same service call. Which call is
 * made depends on the tag specification held by the shared ContentControlParserContext, so that
 * specification must be set before Consume runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ContextInformation
{
    internal class ContentControlContextInformationConsumer : IContextInformationConsumer 
    {
        private readonly ContextInformationService _contextInformationService;
        private readonly ContentControlParserContext _contentControlParserContext;

        public ContentControlContextInformationConsumer(ContextInformationService contextInformationService,
            ContentControlParserContext contentControlParserContext)
        {
            _contextInformationService = contextInformationService;
            _contentControlParserContext = contentControlParserContext;
        }

        public void Consume(Entity entity)
        {
            // When default text is to be extracted, the control is recorded as default content
            // control text; otherwise it is recorded as a content control that can span several
            // paragraphs.
            if (_contentControlParserContext.GetDrarovexTagSpecification().MustExtractDefaultTextForTranslation())
            {
                _contextInformationService.ProcessContextInformationForDefaultContentControlText(entity.EntityType);
            }
            else
            {
                _contextInformationService.ProcessContextInformationForMultipleParagraphsContentControl(entity.EntityType);
            }
        }
    }
}
