/*
 * Writes a footnote reference placeholder back out by copying the raw text stored under its
 * ReferenceContent metadata to the writer, with no escaping or wrapping.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class FootnoteReferencePlaceholderConsumer
    {
        private readonly Func<TextWriter> _textWriter;

        public FootnoteReferencePlaceholderConsumer(Func<TextWriter> textWriter)
        {
            _textWriter = textWriter;
        }

        internal virtual void Consume(IPlaceholderTag footnoteReferencePlaceholder)
        {
            // The factory is called on each use rather than cached, so the text goes to whichever
            // writer it returns at that moment.
            var writer = _textWriter();
            var rawReferenceContent = footnoteReferencePlaceholder.Properties.GetMetaData("ReferenceContent");
            writer.Write(rawReferenceContent);
        }
    }
}
