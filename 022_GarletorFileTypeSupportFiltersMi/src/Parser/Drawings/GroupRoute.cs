/*
 * Tracks group nesting in DrawingContext: a grpSp start tag calls OpenGroup and the matching end
 * tag calls CloseGroup.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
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
            if(!entity.LocalNameIs(ExcelDrawingConstants.GroupTag) )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only start and end tags act. Any other entity type named grpSp leaves DrawingContext
        /// unchanged, so opens and closes stay paired only as far as the markup pairs them.
        /// </summary>
        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.OpenGroup();
            }
            else if(entity.IsEndTag())
            {
                _drawingContext.CloseGroup();
            }
        }
    }
}
