using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    /// <summary>
    /// Outputs the content of a cell as a paragraph unit: in the contexts of its sheet, with the
    /// paragraph formatting of the cell, and with what the writer needs to put the translation
    /// back (the cell reference, the sheet's part and the cell's data type). Comments on the cell
    /// that are not extracted for translation come with it as comments on its content.
    /// </summary>
    internal class CellParagraphUnitOutputService
    {
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly ISourceLanguageProvider _sourceLanguageProvider;
        private readonly ThreadedCommentTextContext _threadedCommentTextContext;
        private readonly PersonsContext _personsContext;

        public CellParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, GarletorFrameworkService garletorFrameworkService,
            ContextInfoContext contextInfoContext, ParagraphUnitContext paragraphUnitContext, ISourceLanguageProvider sourceLanguageProvider,
            ThreadedCommentTextContext threadedCommentTextContext, PersonsContext personsContext)
        {
            _contentHandler = contentHandler;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoContext = contextInfoContext;
            _paragraphUnitContext = paragraphUnitContext;
            _sourceLanguageProvider = sourceLanguageProvider;
            _threadedCommentTextContext = threadedCommentTextContext;
            _personsContext = personsContext;
        }

        /// <summary>
        /// The content is moved out of the container into the paragraph unit's source.
        /// </summary>
        public void OutputParagraphUnitContent(Cell cell, IAbstractMarkupDataContainer container, string worksheetRelativePath)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
            _contextInfoContext.AddStoredContextAndStructureInfoToParagraphUnit(paragraphUnit);

            var source = AddStudioComments(cell, paragraphUnit.Source);
            container.MoveAllItemsTo(source);

            if (_paragraphUnitContext.ParagraphFormatting != null)
            {
                paragraphUnit.DefaultContext().DefaultFormatting = _paragraphUnitContext.ParagraphFormatting;
            }

            paragraphUnit.Source.TextDirection = LanguageCulture.IsBidiLanguage(_sourceLanguageProvider.SourceLanguage)
                ? Direction.RightToLeft
                : Direction.Inherit;

            paragraphUnit.SetDefaultContextMetadata(CellConstants.CellReferenceMetaKey, cell.TopLeftCellReference.FullReference);
            paragraphUnit.SetDefaultContextMetadata(WorksheetConstants.SheetRelativePathMetaKey, worksheetRelativePath);
            paragraphUnit.SetDefaultContextMetadata(CellConstants.CellDataTypeMetaKey, cell.DataType);

            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// The cell's threaded comments read for it (when they are not extracted themselves)
        /// become comments on the whole content: the container the content goes into is then the
        /// comment marker.
        /// </summary>
        private IAbstractMarkupDataContainer AddStudioComments(Cell cell, IAbstractMarkupDataContainer source)
        {
            if (!_threadedCommentTextContext.HasTextForStudioComment(cell.TopLeftCellReference))
            {
                return source;
            }

            var commentProperties = _garletorFrameworkService.CreateCommentProperties();
            foreach (var commentText in _threadedCommentTextContext.CurrentCommentsTextByAuthor.Where(text => !string.IsNullOrEmpty(text.CommentText)))
            {
                var author = commentText.AuthorId == null ? string.Empty : _personsContext.GetPersonNameById(commentText.AuthorId) ?? commentText.AuthorId;
                commentProperties.Add(_garletorFrameworkService.CreateComment(commentText.CommentText, author, Severity.Low));
            }

            _threadedCommentTextContext.Clear();
            if (commentProperties.Count == 0)
            {
                return source;
            }

            var commentMarker = _garletorFrameworkService.CreateCommentMarker(commentProperties);
            source.Add(commentMarker);
            return commentMarker;
        }
    }
}
