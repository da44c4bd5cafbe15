/*
 * Feeds text found inside wp:align elements of horizontal or vertical drawing positions to the
 * relative alignment consumer, naming which axis the text belongs to.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class RelativeAlignmentRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _scope;
        private readonly RelativeAlignmentConsumer _relativeAlignmentConsumer;

        public RelativeAlignmentRoute(EntityScopeContext scope, RelativeAlignmentConsumer relativeAlignmentConsumer)
        {
            _scope = scope;
            _relativeAlignmentConsumer = relativeAlignmentConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Every text entity is accepted; the scope test happens in Handle, so text outside
            // both alignment scopes passes through without effect.
            return entity.EntityType == Core.Infrastructure.MarkupReader.EntityType.Text;
        }

        public void Handle(Entity entity)
        {
            // The two scope checks are independent rather than else-if, and each passes its own
            // position element name so the consumer knows the axis.
            if (_scope.IsInScope("wp:positionH", "wp:align"))
            {
                _relativeAlignmentConsumer.Consume(entity, "wp:positionH");
            }
            if (_scope.IsInScope("wp:positionV", "wp:align"))
            {
                _relativeAlignmentConsumer.Consume(entity, "wp:positionV");
            }
        }
    }
}
