/*
 * Writes the wrapping markup of a Word content control around its content. Start output is
 * "<w:sdt>", then the inner XML kept in the tag's "ContentControlInnerXml" metadata, then
 * "<w:sdtContent>". End output closes w:sdtContent and then w:sdt, in reverse order, so callers
 * must pair each WriteStartTags with one WriteEndTags for the markup to nest correctly.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations.OldApproach;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class ContentControlTagWriterService : ITagWriterService
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly WriteInnerXmlService _writeInnerXmlService;

        public ContentControlTagWriterService(Func<TextWriter> writerFactory, WriteInnerXmlService writeInnerXmlService)
        {
            _writerFactory = writerFactory;
            _writeInnerXmlService = writeInnerXmlService;
        }

        public virtual void WriteStartTags(IAbstractTag contentControlTag)
        {
            // The inner XML goes between the two start tags, where the content control's
            // properties belong, before the content element opens.
            WriteTag("<{0}>", "w:sdt");
            WriteInnerXml(contentControlTag);
            WriteTag("<{0}>", "w:sdtContent");
        }

        public virtual void WriteEndTags(IAbstractTag contentControlTag)
        {
            WriteTag("</{0}>", "w:sdtContent");
            WriteTag("</{0}>", "w:sdt");
        }

        private void WriteTag(string tagFormat, string tag)
        {
            var tagContent = string.Format(tagFormat, tag);
            // The writer is fetched from the factory on every tag, so each tag goes to whatever
            // writer is current at that moment.
            _writerFactory().Write(tagContent);
        }

        private void WriteInnerXml(IAbstractTag contentControlTag)
        {
            // The stored metadata is passed to the inner XML service as it is, with no check here
            // for a missing value.
            var innerXml = contentControlTag.TagProperties.GetMetaData("ContentControlInnerXml");
            _writeInnerXmlService.WriteInnerXml(innerXml);
        }
    }
}
