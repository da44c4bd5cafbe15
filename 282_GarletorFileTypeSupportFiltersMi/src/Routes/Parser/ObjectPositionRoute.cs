/*
 * Sends DrawingML position data to two consumers: a:off entities go to the offset consumer and
 * a:ext entities go to the extents consumer. Unlike the dispatch routes, it never marks an entity
 * as handled, and any other name passes through with no effect.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ObjectPositionRoute
    {
        private readonly ObjectOffsetConsumer _objectOffsetConsumer;
        private readonly ObjectExtentsConsumer _objectExtentsConsumer;

        public ObjectPositionRoute(ObjectOffsetConsumer objectOffsetConsumer, ObjectExtentsConsumer objectExtentsConsumer)
        {
            _objectOffsetConsumer = objectOffsetConsumer;
            _objectExtentsConsumer = objectExtentsConsumer;
        }

        public void Handle(Entity entity)
        {
            // The two name tests are separate ifs, but one entity can have only one name, so at
            // most one consumer receives it.
            if (entity.Name == "a:off")
            {
                _objectOffsetConsumer.Consume(entity);
            }

            if (entity.Name == "a:ext")
            {
                _objectExtentsConsumer.Consume(entity);
            }
        }
    }
}
