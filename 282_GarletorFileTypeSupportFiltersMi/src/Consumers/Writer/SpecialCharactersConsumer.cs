/*
 * Writes a special-character placeholder as a Word run containing its SpecialCharacterPlaceholder
 * metadata value. When the placeholder carries placeholderFormattingFromTagPair metadata, a
 * formatting group is created from it before the run and popped afterwards. Otherwise the run uses
 * whatever formatting is already current. Inside a deleted revision the character goes in
 * w:delText with preserved spacing; elsewhere it goes in w:t.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class SpecialCharactersConsumer
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly FormattingService _formattingService;
        private readonly PlaceholderContentFormattingService _placeholderContentFormattingService;
        private readonly DocxWriterProcessingContext _docxWriterContext;

        public SpecialCharactersConsumer(Func<TextWriter> writerFactory, FormattingService formattingService,
                                         PlaceholderContentFormattingService placeholderContentFormattingService,
                                         DocxWriterProcessingContext docxWriterContext)
        {
            _writerFactory = writerFactory;
            _formattingService = formattingService;
            _docxWriterContext = docxWriterContext;
            _placeholderContentFormattingService = placeholderContentFormattingService;
        }

        public virtual void Consume(PlaceholderFound placeholderFound)
        {
            var xmlWriter = _writerFactory();
            IPlaceholderTagProperties placeholderTagProperties = placeholderFound.Tag.Properties;
            // The value is written exactly as stored, with no entity conversion.
            var specialCharacter = placeholderTagProperties.GetMetaData("SpecialCharacterPlaceholder");

            // Both this check and the one after the run test the same key. A group is therefore
            // popped only when one was created here, which keeps the context balanced.
            if(placeholderFound.Tag.Properties.MetaDataContainsKey("placeholderFormattingFromTagPair"))
            {
                _placeholderContentFormattingService.CreateContentFormattingStack(placeholderFound.Tag);
            }
            xmlWriter.Write("<w:r>");
            // The formatting must be read after the formatting group is created, so the run
            // properties include the placeholder's tag-pair formatting.
            xmlWriter.Write(_formattingService.GetFormattingIfExist(false));
            // The same flag picks both the opening and the closing element, so the two always
            // match.
            xmlWriter.Write(_docxWriterContext.IsTextInsideDeletedRevision ? "<w:delText xml:space=\"preserve\">" : "<w:t>");
            xmlWriter.Write(specialCharacter);
            xmlWriter.Write(_docxWriterContext.IsTextInsideDeletedRevision ? "</w:delText>" : "</w:t>");
            xmlWriter.Write("</w:r>");

            if (placeholderFound.Tag.Properties.MetaDataContainsKey("placeholderFormattingFromTagPair"))
            {
                   _docxWriterContext.PopFormattingGroup();
            }
        }
    }
}
