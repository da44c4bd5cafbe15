using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using FormatTxt = Aspose.Diagram.FormatTxt;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers
{
    /// <summary>
    /// Takes a run of text from a shape's text: its soft line breaks become line feeds and its hard line breaks end
    /// the paragraph, the text between them being published as runs of its own.
    /// </summary>
    internal class TextPublisherConsumer : Consumer<DiagramElementMessage<FormatTxt>>
    {
        private readonly SoftAndHardLineBreakService _softAndHardLineBreakService;

        public TextPublisherConsumer(SoftAndHardLineBreakService softAndHardLineBreakService)
        {
            _softAndHardLineBreakService = softAndHardLineBreakService;
        }

        protected override bool CanConsume(DiagramElementMessage<FormatTxt> message)
        {
            return message.DiagramElement is Txt;
        }

        protected override void Consume(DiagramElementMessage<FormatTxt> message)
        {
            var text = ((Txt)message.DiagramElement).Text ?? string.Empty;
            _softAndHardLineBreakService.ReplaceSoftLineBreakWithLineFeed(ref text);
            _softAndHardLineBreakService.ProcessTextToSplit(text);
        }
    }
}
