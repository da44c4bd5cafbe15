using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    /// <summary>
    /// At the closing text element, sends the most recently stored comment text out as translatable
    /// content.
    /// </summary>
    internal class ThreadedCommentTextElementRoute : IRoute<Entity>
    {
        private readonly ThreadedCommentTextContext _threadedCommentTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ThreadedCommentParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;
        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
        private int _storedTextCount;

        public ThreadedCommentTextElementRoute(ThreadedCommentTextContext threadedCommentTextContext, GarletorFrameworkService garletorFrameworkService, ThreadedCommentParagraphUnitOutputService paragraphUnitOutputService, ExcelParserContext excelParserContext, TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter)
        {
            _threadedCommentTextContext = threadedCommentTextContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _excelParserContext = excelParserContext;
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("text"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the end tag acts, since the text must already be stored by then; nothing is
            // output when comment extraction is turned off.
            // Text counts only when something was stored since the previous text tag.
            var storedTextCount = _threadedCommentTextContext.CurrentCommentsTextByAuthor.Count();
            var hasNewText = storedTextCount > 0 && storedTextCount != _storedTextCount;
            _storedTextCount = storedTextCount;

            if (entity.IsEndTag() && _excelParserContext.Settings.CommonSettings.ExtractCommentsForTranslation)
            {
                var abstractMarkup = _garletorFrameworkService.CreateContainer();

                // The last stored text is the one this text element held. An empty element stored
                // none: its comment goes out empty, so the comments keep their places when written.
                var commentText = hasNewText ? _threadedCommentTextContext.CurrentCommentsTextByAuthor.Last().CommentText : string.Empty;

                // The converted pieces are added in order into one container, so a single comment
                // becomes one paragraph unit.
                var convertedAbsractMarkups = _textToAbstractMarkupDataConverter.ConvertText(commentText);

                foreach (var convertedAbstractMarkup in convertedAbsractMarkups)
                {
                    abstractMarkup.Add(convertedAbstractMarkup);
                }

                _paragraphUnitOutputService.OutputParagraphUnitContent(abstractMarkup);
            }
        }
    }
}
