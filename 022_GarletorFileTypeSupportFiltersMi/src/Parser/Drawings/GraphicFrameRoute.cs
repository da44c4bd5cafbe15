/*
 * Tracks whether the reader is inside a graphic frame: a graphicFrame start tag calls
 * OpenGraphicFrame on DrawingContext and the matching end tag calls CloseGraphicFrame.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GraphicFrameRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public GraphicFrameRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if(!entity.LocalNameIs(ExcelDrawingConstants.GraphicFrameTag) )
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Any other entity type with this name leaves DrawingContext unchanged, so open and close
        /// calls pair up only as far as the markup pairs its tags.
        /// </summary>
        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.OpenGraphicFrame();
            }
            else if(entity.IsEndTag())
            {
                _drawingContext.CloseGraphicFrame();
            }
        }
    }
}
