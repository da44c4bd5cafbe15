/*
 * Feeds DrawingML offset and extents entities to their matching consumers. The consumer is chosen
 * inside Handle rather than in CanHandle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ObjectPositionRoute : IRoute<Entity>
    {
        private readonly ObjectOffsetConsumer _objectOffsetConsumer;
        private readonly ObjectExtentsConsumer _objectExtentsConsumer;

        public ObjectPositionRoute(ObjectOffsetConsumer objectOffsetConsumer, ObjectExtentsConsumer objectExtentsConsumer)
        {
            _objectOffsetConsumer = objectOffsetConsumer;
            _objectExtentsConsumer = objectExtentsConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Every entity is accepted, so all name filtering happens in Handle. An entity that is
            // neither offset nor extents passes through Handle with no effect.
            return true;
        }

        public void Handle(Entity entity)
        {
            // Neither branch sets a handled flag; only the chosen consumer sees the entity.
            if (entity.Name == EntityName.DrawingML.A_Off)
            {
                _objectOffsetConsumer.Consume(entity);
            }

            if (entity.Name == EntityName.DrawingML.A_Ext)
            {
                _objectExtentsConsumer.Consume(entity);
            }
        }
    }
}
