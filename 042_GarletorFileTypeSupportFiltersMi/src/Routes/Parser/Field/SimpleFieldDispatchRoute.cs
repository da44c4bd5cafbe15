/*
 * Handles simple-field entities by first marking them handled on the shared parser context. It
 * then runs the begin consumer, the end consumer and the dispatch configuration service, each on
 * the same entity. Because the order is fixed, the end consumer sees whatever the begin consumer
 * has just done, and the dispatch configuration step runs last, after both consumers.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Configuration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class SimpleFieldDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly SimpleFieldBeginConsumer _simpleFieldBeginConsumer;
        private readonly SimpleFieldEndConsumer _simpleFieldEndConsumer;
        private readonly SimpleFieldDispatchConfigurationService _simpleFieldDispatchConfigurationService;

        public SimpleFieldDispatchRoute(
            DocxParserContext docxParserContext,
            SimpleFieldBeginConsumer simpleFieldBeginConsumer,
            SimpleFieldEndConsumer simpleFieldEndConsumer,
            SimpleFieldDispatchConfigurationService simpleFieldDispatchConfigurationService)
        {
            _docxParserContext = docxParserContext;
            _simpleFieldBeginConsumer = simpleFieldBeginConsumer;
            _simpleFieldEndConsumer = simpleFieldEndConsumer;
            _simpleFieldDispatchConfigurationService = simpleFieldDispatchConfigurationService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.IsSimpleField();
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before any consumer runs, so it is already on the shared
            // parser context while they work.
            _docxParserContext.SetEntityHandled();
            _simpleFieldBeginConsumer.Consume(entity);
            // Every matching entity is given to both consumers, whether it is a start or an end
            // tag.
            _simpleFieldEndConsumer.Consume(entity);
            // This runs only after both consumers have finished, so it sees the state they left
            // behind.
            _simpleFieldDispatchConfigurationService.ProcessSimpleFieldDispatchConfiguration(entity);
        }
    }
}
