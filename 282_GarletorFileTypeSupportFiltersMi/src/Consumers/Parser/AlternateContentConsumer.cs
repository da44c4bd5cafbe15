/*
 * Supplies start and end tag checks to the illustration consumer base, which binds them into the
 * control data object sent to IllustrationService. On a start tag it clears the run's illustration
 * properties. The end check accepts end tags, but the end action is the inherited one, which does
 * nothing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class AlternateContentConsumer : IllustrationConsumer
    {
        private readonly IllustrationParserProcessorService _illustrationParserProcessorService;

        public AlternateContentConsumer(IllustrationParserProcessorService  illustrationParserProcessorService, 
            IllustrationService illustrationService, IllustrationControlDataObjectFactory controlDataObjectFactory) : base(controlDataObjectFactory, illustrationService)
        {
            _illustrationParserProcessorService = illustrationParserProcessorService;
        }

        protected override bool CanPerformActionOnStartTag()
        {
            return Entity.EntityType == EntityType.StartTag;
        }

        protected override void ActionOnStartTag()
        {
            _illustrationParserProcessorService.ResetRunIllustrationProperties();
        }

        protected override bool CanPerformActionOnEndTag()
        {
            return Entity.EntityType == EntityType.EndTag;
        }
    }
}
