/*
 * Routes markup entities with the local name grpSp to the shared drawing context. A start tag
 * opens a group and an end tag closes it, so group nesting follows the markup only if both tags
 * arrive in document order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class GroupRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public GroupRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("grpSp"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any entity that is neither a start tag nor an end tag is ignored, and the drawing
        /// context is left untouched.
        /// </summary>
        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.OpenGroup();
            }
            else if (entity.IsEndTag())
            {
                _drawingContext.CloseGroup();
            }
        }
    }
}
