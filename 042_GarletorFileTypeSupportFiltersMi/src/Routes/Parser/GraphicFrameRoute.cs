/*
 * Tells the illustration parser service when a wpg:graphicFrame starts and ends, by mapping its
 * start tag and end tag to the matching service step.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GraphicFrameRoute : IRoute<Entity>
    {
        private readonly IllustrationParserService _illustrationParserService;

        public GraphicFrameRoute(IllustrationParserService illustrationParserService)
        {
            _illustrationParserService = illustrationParserService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "wpg:graphicFrame";
        }

        public void Handle(Entity entity)
        {
            // Entities that are neither start nor end tags match neither branch and are ignored.
            if (entity.IsStartTag())
            {
                _illustrationParserService.PerformIllustrationStartedSteps();
                return;
            }
            if (entity.IsEndTag())
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }
    }
}
