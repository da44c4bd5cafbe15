/*
 * Pops every bidi formatting still open in the writer context and writes its end tag, so the
 * output ends with no bidi formatting left unclosed.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    /// <summary>
    /// Handles needed tags embedding for bidirectional text support
    /// </summary>
    internal class BidiService
    {
        private readonly DocxWriterProcessingContext _docxWriterContext;
        private readonly Func<TextWriter> _writerFunc;

        public BidiService(Func<TextWriter> writer, DocxWriterProcessingContext context)
        {
            _docxWriterContext = context;
            _writerFunc = writer;
        }

        public virtual void CloseOpenedBidiFormattings()
        {
            while (_docxWriterContext.BidiFormattingsCount > 0)
            {
                // Each end tag is looked up by the bidi character of the popped formatting. The
                // writer function is invoked on every pass, so each tag goes to whatever writer it
                // returns at that moment.
                _writerFunc.Invoke().Write(BidiConstants.BiDiInsertEndTagTable[_docxWriterContext.PopBidiFormatting().BidiCharacter]);
            }
        }
    }
}
