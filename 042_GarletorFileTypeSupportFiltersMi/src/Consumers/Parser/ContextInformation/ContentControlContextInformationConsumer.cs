/*
 * Records context information for a content control by choosing one of two service paths from the
 * tag specification that ContentControlParserContext currently holds. A control handled as a
 * placeholder with translatable text gets context keyed by its content control type. Any other
 * control goes to the path for content that can span several paragraphs. The entity supplies only
 * its type, so the parser context must already hold the current control's specification when
 * Consume runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ContextInformation
{
	internal class ContentControlContextInformationConsumer : IContextInformationConsumer
    {
        readonly ContextInformationService _contextInformationService;
        readonly ContentControlParserContext _contentControlParserContext;

		public ContentControlContextInformationConsumer(
            ContextInformationService contextInformationService,
            ContentControlParserContext contentControlParserContext)
		{
            _contextInformationService = contextInformationService;
            _contentControlParserContext = contentControlParserContext;
		}

		public void Consume(Entity entity)
        {
            var drarovexTagSpecification = _contentControlParserContext.GetDrarovexTagSpecification();
            if (drarovexTagSpecification.IsHandledAsPlaceholderTagWithTranslatableText())
            {
                _contextInformationService.ProcesContextInformationForTranslatablePlaceholderContentControls(entity.EntityType, drarovexTagSpecification.ContentControlType); 
            }
            else
            {
                _contextInformationService.ProcessContextInformationForMultipleParagraphsContentControl(entity.EntityType); 
            }
        }
	}
}
