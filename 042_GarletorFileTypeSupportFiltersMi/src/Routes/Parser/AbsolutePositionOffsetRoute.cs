/*
 * Routes text entities found while parsing shape positioning markup to the absolute position
 * offset consumer, once for the horizontal axis and once for the vertical axis. CanHandle admits
 * only text entities. Handle asks the shared scope context which positioning elements currently
 * enclose the text to decide the axis.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AbsolutePositionOffsetRoute : IRoute<Entity>
	{
		private readonly EntityScopeContext _scope;
		private readonly AbsolutePositionOffsetConsumer _absolutePositionOffsetConsumer;

		public AbsolutePositionOffsetRoute(EntityScopeContext scope,
			AbsolutePositionOffsetConsumer absolutePositionOffsetConsumer)
		{
			_scope = scope;
			_absolutePositionOffsetConsumer = absolutePositionOffsetConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.EntityType == EntityType.Text;
		}

		public void Handle(Entity entity)
		{
			// The axis element name is passed along so that one consumer serves both horizontal
			// and vertical offsets.
			if (_scope.IsInScope(new[] { "wp:positionH", "wp:posOffset" }))
				_absolutePositionOffsetConsumer.Consume(entity,
					"wp:positionH");

			if (_scope.IsInScope(new[]
				{ "wp:positionV", "wp:posOffset" }))
				_absolutePositionOffsetConsumer.Consume(entity,
					"wp:positionV");

		}
	}
}
