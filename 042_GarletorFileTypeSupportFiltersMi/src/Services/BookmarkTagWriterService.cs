/*
 * Writes a bookmark placeholder back to the output as Word bookmarkStart and bookmarkEnd elements,
 * taking the id and name from the tag's metadata. The metadata key for the id depends on the
 * illustration context, so the same tag can emit a different id inside alternate content.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class BookmarkTagWriterService : ITagWriterService
    {
        private readonly Func<TextWriter> _writerFactory;
        private readonly IllustrationWriterContext _illustrationWriterContext;

        public BookmarkTagWriterService(Func<TextWriter> writerFactory, IllustrationWriterContext illustrationWriterContext)
        {
            _writerFactory = writerFactory;
            _illustrationWriterContext = illustrationWriterContext;
        }

        public virtual void WriteStartTags(IAbstractTag tagPair)
        {
            var bookmarkId = GetBookmarkId(tagPair);
            var bookmarkName = GetMetaData("bookmarkName", tagPair.TagProperties);
            // Unlike the id, the name always comes from bookmarkName metadata, whatever the
            // alternate-content state.
            _writerFactory().Write("<w:bookmarkStart w:id=\"{0}\" w:name=\"{1}\"/>", bookmarkId, bookmarkName);
        }

        public virtual void WriteEndTags(IAbstractTag tagPair)
        {
            var bookmarkId = GetBookmarkId(tagPair);
            _writerFactory().Write("<w:bookmarkEnd w:id=\"{0}\"/>", bookmarkId);
        }

        private string GetBookmarkId(IAbstractTag tag)
        {
            // The regular id is used only when alternate content is not being processed and its
            // fallback has not been processed. Otherwise fallbackBookmarkId is read.
            if (!_illustrationWriterContext.ProcessingAlternateContent && !_illustrationWriterContext.AlternateContentFallbackEntityProcessed)
                return GetMetaData("bookmarkId", tag.TagProperties);
            else
                return GetMetaData("fallbackBookmarkId", tag.TagProperties);
        }

        private string GetMetaData(string key, IAbstractTagProperties tagProperties)
        {
            return tagProperties.GetMetaData(key);
        }
    }
}
