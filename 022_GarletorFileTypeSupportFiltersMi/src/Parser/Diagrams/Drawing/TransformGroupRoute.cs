/*
 * Gives a diagram point its position once the transform element of the shape that presents it
 * ends. The route reads the current model id, offset and extent from the drawing context, looks up
 * the point through the diagram context and replaces that point's position with them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
    /// <summary>
    /// Copies the offset and extent read for the current shape of a diagram drawing onto the
    /// diagram point it presents, once the shape's transform element ends.
    /// </summary>
    internal class TransformGroupRoute : IRoute<Entity>
    {
        private readonly DiagramDrawingContext _diagramDrawingContext;
        private readonly DiagramContext _diagramContext;

        public TransformGroupRoute(DiagramDrawingContext diagramDrawingContext, DiagramContext diagramContext)
        {
            _diagramDrawingContext = diagramDrawingContext;
            _diagramContext = diagramContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Acting on the end tag lets values set while the transform element was open be used;
            // a start or empty xfrm tag is ignored.
            return entity.LocalNameIs("xfrm") && entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            var point = _diagramContext.GetSourceOfPresentation(_diagramDrawingContext.CurrentModelId);
            // A model id that presents no point leaves the shape without a position, and nothing
            // is thrown.
            if (point == null)
            {
                return;
            }

            // The whole position is replaced, not merged: the offset gives the horizontal and
            // vertical values, and the extent's Length becomes the height.
            point.Position = new IllustrationPosition
            {
                Horizontal = _diagramDrawingContext.CurrentOffset.X,
                Vertical = _diagramDrawingContext.CurrentOffset.Y,
                Width = _diagramDrawingContext.CurrentExtent.Width,
                Height = _diagramDrawingContext.CurrentExtent.Length
            };
        }
    }
}
