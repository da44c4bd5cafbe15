/*
 * Specialises the illustration consumer so that an old-style picture's end tag clears the run's
 * illustration properties held by the parser processor service. The end-tag handling is skipped
 * while the current scope is an mc:Fallback element, the fallback branch of Office
 * markup-compatibility content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class OldPictureConsumer : IllustrationConsumer
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly IllustrationParserProcessorService _illustrationParserProcessorService;

        public OldPictureConsumer(IllustrationParserProcessorService illustrationParserProcessorService, IllustrationService illustrationService, IllustrationControlDataObjectFactory controlDataObjectFactory, EntityScopeContext entityScopeContext)
            : base(controlDataObjectFactory, illustrationService)
        {
            _illustrationParserProcessorService = illustrationParserProcessorService;
            _entityScopeContext = entityScopeContext;
        }

        /// <summary>
        /// True only for an end tag whose enclosing scope is not named mc:Fallback; a start tag or
        /// an end tag inside mc:Fallback gives false.
        /// </summary>
        protected override bool CanPerformActionOnEndTag()
        {
            return Entity.EntityType == EntityType.EndTag && _entityScopeContext.CurrentScope.Name != "mc:Fallback";
        }

        /// <summary>
        /// Clears the run-level illustration state collected while the picture was open.
        /// </summary>
        protected override void ActionOnEndTag()
        {
            _illustrationParserProcessorService.ResetRunIllustrationProperties();
        }
    }
}
