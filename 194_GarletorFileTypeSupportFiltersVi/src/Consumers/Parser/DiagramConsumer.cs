/*
 * Handles a parsed Visio diagram by storing each of its fonts in the shared parser context by ID
 * and name. It then republishes the diagram's document properties and its header and footer as
 * separate messages on the bus, so that their own consumers handle them. The fonts are stored
 * before either message is published.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Font = Aspose.Diagram.Font;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class DiagramConsumer : Consumer<DiagramElementMessage<Diagram>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly IMessageBus _messageBus;

        public DiagramConsumer(VisioParserContext parserContext, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _messageBus = messageBus;
        }

        protected override void Consume(DiagramElementMessage<Diagram> message)
        {
            Diagram diagram = message.DiagramElement;
            foreach(Font font in diagram.Fonts) 
            {
                _parserContext.AddToDiagramFonts(font.ID, font.Name);
            }
            PublishDiagramElementMessage(diagram.DocumentProps);
            PublishDiagramElementMessage(diagram.HeaderFooter);
        }
        #region Publisher methods

        /// <summary>
        /// Wraps any element in a message typed by its static type T, so T decides which consumer
        /// receives it. For example, DocumentProps becomes a
        /// DiagramElementMessage&lt;DocumentProperties&gt;, which is what
        /// DocumentPropertiesConsumer handles.
        /// </summary>
        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            DiagramElementMessage<T> diagramElementMessage = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(diagramElementMessage);
        }
        #endregion
    }
}
