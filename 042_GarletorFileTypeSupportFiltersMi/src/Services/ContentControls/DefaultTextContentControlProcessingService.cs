using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    /// <summary>
    /// A content control that shows its placeholder text holds a copy of the text of a glossary
    /// document part. That copy is dropped; a placeholder linked to the part's paragraph unit takes
    /// its place, and the part's paragraph unit goes out with the control's units (once, however
    /// many controls share it), so its translation is written into the control.
    /// </summary>
    internal class DefaultTextContentControlProcessingService : IContentControlProcessingService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly GlossaryDocumentParserContext _glossaryDocumentParserContext;
        private readonly ContentControlPlaceholderService _contentControlPlaceholderService;
        private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;

        public DefaultTextContentControlProcessingService(DocxParserContext docxParserContext,
            ContentControlParserContext contentControlParserContext,
            GlossaryDocumentParserContext glossaryDocumentParserContext,
            ContentControlPlaceholderService contentControlPlaceholderService,
            StructureDocumentTagTypeService structureDocumentTagTypeService)
        {
            _docxParserContext = docxParserContext;
            _contentControlParserContext = contentControlParserContext;
            _glossaryDocumentParserContext = glossaryDocumentParserContext;
            _contentControlPlaceholderService = contentControlPlaceholderService;
            _structureDocumentTagTypeService = structureDocumentTagTypeService;
        }

        public virtual void Process()
        {
            var glossaryDocumentPart = _glossaryDocumentParserContext.CollectedDefaultTextPlaceholders
                .First(part => part.Name == _contentControlParserContext.DefaultTextPlaceholderName);
            var defaultTextParagraphUnitId = glossaryDocumentPart.ParagraphUnitId();

            var placeholder = _contentControlPlaceholderService.CreateBasicContentControlPlaceholder("contentcontrol");
            placeholder.TagProperties.SetMetaData("LinkedDefaultTextParagaphId", defaultTextParagraphUnitId);
            placeholder.TagProperties.SetMetaData("ContentControlInnerXml", _contentControlParserContext.ContentControlInnerXml.ToString());

            if (_structureDocumentTagTypeService.IsBlockContentControl())
            {
                AddPlaceholderToFirstMainParagraphUnit(placeholder);
            }
            else
            {
                _docxParserContext.CurrentContainer.Clear();
                _docxParserContext.CurrentContainer.Add(placeholder);
            }

            if (!_glossaryDocumentParserContext.OutputedParagraphIds.Contains(defaultTextParagraphUnitId))
            {
                _glossaryDocumentParserContext.OutputedParagraphIds.Add(defaultTextParagraphUnitId);
                _contentControlParserContext.AddParagraphUnit(glossaryDocumentPart.ExtractedContent);
            }
        }

        /// <summary>
        /// The paragraphs of a block control keep their place in the document; the first one holds
        /// the placeholder instead of the copied text, without content control tags of its own.
        /// </summary>
        private void AddPlaceholderToFirstMainParagraphUnit(IPlaceholderTag placeholder)
        {
            var paragraphUnit = _contentControlParserContext.GetMainContentParagraphUnit();
            if (paragraphUnit == null)
            {
                return;
            }

            placeholder.TagProperties.SetMetaData("TagType", "BlockContentControl");
            paragraphUnit.Source.Clear();
            paragraphUnit.Source.Add(placeholder);
            paragraphUnit.SetDefaultContextMetadata("ShowDefaultTextContentControl", bool.TrueString);
        }
    }
}
