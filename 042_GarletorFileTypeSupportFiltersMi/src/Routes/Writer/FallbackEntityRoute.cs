/*
 * Acts as the last-resort writer for entities: it accepts every entity and writes its text. When
 * an earlier route has flagged the entity as handled in DocxParserContext, it writes nothing and
 * clears the flag instead.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class FallbackEntityRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly Func<TextWriter> _writerFactory;

        public FallbackEntityRoute(DocxParserContext docxParserContext, Func<TextWriter> writerFactory)
        {
            _docxParserContext = docxParserContext;
            _writerFactory = writerFactory;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // This is the DocxParserContext flag, not DocxWriterContext.EntityWasAlreadyHandled.
            // Clearing it here consumes it, so the next entity is written by default; left set, it
            // would suppress every later entity.
            if (_docxParserContext.IsEntityHandled)
            {
                _docxParserContext.InvalidateEntityHandled();
            }
            else
            { 
                _writerFactory().Write(entity.ToString());
            }
        }
    }
}
