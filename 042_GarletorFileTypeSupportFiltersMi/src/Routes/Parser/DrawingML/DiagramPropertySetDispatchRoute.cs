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
    internal class DiagramPropertySetDispatchRoute : IRoute<Entity>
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
        /// The diagram property set dispatch configuration
        /// </summary>
        private readonly DiagramPropertySetDispatchConfiguration _diagramPropertySetDispatchConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPropertySetDispatchRoute"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="activeDispatch">The active dispatch.</param>
        /// <param name="diagramPropertySetDispatchConfiguration">The diagram property set dispatch configuration.</param>
        public DiagramPropertySetDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, DiagramPropertySetDispatchConfiguration diagramPropertySetDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramPropertySetDispatchConfiguration = diagramPropertySetDispatchConfiguration;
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
            return entity.Name == "dgm:prSet";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Marking the entity handled first keeps other routes from acting on the property set
            // element.
            _context.SetEntityHandled();

            // The close event must also be forwarded, so the property set child routes do not
            // remain active after the element ends.
            _activeDispatch.Process(entity.EntityType, _diagramPropertySetDispatchConfiguration);
        }
    }
}
