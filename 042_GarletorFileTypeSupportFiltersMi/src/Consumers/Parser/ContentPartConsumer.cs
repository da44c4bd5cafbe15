/*
 * Handles content-part elements the same way canvas elements are handled. A start tag opens an
 * illustration of content-part type in the shared illustration service, and the matching end tag
 * closes it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class ContentPartConsumer
    {
        private readonly IllustrationParserService _illustrationParserService;

        public ContentPartConsumer(IllustrationParserService illustrationParserService)
        {
            _illustrationParserService = illustrationParserService;
        }

        #region Public Methods

        /// <summary>
        /// This consumer keeps no state, so pairing each end tag with its start tag is left to the
        /// illustration service.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                _illustrationParserService.PerformIllustrationStartedSteps(IllustrationType.ContentPart);
            }

            if (entity.EntityType == EntityType.EndTag)
            {
                _illustrationParserService.PerformIllustrationEndedSteps();
            }
        }

        #endregion
    }
}
