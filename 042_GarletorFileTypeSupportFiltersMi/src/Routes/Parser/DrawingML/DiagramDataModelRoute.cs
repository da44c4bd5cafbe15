namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    using MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using MicrosoftOffice.Core.Routes;
    using Context;
    using Consumers.Parser.DrawingML;

    /// <summary>
    /// <seealso cref="T:Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.IRoute{Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity}" />
    /// </summary>
    internal class DiagramDataModelRoute : IRoute<Entity>
    {
        /// <summary>
        /// The docx parser context
        /// </summary>
        private readonly DocxParserContext    _docxParserContext;

        /// <summary>
        /// Takes the whole dgm:dataModel entity instead of switching in child routes as
        /// DiagramDataModelDispatchRoute does.
        /// </summary>
        private readonly DiagramDataModelConsumer _diagramDataModelConsumer;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramDataModelRoute"/> class.
        /// </summary>
        /// <param name="docxParserContext">The docx parser context.</param>
        public DiagramDataModelRoute(DocxParserContext docxParserContext,
                                     DiagramDataModelConsumer diagramDataModelConsumer)
        {
            _docxParserContext = docxParserContext;
            _diagramDataModelConsumer = diagramDataModelConsumer;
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
            return entity.Name == "dgm:dataModel";
        }

        /// <summary>
        /// Handles the specified entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public void Handle(Entity entity)
        {
            // Unlike the other routes, the consumer runs before the entity is marked handled. If
            // Consume throws, the entity stays unhandled.
            _diagramDataModelConsumer.Consume(entity);

            _docxParserContext.SetEntityHandled();
        }
    }
}
