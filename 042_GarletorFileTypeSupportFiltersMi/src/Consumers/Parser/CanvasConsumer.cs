/*
 * Routes a canvas element's tags to the shared illustration service. A start tag opens an
 * illustration of canvas type, and the matching end tag closes it. The class keeps no state of its
 * own besides that service reference.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class CanvasConsumer
    {
        #region Private Members

        private readonly IllustrationParserService _illustrationParserService;

        #endregion

        #region Constructors

        public CanvasConsumer(IllustrationParserService illustrationParserService)
        {
            _illustrationParserService = illustrationParserService;
        }

        #endregion

        #region Public Methods

        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                _illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.Canvas);
            }

            // These are two separate checks rather than an if/else. An entity that is neither a
            // start nor an end tag, such as text, triggers nothing.
            if (entity.EntityType == EntityType.EndTag)
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }

        #endregion
    }
}
