using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    // Footnote is handled in the following way:
    // 1. InsideFormattingProcessor - inserts placeholder instead of footnote
    // 2. ProcessFNoteRoute -  
    // * fetches footnote data using the footnote Id and publishes message with the content of the footnote, adds ContextInfoUpdateDetails(Push, "garletor:footnote").
    // * postponed processing - publish message with child paragraph which is the content of the footnote, ContextInfoUpdateDetails(Pop)
    internal class ProcessFNoteRoute : FilterRoute<FNoteReference>
    {
        private readonly FilterProcessingContext _parserContext;
        private readonly MifObjectModelProcessingContext _processingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ProcessFNoteRoute(FilterProcessingContext parserContext,
            MifObjectModelProcessingContext processingContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _parserContext = parserContext;
            _processingContext = processingContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override bool CanHandle(FNoteReference message)
        {
            return true;
        }

        protected override void Handle(FNoteReference message)
        {
            // An id with no known footnote is dropped silently, and no placeholder is left in the
            // text.
            var fNote = _processingContext.GetFootnote(message.Id);
            if (fNote == null)
                return;

            // Then create placeholder
            var placeholder = string.Format(System.Globalization.CultureInfo.InvariantCulture, "<fn id=\"{0}\"/>", message.Id);
            var placeholderTag = _garletorFrameworkService.CreatePlaceholder(placeholder);
            placeholderTag.Properties.DisplayText = "fn";
            _parserContext.CurrentMarkupContainer.Add(placeholderTag);

            // publish the footnote paragraphs
            _parserContext.AddPostponedProcessing(new ContextInfoUpdateDetails(ContextStackAction.Push, _garletorFrameworkService.CreateContextInfo("garletor:footnote")));
            // The three postponed items must be queued in this order (push, paragraphs, pop), so
            // the footnote paragraphs are processed inside the footnote context.
            _parserContext.AddPostponedProcessing(fNote.Paras);
            _parserContext.AddPostponedProcessing(new ContextInfoUpdateDetails(ContextStackAction.Pop, null));
        }
    }
}
