/*
 * Appends plain text runs to the shape currently being written. It first turns line feeds into
 * soft line breaks, then adds the text as a new Txt entry on the writer context's current shape.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
	internal class PlainTextConsumer : Consumer<AbstractMarkupDataMessage<IText>>
	{
		private readonly WriterContext _writerContext;
		private readonly SoftAndHardLineBreakWriterService _softAndHardLineBreakWriterService;


		public PlainTextConsumer(WriterContext writerContext, SoftAndHardLineBreakWriterService softAndHardLineBreakWriterService )
		{
			_writerContext = writerContext;
			_softAndHardLineBreakWriterService = softAndHardLineBreakWriterService;
		}


		protected override void Consume(AbstractMarkupDataMessage<IText> message)
		{
			var text =  message.Element.Properties.Text;
			// The conversion runs in place through ref, so the Txt below receives the converted
			// string.
			_softAndHardLineBreakWriterService.ReplaceLineFeedWithSoftLineBreak(ref text);
			var formatTxt = new Txt(text);
			// Runs are added in arrival order, so CurrentShape must already point at the target
			// shape.
			_writerContext.CurrentShape.Text.Value.Add(formatTxt);
		}
	}
}
