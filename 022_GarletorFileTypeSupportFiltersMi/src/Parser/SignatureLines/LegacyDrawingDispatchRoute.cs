/*
 * Decides which "xml" entities of a legacy drawing are handed to the active dispatch routes
 * service, by entity type and with the legacy route list, marking each one as handled in the
 * shared dispatch context first.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal class LegacyDrawingDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly LegacyDrawingDispatchConfiguration _legacyDrawingDispatchConfiguration;

        public LegacyDrawingDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, LegacyDrawingDispatchConfiguration legacyDrawingDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _legacyDrawingDispatchConfiguration = legacyDrawingDispatchConfiguration;
        }

        /// <summary>
        /// True only when the helper finds an "xml" end tag, or an "xml" start tag that carries the
        /// VML namespace URN as an attribute value.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if(IsEntityTheStartOrEndOfVMLDrawing(entity))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _legacyDrawingDispatchConfiguration);
        }

        /// <summary>
        /// Returns true for any entity not named "xml", and for an "xml" start tag with no
        /// attribute holding the VML namespace URN; for example a "shape" entity gives true, while
        /// "&lt;/xml&gt;" gives false.
        /// </summary>
        private bool IsEntityTheStartOrEndOfVMLDrawing(Entity entity)
        {
            if(!entity.LocalNameIs("xml"))
            {
                return true;
            }

            if(entity.Attributes.All(attribute => attribute.Value != "urn:schemas-microsoft-com:vml") 
                && entity.IsStartTag()) 
            {
                return true;
            }

            return false;
        }
    }
}
