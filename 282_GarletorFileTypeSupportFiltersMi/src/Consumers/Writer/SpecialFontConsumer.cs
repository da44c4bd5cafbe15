/*
 * Writes a symbol placeholder as a Word run. It always builds a formatting group from the
 * placeholder first, then writes the run with the current formatting. The text element is w:t with
 * preserved spacing, or w:delText inside a deleted revision. The symbol value comes from the
 * symbol placeholder service and is written in escaped form. Finally the formatting group is
 * popped.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class SpecialFontConsumer
    {
        private readonly DocxWriterProcessingContext _docxWriterContext;
        private readonly Func<TextWriter> _writerFactory;
        private readonly FormattingService _formattingService;
        private readonly SymbolPlaceholderService _symbolPlaceholderService;
        private readonly EntityConversionService _entityConversionService;
        private readonly PlaceholderContentFormattingService _placeholderContentFormattingService;


        public SpecialFontConsumer(DocxWriterProcessingContext docxWriterContext, Func<TextWriter> writerFactory, FormattingService formattingService, SymbolPlaceholderService symbolPlaceholderService, EntityConversionService entityConversionService,
            PlaceholderContentFormattingService placeholderContentFormattingService)
        {
            _docxWriterContext = docxWriterContext;
            _writerFactory = writerFactory;
            _formattingService = formattingService;
            _symbolPlaceholderService = symbolPlaceholderService;
            _entityConversionService = entityConversionService;
            _placeholderContentFormattingService = placeholderContentFormattingService;
        }

        public virtual void Consume(PlaceholderFound placeholderFound)
        {
            var xmlWriter = _writerFactory();
            // This must come before GetFormattingIfExist so the run properties reflect the
            // placeholder's own formatting; the unconditional pop at the end balances it.
            _placeholderContentFormattingService.CreateContentFormattingStack(placeholderFound.Tag);

            xmlWriter.Write("<w:r>");
            xmlWriter.Write(_formattingService.GetFormattingIfExist(false));
            xmlWriter.Write(_docxWriterContext.IsTextInsideDeletedRevision ? "<w:delText xml:space=\"preserve\">" : "<w:t xml:space=\"preserve\">");

            // The symbol value is resolved from the placeholder tag by the symbol service rather
            // than read directly from metadata.
            var specialCharacter = _symbolPlaceholderService.GetSymbolValue(placeholderFound.Tag);
            // ToString accepts whatever type GetSymbolValue returns. The entity conversion service
            // then gives the escaped form that is placed inside the XML text element.
            var escapedSpecialCharacter = _entityConversionService.BackwardEntityConversion(specialCharacter.ToString());
            xmlWriter.Write(escapedSpecialCharacter);
            
            xmlWriter.Write(_docxWriterContext.IsTextInsideDeletedRevision ? "</w:delText>" : "</w:t>");
            xmlWriter.Write("</w:r>");
            // The pop runs on every call because a group is always created at the start of this
            // method.
            _docxWriterContext.PopFormattingGroup();
        }
    }
}
