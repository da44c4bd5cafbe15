/*
 * Writes the opening XML of a block content control for the current paragraph unit, fetching both
 * the unit and the text writer through delegates on every call. WriteContentControlParagraph acts
 * only on units whose default context has IsSdtBlock metadata. It replays the stored
 * ContentControlInnerXml, opens w:sdtContent, writes any stored SdtContentOpeningXml, and then
 * opens w:p unless the unit is a locked content control paragraph or a placeholder paragraph.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
    internal class ContentControlParagraphWriterService
    {
        private readonly Func<IParagraphUnit> _currentParagraphUnit;
        private readonly WriteInnerXmlService _writeInnerXmlService;
        /// <summary>
        /// Because the delegates are invoked on each write, the writer and paragraph unit are read
        /// at call time rather than fixed at construction.
        /// </summary>
        private readonly Func<TextWriter> _writer;

        public ContentControlParagraphWriterService(Func<IParagraphUnit> currentParagraphUnit, Func<TextWriter> writerFunc, WriteInnerXmlService writeInnerXmlService)
        {
            _currentParagraphUnit = currentParagraphUnit;
            _writer = writerFunc;
            _writeInnerXmlService = writeInnerXmlService;
        }

        public virtual void WriteContentControlStartTag()
        {
            _writer().Write("<{0}>", "w:sdt");
        }

        public virtual void WriteContentControlParagraph()
        {
            var paragraphUnit = _currentParagraphUnit();

            if (!paragraphUnit.DefaultContextContainsMetadata("IsSdtBlock"))
            {
                return;
            }

            // When the unit has no stored inner XML, neither w:sdtContent nor the opening XML is
            // written, although w:p may still be.
            WriterInnerXml(paragraphUnit);

            if (paragraphUnit.DefaultContextContainsMetadata("LockedContentControlParagraph"))
            {
                return;
            }

            if (paragraphUnit.DefaultContextContainsMetadata("ContentControlParagraphForPlaceholder"))
            {
                return;
            }

            _writer().Write("<{0}>", "w:p");
        }

        private void WriterInnerXml(IParagraphUnit paragraphUnit)
        {
            var innerXml = paragraphUnit.GetDefaultContextMetadata("ContentControlInnerXml");
            if (!string.IsNullOrEmpty(innerXml))
            {
                _writeInnerXmlService.WriteInnerXml(innerXml);
                // w:sdtContent is opened only after the inner XML, so the stored opening XML that
                // follows lands inside it.
                _writer().Write("<{0}>", "w:sdtContent");
                WriteSdtContentOpeningXml(paragraphUnit);
            }
        }

        private void WriteSdtContentOpeningXml(IParagraphUnit paragraphUnit)
        {
            var sdtContentOpeningXml = paragraphUnit.GetDefaultContextMetadata("SdtContentOpeningXml");
            if (!string.IsNullOrEmpty(sdtContentOpeningXml))
            {
                _writer().Write(sdtContentOpeningXml);
            }
        }
    }
}
