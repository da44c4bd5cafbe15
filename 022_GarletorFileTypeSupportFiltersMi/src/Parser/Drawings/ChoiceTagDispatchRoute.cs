/*
 * Tracks whether parsing is inside a Choice element and processes that element with
 * ChoiceTagDispatchConfiguration. The start tag sets InChoiceTag on the shared DrawingContext and
 * the end tag clears it, so any code that reads that context can tell when an entity lies within a
 * Choice branch.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ChoiceTagDispatchRoute : IRoute<Entity>
    {
        private const string ChoiceTag = "Choice";
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ChoiceTagDispatchConfiguration _configuration;
        /// <summary>
        /// Shared drawing state; this route writes only its InChoiceTag flag.
        /// </summary>
        private readonly DrawingContext _drawingContext;

        public ChoiceTagDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            ChoiceTagDispatchConfiguration configuration,
            DrawingContext drawingContext)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _configuration = configuration;
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(ChoiceTag))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.InChoiceTag = true;
            }
            // The two checks are independent. An entity that is neither a start nor an end tag
            // leaves the flag unchanged, but it is still marked handled and processed below.
            if (entity.IsEndTag())
            {
                _drawingContext.InChoiceTag = false;
            }

            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _configuration);
        }
    }
}
