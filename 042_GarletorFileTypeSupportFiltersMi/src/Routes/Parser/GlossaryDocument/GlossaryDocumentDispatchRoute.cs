/*
 * Switches dispatch to the glossary document configuration when a w:glossaryDocument element is
 * reached. It passes the entity's type and that configuration to the active dispatch routes
 * service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.GlossaryDocument
{
    internal class GlossaryDocumentDispatchRoute : IRoute<Entity>
    {
        #region Private fields

        private readonly GlossaryDocumentDispatchConfiguration _configuration;
        private readonly ActiveDispatchRoutesService _dispatchRoutes;
        #endregion

        #region Constructors

        public GlossaryDocumentDispatchRoute(GlossaryDocumentDispatchConfiguration configuration, ActiveDispatchRoutesService dispatchRoutes)
        {
            _configuration = configuration;
            _dispatchRoutes = dispatchRoutes;
        }

        #endregion

        #region IRoute impl.
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:glossaryDocument";
        }

        /// <summary>
        /// Unlike the file root routes, this does not call SetEntityHandled; it only changes the
        /// active configuration.
        /// </summary>
        public void Handle(Entity entity)
        {
            _dispatchRoutes.Process(entity.EntityType, _configuration);
        }
        #endregion
    }
}
