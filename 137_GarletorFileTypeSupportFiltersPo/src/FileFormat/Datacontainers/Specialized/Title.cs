/*
 * Title is a shape group that, when visited, hands itself to the visitor's VisitTitle method.
 */
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    class Title : AbstractShapeGroup
    {
      public override void Accept(IVisitor visitor)
      {
        visitor.VisitTitle(this);
      }
    }
}
