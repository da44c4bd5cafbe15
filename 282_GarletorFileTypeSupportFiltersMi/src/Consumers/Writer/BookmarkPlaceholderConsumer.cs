/*
 * Writes Word bookmark markup for a bookmark placeholder tag, using the bookmark type, id and name
 * kept in the tag's metadata. A start type produces a self-closing bookmarkStart element carrying
 * id and name, and any other type produces a bookmarkEnd carrying only the id.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class BookmarkPlaceholderConsumer
    {
        private readonly Func<TextWriter> _writerFactory;

        public BookmarkPlaceholderConsumer(Func<TextWriter> writerFactory)
        {
            _writerFactory = writerFactory;
        }

        internal virtual void Consume(IPlaceholderTag placeholderTag)
        {
            string bookmarkType = GetMetaData("bookmarkType", placeholderTag);
            string bookmarkId = GetMetaData("bookmarkId", placeholderTag);
            string bookmarkName = GetMetaData("bookmarkName", placeholderTag);

            // Type and id are required, so a tag lacking either writes nothing. The name is not
            // checked and is only read on the start branch.
            if (bookmarkType == null || bookmarkId == null)
            {
                return;
            }

            // The comparison ignores case, so "W:BOOKMARKSTART" also counts as a start. Any other
            // non-null type, not only an end type, falls to the end branch.
            if (bookmarkType.Equals("w:bookmarkStart", StringComparison.InvariantCultureIgnoreCase))
            {
                string markup = "<w:bookmarkStart w:id=\"{0}\" w:name=\"{1}\"/>";
                // The factory is invoked on each write, so output goes to whichever writer it
                // returns at that moment.
                _writerFactory().Write(markup, bookmarkId, bookmarkName);
            }
            else
            {
                string markup = "<w:bookmarkEnd w:id=\"{0}\"/>";
                _writerFactory().Write(markup, bookmarkId);
            }
        }

        private string GetMetaData(string key, IPlaceholderTag placeholderTag)
        {
            return placeholderTag.Properties.GetMetaData(key);
        }
    }
}
