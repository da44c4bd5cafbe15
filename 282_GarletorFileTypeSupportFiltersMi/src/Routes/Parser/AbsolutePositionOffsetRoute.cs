/*
 * Passes the text content of a position offset element to the offset consumer, telling it whether
 * the offset is horizontal or vertical. The scope context decides which axis applies from the
 * elements currently open.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.ShapeStyle;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
  internal class AbsolutePositionOffsetRoute
  {
    private readonly EntityScopeContext _scope;
    private readonly AbsolutePositionOffsetConsumer _absolutePositionOffsetConsumer;

    public AbsolutePositionOffsetRoute(EntityScopeContext scope, AbsolutePositionOffsetConsumer absolutePositionOffsetConsumer)
    {
      _scope = scope;
      _absolutePositionOffsetConsumer = absolutePositionOffsetConsumer;
    }

    public void Handle(Entity entity)
    {
      // Only content entities carry the offset value; start, end and empty tags are ignored.
      if (entity.EntityType != EntityType.Content)
      {
        return;
      }

      // The two scope checks are independent; the axis name passed tells the consumer which
      // position the value belongs to.
      if (_scope.IsInScope(new[] { "wp:positionH", "wp:posOffset" }))
      {
        _absolutePositionOffsetConsumer.Consume(entity, "wp:positionH");
      }

      if (_scope.IsInScope(new[] { "wp:positionV", "wp:posOffset" }))
      {
        _absolutePositionOffsetConsumer.Consume(entity, "wp:positionV");
      }
    }
  }
}
