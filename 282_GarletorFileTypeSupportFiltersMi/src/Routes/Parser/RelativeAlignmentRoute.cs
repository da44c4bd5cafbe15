/*
 * Reads the relative alignment text of anchored drawings. Only text entities are considered, and
 * each is checked against two scopes: a wp:align inside wp:positionH and a wp:align inside
 * wp:positionV. When a scope matches, the text goes to the alignment consumer with the position
 * element's name, so that one consumer serves both axes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class RelativeAlignmentRoute
    {
        private readonly EntityScopeContext _scope;
        private readonly RelativeAlignmentConsumer _relativeAlignmentConsumer;

        public RelativeAlignmentRoute(EntityScopeContext scope, RelativeAlignmentConsumer relativeAlignmentConsumer)
        {
            _scope = scope;
            _relativeAlignmentConsumer = relativeAlignmentConsumer;
        }

        public void Handle(Entity entity)
        {
            // Start and end tags stop here; the alignment value is carried only by the text node
            // inside wp:align.
            if (entity.EntityType != EntityType.Text)
            {
                return;
            }

            if (_scope.IsInScope("wp:positionH", "wp:align"))
            {
                // The second argument tells the consumer which axis the text belongs to, for
                // example "wp:positionH" for horizontal alignment.
                _relativeAlignmentConsumer.Consume(entity, "wp:positionH");
            }

            if (_scope.IsInScope("wp:positionV", "wp:align"))
            {
                _relativeAlignmentConsumer.Consume(entity, "wp:positionV");
            }
        }
    }
}
