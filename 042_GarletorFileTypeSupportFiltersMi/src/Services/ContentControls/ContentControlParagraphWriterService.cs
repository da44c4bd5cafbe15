using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// Writes the opening markup of a block content control when the translated paragraph is
    /// generated. Order matters: first "w:sdt", then the inner XML, then "w:sdtContent" with the
    /// saved opening XML, then "w:p".
    /// </summary>
    internal class ContentControlParagraphWriterService
    {
        private readonly Func<IParagraphUnit> _currentParagraphUnit;
        private readonly WriteInnerXmlService _writeInnerXmlService;
        private readonly Func<TextWriter> _writer;

        public ContentControlParagraphWriterService(Func<IParagraphUnit> currentParagraphUnit, Func<TextWriter> writerFunc, WriteInnerXmlService writeInnerXmlService)
        {
            _currentParagraphUnit = currentParagraphUnit;
            _writer = writerFunc;
            _writeInnerXmlService = writeInnerXmlService;
        }

        /// <summary>
        /// The unit is the one the control's paragraph belongs to; the start tag is the same for
        /// every control.
        /// </summary>
        public virtual void WriteContentControlStartTag(IParagraphUnit paragraphUnit)
        {
            _writer().Write("<{0}>", "w:sdt");
        }

        public virtual void WriteContentControlParagraph()
        {
            var paragraphUnit = _currentParagraphUnit();

            // Only units marked "IsSdtBlock" get control markup. Other paragraphs are left to the
            // normal writer.
            if (!paragraphUnit.DefaultContextContainsMetadata("IsSdtBlock"))
            {
                return;
            }

            WriterInnerXml(paragraphUnit);
            WriteStartSdtContentForBackwardCompatibility(paragraphUnit);
            WriteStartParagraph(paragraphUnit);
        }

        /// <summary>
        /// The control's properties (the saved inner XML), when there are any.
        /// </summary>
        public virtual void WriterInnerXml(IParagraphUnit paragraphUnit)
        {
            var innerXml = paragraphUnit.GetDefaultContextMetadata("ContentControlInnerXml");
            if (!string.IsNullOrEmpty(innerXml))
            {
                _writeInnerXmlService.WriteInnerXml(innerXml);
            }
        }

        /// <summary>
        /// With no saved inner XML, neither "w:sdtContent" nor its opening XML is written.
        /// </summary>
        public virtual void WriteStartSdtContentForBackwardCompatibility(IParagraphUnit paragraphUnit)
        {
            var innerXml = paragraphUnit.GetDefaultContextMetadata("ContentControlInnerXml");
            if (!string.IsNullOrEmpty(innerXml))
            {
                _writer().Write("<{0}>", "w:sdtContent");
                WriteSdtContentOpeningXml(paragraphUnit);
            }
        }

        /// <summary>
        /// Locked paragraphs and placeholder paragraphs get no "w:p" of their own.
        /// </summary>
        public virtual void WriteStartParagraph(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.DefaultContextContainsMetadata("LockedContentControlParagraph") ||
                paragraphUnit.DefaultContextContainsMetadata("ContentControlParagraphForPlaceholder"))
            {
                return;
            }

            _writer().Write("<{0}>", "w:p");
        }

        public virtual void WriteEndParagraph()
        {
            _writer().Write("</{0}>", "w:p");
        }

        public virtual void WriteContentControlEndTags(IParagraphUnit paragraphUnit)
        {
            _writer().Write("</{0}>", "w:sdtContent");
            _writer().Write("</{0}>", "w:sdt");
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
