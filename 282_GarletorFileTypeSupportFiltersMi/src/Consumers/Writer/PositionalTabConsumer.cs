/*
 * Rebuilds a positional tab placeholder as a w:r run element. It writes the opening tag, any run
 * formatting from the formatting service, the XML stored in the placeholder metadata, and the
 * closing tag.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class PositionalTabConsumer
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly FormattingService _formattingService;

        public PositionalTabConsumer(Func<TextWriter> writerFactory, FormattingService formattingService)
        {
            _writerFactory = writerFactory;
            _formattingService = formattingService;
        }

        internal virtual void Consume(IPlaceholderTag placeholderTag)
        {
            var originalXml = ((IMetaDataContainer)placeholderTag.Properties).GetMetaData("<positionaltab/>");
            _writerFactory().Write("<w:r>");
            // The arguments false and null are passed as they stand; whatever string the service
            // returns is placed inside the run, before the tab XML.
            _writerFactory().Write(_formattingService.GetFormattingIfExist(false, null));
            _writerFactory().Write(originalXml);
            _writerFactory().Write("</w:r>");
        }
    }
}
