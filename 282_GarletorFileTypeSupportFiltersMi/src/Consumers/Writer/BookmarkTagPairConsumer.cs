/*
 * Writes a Word bookmark for a tag pair that wraps content. It reads id, name and type from the
 * pair's metadata and writes a bookmarkStart, then has the publisher emit events for the pair's
 * contents, then writes the matching bookmarkEnd. The contents therefore end up between the two
 * markers in the output.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    internal class BookmarkTagPairConsumer
    {
        private readonly Func<TextWriter> _writerFactory;

        private readonly MarkupDataEventsPublisherService _publisher;

        public BookmarkTagPairConsumer(Func<TextWriter> writerFactory, MarkupDataEventsPublisherService publisher)
        {
            _writerFactory = writerFactory;
            _publisher = publisher;
        }

        internal virtual void Consume(ITagPair tagPair)
        {
            string bookmarkId = GetMetaData("bookmarkId", tagPair.TagProperties);
            string bookmarkName = GetMetaData("bookmarkName", tagPair.TagProperties);
            string bookmarkType = GetMetaData("bookmarkType", tagPair.TagProperties);

            // All three values must be present, or nothing is written for the pair and its
            // contents are not published here. Beyond this check the type's value is not used.
            if (bookmarkId == null || bookmarkName == null || bookmarkType == null)
            {
                return;
            }

            // The start goes out before the contents are published, so they fall inside the
            // bookmark range.
            string markup = "<w:bookmarkStart w:id=\"{0}\" w:name=\"{1}\"/>";
            _writerFactory().Write(markup, bookmarkId, bookmarkName);

            // An empty pair skips publishing and yields a start followed at once by its end.
            if (tagPair.Count > 0)
            {
                _publisher.PublishEventsFrom(tagPair);   
            }

            // The end reuses the start's id, which ties the two markers together.
            markup = "<w:bookmarkEnd w:id=\"{0}\"/>";
            _writerFactory().Write(markup, bookmarkId);
        }

        private string GetMetaData(string key, IAbstractTagProperties tagProperties)
        {
            return tagProperties.GetMetaData(key);
        }
    }
}
