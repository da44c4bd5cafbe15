/*
 * Writes an endnote reference placeholder back out by copying the raw text stored under its
 * ReferenceContent metadata to the writer, with no escaping or wrapping.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class EndnoteReferencePlaceholderConsumer
    {
        private readonly Func<TextWriter> _textWriter;

        public EndnoteReferencePlaceholderConsumer(Func<TextWriter> textWriter)
        {
            _textWriter = textWriter;
        }

        internal virtual void Consume(IPlaceholderTag endnoteReferencePlaceholder)
        {
            // The factory is called on each use rather than cached, so the text goes to whichever
            // writer it returns at that moment.
            var writer = _textWriter();
            var rawReferenceContent = endnoteReferencePlaceholder.Properties.GetMetaData("ReferenceContent");
            writer.Write(rawReferenceContent);
        }
    }
}
