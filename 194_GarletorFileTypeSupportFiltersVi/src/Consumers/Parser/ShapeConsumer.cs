using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Resources;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// Reads one shape: it becomes the current shape within a context of its own, then its alternative texts,
    /// hyperlinks, screen tip, text and the shapes it groups are published, and the traversed message closes its
    /// context. A shape whose text is hidden is skipped (with what it groups) unless hidden content is translated; the
    /// text of a shape locked against text editing is skipped unless locked content is translated.
    /// </summary>
    internal class ShapeConsumer : Consumer<DiagramElementMessage<Shape>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly ShapeTextContext _shapeTextContext;
        private readonly ContextInfoService _contextInfoService;
        private readonly IProgressReporter _progressReporter;
        private readonly IMessageBus _messageBus;

        public ShapeConsumer(VisioParserContext parserContext, ShapeTextContext shapeTextContext, ContextInfoService contextInfoService,
            IProgressReporter progressReporter, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _shapeTextContext = shapeTextContext;
            _contextInfoService = contextInfoService;
            _progressReporter = progressReporter;
            _messageBus = messageBus;
        }

        protected override bool CanConsume(DiagramElementMessage<Shape> message)
        {
            return _parserContext.Settings.ProcessHiddenContent || !message.DiagramElement.IsHidden();
        }

        protected override void Consume(DiagramElementMessage<Shape> message)
        {
            var shape = message.DiagramElement;
            _contextInfoService.EnterCustomContextAndSetStructureInfo(
                ContextInformationResources.ShapeContextInformationCode,
                ContextInformationResources.ShapeContextInformationName,
                ContextInformationResources.ShapeContextInformationDescription,
                string.IsNullOrEmpty(shape.Name) ? shape.NameU : shape.Name);
            _parserContext.EnterShape(shape);

            Publish(shape.Users);
            Publish(shape.Hyperlinks);
            Publish(shape.Misc);
            if (_parserContext.Settings.ProcessLockedShapeContent || !shape.IsLocked())
            {
                _shapeTextContext.Reset();
                Publish(shape.Text);
            }

            _progressReporter?.ReportProgressForCurrentShape();

            if (shape.Shapes.Count > 0)
            {
                Publish(shape.Shapes);
            }

            _messageBus.Publish(new DiagramElementTraversedMessage<Shape>(shape));
            _parserContext.LeaveShape();
        }

        private void Publish<T>(T diagramElement)
        {
            _messageBus.Publish(new DiagramElementMessage<T>(diagramElement));
        }
    }
}
