using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// The comments of a page are translated, each as a paragraph unit of its own, where the settings say so; else
    /// they are kept to be shown with the page's name or with the text of the shape they are on.
    /// </summary>
    internal class AnnotationCollectionConsumer : Consumer<DiagramElementMessage<AnnotationCollection>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly CommentsParserProcessor _commentsParserProcessor;

        public AnnotationCollectionConsumer(VisioParserContext parserContext, CommentsParserProcessor commentsParserProcessor)
        {
            _parserContext = parserContext;
            _commentsParserProcessor = commentsParserProcessor;
        }

        protected override void Consume(DiagramElementMessage<AnnotationCollection> message)
        {
            foreach (Annotation annotation in message.DiagramElement)
            {
                if (_parserContext.Settings.ExtractComments)
                {
                    _commentsParserProcessor.OutputTranslatableComment(annotation);
                }
                else
                {
                    _commentsParserProcessor.CollectStudioComments(annotation);
                }
            }
        }
    }
}
