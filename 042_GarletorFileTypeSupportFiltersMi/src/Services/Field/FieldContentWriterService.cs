using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// Writes the markup kept for a field. Where the field's content was taken out for
    /// translation, the markup names the sub-paragraph that holds it ("customfieldtag") or the
    /// table it was read from ("customtabletag"): the translated sub-paragraph, or the table's
    /// markup, is written there.
    /// </summary>
    internal class FieldContentWriterService
    {
        private static readonly Regex ContentReferenceRegex =
            new Regex("<customfieldtag paragraphUnitId=\"(?<paragraph>[^\"]*)\"\\s*/>|<customtabletag contentId=\"(?<table>[^\"]*)\"\\s*/>", RegexOptions.Compiled);

        private readonly Func<TextWriter> _textWriter;
        private readonly FieldWriterContext _fieldWriterContext;
        private readonly IDispatcher _dispatcher;

        public FieldContentWriterService(Func<TextWriter> textWriter, FieldWriterContext fieldWriterContext, IDispatcher dispatcher)
        {
            _textWriter = textWriter;
            _fieldWriterContext = fieldWriterContext;
            _dispatcher = dispatcher;
        }

        public virtual void WriteTagContent(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            var writtenUpTo = 0;
            foreach (Match reference in ContentReferenceRegex.Matches(content))
            {
                _textWriter().Write(content.Substring(writtenUpTo, reference.Index - writtenUpTo));
                writtenUpTo = reference.Index + reference.Length;

                if (reference.Groups["paragraph"].Success)
                {
                    WriteSubParagraph(reference.Groups["paragraph"].Value);
                }
                else
                {
                    WriteTable(reference.Groups["table"].Value);
                }
            }

            _textWriter().Write(content.Substring(writtenUpTo));
        }

        private void WriteSubParagraph(string paragraphUnitId)
        {
            var paragraphUnit = _fieldWriterContext.GetByCondition(unit => unit.Properties.ParagraphUnitId.Id == paragraphUnitId);
            if (paragraphUnit != null)
            {
                _dispatcher.Publish(new FieldParagraphUnitFound(paragraphUnit));
            }
        }

        /// <summary>
        /// The markup of a table read in a field is kept in the metadata of a structure unit, under
        /// the table's id.
        /// </summary>
        private void WriteTable(string contentId)
        {
            var tableParagraphUnit = _fieldWriterContext.ParagraphUnits.FirstOrDefault(unit => unit.DefaultContextContainsMetadata(contentId));
            if (tableParagraphUnit != null)
            {
                WriteTagContent(tableParagraphUnit.GetDefaultContextMetadata(contentId));
            }
        }
    }
}
