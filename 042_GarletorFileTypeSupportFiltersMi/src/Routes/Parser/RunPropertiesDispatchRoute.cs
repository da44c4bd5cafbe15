/*
 * Marks each w:rPr entity as handled and gives it to the run properties consumer. It then passes
 * the entity type, with the run-properties dispatch configuration, to the active dispatch routes
 * service. Start and end tags both go through, so the service sees where the properties open and
 * close.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// The run properties of a run (w:rPr): the formatting routes take over while they are read,
    /// and what they gathered goes onto the run's content formatting at their end.
    /// </summary>
    internal class RunPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly RunPropertiesDispatchConfiguration _runPropertiesDispatchConfiguration;
        private readonly RunPropertiesConsumer _runPropertiesConsumer;

        public RunPropertiesDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch,
            RunPropertiesDispatchConfiguration runPropertiesDispatchConfiguration, RunPropertiesConsumer runPropertiesConsumer)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _runPropertiesDispatchConfiguration = runPropertiesDispatchConfiguration;
            _runPropertiesConsumer = runPropertiesConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no end-tag filter, because the consumer and the service both need the
            // closing w:rPr.
            return entity.Name == "w:rPr";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            // The consumer sees the entity before the service switches routes, for start and end
            // tags alike.
            _runPropertiesConsumer.Consume(entity);
            // Only the entity type is passed; the configuration names the formatting routes the
            // service works with.
            _activeDispatch.Process(entity.EntityType, _runPropertiesDispatchConfiguration);
        }
    }
}
