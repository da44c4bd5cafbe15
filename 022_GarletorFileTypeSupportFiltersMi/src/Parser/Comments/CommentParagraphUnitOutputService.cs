/*
 * Turns the collected markup of one comment into a paragraph unit and passes it to the bilingual
 * content handler. OutputParagraphUnitContent creates a unit under a "garletor:comment" context.
 * It attaches stored parent contexts and structure info, applies default formatting derived from
 * Font.Default, and moves the container's items into the unit's source. It then sets the comment
 * file name, cell reference and author metadata before handing the unit off. The current cell and
 * file name come from CommentTextContext, and the author comes from CommentsContext, so both must
 * be populated before each call.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentParagraphUnitOutputService
    {
        /// <summary>
        /// Invoked at the moment of output, so the handler is fetched per paragraph unit rather
        /// than fixed at construction.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly CommentTextContext _commentTextContext;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly CommentsContext _commentsContext;
        private readonly FormattingMapper _formattingMapper;

        /// <summary>
        /// Recomputed on every output call by DetermineParagraphFormattingFont.
        /// </summary>
        private IFormattingGroup DefaultParagraphFormatting { get; set; }

        public CommentParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, CommentTextContext commentTextContext, ContextInfoContext contextInfoContext, GarletorFrameworkService garletorFrameworkService, CommentsContext commentsContext, FormattingMapper formattingMapper)
        {
            _contentHandler = contentHandler;
            _commentTextContext = commentTextContext;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoContext = contextInfoContext;
            _commentsContext = commentsContext;
            _formattingMapper = formattingMapper;
        }

        public void OutputParagraphUnitContent(IAbstractMarkupDataContainer container)
        {
            IContextInfo contextInfo = BuildContextInfo();
            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            SetParentContextInformation(paragraphUnit);
            SetStructureInfo(contextInfo, paragraphUnit);

            // Must run before SetParagraphFormatting, which only reads the property this sets.
            DetermineParagraphFormattingFont();
            SetParagraphFormatting(paragraphUnit);
            container.MoveAllItemsTo(paragraphUnit.Source);
            SetMetadata(paragraphUnit);
            // The handler is called last, once the source content, formatting and metadata are all
            // in place.
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        private void DetermineParagraphFormattingFont()
        {
            Font formattingFont = GetDefaultFormattingFont();
            IFormattingGroup formattingGroup = _formattingMapper.MapToFormattingGroup(formattingFont.ToRunProperties());

            DefaultParagraphFormatting = formattingGroup;
        }

        private Font GetDefaultFormattingFont()
        {
            // Always the same default font, so every comment paragraph gets identical default
            // formatting whatever the cell's own style.
            return Font.Default;
        }

        private void SetStructureInfo(IContextInfo contextInfo, IParagraphUnit paragraphUnit)
        {
            // The current structure info from ContextInfoContext is passed in with the new comment
            // context.
            IStructureInfo structureInfo = _garletorFrameworkService.StructureInfo(contextInfo, true,
                _contextInfoContext.CurrentStructureInfo);
            IContextProperties paragraphContexts = paragraphUnit.Properties.Contexts;
            paragraphContexts.StructureInfo = structureInfo;
        }

        private IContextInfo BuildContextInfo()
        {
            return _garletorFrameworkService.CreateContextInfo("garletor:comment");
        }

        private void SetMetadata(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata(CommentsConstants.CommentFileNameMetaKey, _commentTextContext.CurrentCommentFileName);
            // The cell is stored by its full reference string.
            paragraphUnit.SetDefaultContextMetadata("CellReferenceComment",
                _commentTextContext.CurrentCellReference.FullReference);
            // If no author id was mapped for the cell, the Author metadata is written as an empty
            // string rather than left out.
            int? authorId = _commentsContext.GetMappingCellReferenceToAuthorId(_commentTextContext.CurrentCellReference);
            var authorName = string.Empty;
            if (authorId.HasValue)
                authorName = _commentsContext.GetCommentAuthor(authorId.Value);

            paragraphUnit.SetDefaultContextMetadata("Author", authorName);
        }

        private void SetParentContextInformation(IParagraphUnit paragraphUnit)
        {
            _contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
        }

        private void SetParagraphFormatting(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.DefaultContext().DefaultFormatting = DefaultParagraphFormatting;
        }
    }
}
