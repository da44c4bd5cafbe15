/*
 * Writes a translated table caption or description back as an empty element whose w:val attribute
 * holds the paragraph unit's text after backward entity conversion. Both public methods follow the
 * same path and differ only in the tag name. The writer factory is called on each write instead of
 * once in the constructor, so the output goes to whichever writer it returns at that moment.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class TableAlternativeTextWriterService
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public TableAlternativeTextWriterService(Func<TextWriter> writerFactory, ParagraphTextConversionService paragraphTextConversionService)
        {
            _writerFactory = writerFactory;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual void WriteTableCaption(IParagraphUnit tableCaptionParagraphUnit)
        {
            WriteTableAlternativeText(tableCaptionParagraphUnit, "w:tblCaption");
        }

        public virtual void WriteTableDescription(IParagraphUnit tableDescriptionParagraphUnit)
        {
            WriteTableAlternativeText(tableDescriptionParagraphUnit, "w:tblDescription");
        }

        private void WriteTableAlternativeText(IParagraphUnit alternativeTextParagraphUnit, string alternativeTextTagName)
        {
            var tableCaption = ExtractTableAlternativeText(alternativeTextParagraphUnit);
            var tableCaptionTag = BuildTableAlternativeTextTag(alternativeTextTagName, tableCaption);
            // The factory is called at the time of writing, so the tag goes to the writer that is
            // current then.
            _writerFactory().Write(tableCaptionTag);
        }

        private string ExtractTableAlternativeText(IParagraphUnit alternativeTextParagraphUnit)
        {
            return _paragraphTextConversionService.BackwardEntityConversion(alternativeTextParagraphUnit);
        }

        private static string BuildTableAlternativeTextTag(string alternativeTextTagName, string tableAlternativeText)
        {
            // For the text "Sales" and the tag name w:tblCaption, this builds a single empty
            // w:tblCaption element whose w:val attribute is "Sales".
            var tableEntityBuilder = new XmlTagBuilder();
            return tableEntityBuilder.EmptyTag(alternativeTextTagName)
                                     .AddAttribute("w:val", tableAlternativeText)
                                     .Build();
        }
    }
}
