/*
 * Processes each "w:p" paragraph in three fixed steps: PreOutputParagraphConsumer reads the
 * entity, ParagraphUnitOutputService.Output runs, and PostOutputParagraphConsumer reads the entity
 * again. ParagraphDispatchRoute matches the same element name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ParagraphRoute : IRoute<Entity>
    {
        private readonly PreOutputParagraphConsumer _preOutputParagraphConsumer;
        private readonly PostOutputParagraphConsumer _postOutputParagraphConsumer;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;

        public ParagraphRoute(
            PreOutputParagraphConsumer preOutputParagraphConsumer, 
            PostOutputParagraphConsumer postOutputParagraphConsumer,
            ParagraphUnitOutputService paragraphUnitOutputService)
        {
            _preOutputParagraphConsumer = preOutputParagraphConsumer;
            _postOutputParagraphConsumer = postOutputParagraphConsumer;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:p";
        }

        /// <summary>
        /// Output takes no arguments. The entity itself goes only to the two consumers, one called
        /// before Output and one after, for every paragraph that reaches this route.
        /// </summary>
        public void Handle(Entity entity)
        {
            _preOutputParagraphConsumer.Consume(entity);

            _paragraphUnitOutputService.Output();

            _postOutputParagraphConsumer.Consume(entity);
        }
    }
}
