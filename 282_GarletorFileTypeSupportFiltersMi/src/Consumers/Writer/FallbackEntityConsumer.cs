/*
 * Writes a markup entity back out as tag text. ToTagContent renders the entity, and the result
 * goes unchanged to the writer the factory returns at call time.
 */
using System;
using System.IO;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class FallbackEntityConsumer
    {
        private readonly Func<TextWriter> _writer;

        public FallbackEntityConsumer(Func<TextWriter> writer)
        {
            _writer = writer;
        }

        public virtual void Consume(Entity entity)
        {
            // No formatting, escaping or filtering is applied here; the output is exactly what
            // ToTagContent produces.
            var entityContent = entity.ToTagContent();
            _writer().Write(entityContent);
        }
    }
}
