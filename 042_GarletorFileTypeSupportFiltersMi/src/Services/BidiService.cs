/*
 * Closes every bidi formatting still open in the writer context by popping each one and writing
 * its matching end marker.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class BidiService
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly Func<TextWriter> _writerFunc;

        public BidiService(Func<TextWriter> writer, DocxWriterContext context)
        {
            _docxWriterContext = context;
            _writerFunc = writer;
        }

        public virtual void CloseOpenedBidiFormattings()
        {
            // Popping empties the context, so a second call writes nothing. The end marker is
            // looked up by the bidi character of the popped entry.
            while (_docxWriterContext.BidiFormattingsCount > 0)
            {
                var poppedBidiFormatting = _docxWriterContext.PopBidiFormatting();
                _writerFunc().Write(BidiConstants.BiDiInsertEndTagTable[poppedBidiFormatting.BidiCharacter]);
            }
        }
    }
}
