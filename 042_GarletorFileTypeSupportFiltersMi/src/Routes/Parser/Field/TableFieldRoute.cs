/*
 * Hands every entity it is offered to the table field start consumer, then calls the table field
 * end consumer. Deciding which entities open or close a table is left entirely to those two
 * consumers.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class TableFieldRoute : IRoute<Entity>
    {
        private readonly TableFieldStartConsumer _tableFieldStartConsumer;
        private readonly TableFieldEndConsumer _tableFieldEndConsumer;

        public TableFieldRoute(
            TableFieldStartConsumer tableFieldStartConsumer,
            TableFieldEndConsumer tableFieldEndConsumer)
        {
            _tableFieldStartConsumer = tableFieldStartConsumer;
            _tableFieldEndConsumer = tableFieldEndConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Always true, so this route accepts any entity it is offered. No filtering happens
            // here.
            return true;
        }

        // This route handles the start and end of tables preceded or contained within fields
        public void Handle(Entity entity)
        {
            // The start consumer sees the entity first. The end consumer takes no entity, so it
            // can act only on state that already exists when it is called, including anything the
            // start consumer just set.
            _tableFieldStartConsumer.Consume(entity);
            _tableFieldEndConsumer.Consume();
        }
    }
}
