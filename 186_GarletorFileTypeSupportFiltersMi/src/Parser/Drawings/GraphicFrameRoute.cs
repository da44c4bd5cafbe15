using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Handles the graphicFrame element. Creates a new GraphicFrame 
    /// in the current open drawing. This new GraphicFrame will contain 
    /// any (maybe more than one) DiagramReferneced or ChartReferences or 
    /// TableReferences
    /// </summary>
    internal class GraphicFrameRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public GraphicFrameRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        /// <summary>
        /// Matches start and end tags alike; Handle tells them apart.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("graphicFrame"))
                return false;

            return true;
        }

        /// <summary>
        /// The start tag opens a new frame in the drawing context and the end tag closes it, so any
        /// routes that run in between attach their data to this frame.
        /// </summary>
        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.OpenGraphicFrame();
                return;
            }

            if (entity.IsEndTag())
            {
                _drawingContext.CloseIllustration();
            }
        }
    }
}
