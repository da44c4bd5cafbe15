/*
 * Handles paragraph units flagged with the non-translatable table metadata key. It marks the table
 * writer context as a non-translatable table and closes the table properties element. When the
 * source language is bidirectional, a w:bidiVisual element is written before w:tblPr is closed, so
 * it lands inside the table properties.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class TableStructureParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly TableWriterContext _tableWriterContext;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly Func<TextWriter> _writerFactory;

        public TableStructureParagraphUnitRoute(TableWriterContext tableWriterContext, DocxWriterContext docxWriterContext, Func<TextWriter> writerFactory)
        {
            _tableWriterContext = tableWriterContext;
            _docxWriterContext = docxWriterContext;
            _writerFactory = writerFactory;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            return paragraphUnitFound.ParagraphUnit.DefaultContextContainsMetadata(TableConstants.IsNonTranslatableTableMetadaKey);
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            _tableWriterContext.IsNonTranslatableTable = true;
            // The check uses the source language from the docx writer context, not a target
            // language.
            if (LanguageCulture.IsBidiLanguage(_docxWriterContext.SourceLanguage))
            {
                string bidi = string.Format("<{0}/>", "w:bidiVisual");
                _writerFactory().Write(bidi);
            }
            // Only the closing tag is written here, so the opening w:tblPr and its earlier
            // children must already be in the output.
            _writerFactory().Write("</{0}>", "w:tblPr");
        }
    }
}
