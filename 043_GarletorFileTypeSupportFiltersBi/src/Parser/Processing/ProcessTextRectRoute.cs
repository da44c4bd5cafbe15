/*
 * Walks the chain of text rectangles that a text flow passes through, publishing the paragraphs
 * held by each rectangle and then following its link to the next one. A rectangle is marked
 * processed before anything is published, so CanHandle rejects it if the chain or another route
 * leads back to it. For each paragraph, the flow's footnotes are registered and its text direction
 * is pushed while publishing, then popped. Progress rises once per rectangle.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
	internal class ProcessTextRectRoute : FilterRoute<TextRectangle>
	{
		private readonly MifObjectModelProcessingContext _mifObjectModelProcessingContext;
		private readonly MifObjectModelContext _mifObjectModelContext;
		private readonly IDispatcher _dispatcher;
		private readonly ProgressReportingService _progressReportingService;

		public ProcessTextRectRoute(
			MifObjectModelProcessingContext mifObjectModelProcessingContext, IDispatcher dispatcher,
			MifObjectModelContext mifObjectModelContext, ProgressReportingService progressReportingContext)
		{
			_mifObjectModelProcessingContext = mifObjectModelProcessingContext;
			_dispatcher = dispatcher;
			_mifObjectModelContext = mifObjectModelContext;
			_progressReportingService = progressReportingContext;
		}

		protected override bool CanHandle(TextRectangle message)
		{
			return (!message.Processed);
		}

		protected override void Handle(TextRectangle message)
		{
			message.Processed = true;
			PublishRectangleContent(message);
			_progressReportingService.IncrementProgressOnProcessing();
			PublishNextRectangle(message);
		}

		private void PublishRectangleContent(TextRectangle message)
		{
			// A rectangle with no recorded paragraphs publishes nothing here, but it still
			// advances progress and the chain.
			if (!_mifObjectModelProcessingContext.TextFlowParasByRectangleId.TryGetValue(message.Id, out var textFlowParas))
			{
				return;
			}

			foreach (var textFlowPara in textFlowParas)
			{
				_mifObjectModelProcessingContext.AddFootnotes(textFlowPara.TextFlow.Footnotes);
				_mifObjectModelProcessingContext.PushTextDirection(textFlowPara.TextFlow.FlowDirection);
				_dispatcher.Publish(textFlowPara.Para);
				_mifObjectModelProcessingContext.PopTextDirection();
			}
		}

		private void PublishNextRectangle(TextRectangle message)
		{
			// An empty id or "0" ends the chain, and an id with no known rectangle also ends it
			// without error.
			if (string.IsNullOrEmpty(message.NextRectId) || message.NextRectId == "0")
			{
				return;
			}
			_mifObjectModelContext.TextRectangles.TryGetValue(message.NextRectId, out var nextMifTextFlowRectangle);
			if (nextMifTextFlowRectangle != null)
			{
				_dispatcher.Publish(nextMifTextFlowRectangle);
			}
		}
	}
}
