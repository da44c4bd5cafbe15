using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Stores the entities of a paragraph's properties (a:pPr and all it holds) for the paragraph
    /// being read; the paragraph's formatting and level are read from them.
    /// </summary>
    internal class StoreDrawingParagraphPropertiesRoute : IRoute<Entity>
    {
        private readonly DrawingTextContext _drawingTextContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public StoreDrawingParagraphPropertiesRoute(DrawingTextContext drawingTextContext, ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _drawingTextContext = drawingTextContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Inside the properties every entity is theirs.
            return entity.LocalNameIs("pPr")
                || _activeDispatchRoutesService.Configuration is StoreDrawingParagraphPropertiesDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            _drawingTextContext.AddToCurrentParagraphProperties(entity);
        }
    }
}
