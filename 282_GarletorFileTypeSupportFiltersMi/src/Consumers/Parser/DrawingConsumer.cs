/*
 * Clears the run's illustration properties at the start and end tags of a drawing, skipping any
 * tag that has an enclosing mc:AlternateContent scope. The start check also skips drawings inside
 * an old-style w:pict scope, but the end check does not. So an end tag inside w:pict but outside
 * alternate content still resets the properties. These checks and actions are passed to the
 * illustration consumer base, which binds them to the current entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class DrawingConsumer : IllustrationConsumer
    {
        private readonly IllustrationParserProcessorService _illustrationParserProcessorService;
        private readonly EntityScopeContext _entityScopeContext;

        public DrawingConsumer(IllustrationParserProcessorService illustrationParserProcessorService, 
            EntityScopeContext entityScopeContext, IllustrationService illustrationService, 
            IllustrationControlDataObjectFactory controlDataObjectFactory) : base(controlDataObjectFactory, illustrationService)
        {
            _illustrationParserProcessorService = illustrationParserProcessorService;
            _entityScopeContext = entityScopeContext;
        }

        protected override bool CanPerformActionOnStartTag()
        {
            return Entity.EntityType == EntityType.StartTag && IsNotInsideAlternateContent() && IsNotInsideOldIllustration();
        }

        protected override void ActionOnStartTag() 
        {
            _illustrationParserProcessorService.ResetRunIllustrationProperties();
        }

        protected override bool CanPerformActionOnEndTag() 
        {
            return Entity.EntityType == EntityType.EndTag && IsNotInsideAlternateContent();
        }

        protected override void ActionOnEndTag()
        {
            _illustrationParserProcessorService.ResetRunIllustrationProperties();
        }

        private bool IsNotInsideOldIllustration()
        {
            // PreviousScope gives null when there is no enclosing scope with this element name, so
            // null means the entity is not inside w:pict.
            EntityScope pictureEntityScope = _entityScopeContext.PreviousScope(IllustrationConstants.OldPicture);
            return pictureEntityScope == null;
        }

        private bool IsNotInsideAlternateContent()
        {
            // The same null test against mc:AlternateContent gates both the start and the end
            // action.
            EntityScope alternateContentEntityScope = _entityScopeContext.PreviousScope(IllustrationConstants.AlternateContent);
            return alternateContentEntityScope == null;
        }
    }
}
