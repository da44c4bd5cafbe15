/*
 * Starts and ends illustration processing of type Canvas for each canvas start and end tag. While
 * ComplexFieldParserProcessingContext reports that parsing is inside a complex field, it only
 * resets run illustration properties on the end tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class CanvasConsumer 
    {
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly IllustrationParserProcessorService _illustrationParserProcessorService;

        public CanvasConsumer(ComplexFieldParserProcessingContext complexFieldParserContext,
            IllustrationParserProcessorService illustrationParserProcessorService)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _illustrationParserProcessorService = illustrationParserProcessorService;
        }
        public virtual void Consume(Entity entity)
        {
            // Start tag operations
            if (entity.EntityType == EntityType.StartTag)
            {
                if (!_complexFieldParserContext.IsInsideComplexField)
                {
                    // The null second argument is passed as given. A start tag inside a complex
                    // field does no illustration work at all.
                    _illustrationParserProcessorService.StartTagIllustrationOperations(IllustrationType.Canvas, null);
                }
            }

            // End tag operations
            if (entity.EntityType != EntityType.EndTag)
            {
                return;
            }

            // Inside a complex field only the run properties are reset, since no start operations
            // were run there. Outside one, EndTagIllustrationOperations closes what
            // StartTagIllustrationOperations opened on the start tag.
            if (_complexFieldParserContext.IsInsideComplexField)
            {
                _illustrationParserProcessorService.ResetRunIllustrationProperties();
            }
            else
            {
                _illustrationParserProcessorService.EndTagIllustrationOperations();
            }
        }
    }
}
