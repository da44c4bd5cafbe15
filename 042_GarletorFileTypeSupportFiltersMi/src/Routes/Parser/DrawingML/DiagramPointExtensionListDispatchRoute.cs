namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using MicrosoftOffice.Core.Routes.DispatchConfiguration;
    using MicrosoftOffice.Core.Services;
    using Context;
    using Routes.DispatchConfiguration.DrawingML;

    /// <summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    /// </summary>
    internal class DiagramPointExtensionListDispatchRoute : IRoute<Entity>
    {
        /// <summary>
        /// The context
        /// </summary>
        private readonly DocxParserContext _context;

        /// <summary>
        /// The active dispatch
        /// </summary>
        private readonly ActiveDispatchRoutesService               _activeDispatch;

        /// <summary>
        /// The diagram point extension list dispatch configuration
        /// </summary>
        private readonly DiagramPointExtensionListDispatchConfiguration _diagramPointExtensionListDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPointExtensionListDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramPointExtensionListDispatchConfiguration">The diagram point extension list dispatch configuration.</param>
        public DiagramPointExtensionListDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramPointExtensionListDispatchConfiguration diagramPointExtensionListDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramPointExtensionListDispatchConfiguration = diagramPointExtensionListDispatchConfiguration;
        }

        /// <summary>
        /// Determines whether this instance can handle the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        ///   <c>true</c> if this instance can handle the specified entity; otherwise, <c>false</c>.
        /// </returns>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "dgm:extLst";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marked handled first, so the extension list is not also passed to a route checked
            // later.
            _context.SetEntityHandled();

            // The close event must reach the service too, or the a:ext routes would stay active
            // after the list ends.
            _activeDispatch.Process(entity.EntityType, _diagramPointExtensionListDispatchConfiguration);
        }
    }
}
