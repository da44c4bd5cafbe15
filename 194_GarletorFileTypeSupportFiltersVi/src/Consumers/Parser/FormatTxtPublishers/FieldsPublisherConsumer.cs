/*
 * Turns Fld text-format markers into Field messages. For each Fld, it looks up the field with the
 * same id on the parser context's current shape and publishes that field on the message bus. The
 * current shape must be set before FormatTxt messages arrive.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using FormatTxt = Aspose.Diagram.FormatTxt;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers
{
    internal class FieldsPublisherConsumer: Consumer<DiagramElementMessage<FormatTxt>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly IMessageBus _messageBus;

        public FieldsPublisherConsumer(VisioParserContext parserContext, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _messageBus = messageBus;
        }

        protected override bool CanConsume(DiagramElementMessage<FormatTxt> message)
        {
            return message.DiagramElement is Fld;
        }

        protected override void Consume(DiagramElementMessage<FormatTxt> message)
        {
            var crtShape = _parserContext.CurrentShape;
            // If the current shape has no fields, the lookup is skipped, so a Fld marker without a
            // backing field publishes nothing.
            if (crtShape.Fields.Count == 0)
            {
                return;
            }

            var fld = message.DiagramElement as Fld;
            int fldId = fld.GetId();
            Field field = crtShape.GetFieldFromFieldsCollection(fldId);
            // If no field has this id, the marker is dropped silently rather than published as
            // null.
            if (field == null)
            {
                return;
            }

            PublishDiagramElementMessage(field);
        }

        /// <summary>
        /// T is inferred from the argument's static type, so a Field argument publishes a
        /// DiagramElementMessage&lt;Field&gt;.
        /// </summary>
        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            var diagramElementMessage = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(diagramElementMessage);
        }
    }
}
